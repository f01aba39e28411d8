using System;
using System.Text;

namespace AppSharp.TextProcessing
{
	/// <summary>Text helpers for templates and URLs.</summary>
	public class TextMerger
	{
		/// <summary>A function met in a template, for the handler to evaluate into Result.</summary>
		public class FunctionEvaluatorArgs : EventArgs
		{
			public string FunctionName;
			public string[] Arguments;
			public string Result;
		}

		public delegate void FunctionEvaluatorHandler(object sender, FunctionEvaluatorArgs args);

		public event FunctionEvaluatorHandler FunctionEvaluator;

		/// <summary>Asks the FunctionEvaluator handlers for a function's value; null when none answers.</summary>
		protected string EvaluateFunction(string name, string[] args)
		{
			if (FunctionEvaluator == null)
				return null;
			FunctionEvaluatorArgs a = new FunctionEvaluatorArgs();
			a.FunctionName = name;
			a.Arguments = args;
			FunctionEvaluator(this, a);
			return a.Result;
		}

		/// <summary>The text with every character but letters, digits and "-_.~" written as %XX of its UTF-8 bytes.</summary>
		public static string URISafe(string text)
		{
			if (text == null)
				return "";
			return Uri.EscapeDataString(text);
		}

		/// <summary>Reverses URISafe; '+' is read as a space, as browsers send form fields.</summary>
		public static string FromURISafe(string text)
		{
			if (text == null)
				return null;
			text = text.Replace('+', ' ');
			if (text.IndexOf('%') < 0)
				return text;
			// decode runs of %XX as UTF-8 bytes; a % not followed by two hex digits stays as it is
			StringBuilder sb = new StringBuilder();
			byte[] buf = new byte[text.Length];
			int i = 0;
			while (i < text.Length)
			{
				int n = 0;
				while (i + 2 < text.Length + 0 && text[i] == '%' && IsHex(text[i + 1]) && IsHex(text[i + 2]))
				{
					buf[n++] = Convert.ToByte(text.Substring(i + 1, 2), 16);
					i += 3;
				}
				if (n > 0)
				{
					sb.Append(Encoding.UTF8.GetString(buf, 0, n));
					continue;
				}
				sb.Append(text[i]);
				i++;
			}
			return sb.ToString();
		}

		static bool IsHex(char c)
		{
			return (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F');
		}
	}
}
