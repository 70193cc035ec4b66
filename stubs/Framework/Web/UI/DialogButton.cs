// Stand-in for the maker's framework (OBSAVEL.Web.UI): opens a dialog page and raises Submit with what it returns.
using System;
using System.Web;
using System.Web.UI;

namespace OBSAVEL.Web.UI
{
	/// <summary>
	/// Opens Url in a window of its own (window.open); the DialogArgument waits in Session under a key
	/// passed in the URL. When the dialog page calls BaseDialogPage.CloseDialog, this page posts back
	/// and Submit is raised with the value the dialog returned.
	/// </summary>
	public class DialogButton : BaseControl, IPostBackEventHandler
	{
		/// <summary>The query-string name of the session key.</summary>
		internal const string KeyName = "__dialog__";
		const string Prefix = "OBSAVEL.Web.UI.DialogButton:";

		/// <summary>Callers give Link; it is drawn as a link.</summary>
		public ButtonType Type { get; set; }
		public string Title { get; set; }
		public string Text { get; set; }
		public string Url { get; set; }
		public string CssClass { get; set; }
		/// <summary>Window width in pixels.</summary>
		public string Width { get; set; }
		/// <summary>Window height in pixels.</summary>
		public string Height { get; set; }
		/// <summary>The value the dialog page reads as BaseDialogPage.DialogArgument.</summary>
		public object DialogArgument { get; set; }

		/// <summary>Raised on the postback that the closing dialog makes.</summary>
		public event DialogSubmitEventHandler Submit;

		/// <summary>Session slot of a dialog: { opener control's UniqueID, DialogArgument }.</summary>
		internal static string ArgumentKey(string key)
		{
			return Prefix + key;
		}

		/// <summary>Session slot of the value a dialog returned.</summary>
		internal static string ReturnKey(string key)
		{
			return Prefix + key + ":return";
		}

		string Key
		{
			get
			{
				string key = (string)ViewState["Key"];
				if (key == null)
					ViewState["Key"] = key = Guid.NewGuid().ToString("N");
				return key;
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			Page.Session[ArgumentKey(Key)] = new object[] { UniqueID, DialogArgument };
			// Makes sure the page has __doPostBack, which the dialog calls on its opener.
			Page.ClientScript.GetPostBackEventReference(this, "");
		}

		protected override void Render(HtmlTextWriter writer)
		{
			string url = Format.Url(Url ?? "");
			url += (url.EndsWith("?") || url.EndsWith("&") ? "" : url.Contains("?") ? "&" : "?") + KeyName + "=" + Key;
			string features = "resizable=yes,scrollbars=yes";
			if (!string.IsNullOrEmpty(Width))
				features += ",width=" + Width;
			if (!string.IsNullOrEmpty(Height))
				features += ",height=" + Height;

			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
			if (!string.IsNullOrEmpty(CssClass))
				writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
			if (!string.IsNullOrEmpty(Title))
				writer.AddAttribute(HtmlTextWriterAttribute.Title, Title);
			writer.AddAttribute(HtmlTextWriterAttribute.Onclick, string.Format("window.open('{0}', 'dialog{1}', '{2}'); return false;",
				HttpUtility.JavaScriptStringEncode(url), Key, features));
			writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
			writer.RenderBeginTag(HtmlTextWriterTag.A);
			writer.WriteEncodedText(Text ?? "");
			writer.RenderEndTag();
		}

		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
		{
			object returnValue = Page.Session[ReturnKey(eventArgument)];
			Page.Session.Remove(ReturnKey(eventArgument));
			if (Submit != null)
				Submit(this, new DialogSubmitEventArgs(returnValue));
		}
	}
}
