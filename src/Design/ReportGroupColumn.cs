using System;
using System.Collections;
using System.Collections.Generic;
using OBSAVEL.Business.Data;
using OBSAVEL.ComponentModel;
using OBSAVEL.Data;
using OBSAVEL.Data.Queries;
using OBSAVEL.Reporting.Design.Data;
using ExoGraph;

namespace OBSAVEL.Reporting.Design
{
    /// <summary>
    /// Represents a group by column inside a report.
    /// </summary>
    [Serializable]
    [TypeId(ReportColumnType.GroupId)]
    public class ReportGroupColumn : ReportOrderColumn
    {
        private ReportGroupingList groupings;

        /// <summary>
        /// Required for serialization by the client/server boundaries.
        /// </summary>
        private ReportGroupColumn() : base()
        {
        }

        /// <summary>
        /// Constructs an instance of <see cref="ReportGroupColumn" /> in the given report
        /// that maps to the given column defined in the report schema.
        /// </summary>
        public ReportGroupColumn(Report report, ReportTypeColumn column) : base(report, column, ReportColumnType.Group)
        {
        }

        /// <summary>
        /// Constructs an instance of <see cref="ReportGroupColumn" /> with the given id.
        /// </summary>
        public ReportGroupColumn(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Retrieves an instance of <see cref="ReportGroupColumn" /> with the given id. The
        /// data is not loaded until it is accessed. If a current instance with the given id
        /// exists, then that instance is returned, otherwise a new instance with the given
        /// id is returned.
        /// </summary>
        [Generated(KeepComments=true)]
        public static new ReportGroupColumn GetInstance(string id)
        {
            return (ReportGroupColumn) BusinessObject.GetInstance(typeof(ReportGroupColumn), id);
        }

        /// <summary>
        /// Retrieves an instance of <see cref="ReportGroupColumn" /> with the given id. The
        /// data is not loaded until it is accessed. If a current instance with the given id
        /// exists, then that instance is returned, otherwise a new instance with the given
        /// id is returned.
        /// </summary>
        [Generated(KeepComments=true)]
        public static new ReportGroupColumn GetInstance(Guid id)
        {
            return (ReportGroupColumn) BusinessObject.GetInstance(typeof(ReportGroupColumn), id);
        }

        /// <summary>
        /// Gets the associated <see cref="ReportGroupingList" />.
        /// </summary>
        public ReportGroupingList Groupings
        {
            get
            {
                // Computed on first read and kept. Later changes to the column's allowed values
                // are not reflected in a list that is already built.
                if (groupings == null) groupings = this.CalculateGroupings();
                return groupings;
            }
        }

        /// <summary>
        /// Calculates the groupings for this ReportGroupColumn based on its
        /// AllowedValues
        /// </summary>
        private ReportGroupingList CalculateGroupings()
        {
            ReportGroupingList rgl = new ReportGroupingList();

            ReportGrouping rg;

            // A column with allowed values gets one grouping per value. Each grouping is labelled
            // with the value's name and matches rows where the qualified column equals that
            // value's id written as a SQL literal.
            if (Column.HasAllowedValues == true)
            {
                foreach (ReportSchemaAllowedValue allowedValue in AllowedValues)
                {
                    rg = new ReportGrouping();
                    rg.Column = this;
                    rg.Label = allowedValue.Name;
                    rg.ValueExpression = String.Format("{0}={1}", QueryBuilder.ToQualifiedColumn(Column.ValueExpression), Column.DataType.ToSql(allowedValue.Id));
                    rgl.Add(rg);
                }
            }
            else
            {
                long groupsNum = 5;
                decimal minimumValue = 0;
                decimal maximumValue = 100;

                // Only decimal and int columns are split into ranges. Any other type falls through
                // to a single "All" grouping.
                if ((groupsNum > 1) && ((Column.DataType.Type == typeof(decimal)) || (Column.DataType.Type == typeof(int))))
                {
                    // With the range 0 to 100 and 5 groups the width is 20, giving the bounds
                    // 0-20, 20-40, 40-60, 60-80 and 80-100.
                    decimal groupSize = (maximumValue - minimumValue) / (decimal)(groupsNum);

                    for (int i = 0; i < groupsNum; i++)
                    {
                        bool lastGroup = (i == (groupsNum - 1));
                        decimal groupMinimum = minimumValue + (groupSize * i);
                        decimal groupMaximum = groupMinimum + groupSize;

                        rg = new ReportGrouping();
                        rg.Column = this;
                        rg.Label = String.Format("{0} - {1}", groupMinimum, groupMaximum);

                        // Every group but the last excludes its upper bound, so a boundary value
                        // such as 20 lands only in "20 - 40". The last group includes its upper
                        // bound so that 100 is not lost.
                        rg.ValueExpression = String.Format(lastGroup == true ? "{0}>={1} and {0}<={2}" : "{0}>={1} and {0}<{2}", QueryBuilder.ToQualifiedColumn(Column.ValueExpression), groupMinimum, groupMaximum);
                        rgl.Add(rg);
                    }
                }
                else
                {
                    rg = new ReportGrouping();
                    rg.Column = this;
                    rg.Label = "All";
                    // 1=1 matches every row, so this single group covers the whole result.
                    rg.ValueExpression = "1=1";
                    rgl.Add(rg);
                }
            }

            return rgl;
        }

    }
}
