using System;
using OBSAVEL.ComponentModel;

namespace OBSAVEL.Reporting.Design
{
	/// <summary>
	/// Groups a report's columns into table instances, one per report type table and set of
	/// parameter values, and follows changes of the columns' parameter values.
	/// </summary>
	[Serializable]
	public class ReportTableBuilder
	{
		private Report report;
		private bool enableOnColumnParameterChanged = true;

		public ReportTableBuilder(Report report)
		{
			this.report = report;
		}

		/// <summary>
		/// Whether a change of a column parameter value regroups the columns.
		/// </summary>
		public bool EnableOnColumnParameterChanged
		{
			get { return enableOnColumnParameterChanged; }
			set { enableOnColumnParameterChanged = value; }
		}

		/// <summary>
		/// Fills <see cref="Report.Tables"/>: each column of the six lists goes to the first table
		/// instance that <see cref="ReportTable.IsInTable"/> accepts, or to a new one made from the
		/// column's table and parameter values.
		/// </summary>
		public void BuildTables()
		{
			ReportTableList tables = new ReportTableList();
			ReportColumnList[] lists = { report.SelectColumns_NoExoGraph(), report.FilterColumns_NoExoGraph(), report.ParameterColumns_NoExoGraph(), report.GroupColumns_NoExoGraph(), report.ColumnGroupColumns_NoExoGraph(), report.OrderColumns_NoExoGraph() };
			foreach (ReportColumnList list in lists)
				foreach (ReportColumn column in list)
				{
					ReportTable table = tables.Find(t => t.IsInTable(column));
					if (table == null)
						tables.Add(table = new ReportTable(this, report, column.Table, column.ParameterValues));
					table.GetList(column.GetType()).Add(column);

					// Unhooked first, so building again does not hook a value twice.
					foreach (ReportColumnParameterValue value in column.ParameterValues)
					{
						value.Events.BeforePropertySet -= new PropertySetEventHandler(this.ColumnParameterValue_BeforePropertySet);
						value.Events.BeforePropertySet += new PropertySetEventHandler(this.ColumnParameterValue_BeforePropertySet);
					}
				}
			report.tables = tables;
		}

		/// <summary>
		/// Runs before a column's parameter value is set. The tables are dropped, so the next read
		/// of <see cref="Report.Tables"/> builds them again with the column in the instance of its
		/// new value. A table instance that passes its own change on to its columns turns this off
		/// meanwhile and so keeps its columns.
		/// </summary>
		private void ColumnParameterValue_BeforePropertySet(object sender, PropertySetEventArgs args)
		{
			if (this.EnableOnColumnParameterChanged && args.Property.Name == "ValueExpression" && report.ReportTablesBuilt)
				report.Tables = null;
		}
	}
}
