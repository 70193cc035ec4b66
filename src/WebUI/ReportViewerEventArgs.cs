/*
 * Event data for the report viewer that adds nothing to EventArgs.
 */
namespace OBSAVEL.Reporting.WebUI {
    using System;

    using OBSAVEL.ComponentModel;
    using OBSAVEL.Web.UI;

    public class ReportViewerEventArgs : EventArgs	{
        #region Constructors
        public ReportViewerEventArgs(){}
        #endregion
    }
}
