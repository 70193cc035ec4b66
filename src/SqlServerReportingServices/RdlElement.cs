/*
 * Wraps one element of an RDL report document and gives subclasses typed, XPath-based reads and
 * writes of its children and attributes. Every XPath goes through one static namespace manager, so
 * element names need the "sql" prefix for report-definition elements or "builder" for the extra
 * binding elements. Each constructor registers the new wrapper with its report, and GetElement
 * checks that registry first, so one XML element maps to one wrapper object. Writes create missing
 * elements and attributes on demand, and every new element is placed in the report-definition
 * namespace.
 */
using System;
using System.Xml;
using System.Web.UI.WebControls;
using OBSAVEL.Util;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Text;
using OBSAVEL.Collections;
using OBSAVEL.ComponentModel;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class RdlElement
	{
		public const string SqlServerReportingNamespace = "http://schemas.microsoft.com/sqlserver/reporting/2003/10/reportdefinition";
		public const string ReportBuilderNamespace = "http://schemas.obsavel.com/obsavel/reporting/sqlreportingservices/sqlreportbuilder";
		/// <summary>
		/// Shared by all instances and filled once in the static constructor; an XPath using a
		/// prefix not declared here makes the select calls throw.
		/// </summary>
		static XmlNamespaceManager ns;
		RdlReport report;
		
		XmlElement xmlElement;

		protected RdlElement(RdlReport report, string xpath)
		{
			this.report = report;
			// The xpath is resolved against the report's root element, not this element. When
			// nothing matches, the constructor throws ArgumentException, so this path never leaves
			// a wrapper holding a null element.
			this.xmlElement = (XmlElement)Report.XmlElement.SelectSingleNode(xpath, ns);
			if (xmlElement == null)
				throw new ArgumentException("Couldn't create " + GetType().Name + " b/c no element was found at " + xpath, "xpath");
			// Registration lets GetElement return this instance instead of building a second
			// wrapper for the same element.
			Report.SetRdlElement(xmlElement, this);
		}

		protected RdlElement(RdlReport report, XmlElement xmlElement)
		{
			this.report = report;
			this.xmlElement = xmlElement;
			if (this.xmlElement == null)
				throw new ArgumentNullException("xmlElement", "Couldn't create " + GetType().Name + " b/c xmlElement is null");
			// For the report itself the report argument is null, but Report is virtual and the
			// report overrides it to return itself. Its registry field is already initialized here
			// because field initializers run before the base constructor.
			Report.SetRdlElement(xmlElement, this);
		}

		static RdlElement()
		{
			ns = new XmlNamespaceManager(new NameTable());
			ns.AddNamespace("sql", SqlServerReportingNamespace);
			ns.AddNamespace("builder", ReportBuilderNamespace);
		}

		public virtual RdlReport Report
		{
			get { return report; }
		}

		public System.Xml.XmlElement XmlElement
		{
			get { return xmlElement; }
			set { xmlElement = value; }
		}

		public RdlElementTemplate GetTemplate(Type templateType, string xpath)
		{
			XmlElement el = GetElement(xpath);
			// Unlike GetElement, this does no registry lookup: each call builds a new template by
			// reflection from the report and the element, and a missing element yields null.
			return el == null ? null : (RdlElementTemplate)OBSAVEL.Util.ReflectionUtil.CreateObject(templateType, Report, el);
		}

		public RdlElement GetElement(Type rdlElementType, string xpath)
		{
			return GetElement(rdlElementType, GetElement(xpath));
		}

		/// <summary>
		/// Returns the registered wrapper if one exists, whatever rdlElementType asks for.
		/// Otherwise it creates one by reflection; that constructor must chain to one here, which
		/// registers it, so later calls return the same object.
		/// </summary>
		public RdlElement GetElement(Type rdlElementType, XmlElement el)
		{
			if ( el == null ) return null;

			RdlElement rdl = Report.GetRdlElement(el);
			if (rdl == null)
				rdl = (RdlElement)OBSAVEL.Util.ReflectionUtil.CreateObject(rdlElementType, Report, el);

			return rdl;
		}

		protected string GetValue(string xpath)
		{
			return GetValue(xmlElement, xpath);
		}

		protected string GetValue(XmlElement element, string xpath)
		{
			XmlNode n = element.SelectSingleNode(xpath, ns);
			// Null means the node is missing, while an empty node gives an empty string; the typed
			// getters below treat these two cases differently.
			return n == null ? null : n.InnerText;
		}

		protected void SetValue( string xpath, string value ) 
		{
			SetValue(xmlElement, xpath, value);
		}

		protected int GetInt32(string xpath, int defaultValue)
		{
			string val = GetValue(xpath);
			// Missing or empty text gives defaultValue; any other text goes to int.Parse, which
			// throws on text such as "12px".
			return val == null || val.Length == 0 ? defaultValue : int.Parse(val);
		}

		protected void SetUnit(string xpath, Unit value) 
		{
			SetValue( xpath, value.ToString() );
		}

		protected Unit GetUnit(string xpath, Unit defaultValue)
		{
			string val = GetValue(xpath);
			// Follows the same rule as GetInt32, with text such as "8.5in" parsed into a Unit.
			return val == null || val.Length == 0 ? defaultValue : Unit.Parse(val);
		}

		protected void SetInt32( string xpath, int value ) 
		{
			SetValue( xpath, value.ToString() );
		}

		protected XmlElement GetElement(string xpath)
		{
			return GetElement(xmlElement, xpath);
		}

		protected XmlNodeList GetNodes(string xpath)
		{
			return GetNodes(xmlElement, xpath);
		}

		protected XmlElement AddElement(string name)
		{
			return AddElement(xmlElement, name);
		}

		protected XmlElement AddElement(string name, string value)
		{
			return AddElement(xmlElement, name, value);
		}

		protected void RemoveElements(string xpath)
		{
			RemoveElements(xmlElement, xpath);
		}

		/// <summary>
		/// Writes value as the inner text of the node at xpath, creating the node when it is
		/// absent. Any failure, including a bad XPath, is rethrown as ArgumentException naming the
		/// path, with the original exception as inner exception.
		/// </summary>
		protected  void SetValue( XmlElement node, string xpath, string value ) 
		{
			try 
			{
				XmlNode valueNode = node.SelectSingleNode( xpath, ns );

				// if the node doesn't exist then create it
				if ( valueNode == null ) 
				{
					// Three shapes are handled. A bare "@Name" becomes an attribute on node. In
					// "sql:Style/@Name", slash is 9, so "sql:Style" is found or added and the
					// attribute "Name" is appended to it. A plain element path is built by
					// AddElement.
					int slash = xpath.LastIndexOf('/');

					// is it an attribute?
					if (xpath.StartsWith("@"))
					{
						valueNode = node.Attributes.Append(node.OwnerDocument.CreateAttribute(xpath.Substring(1)));
					}
					else if (slash > 0 && slash < xpath.Length-1 && xpath[slash+1] == '@')
					{
						// the path ends in an attribute, of the element there or of a new one
						valueNode = node.SelectSingleNode(xpath.Substring(0, slash), ns) ?? AddElement(node, xpath.Substring(0, slash));
						valueNode = valueNode.Attributes.Append(valueNode.OwnerDocument.CreateAttribute(xpath.Substring(slash+2)));
					}
					else
						valueNode = AddElement( node, xpath );
				}

				valueNode.InnerText = value;
			} 
			catch (Exception ex)
			{
				throw new ArgumentException( "Unable to set the value for the path: " + xpath, ex );
			}
		}

		protected object GetEnum(string xpath, Enum defaultValue)
		{
			string val = GetValue(xpath);
			// Only a missing node gives defaultValue; an empty one goes to Enum.Parse, which
			// throws. Parsing ignores case, and the boxed result has the type of defaultValue.
			return val == null ? defaultValue : Enum.Parse(defaultValue.GetType(), val, true);
		}

		protected void SetEnum(string xpath, Enum value) 
		{
			SetValue( xpath, value.ToString() );
		}

		protected bool GetBoolean(string xpath, bool defaultValue)
		{
			string val = GetValue(xpath);
			// Only the exact strings "true" and "1" read as true, so "True" reads as false; a
			// missing node gives defaultValue.
			return val == null ? defaultValue : val == "true" || val == "1";
		}

		protected void SetBoolean( string xpath, bool value ) 
		{
			SetValue( xpath, value ? "true" : "false" );
		}

		protected XmlElement GetElement(XmlNode node, string xpath)
		{
			return (XmlElement)node.SelectSingleNode(xpath, ns);
		}

		protected XmlNodeList GetNodes(XmlNode node, string xpath)
		{
			return node.SelectNodes(xpath, ns);
		}

		/// <summary>
		/// Splits name on '/' and walks down from node, reusing a matching child for every segment
		/// but the last and always appending the last. Calling with
		/// "sql:ReportParameters/sql:ReportParameter" twice therefore gives one ReportParameters
		/// holding two ReportParameter elements.
		/// </summary>
		protected XmlElement AddElement(XmlElement node, string name)
		{
			string[] elements = name.Split('/');
			for (int index = 0; index < elements.Length; index++)
			{
				string element = elements[index];

				// existing parent elements are reused, the last element is always added
				XmlElement resolvedElement = index < elements.Length - 1 ? (XmlElement)node.SelectSingleNode(element, ns ) : null;
				if ( resolvedElement == null ) 
				{					
					// The prefix is dropped and the element goes into the report-definition
					// namespace, so the lookup above finds it again only through a "sql"-prefixed
					// segment.
					int sep = element.IndexOf(':');
					String elementName = sep>0 ? element.Substring(sep+1) : element;
					
					resolvedElement = node.OwnerDocument.CreateElement( elementName, SqlServerReportingNamespace );
					node.AppendChild( resolvedElement );
				}

				node = resolvedElement;
			}

			// Returns the deepest element, which is the one just appended.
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
			foreach (XmlNode kid in node.SelectNodes(xpath, ns))
				kid.ParentNode.RemoveChild(kid);
		}

		/// <summary>
		/// Keeps one child per name in the builder namespace under the "builder" prefix, reusing it
		/// when present and overwriting its text.
		/// </summary>
		protected void SetBinding(XmlElement el, string name, string value)
		{
			XmlElement b = (XmlElement)el.SelectSingleNode("builder:" + name, ns);
			if (b == null)
				el.AppendChild(b = el.OwnerDocument.CreateElement("builder", name, ReportBuilderNamespace));
			b.InnerText = value;
		}

		public void SetBinding(string name, string value)
		{
			SetBinding(XmlElement, name, value);
		}
	}
}
