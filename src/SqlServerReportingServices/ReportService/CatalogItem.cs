using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web.Services.Protocols;
using OBSAVEL.ComponentModel;

namespace OBSAVEL.Reporting.SqlServerReportingServices.ReportService
{
	/// <summary>
	/// An item of the report server's catalog, found by its path, whose properties load from the server.
	/// </summary>
	public partial class CatalogItem : BusinessObject
	{
		private DateTime modifiedDate;

		/// <summary>
		/// For the proxy, which fills Name, Path and Type from a response.
		/// </summary>
		public CatalogItem()
		{
		}

		/// <summary>
		/// The item at the path, app-relative ("~/x") or as kept on the server; it loads itself on first use.
		/// </summary>
		public CatalogItem(string path) : base(path)
		{
			this.pathField = ReportingServiceUtil.ResolvePath(path);
			this.nameField = pathField.Substring(pathField.LastIndexOf('/') + 1);
		}

		/// <summary>
		/// The id: the app-relative form of the path, which SqlReport.GetInstance looks up.
		/// </summary>
		[Id]
		protected string Key
		{
			get { return ReportingServiceUtil.ToAppRelativePath(pathField); }
		}

		/// <summary>
		/// When the item was last changed on the server.
		/// </summary>
		public DateTime ModifiedDate
		{
			get { OnPropertyGet(); return modifiedDate; }
		}

		protected override ITransactionProvider Transaction
		{
			get { return null; }
		}

		/// <summary>
		/// One row per id (the framework loads every unloaded item of the scope at once), holding the server's
		/// properties of the item and the id in column "id". An item that the server does not hold gives no row,
		/// so it becomes new.
		/// </summary>
		protected override IDataReader GetData(IdentifierList ids)
		{
			ReportingServiceAdapter adapter = ReportingServiceAdapter.Create();
			DataTable rows = new DataTable();
			foreach (Identifier id in ids)
			{
				IDictionary<string, string> properties;
				try
				{
					properties = adapter.GetProperties(ReportingServiceUtil.ResolvePath((string)id.Values[0]));
				}
				catch (SoapException)
				{
					continue;
				}
				properties["id"] = (string)id.Values[0];
				PropertyDataReader record = new PropertyDataReader(properties);
				record.Read();
				for (int i = 0; i < record.FieldCount; i++)
					if (!rows.Columns.Contains(record.GetName(i)))
						rows.Columns.Add(record.GetName(i));
				DataRow row = rows.NewRow();
				for (int i = 0; i < record.FieldCount; i++)
					row[record.GetName(i)] = record.GetValue(i);
				rows.Rows.Add(row);
			}
			return rows.CreateDataReader();
		}

		protected override void OnInit(IDataRecord data)
		{
			this.nameField = Convert.ToString(data["Name"]);
			this.modifiedDate = DateTime.Parse(Convert.ToString(data["ModifiedDate"]), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Removes the item from the server at once: there is no transaction to wait for.
		/// </summary>
		public new void Delete()
		{
			base.Delete();
			CommitChanges();
		}

		/// <summary>
		/// Removes the item from the server.
		/// </summary>
		protected override void OnDelete()
		{
			ReportingServiceAdapter.Create().DeleteItem(Path);
		}
	}
}
