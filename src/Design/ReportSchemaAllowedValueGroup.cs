using System;

namespace OBSAVEL.Reporting.Design
{
	/// <summary>
	/// A level of grouped pick-list entries. The group's value is its name, which is both its Id
	/// and its Name; <see cref="Values"/> holds the next level or the leaf entries.
	/// </summary>
	[Serializable]
	public class ReportSchemaAllowedValueGroup : ReportSchemaAllowedValue
	{
		private ReportSchemaAllowedValueList values;

		/// <param name="name">The group's value.</param>
		/// <param name="groupName">The name of the level that <see cref="Values"/> holds.</param>
		public ReportSchemaAllowedValueGroup(string name, string groupName) : base(name, name, false)
		{
			this.values = new ReportSchemaAllowedValueList(groupName);
		}

		public ReportSchemaAllowedValueList Values
		{
			get { return values; }
		}
	}
}
