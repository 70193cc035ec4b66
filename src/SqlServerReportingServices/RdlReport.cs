/*
 * Turns an XML report-definition document into a model that can receive parameters and data sets,
 * then writes it back out as RDL text. The report is its own root wrapper and holds both the
 * element-to-wrapper registry used by every RdlElement and a counter that names generated items.
 * AddParameters and AddParameter append report parameters; for columns with grouped allowed values
 * they also append cascading parameters and their data sets, with SQL built by GetParameterQuery.
 * ToRdl then substitutes "=[...]" template expressions in the document's text and returns the
 * final XML.
 */
using System;
using System.Xml;
using System.Web;
using System.Web.UI.WebControls;
using System.Collections;
using System.Text.RegularExpressions;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Text;
using OBSAVEL.Xml;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlReport : RdlElement
	{
		XmlDocument xmlDocument;
		/// <summary>
		/// Counter behind GetUniqueName; names such as i_0 and i_1 are unique only among those this
		/// instance hands out.
		/// </summary>
		private int uniqueName = 0;
		/// <summary>
		/// Maps each XML element to the one wrapper created for it; every RdlElement constructor
		/// writes to it and GetElement reads from it.
		/// </summary>
		private IDictionary xmlToRdl = new Hashtable();

		public RdlReport(XmlDocument xmlDocument)
		: base(null, xmlDocument.SelectSingleNode( "/*" ) as XmlElement)
		{
			this.xmlDocument = xmlDocument;
			// The builder prefix is declared once on the root element. The existing
			// sql:ReportParameters are then removed, so the finished document holds only
			// parameters added through AddParameters or AddParameter.
			XmlAttribute xa = XmlDocument.CreateAttribute("xmlns:builder", "http://www.w3.org/2000/xmlns/");
			xa.Value = ReportBuilderNamespace;
			XmlElement.Attributes.Append(xa);

			// remove any existing parameters
			RemoveElements("sql:ReportParameters");
		}

		public override RdlReport Report
		{
			get { return this; }
		}

		public XmlDocument XmlDocument
		{
			get { return xmlDocument; }
		}

		public Unit Width 
		{
			get { return GetUnit( "sql:Width", Unit.Parse("0in") ); }
			set { SetUnit( "sql:Width", value ); }
		} 

		private string PageHeight 
		{
			get { return GetValue( "sql:PageHeight" ); }
			set { SetValue( "sql:PageHeight", value ); }
		}

		private string PageWidth 
		{
			get { return GetValue( "sql:PageWidth" ); }
			set { SetValue( "sql:PageWidth", value ); }
		}

		public string GetUniqueName() 
		{
			return GetUniqueName("i");
		}

		public string GetUniqueName(string prefix) 
		{
			// The counter is shared across prefixes, so GetUniqueName() followed by
			// GetUniqueName("x") gives i_0 and then x_1.
			return prefix + "_" + (uniqueName++);
		}

		internal RdlElement GetRdlElement(XmlElement xmlElement)
		{
			return (RdlElement)xmlToRdl[xmlElement];
		}

		internal void SetRdlElement(XmlElement xmlElement, RdlElement rdlElement)
		{
			xmlToRdl[xmlElement] = rdlElement;
		}

		public RdlDataSource GetDataSource(int index) 
		{
			// XPath positions start at 1, so index 0 selects the first DataSource. A registered
			// wrapper is reused, and null comes back when no such element exists.
			return (RdlDataSource)GetElement(typeof(RdlDataSource), "sql:DataSources/sql:DataSource[" + (index+1) + "]");
		}

		/// <summary>
		/// Finds designParam's position among the parameters AddParameter writes, where each group
		/// level of allowed values adds one cascading parameter before the column's own. With two
		/// columns, the first having two group levels, the first column maps to index 2 and the
		/// second to 3. The result matches only when parameters were added in ParameterColumns
		/// order; null is returned if designParam is not among them.
		/// </summary>
		public static IReportParameter GetParameterValue(ReportParameterColumn designParam, ReportParameterList parameterValues)
		{
			// figure out the index in the report
			int index = 0;

			foreach (ReportParameterColumn param in designParam.Report.ParameterColumns)
			{
				if (param.Column.HasAllowedValues)
				{
					ReportSchemaAllowedValueList group = param.AllowedValueGroups;
					while (group.Count > 0 && group[0] is ReportSchemaAllowedValueGroup)
					{
						index++;
						group = ((ReportSchemaAllowedValueGroup)group[0]).Values;
					}
				}

				if (param == designParam)
					return parameterValues[index];

				index++;
			}

			return null;
		}

		public void AddParameters(ReportParameterColumnList columns, QueryBuilder queryInfo, RdlDataSource validValuesDataSource)
		{
			foreach (ReportParameterColumn col in columns)
				AddParameter(col, queryInfo.GetParameterName(col), validValuesDataSource);

			// add the reporting context

			ReportContext reportContext = ReportContext.CreateContext(columns.Report);
			// Context parameters are added only when the query uses contextual expressions. The
			// first carries the report id as its default. Then comes one per expression, whose
			// prompt "=expr" is an RDL expression and whose type comes from the property that
			// expression names on a context built for this report.
			if (queryInfo.ContextualExpressions.Length > 0)
			{
				RdlReportParameter param = new RdlReportParameter(this, AddElement("sql:ReportParameters/sql:ReportParameter"));
				param.Name = "ctx__reportid";
				param.Prompt = columns.Report.ToIdString();
				param.UsedInQuery = RdlAutoBoolean.False;
				param.DefaultValue = columns.Report.Id.ToString();
				param.DataType = RdlDataType.String;
				param.Nullable = true;
				param.AllowBlank = true;

				foreach (string expr in queryInfo.ContextualExpressions)
				{
					PropertyReflector property = PropertyReflector.GetProperty(reportContext, expr);
					param = new RdlReportParameter(this, AddElement("sql:ReportParameters/sql:ReportParameter"));
					param.Name = queryInfo.GetParameterName(expr);
					param.Prompt = "=" + expr;
					param.DataType = RdlReportParameter.GetDataType(property.Type);
					param.Nullable = true;
					param.AllowBlank = true;
				}
			}
		}

		public RdlReportParameter AddParameter(ReportParameterColumn column, string paramName, RdlDataSource validValuesDataSource)
		{
			RdlDataSet validValuesDataSet = null;
			
			if (column.Column.HasAllowedValues)
			{
				Hashtable subparams = new Hashtable();
				ReportSchemaAllowedValueList group = column.AllowedValueGroups;
				bool isGroupedParameter = false;
				// Each pass handles one group level: a data set lists the distinct values of that
				// level, filtered by all earlier levels, and a report parameter using those valid
				// values is added. From a fresh counter with levels Region then Office, the first
				// pass creates parameter i_0 and data set i_1. The second pass's query then
				// filters WHERE [Region] = @i_0, bound to =Parameters!i_0.Value.
				while (group.Count > 0 && group[0] is ReportSchemaAllowedValueGroup)
				{
					isGroupedParameter = true;
					string paramGroupName = GetUniqueName();
					RdlDataSet dataSet = AddDataSet();
					dataSet.AddField(paramGroupName, group.GroupName);
					dataSet.CommandText = GetSubparameterQuery(group.GroupName, subparams, column.AllowedValuesExpression);
					dataSet.DataSourceName = validValuesDataSource.Name;

					if (subparams.Count > 0)
					{
						foreach (object param in subparams.Keys)
						{
							string key = (string)param;
							dataSet.AddParameter("@" + key, "=Parameters!" + key + ".Value");
						}
					}

					RdlReportParameter subparam = new RdlReportParameter(this, AddElement("sql:ReportParameters/sql:ReportParameter"));
					subparam.Name = paramGroupName;
					subparam.Prompt = group.GroupName;
					subparam.DataType = RdlDataType.String;
					subparam.SetValidValues(dataSet, paramGroupName, paramGroupName);

					// The level is added only after its own data set is built, so no level is ever
					// filtered by itself.
					subparams.Add(paramGroupName, group.GroupName);
					group = ((ReportSchemaAllowedValueGroup)group[0]).Values;
				}

				// This data set supplies Value and Label for the column's own parameter. With
				// groups it is filtered by every level; without them it uses the allowed-values
				// query unchanged.
				validValuesDataSet = AddDataSet();
				validValuesDataSet.AddField("Value", column.AllowedValueIdField);
				validValuesDataSet.AddField("Label", column.AllowedValueNameField);
				if (isGroupedParameter)
					validValuesDataSet.CommandText = GetParameterQuery(column.AllowedValueIdField, column.AllowedValueNameField, subparams, column.AllowedValuesExpression);
				else
					validValuesDataSet.CommandText = column.AllowedValuesExpression;
				
				if (subparams.Count > 0)
				{
					foreach (object param in subparams.Keys)
					{
						string key = (string)param;
						validValuesDataSet.AddParameter("@" + key, "=Parameters!" + key + ".Value");
					}
				}
				validValuesDataSet.DataSourceName = validValuesDataSource.Name;	
			}

			RdlReportParameter parameter = new RdlReportParameter(this, AddElement("sql:ReportParameters/sql:ReportParameter"));
			parameter.Name = paramName;
			parameter.Prompt = column.QualifiedName + " " + column.Operator.Name;
			parameter.DataType = RdlReportParameter.GetDataType(column.Column.DataType);
			parameter.Nullable = column.Nullable;

			if (validValuesDataSet != null)
				parameter.SetValidValues(validValuesDataSet, "Value", "Label");

			return parameter;
		}

		internal static string GetSubparameterQuery(string columnName, Hashtable parameters, string query)
		{
			return GetParameterQuery(null, columnName, parameters, query);
		}
		/// <summary>
		/// Cuts the query from its last "order by" in any case, because SQL Server does not allow
		/// ORDER BY inside a derived table without TOP. It then wraps the rest as derived table
		/// vals, selects distinct columns, adds one equality filter per parameters entry, and sorts
		/// by nameField. For "select Id, Name from T order by Name" with Id and Name and no
		/// parameters, this gives select distinct [Id], [Name] from (select Id, Name from T ) vals
		/// ORDER BY [Name].
		/// </summary>
		internal static string GetParameterQuery(string idField, string nameField, Hashtable parameters, string query)
		{
			string cmdText = query;
			int orderByIdx = cmdText.ToLower().LastIndexOf("order by");
			if (orderByIdx >= 0)
				cmdText = cmdText.Substring(0, orderByIdx);

			if (idField != null)
			{
				cmdText = string.Format(
@"select distinct [{0}], [{1}]
					from ({2}) vals ", 
					idField, nameField, cmdText);
			}
			else
			{
				cmdText = string.Format(
@"select distinct [{0}] 
						from ({1}) vals ", 
					nameField, cmdText);
			}

			int i = 0;
			foreach (string param in parameters.Keys)
			{
				if (i++ == 0)
					cmdText = cmdText + " WHERE [" + parameters[param] + "] = @" + param;
				else
					cmdText = cmdText + " AND  [" + parameters[param] + "] = @" + param;
			}

			cmdText = cmdText + " ORDER BY [" + nameField + "]";

			return cmdText;
		}

		public RdlDataSet AddDataSet() 
		{
			// Each call appends a new DataSet under a shared DataSets element and names it from
			// the counter.
			RdlDataSet dataSet = new RdlDataSet(this, AddElement("sql:DataSets/sql:DataSet"));
			dataSet.Name = GetUniqueName();
			return dataSet;
		}

		/// <summary>
		/// Resolves "=[...]" tokens against the node being rewritten. Eval stores that node in
		/// context first, because the match callback receives only the match.
		/// </summary>
		class ExpressionEvaluator
		{
			RdlReport report;
			TemplateEvaluator evaluator;
			XmlElement context;

			public ExpressionEvaluator(RdlReport report)
			{
				this.report = report;
				evaluator = new TemplateEvaluator(new MatchEvaluator(EvalTemplateExpression));
				evaluator.StartDelimiter = "=[";
				evaluator.EndDelimiter = "]";
			}

			public string Eval(string expression, XmlElement context)
			{
				this.context = context;
				return evaluator.Eval(expression);
			}

			private string EvalTemplateExpression(Match expression)
			{
				string xpath = expression.Groups["property"].Value;

				// A leading '~' gives a name scoped to the nearest template instance, so instance
				// t1 and ~Box give t1_Box. A leading '#' reads a builder child of an ancestor.
				// Anything else is an XPath relative to the node, and a missing node yields an
				// empty string.
				switch (xpath[0])
				{
					case '~':
						string name = xpath.Substring(1);
						string templateId = null;
						// Walks up from the context node to the first element with a
						// builder:TemplateInstance attribute; reaching the top without finding one
						// throws.
						for (XmlElement temp = context; temp != null && templateId == null; temp = temp.ParentNode as XmlElement)
							templateId = report.GetValue(temp, "@builder:TemplateInstance");

						if (templateId == null)
							throw new ApplicationException("Cannot resolve name because it is not contained by a template: " + name);

						return templateId + "_" + name;

					case '#':
						xpath = "ancestor::*/builder:" + xpath.Substring(1);
						break;
				}

				string val = report.GetValue(context, xpath);
				return val == null ? "" : val;
			}
		}

		public string ToRdl()
		{
			ExpressionEvaluator evaluator = new ExpressionEvaluator(this);
			// Rewrites every element whose text contains a token, in place, so the document keeps
			// the substituted text after this call returns.
			XmlNodeList textNodes = GetNodes("/descendant-or-self::node()[text() and contains(string(.), '=[')]");
			foreach (XmlElement node in textNodes)
			{
				// now find any parameter expressions
				node.InnerText = evaluator.Eval(node.InnerText, node);
			}

			return XmlDocument.OuterXml;
		}
	}
}
