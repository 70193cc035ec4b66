/*
 * Wraps a data set element: the data source it queries, its command text, its query parameters and
 * the fields it exposes. The four-argument constructor fills all of these from a QueryBuilder. A
 * data set built that way mirrors the query's parameter names and column aliases one to one.
 */
using OBSAVEL.ComponentModel;
using OBSAVEL.ComponentModel.Design;
using OBSAVEL.Reporting.Design;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
    public class RdlDataSet : RdlElementWithName
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="RdlDataSet"/> class.
		/// </summary>
		public RdlDataSet(RdlReport report, System.Xml.XmlElement el) : base(report, el)
		{
		}
		
		//--------------------------------------------------------------------------
		/// <summary>
		/// Instantiates a new instance of the <see cref="RdlDataSet"/> class.
		/// </summary>
		public RdlDataSet(RdlReport report, System.Xml.XmlElement el, RdlDataSource datasource, QueryBuilder query) : base(report, el)
		{
			// The data source is linked by its name string, so renaming the data source afterwards
			// does not update this reference.
			DataSourceName = datasource.Name;
			CommandText = query.ToSql();
			
			string name;
			string[] names;
			int i;
			
			names = query.GetParameterNames();
			// Each query parameter is bound to the report parameter of the same name. For a name
			// such as Region, this adds @Region with the value =Parameters!Region.Value.
			for (i = 0; i < names.Length; i++) {
				name = names[i];
				AddParameter("@" + name, "=Parameters!" + name + ".Value");
			}
			
			names = query.GetColumnAliases();
			// Every column alias becomes a field whose name and data field are both the alias.
			for (i = 0; i < names.Length; i++) {
				name = names[i];
				AddField(name);
			}
		}
		
		//--------------------------------------------------------------------------
		public string DataSourceName
		{
			get { return GetValue("sql:Query/sql:DataSourceName"); }
			set { SetValue("sql:Query/sql:DataSourceName", value); }
		}
		
		//--------------------------------------------------------------------------
		public string CommandText
		{
			get { return GetValue("sql:Query/sql:CommandText"); }
			set { SetValue("sql:Query/sql:CommandText", value); }
		}
		
		//--------------------------------------------------------------------------
		public void AddParameter(string name, string value)
		{
			// Appends a new QueryParameter each time, so the same name added twice yields two
			// entries.
			System.Xml.XmlElement el = AddElement("sql:Query/sql:QueryParameters/sql:QueryParameter");
			SetValue(el, "@Name", name);
			SetValue(el, "sql:Value", value);
		}
		
		//--------------------------------------------------------------------------
		public void AddField(string columnName)
		{
			// Uses the column name as the field name too.
			AddField(columnName, columnName);
		}
		
		//--------------------------------------------------------------------------
		public void AddField(string name, string columnName)
		{
			// Appends a Field whose Name attribute is the report-side name and whose DataField is
			// the column it reads.
			System.Xml.XmlElement el = AddElement("sql:Fields/sql:Field");
			SetValue(el, "@Name", name);
			SetValue(el, "sql:DataField", columnName);
		}
	}
}
