/*
 * Serializable holder pairing a report group column with a value expression and a display label,
 * all set and read through plain properties with no validation.
 */
using System;

namespace OBSAVEL.Reporting.Design
{
    [Serializable]
    public class ReportGrouping
    {
        /// <summary>
        /// May be null until assigned, as may label and column.
        /// </summary>
        string valueExpression;
        string label;
        ReportGroupColumn column;

        public ReportGroupColumn Column
        {
            get { return column; }
            set { column = value; }
        }

        public string ValueExpression
        {
            get { return valueExpression; }
            set { valueExpression = value; }
        }
        public string Label
        {
            get { return label; }
            set { label = value; }
        }
    }
}
