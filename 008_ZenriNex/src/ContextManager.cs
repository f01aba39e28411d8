/*
 * Tracks the current selection context for each complex type and broadcasts changes to listeners.
 * UpdateContext can activate a configured window, then records the update in a table keyed by
 * schema URI and type name. It skips exact repeats unless FireOnEverySelection is set, invokes
 * every ContextUpdate subscriber except the sender, and can recurse to publish sequence child
 * fields as contexts of their own. GetContext reads the same table. OnLoadComplete supplies the
 * host used for window activation and error reporting, so it has to run before updates that need
 * either.
 */
namespace ZenriNex {
using System;
using System.IO;
using Radeo.Utilities;
using System.Collections;
using System.Windows.Forms;
using AppSharp.XAML;

	[ Serializable ]
	public class ContextManager : Control, ICeliumClient, IXAMLItem {
        /// <summary>
        /// Each entry pairs a schema URL and complex type name with a window to activate;
        /// UpdateContext stops at the first matching entry.
        /// </summary>
        public ActivateConfig[] WindowActivation;
		public bool FireOnEverySelection = false;
        public bool AddContextForChildSequences = false;

        [Serializable]
        public class ActivateConfig {
            public string SchemaUrl;
            public string ComplexType;
            public string WindowToActivate;
        }
	
		/// <summary>
		/// Maps each GenKey key to the last ContextUpdateEventArgs published for that type and row
		/// mode.
		/// </summary>
		Hashtable lookup = new Hashtable();
        
        public ContextManager() {
            this.Name = "ContextManager";
		}

        public delegate void ContextUpdateHandler(object owner, ContextUpdateEventArgs args);

        public class ContextUpdateEventArgs : EventArgs {
            public Schema.ComplexType CType;
            public object ObjectSource;
            public string Path;
            public bool IsSequence = false;
            public ContextUpdateEventArgs(object source, Schema.ComplexType ctype, string path, bool isSequence) {
                CType = ctype;
                Path = path;
                ObjectSource = source;
                IsSequence = isSequence;
            }

            public override string ToString()
            {
                return ObjectSource + "|" + Path;
            }
        }

        public event ContextUpdateHandler ContextUpdate;

        public ContextUpdateEventArgs GetContext(Schema.ComplexType ctype, bool singleRow) {
            return lookup[GenKey(ctype, singleRow)] as ContextUpdateEventArgs;
        }

        private string GenKey(Schema.ComplexType ctype, bool singleRow) {
            // Example: type Order in schema urn:a gives "urn:a:Order" for a sequence and
            // "urn:a:Order*" for a single row.
            return ctype.OwnerSchema.Uri + ":" + ctype.Name + (singleRow ? "*":"");
        }

        public void UpdateContext(object sourceObject, ZenriNex.Schema.ComplexType ctype, string path) {
            UpdateContext(null, sourceObject, ctype, path, false);
        }

        public void UpdateContext(object sendingObject, object sourceObject, ZenriNex.Schema.ComplexType ctype, string path, bool isSequence) {
            // A null path makes the whole call a no-op: no window activation, no record and no
            // events.
            if (path == null) return;
            if (WindowActivation != null) {
                foreach (ActivateConfig config in WindowActivation) {
                    if (config.ComplexType == ctype.Name && config.SchemaUrl == ctype.OwnerSchema.Uri) {
                        host.ActivateWindow(config.WindowToActivate);
                        break;
                    }
                }
            }
            ContextUpdateEventArgs ret = new ContextUpdateEventArgs(sourceObject, ctype, path, isSequence);
            // Single-row and sequence contexts of the same type are stored under different keys,
            // so neither overwrites the other.
            string key = GenKey(ctype, !isSequence);
            if (lookup.Contains(key) && !FireOnEverySelection) {
                ContextUpdateEventArgs oldArg = (ContextUpdateEventArgs)lookup[key];
                // CType and ObjectSource are compared by reference and Path by value; an identical
                // repeat returns early without firing.
                if (oldArg.CType == ctype && oldArg.ObjectSource == sourceObject && oldArg.Path == path)
                    return;
            }
            // The context is stored before the event fires, so a handler that calls GetContext
            // already sees the new value.
            lookup[key] = ret;
            if (ContextUpdate != null) {
                try {
                // Each delegate is invoked on its own so that the subscriber whose target is
                // sendingObject can be skipped, which keeps a control from receiving its own
                // update. The first handler exception stops the remaining handlers, and the error
                // is reported through host.
                foreach (Delegate del in ContextUpdate.GetInvocationList()) {
                    if (del.Target != sendingObject) {
                        del.DynamicInvoke(new object[] { this, ret });
                    }
                }
                } catch (Exception ex) {
                    host.ReportError(this, "Updating Context", "Error publishing update", "An internal error occurred while sending the context update. ", ex.ToString(), true, null);
                }
            }
            // Recursive calls pass isSequence true, so they go only one level deep; each child
            // path is the parent path plus "/" and the field name.
            if (AddContextForChildSequences && !isSequence) {
                foreach (Schema.ElementField fld in ctype.Fields.Values) {
                    if (fld.Sequence && fld.FieldType == Schema.ElementField.ElementFieldType.ComplexType) {
                        UpdateContext(sendingObject, sourceObject, ctype.OwnerSchema.FindElement(fld.ComplexType), path+"/"+fld.Name, true);
                    }
                }
            }
        }
        private IQueryEngineHost host;

        [CeliumDesignerVerb]
        public void ShowContext() {
            string str = "";
            foreach (DictionaryEntry itm in lookup) {
                str += itm.Key + " = " + itm.Value + "\r\n";
            }
            MessageBox.Show(this, str);
        }

        /// <summary>
        /// The stored host is what UpdateContext uses whenever a window entry matches or a handler
        /// throws.
        /// </summary>
        public void OnLoadComplete(IQueryEngineHost ws) {
            host = ws;
        }

        public void FinishedSetup(IServiceProvider host) {
        }
    }
}
