using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace ObleRen.HttpPost
{
	/// <summary>
	/// A file to send as one part of a multipart/form-data post: read from FileName on disk, or,
	/// when Data is given, from that stream under the name FileName.
	/// </summary>
	public class UploadFile
	{
		public string FileName;
		public string FieldName;
		public string ContentType;
		public Stream Data;

		public UploadFile(string fileName, string fieldName, string contentType)
		{
			FileName = fileName;
			FieldName = fieldName;
			ContentType = contentType;
		}

		public UploadFile(Stream data, string fieldName, string fileName, string contentType)
			: this(fileName, fieldName, contentType)
		{
			Data = data;
		}
	}

	/// <summary>
	/// Posts form fields and files to a url and returns the response.
	/// </summary>
	public class UploadHelper
	{
		public static string Upload(string url, UploadFile[] files, NameValueCollection form)
		{
			return Upload((HttpWebRequest)WebRequest.Create(url), files, form);
		}

		public static string Upload(HttpWebRequest req, UploadFile[] files, NameValueCollection form)
		{
			return ReadResponse(Upload(req, files, form, null, null));
		}

		/// <summary>
		/// Sends the form fields and then each file as a multipart/form-data body, with basic
		/// credentials when a user name is given.
		/// </summary>
		public static HttpWebResponse Upload(HttpWebRequest req, UploadFile[] files, NameValueCollection form, string userName, string password)
		{
			string boundary = "----------" + DateTime.Now.Ticks.ToString("x");
			req.Method = "POST";
			req.ContentType = "multipart/form-data; boundary=" + boundary;
			if (userName != null)
				req.Credentials = new NetworkCredential(userName, password);

			MemoryStream body = new MemoryStream();
			foreach (string key in form.AllKeys)
			{
				WriteText(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + key + "\"\r\n\r\n" + form[key] + "\r\n");
			}
			foreach (UploadFile file in files)
			{
				WriteText(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + file.FieldName + "\"; filename=\"" + Path.GetFileName(file.FileName) + "\"\r\nContent-Type: " + file.ContentType + "\r\n\r\n");
				if (file.Data != null)
					file.Data.CopyTo(body);
				else
				{
					byte[] data = File.ReadAllBytes(file.FileName);
					body.Write(data, 0, data.Length);
				}
				WriteText(body, "\r\n");
			}
			WriteText(body, "--" + boundary + "--\r\n");

			return Send(req, body.ToArray());
		}

		/// <summary>
		/// Posts text that is already form-encoded ("a=1&amp;b=2"), giving up after timeout
		/// milliseconds.
		/// </summary>
		public static string Upload(HttpWebRequest req, string formData, int timeout)
		{
			req.Method = "POST";
			req.ContentType = "application/x-www-form-urlencoded";
			req.Timeout = timeout;
			return ReadResponse(Send(req, Encoding.UTF8.GetBytes(formData)));
		}

		/// <summary>
		/// Posts the fields form-encoded, with basic credentials when a user name is given.
		/// </summary>
		public static string SimpleUpload(string url, NameValueCollection form, string userName, string password)
		{
			StringBuilder data = new StringBuilder();
			foreach (string key in form.AllKeys)
			{
				if (data.Length > 0)
					data.Append('&');
				data.Append(HttpUtility.UrlEncode(key) + "=" + HttpUtility.UrlEncode(form[key]));
			}
			Hashtable headers = new Hashtable();
			headers["Content-Type"] = "application/x-www-form-urlencoded";
			return SimpleUploadData(url, data.ToString(), userName, password, headers);
		}

		/// <summary>
		/// Posts data as it is, with the given headers (Content-Type among them) and, when a user
		/// name is given, basic credentials.
		/// </summary>
		public static string SimpleUploadData(string url, string data, string userName, string password, IDictionary headers)
		{
			HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
			req.Method = "POST";
			if (userName != null)
				req.Credentials = new NetworkCredential(userName, password);
			if (headers != null)
			{
				foreach (DictionaryEntry h in headers)
				{
					if (string.Equals((string)h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
						req.ContentType = (string)h.Value;
					else
						req.Headers[(string)h.Key] = (string)h.Value;
				}
			}
			return ReadResponse(Send(req, Encoding.UTF8.GetBytes(data)));
		}

		static HttpWebResponse Send(HttpWebRequest req, byte[] body)
		{
			req.ContentLength = body.Length;
			using (Stream s = req.GetRequestStream())
			{
				s.Write(body, 0, body.Length);
			}
			return (HttpWebResponse)req.GetResponse();
		}

		static void WriteText(Stream s, string text)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			s.Write(bytes, 0, bytes.Length);
		}

		static string ReadResponse(WebResponse resp)
		{
			using (resp)
			using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
			{
				return reader.ReadToEnd();
			}
		}
	}
}
