using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using OBSAVEL.Reporting.Design;

namespace OBSAVEL.Reporting.WebUI
{
	/// <summary>
	/// A check box per allowed value of the filter's column; a ticked value is kept as a filter
	/// value. The posted boxes are written back to the filter before the page's events run.
	/// </summary>
	public class FilterOptionEditor : WebControl, IPostBackDataHandler
	{
		readonly ReportFilterColumn filter;

		public FilterOptionEditor(ReportFilterColumn filter)
			: base(HtmlTextWriterTag.Span)
		{
			this.filter = filter;
			ID = "values";
		}

		ReportSchemaAllowedValueList AllowedValues
		{
			get { return filter.AllowedValues ?? new ReportSchemaAllowedValueList(); }
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			// Unticked boxes post nothing, so the page is asked to load this control's data on
			// every postback.
			if (Page != null)
				Page.RegisterRequiresPostBack(this);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			ReportSchemaAllowedValueList allowedValues = AllowedValues;
			for (int i = 0; i < allowedValues.Count; i++)
			{
				string id = ClientID + "_" + i;
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
				writer.AddAttribute(HtmlTextWriterAttribute.Id, id);
				writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
				writer.AddAttribute(HtmlTextWriterAttribute.Value, allowedValues[i].Id);
				if (filter.Values.Contains(allowedValues[i].Id))
					writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();
				writer.AddAttribute(HtmlTextWriterAttribute.For, id);
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
				writer.WriteEncodedText(allowedValues[i].Name);
				writer.RenderEndTag();
				writer.WriteBreak();
			}
		}

		/// <summary>Adds the ticked values the filter lacks and removes the unticked ones it has.</summary>
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			string[] ticked = postCollection.GetValues(postDataKey) ?? new string[0];
			bool changed = false;
			foreach (ReportSchemaAllowedValue value in AllowedValues)
			{
				bool isTicked = Array.IndexOf(ticked, value.Id) >= 0;
				if (isTicked && !filter.Values.Contains(value.Id))
				{
					filter.Values.Add(value);
					changed = true;
				}
				for (int i = filter.Values.Count - 1; !isTicked && i >= 0; i--)
				{
					if (filter.Values[i].ValueExpression == value.Id)
					{
						filter.Values.RemoveAt(i);
						changed = true;
					}
				}
			}
			return changed;
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
		}
	}
}
