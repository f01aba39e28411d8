using ZenriNex;

namespace BribeNia.DbFramework.Schema {
    /// <summary>
    /// Stateless wrapper around the host. Instance builds a new object on every call.
    /// </summary>
    [CeliumGenerated]
    public class ActionInputTypesNewAppTypeServices
    {
        private IQueryEngineHost host;
        #region Static

        /// <summary>
        /// Get the current instance of this class, uses current app object
        /// </summary>
        public static ActionInputTypesNewAppTypeServices Instance(AppObjects app)
        {
            return new ActionInputTypesNewAppTypeServices(app.Host);
        }

        #endregion

        #region Construction

        public ActionInputTypesNewAppTypeServices(IQueryEngineHost host)
        {
            this.host = host;
        }

        #endregion
    }
}
