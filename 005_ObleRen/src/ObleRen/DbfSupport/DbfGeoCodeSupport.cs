/*
 * Geocodes a node's address and stores the resulting coordinates back on it. Up to five address
 * field names configured on the node's type are read from the node and joined with commas.
 * Foreign-link values are replaced by their display text. The joined string is sent to the
 * configured geocoder URL, the first lat and lng elements are cut out of the reply, and an update
 * writes longitude, latitude and a directions link to contextPath. Failures from the request
 * through the update are written to the debug trace, not thrown.
 */
using System;
using ZenriNex;
using static ZenriNex.Schema;

using System.Net;
using System.Data.SqlClient;
using System.IO;
using System.Globalization;

namespace ObleRen.DbfSupport
{
	public class DbfGeoCodeSupport
	{
		internal void ProcessGeoCode(Workspace workspace, IDataSourceNode node, string contextPath, string defaultDatabase, bool processAddress)
		{
			ComplexType ctype = node.Schema.FindElement(node.SchemaElementName);

			// Types without Features have no address configuration, so nothing is done.
			if (ctype.Features == null) return;

			string[] fields = new string[]
			{
				ctype.Features.MapAddress1,
				ctype.Features.MapAddress2,
				ctype.Features.MapAddress3,
				ctype.Features.MapAddress4,
				ctype.Features.MapAddress5
			};

			string addressString = "";
			
			bool hasField = false;
			// Configured names missing from the type, or with null values on the node, add
			// nothing, but they still count as configured.
			foreach (string s in fields)
			{
				if (!string.IsNullOrEmpty(s))
				{
					hasField = true;
					if (ctype.FindField(s) != null && node.GetChildData(s) != null)
					{
						string fldVal = node.GetChildData(s).ToString();

						ElementField  xt = ctype.FindField(s);
						if (!string.IsNullOrEmpty(xt.ForeignLink))
						{
							fldVal = Schema.GetForeignLinkFieldDisplay(fldVal);
						}

						addressString += fldVal + ",";
					}
				} 
			}

			// With no address fields configured, or none of them in the change, nothing is requested.
			if (!hasField || !processAddress) return;

			// Spaces become '+', line breaks become commas, and one pass collapses double commas;
			// the fields "1 High St" and "Town" give "1+High+St,Town,".
			string strUrl = workspace.ProjConfig.GeoCoderUrl + "?address=" + (addressString.Replace(" ", "+").Replace("\r\n", ",").Replace(",,", ","));
             
			string result = null;
			try
			{
				WebRequest request = HttpWebRequest.Create(strUrl);

				// Get the response
				WebResponse response = request.GetResponse();

				StreamReader reader = new StreamReader(response.GetResponseStream());
				result = reader.ReadToEnd();

				if (result == null) throw new ApplicationException("No data returned from geocoder");
				// process!
				int startIndex = result.IndexOf("<lat>");

				if (startIndex == (-1))
					throw new ApplicationException("Result from geocoder does not contain coordinate");
				decimal longitude = decimal.MinusOne;
				decimal latitude = decimal.MinusOne;

				try
				{
					// The value is the text between the tag and the next '<', so "<lat>51.5</lat>"
					// yields "51.5", parsed with invariant culture.
					startIndex += "<lat>".Length;
					int endIx = result.IndexOf("<", startIndex+1);

					string val = result.Substring(startIndex, endIx - startIndex);

					latitude = decimal.Parse(val, CultureInfo.InvariantCulture);

					startIndex = result.IndexOf("<lng>");
					if (startIndex == (-1))
						throw new ApplicationException("Result from geocoder does not contain coordinate");

					startIndex += "<lat>".Length;
					endIx = result.IndexOf("<", startIndex + 1);

					val = result.Substring(startIndex, endIx - startIndex);

					longitude = decimal.Parse(val, CultureInfo.InvariantCulture);
				}
				catch (Exception ex_)
				{
					throw new ApplicationException("Error retrieving coordinates", ex_);
				}

				// insert results into new child fields on node...
				IQuerySourceSession iq_ = workspace.Resolve(defaultDatabase) as IQuerySourceSession;
				QuerySource qs_  = iq_ .StartSession();
				// A new row of the node's element type carries only the three location fields into
				// the update.
				XmlInfoSet xis = new XmlInfoSet(node.Schema, node.SchemaElementName);
				xis.InternalSet("_LocLongitude", longitude);
				xis.InternalSet("_LocLatitude", latitude);

				// The directions link puts latitude before longitude and formats both with
				// invariant culture.
				xis.InternalSet("_LocDirURL", "<a target=_dir href=\"http://maps.google.com/maps?daddr=" + latitude.ToString(CultureInfo.InvariantCulture) + "," + longitude.ToString(CultureInfo.InvariantCulture) + "\">Link</a>");
				qs_ .UpdateAction.ExecuteUpdate(contextPath, xis, new string[] {}, false, null);
			}
			catch (Exception ex)
			{
				// Any failure in the request, the parse or the update ends here as a trace
				// message, leaving the node's stored location fields unchanged.
				workspace.DebugTrace("Geo", "The address couldn't be verified. " + ex.ToString());
			} 
		}
	}
}
