using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;

namespace ObleRen.HttpPost
{
	/// <summary>
	/// A file to send as one part of a multipart/form-data post.
	/// </summary>
	public class UploadFile
	{
		public string FileName;
		public string FieldName;
		public string ContentType;

		public UploadFile(string fileName, string fieldName, string contentType)
		{
			FileName = fileName;
			FieldName = fieldName;
			ContentType = contentType;
		}
	}

	/// <summary>
	/// Posts form fields and files to a url and returns the response text.
	/// </summary>
	public class UploadHelper
	{
		public static string Upload(string url, UploadFile[] files, NameValueCollection form)
		{
			return Upload((HttpWebRequest)WebRequest.Create(url), files, form);
		}

		/// <summary>
		/// Sends the form fields and then each file as a multipart/form-data body.
		/// </summary>
		public static string Upload(HttpWebRequest req, UploadFile[] files, NameValueCollection form)
		{
			string boundary = "----------" + DateTime.Now.Ticks.ToString("x");
			req.Method = "POST";
			req.ContentType = "multipart/form-data; boundary=" + boundary;

			MemoryStream body = new MemoryStream();
			foreach (string key in form.AllKeys)
			{
				WriteText(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + key + "\"\r\n\r\n" + form[key] + "\r\n");
			}
			foreach (UploadFile file in files)
			{
				WriteText(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + file.FieldName + "\"; filename=\"" + Path.GetFileName(file.FileName) + "\"\r\nContent-Type: " + file.ContentType + "\r\n\r\n");
				byte[] data = File.ReadAllBytes(file.FileName);
				body.Write(data, 0, data.Length);
				WriteText(body, "\r\n");
			}
			WriteText(body, "--" + boundary + "--\r\n");

			req.ContentLength = body.Length;
			using (Stream s = req.GetRequestStream())
			{
				body.WriteTo(s);
			}
			return ReadResponse(req);
		}

		/// <summary>
		/// Posts data as it is, with the given headers (Content-Type among them) and, when a user
		/// name is given, basic credentials.
		/// </summary>
		public static string SimpleUploadData(string url, string data, string userName, string password, Hashtable headers)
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
			byte[] bytes = Encoding.UTF8.GetBytes(data);
			req.ContentLength = bytes.Length;
			using (Stream s = req.GetRequestStream())
			{
				s.Write(bytes, 0, bytes.Length);
			}
			return ReadResponse(req);
		}

		static void WriteText(Stream s, string text)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			s.Write(bytes, 0, bytes.Length);
		}

		static string ReadResponse(HttpWebRequest req)
		{
			using (WebResponse resp = req.GetResponse())
			using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
			{
				return reader.ReadToEnd();
			}
		}
	}
}
