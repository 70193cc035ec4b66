/*
 * Group-by report column that turns its schema column into labelled SQL filter conditions, one per
 * group. Columns with allowed values get one equality condition per value. Int and decimal columns
 * get five equal ranges over 0 to 100, and all other columns get one catch-all group. The list is
 * built on first access to Groupings and kept afterwards.
 */
namespace OBSAVEL.Reporting.Design {
    using System;
    using OBSAVEL.ComponentModel;



    [Serializable, TypeIdAttribute(ReportColumnType.ColumnGroupId)]
    public class ReportColumnGroupColumn : ReportOrderColumn {
        
        private ReportColumnGroupColumn() {}

        /// <summary>
        /// Creates a new column bound to `report` with its column type fixed to ColumnGroup.
        /// </summary>
        public ReportColumnGroupColumn(
            Report report, 
            ReportTypeColumn column
        ) : base (report, column, ReportColumnType.ColumnGroup) {}
        


        public ReportColumnGroupColumn(System.Guid id) : base(id) {
        }

        [GeneratedAttribute(KeepComments=true)]
        public new static ReportColumnGroupColumn GetInstance(string id) {
            return (ReportColumnGroupColumn) OBSAVEL.ComponentModel.BusinessObject.GetInstance(typeof(ReportColumnGroupColumn), id);
        }

        [GeneratedAttribute(KeepComments=true)]
        public new static ReportColumnGroupColumn GetInstance(Guid id) {
            return (ReportColumnGroupColumn) OBSAVEL.ComponentModel.BusinessObject.GetInstance(typeof(ReportColumnGroupColumn), id);
        }


		/// <summary>
		/// Cache for Groupings; it stays null until the first read and this class never resets it.
		/// </summary>
		private ReportColumnGroupingList groupings;
		
		public ReportColumnGroupingList Groupings {
			get {
				if(groupings == null) groupings = this.CalculateGroupings();
				return groupings;
			}
		}

		private ReportColumnGroupingList CalculateGroupings() {
			ReportColumnGroupingList child = new ReportColumnGroupingList();
			ReportColumnGrouping item;
			
			// Each condition compares the qualified column with the allowed value's id as rendered
			// to SQL by the column's data type, and the group is labelled with the value's name.
			if (this.Column.HasAllowedValues) {
				foreach (ReportSchemaAllowedValue allowedValue in this.AllowedValues) {
					item = new ReportColumnGrouping();
					item.Column = this;
					item.Label = allowedValue.Name;
					item.ValueExpression = string.Format("{0}={1}", QueryBuilder.ToQualifiedColumn(this.Column.ValueExpression), this.Column.DataType.ToSql(allowedValue.Id));
					child.Add(item);
				}
				
			} else {
                // The range and bucket count are fixed: 5 buckets over 0..100 give a cellSize of
                // 20, so the groups are 0-20, 20-40, 40-60, 60-80 and 80-100.
                int groupingsCount = 5;
                decimal minValue = 0;
                decimal maxValue = 100;
                bool isMax;
                int i;
                decimal cellSize;
                decimal groupingStart;
                decimal groupingEnd;
				// Types other than int and decimal fall to a single "All" group, whose "1=1"
				// condition matches every row.
				if (groupingsCount > 1 && (this.Column.DataType.Type == typeof(decimal) || this.Column.DataType.Type == typeof(int))) {
					cellSize = (maxValue - minValue) / groupingsCount;
					for (i = 0; i < groupingsCount; i++) {
						isMax = i == groupingsCount - 1;
						groupingStart = minValue + (cellSize * i);
						groupingEnd = groupingStart + cellSize;
						item = new ReportColumnGrouping();
						item.Column = this;
						item.Label = string.Format("{0} - {1}", groupingStart, groupingEnd);
						// Ranges are half-open, so a boundary such as 20 lands in only one bucket.
						// The last bucket also includes its upper end, so 100 is kept.
						item.ValueExpression = string.Format(isMax?"{0}>={1} and {0}<={2}":"{0}>={1} and {0}<{2}", QueryBuilder.ToQualifiedColumn(this.Column.ValueExpression), groupingStart, groupingEnd);
						child.Add(item);
					}
				} else {
					item = new ReportColumnGrouping();
					item.Column = this;
					item.Label = "All";
					item.ValueExpression = "1=1";
					child.Add(item);
				}
				
			}
			
			
			return child;
		}
    }
}
