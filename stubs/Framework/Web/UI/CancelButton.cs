// Stand-in for the maker's framework (OBSAVEL.Web.UI): a button that closes the dialog window.
using System.Web.UI;

namespace OBSAVEL.Web.UI
{
	/// <summary>A button that closes the dialog window without a value.</summary>
	public class CancelButton : Control
	{
		public string CssClass { get; set; }

		protected override void Render(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, "Cancel");
			if (!string.IsNullOrEmpty(CssClass))
				writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
			writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "window.close();");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
		}
	}
}
