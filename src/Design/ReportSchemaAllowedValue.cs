using System;

namespace OBSAVEL.Reporting.Design
{
	/// <summary>
	/// One entry of a column's pick list; its Id is the value text.
	/// </summary>
	[Serializable]
	public class ReportSchemaAllowedValue
	{
		private string id;
		private string name;
		private bool isDynamic;

		public ReportSchemaAllowedValue(string id, string name, bool isDynamic)
		{
			this.id = id;
			this.name = name;
			this.isDynamic = isDynamic;
		}

		public string Id
		{
			get { return id; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// True when the value is an expression evaluated against the report context.
		/// </summary>
		public bool IsDynamic
		{
			get { return isDynamic; }
		}
	}
}
