using System;
using System.IO;
using BribeNia.DbFramework.Schema;
using DbfCode;
using Xunit;
using ZenriNex;
using Application = BribeNia.DbFramework.Schema.Application;

namespace Tests.Designer
{
	// The Designer's own code (DbfCode, registered as Code_DbfSupportMod), run on the Designer's
	// store as the actions and business rules run it.
	public class DbFrameworkJobs
	{
		static Application NewApplication(DesignerHost d, string name)
		{
			DbfSupport support = new DbfSupport();
			support.App = d.App;
			ActionInputTypesNewApp input = new ActionInputTypesNewApp(d.App);
			input.Name = name;
			input.DataStore = DataStoreTypes.InMemXML;
			support.QuickApplication(input);
			return d.App.Queries.SqlDatabase.SelectSingleApplication(Root.Path.Applications(Application.Fields.Name, name));
		}

		[Fact]
		public void QuickApplicationCreatesAnApplicationWithUsersAndConfiguration()
		{
			using (DesignerHost d = new DesignerHost())
			{
				Application app = NewApplication(d, "Orders");
				PathBuilder.ApplicationPath appPath = Root.Path.Applications(Application.Fields.ID, app.ID);

				Assert.Equal("admin", app.AdminUserID);
				Assert.NotNull(d.App.Queries.SqlDatabase.SelectSingleFieldDefinition(appPath.Model().Field(FieldDefinition.Fields.Name, "Users").SubType(FieldDefinition.Fields.Name, "UserID")));
				Assert.NotNull(d.App.Queries.SqlDatabase.SelectSingleFieldDefinition(appPath.Model().Field(FieldDefinition.Fields.Name, "StandingData")));
				Assert.Equal(DataStoreTypes.InMemXML, d.App.Queries.SqlDatabase.SelectSingleApplicationServer(appPath.Server()).DataStore);
				Assert.NotNull(d.App.Queries.SqlDatabase.SelectSingleStandingData(Root.Path.StandingData()));
			}
		}
	}
}
