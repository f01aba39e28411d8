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

		[Fact]
		public void PublishingWritesTheApplicationsConstructionCode()
		{
			using (DesignerHost d = new DesignerHost())
			{
				string name = "Pub" + Guid.NewGuid().ToString("N").Substring(0, 8);
				Application app = NewApplication(d, name);
				PathBuilder.ApplicationPath appPath = Root.Path.Applications(Application.Fields.ID, app.ID);
				CodeGen gen = new CodeGen();
				gen.App = d.App;

				gen.PublishApplication(appPath, new ActionInputTypesPublishConfig(d.App));

				string appFiles = Path.Combine(Path.GetDirectoryName(d.Root), name);
				string code = File.ReadAllText(Path.Combine(appFiles, "App_Code", "construction.cs"));
				Assert.Contains("public Schema InternalCreateSchema2(IQueryEngineHost host)", code);
				Assert.Contains("public System.Windows.Forms.Control[] CreateWorkspaceControls(IQueryEngineHost host, Schema schema)", code);
				Assert.Contains("\"Users\"", code);
				Directory.Delete(appFiles, true);
			}
		}
	}
}
