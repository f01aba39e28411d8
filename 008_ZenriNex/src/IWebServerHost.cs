/*
 * Host side of a web server: startup, page, object and post handling per session object, and
 * session lookup, closing and counting. It also supplies a text encoding and keeps separate data
 * and system logs as string lists.
 */
using System.Collections;
using System.Text;
using System.IO;
using System.Collections.Generic;

namespace ZenriNex
{
	public interface IWebServerHost
	{
		void Startup();
		/// <summary>
		/// Results come back through ref parameters: dataType, redirectURL, a stream, a byte array
		/// or a string, and willRetAsync alongside the asyncResponse object.
		/// </summary>
		void GetPage(object sess, string file, Hashtable parameters, ref string dataType, Hashtable additionalHeaders, 
			string originalURL, ref string redirectURL, ref Stream stream, ref byte[] arr, ref string strArr, 
			ref bool willRetAsync, AsyncWebResponse asyncResponse);
		Stream GetObject(object sess, string file, Hashtable parameters, ref string dataType, Hashtable additionalHeaders, ref string redirectURL);
		string PostData(object sess, string file, Hashtable parameters, Hashtable additionalHeaders, string originalURL, ref string redirectURL);
		object GetSession(string ipAddress, string sessID);
		Encoding GetEncoding();
		void Log(string text);
		void Data(string data);
		List<string> DataLog { get;}
		List<string> SystemLog { get;}
		void CloseSession(object sess);
		int GetSessionCount();
	}
}
