using System.Collections;
using System.Web.UI;
using System.Xml;
using OBSAVEL;
using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	/// <summary>
	/// Wraps a template element that is detached from its container and later cloned back into it,
	/// once per CreateElement call, with fresh names.
	/// </summary>
	public class RdlElementTemplate : RdlElement
	{
		private bool isNamed;
		private XmlElement templateEl, containerEl;
		private ArrayList namedElements = new ArrayList();
		
		/// <summary>
		/// Instantiates a new instance of the <see cref="RdlElementTemplate"/> class.
		/// </summary>
		public RdlElementTemplate(RdlReport report, XmlElement templateEl) : base(report, templateEl)
		{
			this.templateEl = templateEl;
			// The parent must be captured before removal; afterwards ParentNode is null and clones
			// would have nowhere to go.
			containerEl = (XmlElement)templateEl.ParentNode;
			
			//	remove the template from its owner since it is functioning as a template.
			containerEl.RemoveChild(templateEl);
			
			string name;
			
			//	grab all the named elements of the template, storing original names and
			//	saving off references to the elements.
			foreach (XmlElement subtemplateEl in GetNodes(templateEl, "descendant-or-self::sql:*[@Name]")) {
				// OriginalName is written only once, so a template built from an already processed
				// element keeps its first base name rather than a generated one.
				if (subtemplateEl.Attributes["OriginalName", ReportBuilderNamespace] == null) {
					name = GetValue(subtemplateEl, "@Name");
					
					subtemplateEl.Attributes.Append(subtemplateEl.OwnerDocument.CreateAttribute("builder", "OriginalName", ReportBuilderNamespace)).InnerText = name;
				}
				// These references point into the detached template, so renaming them in
				// CreateElement changes what the next clone copies.
				namedElements.Add(subtemplateEl);
			}
			
			//	indicates whether the template itself is a named element.
			isNamed = GetValue("@Name") != null;
		}
		
		//--------------------------------------------------------------------------
		/// <summary>
		/// Creates the element.
		/// </summary>
		public XmlElement CreateElement()
		{
			// Every clone gets one base name, and each named descendant becomes base + "_" + its
			// original name, e.g. "Table3_Textbox1".
			string name;
			
			//	create a unique name for the element if it is a named element.
			if (isNamed)
				name = Report.GetUniqueName(GetValue(XmlElement, "@builder:OriginalName"));
			else
				name = Report.GetUniqueName();
			
			//	generate new names for all the owned element names.
			foreach (XmlElement subtemplateEl in namedElements)
				SetValue(subtemplateEl, "@Name", name + "_" + GetValue(subtemplateEl, "@builder:OriginalName"));
			
			//	clone the template and append the clone to the container.
			XmlElement newEl = (XmlElement)templateEl.Clone();
			// The clone always goes at the end of the container, after any earlier instances.
			containerEl.AppendChild(newEl);
			// TemplateInstance records the base name shared by this clone's descendant names.
			newEl.Attributes.Append(newEl.OwnerDocument.CreateAttribute("builder", "TemplateInstance", ReportBuilderNamespace)).InnerText = name;
			
			//	if the template is a named element, give the clone a unqiue name based on the original.
			if (isNamed)
				SetValue(newEl, "@Name", name);
			
			return newEl;
		}
	}
}
