// Stand-in for the maker's framework (OBSAVEL.Util.ExportPackage): the namespace is imported but nothing in it is used.
namespace OBSAVEL.Util.ExportPackage
{
	/// <summary>Gives the namespace a type, so that the import resolves.</summary>
	internal static class NamespaceAnchor
	{
	}
}
