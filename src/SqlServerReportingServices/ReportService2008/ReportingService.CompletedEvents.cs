namespace OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008 {
    public partial class ReportingService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Explicit accessors keep each completion event's handlers in its own delegate field,
        /// combined and removed by hand rather than through field-like event syntax.
        /// </summary>
        public event CreateReportCompletedEventHandler CreateReportCompleted {
            add {
                // Delegate.Combine returns the added handler itself when the field is still null,
                // so the first subscription needs no null check. Adding the same handler twice
                // leaves two entries, and it runs twice per completion.
                this.abs = ((CreateReportCompletedEventHandler)(System.Delegate.Combine(this.abs, value)));
            }
            remove {
                // Delegate.Remove drops only the last matching entry. A handler added twice needs
                // two removals. Removing a handler that was never added returns the list
                // unchanged.
                this.abs = ((CreateReportCompletedEventHandler)(System.Delegate.Remove(this.abs, value)));
            }
        }
        
        /// <summary>
        /// This follows the same pattern as CreateReportCompleted. Only the delegate type and its
        /// backing field differ.
        /// </summary>
        public event GetReportDefinitionCompletedEventHandler GetReportDefinitionCompleted {
            add {
                this.abt = ((GetReportDefinitionCompletedEventHandler)(System.Delegate.Combine(this.abt, value)));
            }
            remove {
                // When the last handler is removed, the field becomes null again. Any code that
                // raises the event has to allow for an empty subscription list.
                this.abt = ((GetReportDefinitionCompletedEventHandler)(System.Delegate.Remove(this.abt, value)));
            }
        }
        
        /// <summary>
        /// The cast back to the specific handler type is needed because Combine and Remove are
        /// typed as System.Delegate. Pairing two different handler types there fails at run time,
        /// not at compile time.
        /// </summary>
        public event SetReportDefinitionCompletedEventHandler SetReportDefinitionCompleted {
            add {
                this.abu = ((SetReportDefinitionCompletedEventHandler)(System.Delegate.Combine(this.abu, value)));
            }
            remove {
                this.abu = ((SetReportDefinitionCompletedEventHandler)(System.Delegate.Remove(this.abu, value)));
            }
        }
        
        /// <summary>
        /// Each event must use its own field. Pointing two events at one field would make handlers
        /// subscribed to one run for the other's completion.
        /// </summary>
        public event CreateResourceCompletedEventHandler CreateResourceCompleted {
            add {
                this.abv = ((CreateResourceCompletedEventHandler)(System.Delegate.Combine(this.abv, value)));
            }
            remove {
                this.abv = ((CreateResourceCompletedEventHandler)(System.Delegate.Remove(this.abv, value)));
            }
        }
        
        public event SetResourceContentsCompletedEventHandler SetResourceContentsCompleted {
            add {
                this.abw = ((SetResourceContentsCompletedEventHandler)(System.Delegate.Combine(this.abw, value)));
            }
            remove {
                this.abw = ((SetResourceContentsCompletedEventHandler)(System.Delegate.Remove(this.abw, value)));
            }
        }
        
        /// <summary>
        /// The add and remove accessors must name the same field. A mismatch would make
        /// unsubscribing silently do nothing.
        /// </summary>
        public event GetResourceContentsCompletedEventHandler GetResourceContentsCompleted {
            add {
                this.abx = ((GetResourceContentsCompletedEventHandler)(System.Delegate.Combine(this.abx, value)));
            }
            remove {
                this.abx = ((GetResourceContentsCompletedEventHandler)(System.Delegate.Remove(this.abx, value)));
            }
        }
        
        /// <summary>
        /// Parameter reads and writes raise separate events, so subscribing to one does not report
        /// completions of the other.
        /// </summary>
        public event GetReportParametersCompletedEventHandler GetReportParametersCompleted {
            add {
                this.aby = ((GetReportParametersCompletedEventHandler)(System.Delegate.Combine(this.aby, value)));
            }
            remove {
                this.aby = ((GetReportParametersCompletedEventHandler)(System.Delegate.Remove(this.aby, value)));
            }
        }
        
        public event SetReportParametersCompletedEventHandler SetReportParametersCompleted {
            add {
                this.abz = ((SetReportParametersCompletedEventHandler)(System.Delegate.Combine(this.abz, value)));
            }
            remove {
                this.abz = ((SetReportParametersCompletedEventHandler)(System.Delegate.Remove(this.abz, value)));
            }
        }
        
        /// <summary>
        /// The linked report events follow the same rules: duplicates accumulate, and removal takes
        /// the most recent matching entry.
        /// </summary>
        public event CreateLinkedReportCompletedEventHandler CreateLinkedReportCompleted {
            add {
                this.aca = ((CreateLinkedReportCompletedEventHandler)(System.Delegate.Combine(this.aca, value)));
            }
            remove {
                this.aca = ((CreateLinkedReportCompletedEventHandler)(System.Delegate.Remove(this.aca, value)));
            }
        }
        
        public event GetReportLinkCompletedEventHandler GetReportLinkCompleted {
            add {
                this.acb = ((GetReportLinkCompletedEventHandler)(System.Delegate.Combine(this.acb, value)));
            }
            remove {
                this.acb = ((GetReportLinkCompletedEventHandler)(System.Delegate.Remove(this.acb, value)));
            }
        }
        
        public event SetReportLinkCompletedEventHandler SetReportLinkCompleted {
            add {
                this.acc = ((SetReportLinkCompletedEventHandler)(System.Delegate.Combine(this.acc, value)));
            }
            remove {
                this.acc = ((SetReportLinkCompletedEventHandler)(System.Delegate.Remove(this.acc, value)));
            }
        }
        
        /// <summary>
        /// Subscribers are held by strong reference until removed. A handler left attached keeps
        /// its target object reachable for as long as this proxy is.
        /// </summary>
        public event GetRenderResourceCompletedEventHandler GetRenderResourceCompleted {
            add {
                this.acd = ((GetRenderResourceCompletedEventHandler)(System.Delegate.Combine(this.acd, value)));
            }
            remove {
                this.acd = ((GetRenderResourceCompletedEventHandler)(System.Delegate.Remove(this.acd, value)));
            }
        }
        
        /// <summary>
        /// Execution and cache options each have separate Get and Set events with their own fields.
        /// </summary>
        public event SetExecutionOptionsCompletedEventHandler SetExecutionOptionsCompleted {
            add {
                this.ace = ((SetExecutionOptionsCompletedEventHandler)(System.Delegate.Combine(this.ace, value)));
            }
            remove {
                this.ace = ((SetExecutionOptionsCompletedEventHandler)(System.Delegate.Remove(this.ace, value)));
            }
        }
        
        public event GetExecutionOptionsCompletedEventHandler GetExecutionOptionsCompleted {
            add {
                this.acf = ((GetExecutionOptionsCompletedEventHandler)(System.Delegate.Combine(this.acf, value)));
            }
            remove {
                this.acf = ((GetExecutionOptionsCompletedEventHandler)(System.Delegate.Remove(this.acf, value)));
            }
        }
        
        public event SetCacheOptionsCompletedEventHandler SetCacheOptionsCompleted {
            add {
                this.acg = ((SetCacheOptionsCompletedEventHandler)(System.Delegate.Combine(this.acg, value)));
            }
            remove {
                this.acg = ((SetCacheOptionsCompletedEventHandler)(System.Delegate.Remove(this.acg, value)));
            }
        }
        
        public event GetCacheOptionsCompletedEventHandler GetCacheOptionsCompleted {
            add {
                this.ach = ((GetCacheOptionsCompletedEventHandler)(System.Delegate.Combine(this.ach, value)));
            }
            remove {
                this.ach = ((GetCacheOptionsCompletedEventHandler)(System.Delegate.Remove(this.ach, value)));
            }
        }
        
        public event UpdateReportExecutionSnapshotCompletedEventHandler UpdateReportExecutionSnapshotCompleted {
            add {
                this.aci = ((UpdateReportExecutionSnapshotCompletedEventHandler)(System.Delegate.Combine(this.aci, value)));
            }
            remove {
                this.aci = ((UpdateReportExecutionSnapshotCompletedEventHandler)(System.Delegate.Remove(this.aci, value)));
            }
        }
        
        /// <summary>
        /// Handlers are called in the order they were added, because Combine appends to the end of
        /// the invocation list.
        /// </summary>
        public event FlushCacheCompletedEventHandler FlushCacheCompleted {
            add {
                this.acj = ((FlushCacheCompletedEventHandler)(System.Delegate.Combine(this.acj, value)));
            }
            remove {
                this.acj = ((FlushCacheCompletedEventHandler)(System.Delegate.Remove(this.acj, value)));
            }
        }
        
        /// <summary>
        /// Listing jobs and cancelling a job complete through different events.
        /// </summary>
        public event ListJobsCompletedEventHandler ListJobsCompleted {
            add {
                this.ack = ((ListJobsCompletedEventHandler)(System.Delegate.Combine(this.ack, value)));
            }
            remove {
                this.ack = ((ListJobsCompletedEventHandler)(System.Delegate.Remove(this.ack, value)));
            }
        }
        
        public event CancelJobCompletedEventHandler CancelJobCompleted {
            add {
                this.acl = ((CancelJobCompletedEventHandler)(System.Delegate.Combine(this.acl, value)));
            }
            remove {
                this.acl = ((CancelJobCompletedEventHandler)(System.Delegate.Remove(this.acl, value)));
            }
        }
        
        /// <summary>
        /// The data source events, from here to the end, use the same combine and remove rules as
        /// the report events above.
        /// </summary>
        public event CreateDataSourceCompletedEventHandler CreateDataSourceCompleted {
            add {
                this.acm = ((CreateDataSourceCompletedEventHandler)(System.Delegate.Combine(this.acm, value)));
            }
            remove {
                this.acm = ((CreateDataSourceCompletedEventHandler)(System.Delegate.Remove(this.acm, value)));
            }
        }
        
        public event GetDataSourceContentsCompletedEventHandler GetDataSourceContentsCompleted {
            add {
                this.acn = ((GetDataSourceContentsCompletedEventHandler)(System.Delegate.Combine(this.acn, value)));
            }
            remove {
                this.acn = ((GetDataSourceContentsCompletedEventHandler)(System.Delegate.Remove(this.acn, value)));
            }
        }
        
        public event SetDataSourceContentsCompletedEventHandler SetDataSourceContentsCompleted {
            add {
                this.aco = ((SetDataSourceContentsCompletedEventHandler)(System.Delegate.Combine(this.aco, value)));
            }
            remove {
                this.aco = ((SetDataSourceContentsCompletedEventHandler)(System.Delegate.Remove(this.aco, value)));
            }
        }
        
        /// <summary>
        /// Enable and disable notifications are kept apart, so one handler listening for both must
        /// be added to each event.
        /// </summary>
        public event EnableDataSourceCompletedEventHandler EnableDataSourceCompleted {
            add {
                this.acp = ((EnableDataSourceCompletedEventHandler)(System.Delegate.Combine(this.acp, value)));
            }
            remove {
                this.acp = ((EnableDataSourceCompletedEventHandler)(System.Delegate.Remove(this.acp, value)));
            }
        }
        
        public event DisableDataSourceCompletedEventHandler DisableDataSourceCompleted {
            add {
                this.acq = ((DisableDataSourceCompletedEventHandler)(System.Delegate.Combine(this.acq, value)));
            }
            remove {
                this.acq = ((DisableDataSourceCompletedEventHandler)(System.Delegate.Remove(this.acq, value)));
            }
        }
        
        /// <summary>
        /// Setting and getting an item's data sources raise separate events.
        /// </summary>
        public event SetItemDataSourcesCompletedEventHandler SetItemDataSourcesCompleted {
            add {
                this.acr = ((SetItemDataSourcesCompletedEventHandler)(System.Delegate.Combine(this.acr, value)));
            }
            remove {
                this.acr = ((SetItemDataSourcesCompletedEventHandler)(System.Delegate.Remove(this.acr, value)));
            }
        }
        
        public event GetItemDataSourcesCompletedEventHandler GetItemDataSourcesCompleted {
            add {
                this.acs = ((GetItemDataSourcesCompletedEventHandler)(System.Delegate.Combine(this.acs, value)));
            }
            remove {
                this.acs = ((GetItemDataSourcesCompletedEventHandler)(System.Delegate.Remove(this.acs, value)));
            }
        }
        
        /// <summary>
        /// This is the last completion event shown. Any new one should follow the same accessor
        /// pattern with its own field.
        /// </summary>
        public event GetItemDataSourcePromptsCompletedEventHandler GetItemDataSourcePromptsCompleted {
            add {
                this.act = ((GetItemDataSourcePromptsCompletedEventHandler)(System.Delegate.Combine(this.act, value)));
            }
            remove {
                this.act = ((GetItemDataSourcePromptsCompletedEventHandler)(System.Delegate.Remove(this.act, value)));
            }
        }
    }
}
