/*
 * Ordered list of ReportViewerParameter controls that mirrors its members into an attached
 * ControlCollection, which ReportViewer sets to its own Controls. Add, Insert, Remove and the
 * indexer setter update both the list and that collection.
 */
namespace OBSAVEL.Reporting.WebUI {
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Collections;
    
    [Serializable]
    public class ReportViewerParameterList : CollectionBase {
        public ReportViewerParameterList () {}
        
        private ControlCollection controlsToSync = null;
        /// <summary>
        /// Assigning moves every current item from the old collection to the new one; null detaches
        /// them without attaching anywhere.
        /// </summary>
        internal ControlCollection ControlsToSync {
            get { return controlsToSync; }
            set {
                ReportViewerParameter parameter;
                if (controlsToSync != null){
                    foreach (object item in List){
                        parameter = (ReportViewerParameter) item;
                        controlsToSync.Remove(parameter);
                    }
                }
                
                if (value != null){
                    foreach (object item in List){
                        parameter = (ReportViewerParameter) item;
                        value.Add(parameter);
                    }
                }

                controlsToSync = value;
            }
        }
        
        public ReportViewerParameter this[int index] {
            get { return (ReportViewerParameter) List[index]; }
            set {
                // Swaps the old control for the new one in the attached collection before updating
                // the list.
                if (controlsToSync != null) {
                    controlsToSync.Remove((ReportViewerParameter) List[index]);
                    controlsToSync.Add(value);
                }
                List[index] = value;
            }
        }

        public int Add(ReportViewerParameter parameter) {
            if (controlsToSync != null) controlsToSync.Add(parameter);
            return List.Add(parameter);
        }

        public void Insert(int index, ReportViewerParameter parameter){
            // The control goes to the end of the attached collection, so control order can differ
            // from list order.
            if (controlsToSync != null) controlsToSync.Add(parameter);
            List.Insert(index, parameter);
        }

        public void Remove(ReportViewerParameter parameter){
            if (controlsToSync != null) controlsToSync.Remove(parameter);
            List.Remove(parameter);
        }

        /// <summary>
        /// Reads only the list; the attached collection plays no part.
        /// </summary>
        public int IndexOf(ReportViewerParameter parameter){
            return List.IndexOf(parameter);
        }
    }
}
