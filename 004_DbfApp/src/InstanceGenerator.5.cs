/*
 * Gives each stored object that is an IXAMLItem the query host as a service provider, so it can
 * finish setup.
 */
#pragma warning disable 1591

namespace DbfApp {
    public partial class InstanceGenerator {
        
        public void PostSetup(ZenriNex.IQueryEngineHost ws) {
            foreach (object item in initObjects) {
                if ((item is AppSharp.XAML.IXAMLItem)) {
                    ((AppSharp.XAML.IXAMLItem)(item)).FinishedSetup((System.IServiceProvider)(ws));
                }
            }
        }
        
        /// <summary>
        /// PostSetup visits these in list order and skips entries that are not IXAMLItem.
        /// </summary>
        private System.Collections.Generic.List<object> initObjects = new System.Collections.Generic.List<object>();
    }
}

#pragma warning restore 1591
