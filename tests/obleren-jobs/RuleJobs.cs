/*
 * Tests of two built-in rule types on a JobsApp workspace. Tag management runs on
 * DocumentsTags.ValidateEvent: tagging a document files a reference to it under each tag, and the
 * tags used with each other are counted. Geocoding runs on Place.ChangeEvent: the place's map
 * address fields form a query sent to a local HttpListener. The latitude and longitude it answers,
 * plus a directions link, are written back to the record. Answer serves each request until the
 * listener is disposed.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using ObleRen;
using Xunit;
using ZenriNex;
using RuleTypes = ObleRen.Workspace.BusinessRulesConfig.Rule.RuleTypes;

namespace Tests.ObleRenJobs
{
	// The built-in rule types the code generator gives a model (tag management, geocoding), run by
	// the workspace on the store's events.
	public class RuleJobs
	{
		[Fact]
		public void ATaggedDocumentIsFiledUnderItsTagsAndTheTagsUsedTogetherAreCounted()
		{
			Workspace ws = JobsApp.Open(JobsApp.Rule("DocumentsTags.ValidateEvent", RuleTypes.TagManagement));

			// Each MakeLink points at a TagNavigator record, and inserting it under d1's Tags is
			// what the tag rule is attached to.
			JobsApp.Run(ws, "insert record ( ID = \"red\", Name = \"Red\" ) for &root/TagNavigator at &root/TagNavigator\n" +
				"insert record ( ID = \"big\", Name = \"Big\" ) for &root/TagNavigator at &root/TagNavigator\n" +
				"insert record ( ID = \"d1\", Title = \"Report\" ) for &root/Documents at &root/Documents\n" +
				"insert record ( Tag = MakeLink(\"Red\", &root/TagNavigator[ID=\"red\"]) ) for &root/Documents/Tags at &root/Documents[ID=\"d1\"]/Tags\n" +
				"insert record ( Tag = MakeLink(\"Big\", &root/TagNavigator[ID=\"big\"]) ) for &root/Documents/Tags at &root/Documents[ID=\"d1\"]/Tags");

			// A Reference reads as the display text, the |@| separator, then the record's path;
			// Documents displays Title, so each one starts with "Report".
			Assert.Equal("Report|@|/Documents[ID=\"d1\"] Report|@|/Documents[ID=\"d1\"]", JobsApp.Run(ws,
				"return load(&root/TagNavigator[ID=\"red\"]/Documents with top 1)/Reference + \" \" + load(&root/TagNavigator[ID=\"big\"]/Documents with top 1)/Reference"));
			// Red and Big were used together once, so each tag's associated-tag entry has count 1.
			Assert.Equal("1|1", JobsApp.Run(ws,
				"return load(&root/TagNavigator[ID=\"red\"]/AssociatedTags with top 1)/Count + \"|\" + load(&root/TagNavigator[ID=\"big\"]/AssociatedTags with top 1)/Count"));
		}

		[Fact]
		public void AChangedAddressIsGeocodedByTheConfiguredServiceAndItsPositionStored()
		{
			Workspace ws = JobsApp.Open(JobsApp.Rule("Place.ChangeEvent", RuleTypes.Geocoding));
			Schema.ComplexType place = ((CustomSchema)ws.Resolve("Model")).Schema.FindElement("Place");
			// as SchemaCodeGen.2.cs writes a type's map address (unused address fields are "")
			place.Features = new Schema.ComplexType.TypeFeatures();
			// The Place type's features are replaced outright in the schema that this workspace
			// holds.
			place.Features.MapAddress1 = "Street";
			place.Features.MapAddress2 = "City";
			place.Features.MapAddress3 = place.Features.MapAddress4 = place.Features.MapAddress5 = "";
			// the geocoder: a test service on 127.0.0.1 answering as the real one does
			int port = Tests.WebProgram.DbfServerHost.FreePort();
			// asked collects the raw URL of each request the geocoder receives, filled from the
			// listener's callback.
			List<string> asked = new List<string>();
			using (HttpListener geocoder = new HttpListener())
			{
				geocoder.Prefixes.Add("http://127.0.0.1:" + port + "/");
				geocoder.Start();
				// The listener and the list reach Answer together as an object[] state.
				geocoder.BeginGetContext(Answer, new object[] { geocoder, asked });
				// GeoCoderUrl sends the rule's requests to the local listener.
				ws.ProjConfig.GeoCoderUrl = "http://127.0.0.1:" + port + "/maps/api/geocode/xml";

				// The insert must trigger geocoding while the listener is still running, before
				// the using block disposes it.
				JobsApp.Run(ws, "insert record ( ID = \"p1\", Street = \"1 Main Street\", City = \"Springfield\" ) for &root/Places at &root/Places");
			}

			// The query holds Street and City, each followed by a comma, with spaces encoded as +;
			// the three empty address parts add nothing to it.
			Assert.Equal(new[] { "/maps/api/geocode/xml?address=1+Main+Street,Springfield," }, asked);
			// The stored position is the answer's lat and lng, and the directions link is built
			// from the same pair.
			Assert.Equal("51.5|-0.125|<a target=_dir href=\"http://maps.google.com/maps?daddr=51.5,-0.125\">Link</a>",
				JobsApp.Run(ws, "var #p = load(&root/Places[ID=\"p1\"])\nreturn #p/_LocLatitude + \"|\" + #p/_LocLongitude + \"|\" + #p/_LocDirURL"));
		}

		static void Answer(IAsyncResult call)
		{
			// AsyncState is the object[] set up before: [0] is the listener and [1] the list of
			// URLs.
			HttpListener geocoder = (HttpListener)((object[])call.AsyncState)[0];
			HttpListenerContext request;
			try
			{
				// Once the using block has disposed the listener, this throws
				// ObjectDisposedException and the callback ends without asking for another
				// request.
				request = geocoder.EndGetContext(call);
			}
			catch (ObjectDisposedException)
			{
				return;
			}
			((List<string>)((object[])call.AsyncState)[1]).Add(request.Request.RawUrl);
			// The reply carries status OK and the location 51.5, -0.125, the numbers the test
			// expects in the Place record.
			byte[] body = Encoding.UTF8.GetBytes("<GeocodeResponse><status>OK</status><result><geometry><location><lat>51.5</lat><lng>-0.125</lng></location></geometry></result></GeocodeResponse>");
			request.Response.ContentType = "application/xml";
			request.Response.OutputStream.Write(body, 0, body.Length);
			request.Response.Close();
			// Asking for the next request after each answer lets the listener serve any further
			// calls.
			geocoder.BeginGetContext(Answer, call.AsyncState);
		}
	}
}
