/*
 * Shared base for builders that turn a report design into an RDL string and publish it to
 * Reporting Services. Derived classes produce the RDL in BuildReport, and PublishReport sends it
 * through ReportingServiceAdapter. The protected XPath helpers all use one namespace manager, set
 * up in the static constructor, that maps the prefix sql to the report definition namespace, so
 * paths passed in must use that prefix. The class also supplies a default query builder factory on
 * demand and maps CLR types to RDL data type names.
 */
using System;
using System.IO;
using System.Web.UI.WebControls;
using System.Xml;
using OBSAVEL.Reporting.Design;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	/// <summary>
	/// Base class for report builders that generate RDL report definitions and
	/// publish them to SQL Server Reporting Services.
	/// </summary>
	public abstract class SqlReportBuilder : IReportBuilder
	{
        private const string SqlServerReportingNamespace = "http://schemas.microsoft.com/sqlserver/reporting/2003/10/reportdefinition";
        private static XmlNamespaceManager ns;
        protected abstract string BuildReport(Report report);
        private IQueryBuilderFactory queryBuilderFactory;

        /// <summary>
        /// Gets or sets the factory used to create query builders.
        /// </summary>
        public IQueryBuilderFactory QueryBuilderFactory
        {
			// Falls back to a DefaultQueryBuilderFactory on first read; assigning null makes the
			// next read create a fresh default.
			get
			{
				if (queryBuilderFactory == null) queryBuilderFactory = new DefaultQueryBuilderFactory();
				return queryBuilderFactory;
			}
            set
            {
            	queryBuilderFactory = value;
            }
        }
	
	    static SqlReportBuilder()
	    {
            ns = new XmlNamespaceManager(new NameTable());
            ns.AddNamespace("sql", SqlServerReportingNamespace);
        }
        
        protected virtual XmlDocument GetTemplate(Report report)
        {
            XmlDocument doc = new XmlDocument();
            // The template setting is handed to XmlDocument.Load as a file path or URL; derived
            // classes can override this to supply the document another way.
            doc.Load(report.Format.Template);
            return doc;
        }

        public IReport GetReport(string path)
        {
		    // A null or empty path throws ArgumentException naming the path parameter.
		    if (path == null || path == "")
		        throw new ArgumentException("A report path must be specified", "path");
	    	    
            return new SqlReport(path);
        }

        public void PublishReport(Report report, string path)
        {
            string rdl = BuildReport(report);
            
            // The RDL is parsed only so it can be saved as Title.rdl under the log directory when
            // one is set. Parse and save failures are ignored, and the string is published either
            // way.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(rdl);
                
                if (Settings.Current.LogDirectory != "")
                {
                    try
                    {
                        Directory.CreateDirectory(Settings.Current.LogDirectory);
                        doc.Save(Path.Combine(Settings.Current.LogDirectory, report.Title + ".rdl"));
                    }
                    catch {}
                }
            }
            catch {}
            
            ReportingServiceAdapter adapter = ReportingServiceAdapter.Create();
            adapter.CreateReport(path, rdl);
        }

        protected void BuildDataSource(XmlElement dataSourceEl, string dataSourceName)
        {
            // Name and DataSourceReference both take the data source name, so the report refers to
            // a shared data source by that name.
            dataSourceEl.SetAttribute("Name", dataSourceName);
            SetValue(dataSourceEl, "sql:DataSourceReference", dataSourceName);
        }

        protected void BuildDataSet(XmlElement dataSetEl, string dataSourceName, QueryBuilder query)
        {
            // Adds one field per column alias of every query table, plus the totals-row alias when
            // the query includes one, so each Fields! expression built later has a matching field.
            foreach (QueryTable table in query.Tables)
            {
                foreach (QueryColumn column in table.Columns) BuildDataSetField(dataSetEl, column.Alias);
            }
            if (query.IncludeTotalsRow) BuildDataSetField(dataSetEl, query.TotalsRowAlias);

            SetValue(dataSetEl, "sql:Query/sql:DataSourceName", dataSourceName);
            SetValue(dataSetEl, "sql:Query/sql:CommandText", query.ToSql());
        }

        protected void BuildDataSetField(XmlElement dataSetEl, string fieldName)
        {
            // Fields is reused if present, while a new Field element is appended on every call;
            // both are created in the RDL namespace even though Field is written without the
            // prefix.
            XmlElement fieldEl = AddElement(dataSetEl, "sql:Fields/Field");
            XmlElement dataFieldEl = AddElement(fieldEl, "DataField");
            fieldEl.SetAttribute("Name", fieldName);
            dataFieldEl.InnerText = fieldName;
        }
        
        protected void BuildSorting(IRdlSortableElement el, ReportOrderColumnList columns, QueryBuilder query)
        {
            // Each order column becomes one sort expression on its display alias, ascending or
            // descending as the column says. For example, alias Total gives =Fields!Total.Value.
            if (columns.Count == 0) return;
            
            foreach (ReportOrderColumn column in columns)
                el.AddSortBy("=Fields!" + query.GetDisplayColumnAlias(column) + ".Value", column.IsAscending ? RdlSortDirection.Ascending : RdlSortDirection.Descending);
        }

        protected string GetDataType(ReportSchemaDataType dataType)
        {
            // Guid maps to String, and byte, short and int map to Integer; any type not listed,
            // such as long, throws ArgumentException naming the schema type.
            if (dataType.Type == typeof(string) || dataType.Type == typeof(Guid))
            {
                return "String"; 
            }
            else if (dataType.Type == typeof(bool))
            {
                return "Boolean";
            }
            else if (dataType.Type == typeof(byte) || dataType.Type == typeof(short) || dataType.Type == typeof(int)) 
            {
                return "Integer"; 
            }
            else if (dataType.Type == typeof(float) || dataType.Type == typeof(double) || dataType.Type == typeof(decimal))
            {
                return "Float"; 
            }
            else if (dataType.Type == typeof(DateTime))
            {
                return "DateTime"; 
            }
            else
            {
                throw new ArgumentException("The specified data type, " + dataType.Name + " (" + dataType.TypeName + "), could not be mapped to a SQL Server Reporting data type.");
            }
        }

        protected void SetValue(XmlElement node, string xpath, string value)
        {
            try
            {
                XmlNode el = node.SelectSingleNode(xpath, ns);
                if (el == null)
                {
                    // When the path is missing and its first step is followed by /@, it is split
                    // into one element to create and an attribute to append: sql:Textbox/@Name
                    // creates Textbox and appends Name to it. Any other missing path is built as
                    // elements.
                    int attributeStart = xpath.IndexOf('/');
                    if (attributeStart > 0 && attributeStart < xpath.Length - 1 && xpath[attributeStart+1] == '@')
                    {
                        el = AddElement(node, xpath.Substring(0, attributeStart));
                        el = el.Attributes.Append(el.OwnerDocument.CreateAttribute(xpath.Substring(attributeStart+2)));
                    }
                    else el = AddElement(node, xpath);
                }
                
                // For an attribute this sets its value. Any error during lookup or creation is
                // rethrown as an ArgumentException carrying the path.
                el.InnerText = value;
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Unable to set the value for the path: " + xpath, ex);
            }
        }

        protected XmlElement GetElement(XmlNode node, string xpath)
        {
            return (XmlElement)node.SelectSingleNode(xpath, ns);
        }

        protected XmlNodeList GetNodes(XmlNode node, string xpath)
        {
            return node.SelectNodes(xpath, ns);
        }

        protected XmlElement AddElement(XmlElement node, string name)
        {
            string[] elements = name.Split('/');
            for (int index = 0; index < elements.Length; index++)
            {
                string element = elements[index];
                // Every step but the last reuses the first matching child, while the last step
                // always appends a new element, so calling twice with one path adds two siblings.
                // The prefix is stripped and the element is created in the RDL namespace.
                XmlElement el = (index < elements.Length - 1) ? (XmlElement)node.SelectSingleNode(element, ns) : null;
                if (el == null)
                {
                    int sepIndex = element.IndexOf(':');
                    el = node.OwnerDocument.CreateElement((sepIndex > 0) ? element.Substring(sepIndex+1) : element, SqlServerReportingNamespace);
                    node.AppendChild(el);
                }
                node = el;
            }
            
            return node;
        }

        protected XmlElement AddElement(XmlElement node, string name, string value)
        {
            XmlElement el = AddElement(node, name);
            el.InnerText = value;
            return el;
        }
        
        protected void RemoveElements(XmlNode node, string xpath)
        {
            foreach (XmlNode el in node.SelectNodes(xpath, ns)) el.ParentNode.RemoveChild(el);
        }
	}
}
