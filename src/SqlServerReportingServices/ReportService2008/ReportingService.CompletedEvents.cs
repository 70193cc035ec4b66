/*
 * Lets callers attach and detach handlers for 28 public events on this SOAP client class, each
 * stored in a delegate field of the same handler type. Every event has explicit add and remove
 * accessors that rebuild that field with Delegate.Combine or Delegate.Remove and write the result
 * back. After each accessor runs, the field holds the full current list of subscribers for that
 * one event. No accessor raises an event, checks its argument or touches another event's field, so
 * subscriptions can be made and dropped in any order.
 */
namespace OBSAVEL.Reporting.SqlServerReportingServices.ReportService2008 {
    public partial class ReportingService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Combine and Remove return the base Delegate type, so each accessor casts back to the
        /// handler type before storing; both operands always share that type, so the cast holds,
        /// and a null result casts to null.
        /// </summary>
        public event CreateReportCompletedEventHandler CreateReportCompleted {
            add {
                // With the field null, adding handler A stores A itself; adding B next stores a
                // two-entry list [A, B], and the entries run in that order when the list is
                // invoked.
                this.createReportCompleted = ((CreateReportCompletedEventHandler)(System.Delegate.Combine(this.createReportCompleted, value)));
            }
            remove {
                // Remove takes out the last matching entry: from [A, B, A], removing A leaves [A,
                // B]. Removing a handler that is absent leaves the field unchanged, and removing
                // the only handler sets the field back to null.
                this.createReportCompleted = ((CreateReportCompletedEventHandler)(System.Delegate.Remove(this.createReportCompleted, value)));
            }
        }
        
        /// <summary>
        /// Nothing is checked on add: any handler of the right type is accepted, and adding null is
        /// a no-op because Combine(field, null) returns the field as it was.
        /// </summary>
        public event GetReportDefinitionCompletedEventHandler GetReportDefinitionCompleted {
            add {
                // Adding the same handler twice keeps two entries, so it runs twice per invocation
                // until it has been removed twice.
                this.getReportDefinitionCompleted = ((GetReportDefinitionCompletedEventHandler)(System.Delegate.Combine(this.getReportDefinitionCompleted, value)));
            }
            remove {
                // Removing null, or removing from a field that is still null, leaves the field as
                // it was and throws nothing.
                this.getReportDefinitionCompleted = ((GetReportDefinitionCompletedEventHandler)(System.Delegate.Remove(this.getReportDefinitionCompleted, value)));
            }
        }
        
        /// <summary>
        /// Delegates are immutable, so each accessor builds a new list rather than editing the old
        /// one; a copy of the field read earlier keeps the list it had at that moment.
        /// </summary>
        public event SetReportDefinitionCompletedEventHandler SetReportDefinitionCompleted {
            add {
                // Reading the field, combining and writing back are separate steps, so callers
                // that subscribe from several threads at once need to serialize those calls, or
                // one write can overwrite the other.
                this.setReportDefinitionCompleted = ((SetReportDefinitionCompletedEventHandler)(System.Delegate.Combine(this.setReportDefinitionCompleted, value)));
            }
            remove {
                this.setReportDefinitionCompleted = ((SetReportDefinitionCompletedEventHandler)(System.Delegate.Remove(this.setReportDefinitionCompleted, value)));
            }
        }
        
        /// <summary>
        /// Removal matches by target object and method, so unsubscribing needs a handler equal to
        /// the one added, such as the same method group on the same instance.
        /// </summary>
        public event CreateResourceCompletedEventHandler CreateResourceCompleted {
            add {
                this.createResourceCompleted = ((CreateResourceCompletedEventHandler)(System.Delegate.Combine(this.createResourceCompleted, value)));
            }
            remove {
                // A multicast argument is removed only as a contiguous run: removing [A, B] from
                // [A, B, C] leaves [C], but from [A, C, B] it removes nothing.
                this.createResourceCompleted = ((CreateResourceCompletedEventHandler)(System.Delegate.Remove(this.createResourceCompleted, value)));
            }
        }
        
        public event SetResourceContentsCompletedEventHandler SetResourceContentsCompleted {
            add {
                // Adding a multicast value appends all of its entries in order: [A] combined with
                // [B, C] gives [A, B, C].
                this.setResourceContentsCompleted = ((SetResourceContentsCompletedEventHandler)(System.Delegate.Combine(this.setResourceContentsCompleted, value)));
            }
            remove {
                this.setResourceContentsCompleted = ((SetResourceContentsCompletedEventHandler)(System.Delegate.Remove(this.setResourceContentsCompleted, value)));
            }
        }
        
        /// <summary>
        /// A null field means no subscriber remains, so any invocation of this field must check for
        /// null first.
        /// </summary>
        public event GetResourceContentsCompletedEventHandler GetResourceContentsCompleted {
            add {
                this.getResourceContentsCompleted = ((GetResourceContentsCompletedEventHandler)(System.Delegate.Combine(this.getResourceContentsCompleted, value)));
            }
            remove {
                this.getResourceContentsCompleted = ((GetResourceContentsCompletedEventHandler)(System.Delegate.Remove(this.getResourceContentsCompleted, value)));
            }
        }
        
        public event GetReportParametersCompletedEventHandler GetReportParametersCompleted {
            add {
                this.getReportParametersCompleted = ((GetReportParametersCompletedEventHandler)(System.Delegate.Combine(this.getReportParametersCompleted, value)));
            }
            remove {
                this.getReportParametersCompleted = ((GetReportParametersCompletedEventHandler)(System.Delegate.Remove(this.getReportParametersCompleted, value)));
            }
        }
        
        /// <summary>
        /// This event keeps its own field, separate from GetReportParametersCompleted; a handler
        /// added to one never appears in the other's list.
        /// </summary>
        public event SetReportParametersCompletedEventHandler SetReportParametersCompleted {
            add {
                this.setReportParametersCompleted = ((SetReportParametersCompletedEventHandler)(System.Delegate.Combine(this.setReportParametersCompleted, value)));
            }
            remove {
                this.setReportParametersCompleted = ((SetReportParametersCompletedEventHandler)(System.Delegate.Remove(this.setReportParametersCompleted, value)));
            }
        }
        
        /// <summary>
        /// Each add and remove pair must name the same field; if a copied block changed only one
        /// side, added handlers could never be removed.
        /// </summary>
        public event CreateLinkedReportCompletedEventHandler CreateLinkedReportCompleted {
            add {
                this.createLinkedReportCompleted = ((CreateLinkedReportCompletedEventHandler)(System.Delegate.Combine(this.createLinkedReportCompleted, value)));
            }
            remove {
                this.createLinkedReportCompleted = ((CreateLinkedReportCompletedEventHandler)(System.Delegate.Remove(this.createLinkedReportCompleted, value)));
            }
        }
        
        public event GetReportLinkCompletedEventHandler GetReportLinkCompleted {
            add {
                this.getReportLinkCompleted = ((GetReportLinkCompletedEventHandler)(System.Delegate.Combine(this.getReportLinkCompleted, value)));
            }
            remove {
                this.getReportLinkCompleted = ((GetReportLinkCompletedEventHandler)(System.Delegate.Remove(this.getReportLinkCompleted, value)));
            }
        }
        
        public event SetReportLinkCompletedEventHandler SetReportLinkCompleted {
            add {
                // Worked trace: add A, add B, remove A leaves [B]; remove B then leaves the field
                // null again.
                this.setReportLinkCompleted = ((SetReportLinkCompletedEventHandler)(System.Delegate.Combine(this.setReportLinkCompleted, value)));
            }
            remove {
                this.setReportLinkCompleted = ((SetReportLinkCompletedEventHandler)(System.Delegate.Remove(this.setReportLinkCompleted, value)));
            }
        }
        
        public event GetRenderResourceCompletedEventHandler GetRenderResourceCompleted {
            add {
                this.getRenderResourceCompleted = ((GetRenderResourceCompletedEventHandler)(System.Delegate.Combine(this.getRenderResourceCompleted, value)));
            }
            remove {
                this.getRenderResourceCompleted = ((GetRenderResourceCompletedEventHandler)(System.Delegate.Remove(this.getRenderResourceCompleted, value)));
            }
        }
        
        /// <summary>
        /// Removing before any add is harmless here: Remove on a null field returns null, so the
        /// order of subscribe and unsubscribe calls cannot corrupt the list.
        /// </summary>
        public event SetExecutionOptionsCompletedEventHandler SetExecutionOptionsCompleted {
            add {
                this.setExecutionOptionsCompleted = ((SetExecutionOptionsCompletedEventHandler)(System.Delegate.Combine(this.setExecutionOptionsCompleted, value)));
            }
            remove {
                this.setExecutionOptionsCompleted = ((SetExecutionOptionsCompletedEventHandler)(System.Delegate.Remove(this.setExecutionOptionsCompleted, value)));
            }
        }
        
        public event GetExecutionOptionsCompletedEventHandler GetExecutionOptionsCompleted {
            add {
                this.getExecutionOptionsCompleted = ((GetExecutionOptionsCompletedEventHandler)(System.Delegate.Combine(this.getExecutionOptionsCompleted, value)));
            }
            remove {
                this.getExecutionOptionsCompleted = ((GetExecutionOptionsCompletedEventHandler)(System.Delegate.Remove(this.getExecutionOptionsCompleted, value)));
            }
        }
        
        /// <summary>
        /// Like the other accessors, this one replaces the whole field on each call, so the last
        /// write wins when two changes race.
        /// </summary>
        public event SetCacheOptionsCompletedEventHandler SetCacheOptionsCompleted {
            add {
                this.setCacheOptionsCompleted = ((SetCacheOptionsCompletedEventHandler)(System.Delegate.Combine(this.setCacheOptionsCompleted, value)));
            }
            remove {
                this.setCacheOptionsCompleted = ((SetCacheOptionsCompletedEventHandler)(System.Delegate.Remove(this.setCacheOptionsCompleted, value)));
            }
        }
        
        public event GetCacheOptionsCompletedEventHandler GetCacheOptionsCompleted {
            add {
                this.getCacheOptionsCompleted = ((GetCacheOptionsCompletedEventHandler)(System.Delegate.Combine(this.getCacheOptionsCompleted, value)));
            }
            remove {
                this.getCacheOptionsCompleted = ((GetCacheOptionsCompletedEventHandler)(System.Delegate.Remove(this.getCacheOptionsCompleted, value)));
            }
        }
        
        public event UpdateReportExecutionSnapshotCompletedEventHandler UpdateReportExecutionSnapshotCompleted {
            add {
                this.updateReportExecutionSnapshotCompleted = ((UpdateReportExecutionSnapshotCompletedEventHandler)(System.Delegate.Combine(this.updateReportExecutionSnapshotCompleted, value)));
            }
            remove {
                this.updateReportExecutionSnapshotCompleted = ((UpdateReportExecutionSnapshotCompletedEventHandler)(System.Delegate.Remove(this.updateReportExecutionSnapshotCompleted, value)));
            }
        }
        
        /// <summary>
        /// The handler type fixes which delegates can subscribe; a handler of another type will not
        /// compile against this event.
        /// </summary>
        public event FlushCacheCompletedEventHandler FlushCacheCompleted {
            add {
                this.flushCacheCompleted = ((FlushCacheCompletedEventHandler)(System.Delegate.Combine(this.flushCacheCompleted, value)));
            }
            remove {
                this.flushCacheCompleted = ((FlushCacheCompletedEventHandler)(System.Delegate.Remove(this.flushCacheCompleted, value)));
            }
        }
        
        public event ListJobsCompletedEventHandler ListJobsCompleted {
            add {
                this.listJobsCompleted = ((ListJobsCompletedEventHandler)(System.Delegate.Combine(this.listJobsCompleted, value)));
            }
            remove {
                this.listJobsCompleted = ((ListJobsCompletedEventHandler)(System.Delegate.Remove(this.listJobsCompleted, value)));
            }
        }
        
        /// <summary>
        /// The first handler added is the first to run, so callers that depend on handler order
        /// must subscribe in that order.
        /// </summary>
        public event CancelJobCompletedEventHandler CancelJobCompleted {
            add {
                this.cancelJobCompleted = ((CancelJobCompletedEventHandler)(System.Delegate.Combine(this.cancelJobCompleted, value)));
            }
            remove {
                this.cancelJobCompleted = ((CancelJobCompletedEventHandler)(System.Delegate.Remove(this.cancelJobCompleted, value)));
            }
        }
        
        public event CreateDataSourceCompletedEventHandler CreateDataSourceCompleted {
            add {
                this.createDataSourceCompleted = ((CreateDataSourceCompletedEventHandler)(System.Delegate.Combine(this.createDataSourceCompleted, value)));
            }
            remove {
                this.createDataSourceCompleted = ((CreateDataSourceCompletedEventHandler)(System.Delegate.Remove(this.createDataSourceCompleted, value)));
            }
        }
        
        public event GetDataSourceContentsCompletedEventHandler GetDataSourceContentsCompleted {
            add {
                this.getDataSourceContentsCompleted = ((GetDataSourceContentsCompletedEventHandler)(System.Delegate.Combine(this.getDataSourceContentsCompleted, value)));
            }
            remove {
                this.getDataSourceContentsCompleted = ((GetDataSourceContentsCompletedEventHandler)(System.Delegate.Remove(this.getDataSourceContentsCompleted, value)));
            }
        }
        
        /// <summary>
        /// Subscriptions persist on the instance until removed, so a handler whose target object
        /// should be released needs to be detached here.
        /// </summary>
        public event SetDataSourceContentsCompletedEventHandler SetDataSourceContentsCompleted {
            add {
                this.setDataSourceContentsCompleted = ((SetDataSourceContentsCompletedEventHandler)(System.Delegate.Combine(this.setDataSourceContentsCompleted, value)));
            }
            remove {
                this.setDataSourceContentsCompleted = ((SetDataSourceContentsCompletedEventHandler)(System.Delegate.Remove(this.setDataSourceContentsCompleted, value)));
            }
        }
        
        public event EnableDataSourceCompletedEventHandler EnableDataSourceCompleted {
            add {
                this.enableDataSourceCompleted = ((EnableDataSourceCompletedEventHandler)(System.Delegate.Combine(this.enableDataSourceCompleted, value)));
            }
            remove {
                this.enableDataSourceCompleted = ((EnableDataSourceCompletedEventHandler)(System.Delegate.Remove(this.enableDataSourceCompleted, value)));
            }
        }
        
        /// <summary>
        /// The same rules hold as elsewhere: duplicates stack, absent removals are ignored, and the
        /// last removal resets the field to null.
        /// </summary>
        public event DisableDataSourceCompletedEventHandler DisableDataSourceCompleted {
            add {
                this.disableDataSourceCompleted = ((DisableDataSourceCompletedEventHandler)(System.Delegate.Combine(this.disableDataSourceCompleted, value)));
            }
            remove {
                this.disableDataSourceCompleted = ((DisableDataSourceCompletedEventHandler)(System.Delegate.Remove(this.disableDataSourceCompleted, value)));
            }
        }
        
        public event SetItemDataSourcesCompletedEventHandler SetItemDataSourcesCompleted {
            add {
                this.setItemDataSourcesCompleted = ((SetItemDataSourcesCompletedEventHandler)(System.Delegate.Combine(this.setItemDataSourcesCompleted, value)));
            }
            remove {
                this.setItemDataSourcesCompleted = ((SetItemDataSourcesCompletedEventHandler)(System.Delegate.Remove(this.setItemDataSourcesCompleted, value)));
            }
        }
        
        public event GetItemDataSourcesCompletedEventHandler GetItemDataSourcesCompleted {
            add {
                this.getItemDataSourcesCompleted = ((GetItemDataSourcesCompletedEventHandler)(System.Delegate.Combine(this.getItemDataSourcesCompleted, value)));
            }
            remove {
                this.getItemDataSourcesCompleted = ((GetItemDataSourcesCompletedEventHandler)(System.Delegate.Remove(this.getItemDataSourcesCompleted, value)));
            }
        }
        
        /// <summary>
        /// The remove accessor for this event follows the same Combine and Remove rules, so the
        /// earlier traces apply unchanged.
        /// </summary>
        public event GetItemDataSourcePromptsCompletedEventHandler GetItemDataSourcePromptsCompleted {
            add {
                this.getItemDataSourcePromptsCompleted = ((GetItemDataSourcePromptsCompletedEventHandler)(System.Delegate.Combine(this.getItemDataSourcePromptsCompleted, value)));
            }
            remove {
                this.getItemDataSourcePromptsCompleted = ((GetItemDataSourcePromptsCompletedEventHandler)(System.Delegate.Remove(this.getItemDataSourcePromptsCompleted, value)));
            }
        }
    }
}
