/*
 * Wraps an RDL XmlDocument with a namespace manager that binds the prefix "sql" to
 * RdlElement.SqlServerReportingNamespace. XPath cannot match elements in a default namespace
 * without a prefix. Values returns the inner text of each match in document order. Nodes returns
 * the matches as elements.
 */
using System.Linq;
using System.Xml;
using OBSAVEL.Reporting.SqlServerReportingServices;
using Xunit;

namespace OBSAVEL.Reporting.Tests.SqlServerReportingServices
{
	/// <summary>An RDL document read through XPath, with "sql" for the RDL namespace.</summary>
	class Rdl
	{
		readonly XmlDocument document = new XmlDocument();
		readonly XmlNamespaceManager ns;

		public Rdl(string xml)
		{
			document.LoadXml(xml);
			ns = new XmlNamespaceManager(document.NameTable);
			ns.AddNamespace("sql", RdlElement.SqlServerReportingNamespace);
		}

		public XmlElement[] Nodes(string xpath)
		{
			return document.SelectNodes(xpath, ns).Cast<XmlElement>().ToArray();
		}

		public string[] Values(string xpath)
		{
			return Values(document, xpath);
		}

		public string[] Values(XmlNode context, string xpath)
		{
			return context.SelectNodes(xpath, ns).Cast<XmlNode>().Select(n => n.InnerText).ToArray();
		}

		public string Value(string xpath)
		{
			// Assert.Single fails when the XPath matches nothing or more than one node.
			return Assert.Single(Values(xpath));
		}
	}
}
