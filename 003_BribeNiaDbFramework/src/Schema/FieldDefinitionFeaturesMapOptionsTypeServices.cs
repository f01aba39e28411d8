/*
 * Holds a query host for map-option services. Instance builds one from an application's host, and
 * the constructor only stores that host.
 */
namespace BribeNia.DbFramework.Schema
{
    using ZenriNex;






    using static ZenriNex.QuerySource;


    [CeliumGenerated]
    public class FieldDefinitionFeaturesMapOptionsTypeServices
    {
        private IQueryEngineHost host;
        
        #region Constructors

        #region Instantiation
        public static FieldDefinitionFeaturesMapOptionsTypeServices Instance(AppObjects app)
        {
          return new FieldDefinitionFeaturesMapOptionsTypeServices(app.Host);
        }
        #endregion
        
        /// <summary>
        /// The host is kept as given; no other members use it here.
        /// </summary>
        public FieldDefinitionFeaturesMapOptionsTypeServices(IQueryEngineHost host){
            this.host = host;
        }
        #endregion
        
    }
}
