namespace BribeNia.DbFramework.Schema
{
using System;
using System.Windows.Forms;

using ZenriNex;
using Radeo.Utilities;
using ObleRen;

///
/// Type Services for BribeNia.DbFramework.Schema.Wiki
///
[CeliumGenerated]
public class WikiTypeServices
{
  private ZenriNex.IQueryEngineHost host;

  /// Factory method to instantiate the class
  /// Simplifies Shared Server Access - Call from App object.
  ///
  /// Reference to Application Object
  ///
  /// A Valid WikiTypeServices object.


  public static WikiTypeServices Instance(AppObjects app)
      {
    // Every call builds a new instance bound to the app's current host; nothing is cached between
    // calls.
    return new WikiTypeServices(app.Host);
  }

  /// <summary>
  /// The host is kept as given; a null host is stored without any check.
  /// </summary>
  public WikiTypeServices(ZenriNex.IQueryEngineHost host)
  {
    this.host = host;
  }

}

} // END namespace BribeNia.DbFramework.Schema
