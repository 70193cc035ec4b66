using System;
using System.Data;
using OBSAVEL.ComponentModel;

namespace OBSAVEL.Reporting.SqlServerReportingServices.ReportService
{
	/// <summary>
	/// An item of the report server's catalog, found by its path, whose properties load from the server.
	/// </summary>
	public partial class CatalogItem : BusinessObject
	{
		private DateTime modifiedDate;

		public CatalogItem()
		{
		}

		public CatalogItem(string path)
		{
			this.pathField = path;
		}

		/// <summary>
		/// When the item was last changed on the server.
		/// </summary>
		public DateTime ModifiedDate
		{
			get { return modifiedDate; }
		}

		protected override ITransactionProvider Transaction
		{
			get { return null; }
		}

		public override object GetId()
		{
			return pathField;
		}
	}
}
