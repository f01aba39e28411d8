namespace BribeNia.DbFramework.Schema {
using System.Xml.Serialization;
using ZenriNex;

#region TypeSequence
[CeliumGenerated]
public class ModelStringTableFolderStringListTypeServices {
    /// <summary>
    /// A factory method for creating the services.
    /// </summary>
    public static ModelStringTableFolderStringListTypeServices Instance(AppObjects app) {
        // A new services object is created on each call, bound to the application's host.
        return new ModelStringTableFolderStringListTypeServices(app.Host);
    }
    /// <summary>
    /// A constructor for creating the services directly.
    /// </summary>
    public ModelStringTableFolderStringListTypeServices(IQueryEngineHost host) { this.host = host; }
    /// <summary>
    /// The host using to connect to the database.
    /// </summary>
    IQueryEngineHost host;
}
#endregion
}
