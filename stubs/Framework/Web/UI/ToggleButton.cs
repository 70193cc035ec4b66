// Stand-in for the maker's framework (OBSAVEL.Web.UI): a button that flips between two values on the client.
using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;

namespace OBSAVEL.Web.UI
{
	/// <summary>
	/// A link (or button) that flips on the client between two states, each with its text, value and
	/// css class; the Toggles that watch it show or hide their areas. The value is posted back in a
	/// hidden input.
	/// </summary>
	public class ToggleButton : Control, IPostBackDataHandler
	{
		/// <summary>The client functions shared by ToggleButton and Toggle.</summary>
		internal const string Script = @"
var obsavelToggles = {};
function obsavelApplyToggles(id) {
	var value = document.getElementById(id + '_value').value, toggles = obsavelToggles[id] || [];
	for (var i = 0; i < toggles.length; i++) {
		var area = document.getElementById(toggles[i].area);
		if (area) area.style.display = (value == toggles[i].when) == toggles[i].show ? '' : 'none';
	}
}
function obsavelAddToggle(id, area, when, show) {
	(obsavelToggles[id] = obsavelToggles[id] || []).push({ area: area, when: when, show: show });
	obsavelApplyToggles(id);
}
function obsavelToggle(id, value1, text1, class1, value2, text2, class2) {
	var input = document.getElementById(id + '_value'), button = document.getElementById(id);
	var first = input.value == value2;
	input.value = first ? value1 : value2;
	if (button.tagName == 'INPUT') button.value = first ? text1 : text2; else button.textContent = first ? text1 : text2;
	button.className = first ? class1 : class2;
	obsavelApplyToggles(id);
	return false;
}
";

		string value;

		public string Text1 { get; set; }
		public string Value1 { get; set; }
		public string CssClass1 { get; set; }
		public string Text2 { get; set; }
		public string Value2 { get; set; }
		public string CssClass2 { get; set; }
		public ButtonType Type { get; set; }

		/// <summary>The current state's value; Value1 until set or posted.</summary>
		public string Value
		{
			get { return value ?? Value1; }
			set { this.value = value; }
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			Page.ClientScript.RegisterClientScriptBlock(typeof(ToggleButton), "Toggle", Script, true);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			bool first = Value != Value2;

			writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_value");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, Value);
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();

			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
			string cssClass = first ? CssClass1 : CssClass2;
			if (!string.IsNullOrEmpty(cssClass))
				writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
			writer.AddAttribute(HtmlTextWriterAttribute.Onclick, string.Format("return obsavelToggle('{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}');",
				Js(ClientID), Js(Value1), Js(Text1), Js(CssClass1), Js(Value2), Js(Text2), Js(CssClass2)));
			string text = first ? Text1 : Text2;
			if (Type == ButtonType.Button)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
				writer.AddAttribute(HtmlTextWriterAttribute.Value, text);
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
			}
			else
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
				writer.RenderBeginTag(HtmlTextWriterTag.A);
				writer.WriteEncodedText(text ?? "");
			}
			writer.RenderEndTag();
		}

		static string Js(string text)
		{
			return HttpUtility.JavaScriptStringEncode(text ?? "");
		}

		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			value = postCollection[postDataKey];
			return false;
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
		}
	}
}
