// Stand-in for the report server (SQL Server Reporting Services): its catalog of folders, data sources and reports, kept in memory by path for the life of the process, with batches, render sessions, and what GetReportParameters and Render read off a stored RDL.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Services.Protocols;
using System.Xml;

namespace ReportServer
{
	/// <summary>
	/// The catalog that the three endpoints share. Paths are compared ignoring case; "" and "/" are the root, but
	/// the parent folder of a new item must be named by a path that starts with "/".
	/// Render runs no query and lays nothing out: its page names the report, the format and the parameter
	/// values, and holds the header texts of the report's table.
	/// </summary>
	public static class Catalog
	{
		public const string Version = "9.00.1399.00";

		class Item
		{
			public string Path;
			public ItemTypeEnum Type;
			public DateTime ModifiedDate = DateTime.Now;
			public byte[] Definition;
			public Dictionary<string, string> Properties = new Dictionary<string, string>();
		}

		class Session
		{
			public string Path;
			public ParameterValue[] Parameters;
		}

		/// <summary>MIME type and file extension of each rendering extension.</summary>
		static readonly Dictionary<string, string[]> formats = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
		{
			{ "HTML3.2", new[] { "text/html", "htm" } }, { "HTML4.0", new[] { "text/html", "htm" } }, { "HTML5", new[] { "text/html", "htm" } },
			{ "MHTML", new[] { "multipart/related", "mhtml" } }, { "EXCEL", new[] { "application/vnd.ms-excel", "xls" } },
			{ "ASPPT", new[] { "application/vnd.ms-powerpoint", "ppt" } }, { "PDF", new[] { "application/pdf", "pdf" } },
			{ "IMAGE", new[] { "image/tiff", "tif" } }
		};

		static readonly object sync = new object();
		static readonly Dictionary<string, Item> items = new Dictionary<string, Item>(StringComparer.OrdinalIgnoreCase) { { "/", new Item { Path = "/", Type = ItemTypeEnum.Folder } } };
		static readonly Dictionary<string, List<Action>> batches = new Dictionary<string, List<Action>>();
		static readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();

		public static void CreateFolder(string name, string parent)
		{
			lock (sync)
				Add(name, parent, ItemTypeEnum.Folder, false);
		}

		public static void CreateReport(string name, string parent, bool overwrite, byte[] definition)
		{
			lock (sync)
				Add(name, parent, ItemTypeEnum.Report, overwrite).Definition = definition;
		}

		public static void CreateDataSource(string name, string parent, bool overwrite)
		{
			lock (sync)
				Add(name, parent, ItemTypeEnum.DataSource, overwrite);
		}

		/// <summary>Removes the item and everything under it.</summary>
		public static void DeleteItem(string path)
		{
			lock (sync)
			{
				string key = Get(path, null).Path;
				foreach (string child in items.Keys.Where(k => k.Equals(key, StringComparison.OrdinalIgnoreCase) || k.StartsWith(key + "/", StringComparison.OrdinalIgnoreCase)).ToList())
					items.Remove(child);
			}
		}

		public static CatalogItem[] ListChildren(string path, bool recursive)
		{
			lock (sync)
				return Below(Get(path, ItemTypeEnum.Folder).Path, recursive).ToArray();
		}

		/// <summary>The items under the folder, at any depth, whose property equals that of any of the conditions (all of them when there is none).</summary>
		public static CatalogItem[] FindItems(string folder, SearchCondition[] conditions)
		{
			lock (sync)
			{
				IEnumerable<CatalogItem> found = Below(Get(folder, ItemTypeEnum.Folder).Path, true);
				if (conditions != null && conditions.Length > 0)
					found = found.Where(i => conditions.Any(c => Matches(Properties(items[i.Path]), c)));
				return found.ToArray();
			}
		}

		public static Property[] GetProperties(string path)
		{
			lock (sync)
				return Properties(Get(path, null)).Select(p => new Property { Name = p.Key, Value = p.Value }).ToArray();
		}

		public static void SetProperties(string path, Property[] properties)
		{
			lock (sync)
			{
				Item item = Get(path, null);
				foreach (Property property in properties ?? new Property[0])
					item.Properties[property.Name] = property.Value;
				item.ModifiedDate = DateTime.Now;
			}
		}

		public static byte[] GetReportDefinition(string path)
		{
			lock (sync)
				return Get(path, ItemTypeEnum.Report).Definition;
		}

		public static string CreateBatch()
		{
			lock (sync)
			{
				string id = Guid.NewGuid().ToString();
				batches[id] = new List<Action>();
				return id;
			}
		}

		/// <summary>Runs the call now, or queues it when it comes under a batch.</summary>
		public static void Call(BatchHeader batch, Action call)
		{
			if (batch == null)
				call();
			else
				lock (sync)
					Batch(batch).Add(call);
		}

		/// <summary>Closes the batch: runs its calls in order when executed, drops them when cancelled.</summary>
		public static void EndBatch(BatchHeader batch, bool execute)
		{
			lock (sync)
			{
				List<Action> calls = Batch(batch);
				batches.Remove(batch.BatchID);
				if (execute)
					calls.ForEach(call => call());
			}
		}

		/// <summary>
		/// The parameters that the RDL declares. Dependencies are the earlier parameters that the parameter's
		/// default or valid-values data set names as Parameters!X; they are outstanding while one of them has
		/// neither a value among those given nor a default.
		/// </summary>
		public static ReportParameter[] GetReportParameters(string path, ParameterValue[] values)
		{
			XmlNamespaceManager ns;
			XmlDocument rdl = Rdl(path, out ns);
			List<ReportParameter> parameters = new List<ReportParameter>();
			HashSet<string> known = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			foreach (XmlElement element in rdl.SelectNodes("/r:Report/r:ReportParameters/r:ReportParameter", ns))
			{
				ReportParameter parameter = new ReportParameter();
				parameter.Name = element.GetAttribute("Name");
				parameter.Type = (ParameterTypeEnum)Enum.Parse(typeof(ParameterTypeEnum), Text(element, "r:DataType", ns) ?? "String", true);
				parameter.Nullable = Text(element, "r:Nullable", ns) == "true";
				parameter.AllowBlank = Text(element, "r:AllowBlank", ns) == "true";
				parameter.MultiValue = Text(element, "r:MultiValue", ns) == "true";
				parameter.Prompt = Text(element, "r:Prompt", ns) ?? "";
				parameter.ValidValues = NullIfEmpty(element.SelectNodes("r:ValidValues/r:ParameterValues/r:ParameterValue", ns).Cast<XmlElement>()
					.Select(v => new ValidValue { Value = Text(v, "r:Value", ns), Label = Text(v, "r:Label", ns) ?? Text(v, "r:Value", ns) }).ToArray());
				parameter.DefaultValues = NullIfEmpty(element.SelectNodes("r:DefaultValue/r:Values/r:Value", ns).Cast<XmlNode>().Select(v => v.InnerText).ToArray());
				string dataSetName = Text(element, "r:ValidValues/r:DataSetReference/r:DataSetName", ns);
				parameter.ValidValuesQueryBased = dataSetName != null;
				string uses = element.OuterXml + String.Concat(rdl.SelectNodes("/r:Report/r:DataSets/r:DataSet", ns).Cast<XmlElement>().Where(d => d.GetAttribute("Name") == dataSetName).Select(d => d.OuterXml));
				parameter.Dependencies = NullIfEmpty(Regex.Matches(uses, @"Parameters!(\w+)").Cast<Match>().Select(m => m.Groups[1].Value)
					.Where(n => n != parameter.Name && parameters.Any(p => p.Name == n)).Distinct().ToArray());
				parameter.State = (parameter.Dependencies ?? new string[0]).All(known.Contains) ? ParameterStateEnum.HasValidValue : ParameterStateEnum.HasOutstandingDependencies;
				ParameterValue[] given = (values ?? new ParameterValue[0]).Where(v => v.Name == parameter.Name).ToArray();
				if (given.Any(v => !String.IsNullOrEmpty(v.Value)) || (given.Length == 0 && parameter.DefaultValues != null))
					known.Add(parameter.Name);
				parameters.Add(parameter);
			}
			return parameters.ToArray();
		}

		/// <summary>A render session of the report; the one given is kept when it is of the same report.</summary>
		public static string OpenSession(string sessionId, string path, ParameterValue[] parameters)
		{
			lock (sync)
			{
				Session session;
				string report = Get(path, ItemTypeEnum.Report).Path;
				if (sessionId != null && sessions.TryGetValue(sessionId, out session) && session.Path == report)
					return sessionId;
				sessionId = Guid.NewGuid().ToString("N");
				sessions[sessionId] = new Session { Path = report, Parameters = parameters };
				return sessionId;
			}
		}

		public static void SetParameters(string sessionId, ParameterValue[] parameters)
		{
			lock (sync)
				GetSession(sessionId).Parameters = parameters;
		}

		/// <summary>The page of the session's report, and one stream id per embedded image of its RDL.</summary>
		public static byte[] Render(string sessionId, string format, string deviceInfo, out string mimeType, out string extension, out string[] streamIds)
		{
			Session session;
			lock (sync)
				session = GetSession(sessionId);
			string[] type;
			if (format == null || !formats.TryGetValue(format, out type))
				throw Fault("The rendering extension '" + format + "' is not supported.");
			mimeType = type[0];
			extension = type[1];
			XmlNamespaceManager ns;
			XmlDocument rdl = Rdl(session.Path, out ns);
			streamIds = rdl.SelectNodes("/r:Report/r:EmbeddedImages/r:EmbeddedImage/@Name", ns).Cast<XmlNode>().Select(n => n.Value).ToArray();
			string streamRoot = Regex.Match(deviceInfo ?? "", @"<StreamRoot>(?:<!\[CDATA\[)?(.*?)(?:\]\]>)?</StreamRoot>").Groups[1].Value;
			StringBuilder page = new StringBuilder("<html><body>");
			page.Append("<h1>").Append(HttpUtility.HtmlEncode(session.Path)).Append("</h1>");
			page.Append("<p>Format: ").Append(HttpUtility.HtmlEncode(format)).Append("</p>");
			page.Append("<p>Session: ").Append(sessionId).Append("</p><ul>");
			foreach (ParameterValue value in session.Parameters ?? new ParameterValue[0])
				page.Append("<li>").Append(HttpUtility.HtmlEncode(value.Name + "=" + value.Value)).Append("</li>");
			page.Append("</ul><table><tr>");
			foreach (XmlNode value in rdl.SelectNodes("//r:Table/r:Header/r:TableRows/r:TableRow//r:Textbox/r:Value", ns))
				page.Append("<th>").Append(HttpUtility.HtmlEncode(value.InnerText)).Append("</th>");
			page.Append("</tr></table>");
			foreach (string id in streamIds)
				page.Append("<img src=\"").Append(HttpUtility.HtmlAttributeEncode(streamRoot + id)).Append("\"/>");
			page.Append("</body></html>");
			return Encoding.UTF8.GetBytes(page.ToString());
		}

		/// <summary>The bytes and MIME type of the report's embedded image named by the stream id.</summary>
		public static byte[] RenderStream(string path, string streamId, out string mimeType)
		{
			XmlNamespaceManager ns;
			XmlDocument rdl = Rdl(path, out ns);
			XmlElement image = rdl.SelectNodes("/r:Report/r:EmbeddedImages/r:EmbeddedImage", ns).Cast<XmlElement>().FirstOrDefault(i => i.GetAttribute("Name") == streamId);
			if (image == null)
				throw Fault("The stream '" + streamId + "' cannot be found.");
			mimeType = Text(image, "r:MIMEType", ns);
			return Convert.FromBase64String(Text(image, "r:ImageData", ns));
		}

		public static string SessionPath(string sessionId)
		{
			lock (sync)
				return GetSession(sessionId).Path;
		}

		static Item Add(string name, string parent, ItemTypeEnum type, bool overwrite)
		{
			if (parent == null || !parent.StartsWith("/"))
				throw Fault("The path of the item '" + parent + "' is not valid.");
			string folder = Get(parent, ItemTypeEnum.Folder).Path;
			string path = (folder == "/" ? "/" : folder + "/") + name;
			Item item;
			if (items.TryGetValue(path, out item) && (!overwrite || item.Type != type))
				throw Fault("The item '" + path + "' already exists.");
			if (item == null)
				items[path] = item = new Item { Path = path, Type = type };
			item.ModifiedDate = DateTime.Now;
			return item;
		}

		/// <summary>The item at the path, which must be of the type when one is given.</summary>
		static Item Get(string path, ItemTypeEnum? type)
		{
			Item item;
			string key = String.IsNullOrEmpty(path) || path == "/" ? "/" : path.TrimEnd('/');
			if (!items.TryGetValue(key, out item) || (type != null && item.Type != type))
				throw Fault("The item '" + path + "' cannot be found.");
			return item;
		}

		static IEnumerable<CatalogItem> Below(string folder, bool recursive)
		{
			string prefix = folder == "/" ? "/" : folder + "/";
			return items.Values.Where(i => i.Path != "/" && i.Path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && (recursive || i.Path.IndexOf('/', prefix.Length) < 0))
				.OrderBy(i => i.Path, StringComparer.OrdinalIgnoreCase)
				.Select(i => new CatalogItem { Name = i.Path.Substring(i.Path.LastIndexOf('/') + 1), Path = i.Path, Type = i.Type }).ToList();
		}

		static Dictionary<string, string> Properties(Item item)
		{
			Dictionary<string, string> properties = new Dictionary<string, string>();
			properties["Name"] = item.Path == "/" ? "" : item.Path.Substring(item.Path.LastIndexOf('/') + 1);
			properties["Path"] = item.Path;
			properties["Type"] = item.Type.ToString();
			properties["ModifiedDate"] = XmlConvert.ToString(item.ModifiedDate, XmlDateTimeSerializationMode.RoundtripKind);
			foreach (KeyValuePair<string, string> property in item.Properties)
				properties[property.Key] = property.Value;
			return properties;
		}

		static bool Matches(Dictionary<string, string> properties, SearchCondition condition)
		{
			string value;
			return properties.TryGetValue(condition.Name, out value) && String.Equals(value, condition.Value, StringComparison.OrdinalIgnoreCase);
		}

		static XmlDocument Rdl(string path, out XmlNamespaceManager ns)
		{
			XmlDocument rdl = new XmlDocument();
			lock (sync)
				rdl.Load(new MemoryStream(Get(path, ItemTypeEnum.Report).Definition));
			ns = new XmlNamespaceManager(rdl.NameTable);
			ns.AddNamespace("r", rdl.DocumentElement.NamespaceURI);
			return rdl;
		}

		static string Text(XmlNode node, string xpath, XmlNamespaceManager ns)
		{
			XmlNode found = node.SelectSingleNode(xpath, ns);
			return found == null ? null : found.InnerText;
		}

		static T[] NullIfEmpty<T>(T[] array)
		{
			return array.Length == 0 ? null : array;
		}

		static List<Action> Batch(BatchHeader batch)
		{
			List<Action> calls;
			if (batch == null || batch.BatchID == null || !batches.TryGetValue(batch.BatchID, out calls))
				throw Fault("The batch cannot be found.");
			return calls;
		}

		static Session GetSession(string sessionId)
		{
			Session session;
			if (sessionId == null || !sessions.TryGetValue(sessionId, out session))
				throw Fault("The session '" + sessionId + "' cannot be found.");
			return session;
		}

		static SoapException Fault(string message)
		{
			return new SoapException(message, SoapException.ClientFaultCode);
		}
	}
}
