using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace OBSAVEL.Reporting.Tests.WebUI
{
	/// <summary>A page of the example site as the browser holds it.</summary>
	public class SitePage
	{
		public string Html;
		public Uri Address;

		/// <summary>The first group of the pattern in the page (HTML-decoded); fails when it is not there.</summary>
		public string Find(string pattern)
		{
			Match match = Regex.Match(Html, pattern, RegexOptions.Singleline);
			if (!match.Success)
				throw new InvalidOperationException("The page " + Address + " has no " + pattern + ":\n" + Html);
			return HttpUtility.HtmlDecode(match.Groups[1].Value);
		}

		/// <summary>An attribute of the first input tag that has the other attribute given (such as name="x").</summary>
		public string Input(string attribute, string has)
		{
			return ExampleSite.Attribute(Find("(<input [^>]*" + Regex.Escape(has) + "[^>]*>)"), attribute);
		}
	}

	/// <summary>
	/// A browser of the example site that scripts/start.sh runs on 127.0.0.1:8080: it keeps the session cookie
	/// and posts a page's form back as the page holds it, with the fields a user changed.
	/// </summary>
	public class ExampleSite : WebClient
	{
		public static readonly Uri Root = new Uri("http://127.0.0.1:8080/");
		/// <summary>The example report type's Product column (example/ExampleData.sql): schema column, report type table.</summary>
		public const string Product = "e0000000-0000-0000-0001-000000000002,e0000000-0000-0000-0003-000000000001";
		readonly CookieContainer cookies = new CookieContainer();
		Uri responseUri;

		public SitePage Get(string path)
		{
			Uri address = new Uri(Root, path);
			string html = DownloadString(address);
			return new SitePage { Html = html, Address = responseUri ?? address };
		}

		/// <summary>Creates a report of the example type in the designer and adds the Product column to it.</summary>
		public SitePage NewReport(string title)
		{
			SitePage design = Post(Get("Default.aspx"), null, null, "newTitle", title, "newType", "E:T", "create", "Create");
			return AddColumn(design, Product);
		}

		/// <summary>Adds the column (or a whole table) from the drop-down of the designer's select grid.</summary>
		public SitePage AddColumn(SitePage design, string column)
		{
			string add = design.Find("name=\"(editor\\$selectColumns\\$[^\"]*availableColumns)\"");
			return Post(design, add, null, add, column);
		}

		/// <summary>
		/// Posts the page's form. The fields are name, value pairs: a name given replaces the page's fields of that
		/// name (several pairs of one name post several values; a null value posts none).
		/// </summary>
		public SitePage Post(SitePage page, string eventTarget, string eventArgument, params string[] fields)
		{
			List<KeyValuePair<string, string>> form = Fields(page.Html);
			form.RemoveAll(f => f.Key == "__EVENTTARGET" || f.Key == "__EVENTARGUMENT");
			form.Add(new KeyValuePair<string, string>("__EVENTTARGET", eventTarget ?? ""));
			form.Add(new KeyValuePair<string, string>("__EVENTARGUMENT", eventArgument ?? ""));
			for (int i = 0; i < fields.Length; i += 2)
				form.RemoveAll(f => f.Key == fields[i]);
			for (int i = 0; i < fields.Length; i += 2)
			{
				if (fields[i + 1] != null)
					form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
			}
			string body = string.Join("&", form.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value)));
			Uri action = new Uri(page.Address, page.Find("<form[^>]* action=\"([^\"]*)\""));
			Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
			string html = UploadString(action, body);
			return new SitePage { Html = html, Address = responseUri ?? action };
		}

		/// <summary>The fields a browser posts: text and hidden inputs, ticked boxes, the chosen option of each drop-down.</summary>
		static List<KeyValuePair<string, string>> Fields(string html)
		{
			List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
			foreach (Match input in Regex.Matches(html, "<input ([^>]*)>"))
			{
				string type = Attribute(input.Value, "type") ?? "text", name = Attribute(input.Value, "name");
				if (name == null || type == "submit" || type == "checkbox" && !input.Value.Contains("checked"))
					continue;
				fields.Add(new KeyValuePair<string, string>(name, Attribute(input.Value, "value") ?? (type == "checkbox" ? "on" : "")));
			}
			foreach (Match select in Regex.Matches(html, "<select ([^>]*)>(.*?)</select>", RegexOptions.Singleline))
			{
				MatchCollection options = Regex.Matches(select.Groups[2].Value, "<option [^>]*>");
				Match chosen = options.Cast<Match>().FirstOrDefault(o => o.Value.Contains("selected")) ?? options.Cast<Match>().FirstOrDefault();
				if (chosen != null)
					fields.Add(new KeyValuePair<string, string>(Attribute(select.Value, "name"), Attribute(chosen.Value, "value")));
			}
			return fields;
		}

		internal static string Attribute(string tag, string name)
		{
			Match match = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
			return match.Success ? HttpUtility.HtmlDecode(match.Groups[1].Value) : null;
		}

		protected override WebRequest GetWebRequest(Uri address)
		{
			HttpWebRequest request = (HttpWebRequest)base.GetWebRequest(address);
			request.CookieContainer = cookies;
			responseUri = null;
			return request;
		}

		protected override WebResponse GetWebResponse(WebRequest request)
		{
			WebResponse response = base.GetWebResponse(request);
			responseUri = response.ResponseUri;
			return response;
		}
	}
}
