/*
 * Turns an XML translation text into a new record of a target schema type by running one compiled
 * expression per child element of the root. Expressions can use the helper functions and constants
 * that ExecuteFunction returns, user settings under the "UserSettings/" prefix, and the fields of
 * the input node. Compiled code is shared across instances through a static cache keyed by
 * expression text. Validate uses the same parsing and compilation steps but runs nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using GenParser;
using GenParser.ExpressionEngine;
using calrora.Rtf;

namespace ZenriNex
{
	public class XmlTranslator
	{
		/// <summary>
		/// Captured by Translate so that the property callback can read user settings.
		/// </summary>
		IQueryEngineHost host;

		/// <summary>
		/// The first fault of a translation, or null when it is sound: text that is not XML, an
		/// element that names no field of schemaType, or an expression that does not compile.
		/// </summary>
		public Exception Validate(string translationText, Schema.ComplexType schemaType)
		{
			try
			{
				foreach (XmlElement el in GetEntries(translationText))
				{
					if (schemaType.FindField(el.LocalName) == null)
						return new ApplicationException("The field " + el.LocalName + " is not part of " + schemaType.Name);
					GetCompiled(new ExpressionEngine(), el.InnerText);
				}
			}
			catch (Exception ex)
			{
				return ex;
			}
			return null;
		}

		/// <summary>
		/// Builds a record of schemaType from input. The translation is XML whose root holds one
		/// element per target field, each with an expression, e.g.
		/// &lt;Input&gt;&lt;Title&gt;Name + " (copy)"&lt;/Title&gt;&lt;/Input&gt;. Names in an
		/// expression are the functions and constants of ExecuteFunction, then input's fields.
		/// </summary>
		public IDataSourceNode Translate(IQueryEngineHost host, IDataSourceNode input, string translationText, Schema.ComplexType schemaType)
		{
			this.host = host;
			XmlInfoSet output = new XmlInfoSet(schemaType.OwnerSchema, schemaType.Name);

			ExpressionEngine engine = new ExpressionEngine();
			engine.Tag = input;
			// Every name the engine asks for goes to ExecuteFunction with the captured host;
			// constants and strings pass through unchanged.
			engine.PluginProperties = delegate(ExpressionEngine e, string name)
			{
				// The engine calls methods given as MethodInfo; the functions come as MemberInfo.
				object val = compiler_PropertyGetter(name);
				if (val is System.Reflection.MemberInfo[] && !(val is System.Reflection.MethodInfo[]))
					val = Array.ConvertAll((System.Reflection.MemberInfo[])val, m => (System.Reflection.MethodInfo)m);
				return val;
			};
			// Input fields are served through this callback, and with a null input every field
			// reads as null.
			engine.DataSource = delegate(ExpressionEngine e, string name) { return input == null ? null : input.GetChildData(name); };

			// Each element writes one field, and a later element with the same name overwrites the
			// earlier value. An unknown field name throws and stops the translation.
			foreach (XmlElement el in GetEntries(translationText))
			{
				if (schemaType.FindField(el.LocalName) == null)
					throw new ApplicationException("The field " + el.LocalName + " is not part of " + schemaType.Name);
				output[el.LocalName] = engine.Execute(GetCompiled(engine, el.InnerText));
			}
			return output;
		}

		/// <summary>
		/// Only element children of the root count, so text and comments between them are skipped.
		/// Malformed XML throws from LoadXml, and Validate returns that exception as its fault.
		/// </summary>
		static List<XmlElement> GetEntries(string translationText)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(translationText);
			List<XmlElement> entries = new List<XmlElement>();
			foreach (XmlNode node in doc.DocumentElement.ChildNodes)
				if (node is XmlElement)
					entries.Add((XmlElement)node);
			return entries;
		}

		/// <summary>
		/// Compiled expressions are kept in streamCache by their text.
		/// </summary>
		static CodeStream GetCompiled(ExpressionEngine engine, string expression)
		{
			// The lock guards the shared static Hashtable, and compiling under it means each
			// distinct text is compiled once. Code compiled by one engine is later run by other
			// engines.
			lock (streamCache)
			{
				CodeStream code = streamCache[expression] as CodeStream;
				if (code == null)
				{
					code = engine.Compile(expression, typeof(Expression), Languages.Expression);
					streamCache[expression] = code;
				}
				return code;
			}
		}
        
        /// <summary>
        /// Converts between plain text and RTF in both directions; a null input gives null.
        /// </summary>
        public static string Function_TextToRtf(string text)
        {
            if (text == null) return null;
            RtfProcessor rp = new RtfProcessor();
            return rp.ToRtf(text, null, true, false);
        }

        public static string Function_RtfToText(string text)
        {
            if (text == null) return null;
            RtfProcessor rp = new RtfProcessor();
            return rp.FromRtf(text, false);
        }

        /// <summary>
        /// Compares against the utility's NullDate, while the Outlook_ variants treat year 4501 as
        /// null.
        /// </summary>
        public static bool DateTime_IsNull(DateTime dt)
        {
            return dt == Radeo.Utilities.Utility.NullDate;
        }

        public static bool Outlook_DateTime_IsNull(DateTime dt)
        {
            return dt.Year == 4501;
        }

        /// <summary>
        /// Maps NullDate, or any date in year 1 such as default(DateTime), to 1 Jan 4501, and
        /// leaves other dates unchanged. After a round trip through OutlookToCeliumDate,
        /// default(DateTime) comes back as NullDate.
        /// </summary>
        public static DateTime CeliumToOutlookDate(DateTime dt)
        {
            if (dt == Radeo.Utilities.Utility.NullDate || dt.Year == 1) return new DateTime(4501, 1, 1);
            else return dt;
        }

        /// <summary>
        /// Drops the time of day and keeps the Kind.
        /// </summary>
        public static DateTime ResetTime(DateTime dt)
        {
            DateTime d = dt.Date;
            return d;
        }

        /// <summary>
        /// Maps any date in year 4501 back to NullDate, whatever its month or day.
        /// </summary>
        public static DateTime OutlookToCeliumDate(DateTime dt)
        {
            if (dt.Year == 4501) return Radeo.Utilities.Utility.NullDate;
            else return dt;
        }

		/// <summary>
		/// Resolves a name used in an expression, using exact, case-sensitive matches. Function
		/// names return a one-element MemberInfo array holding the public static method of that
		/// name. Constant names return a DateTime. "UserSettings/X" returns the host's setting X as
		/// a string, or null when it is unset, and needs a non-null host. Any other name gives
		/// null.
		/// </summary>
		public static object ExecuteFunction(IQueryEngineHost host, string propName)
		{
            if (propName == "DateTime_IsNull")
                return new System.Reflection.MemberInfo[] { typeof(XmlTranslator).GetMethod("DateTime_IsNull") };

            if (propName == "DateTime_Null")
				return Radeo.Utilities.Utility.NullDate;

            if (propName == "Outlook_DateTime_Null") return new DateTime(4501, 1, 1);
            if (propName == "Outlook_DateTime_IsNull") return new System.Reflection.MemberInfo[] { typeof(XmlTranslator).GetMethod("Outlook_DateTime_IsNull") };

            if (propName == "TextToRtf")
                return new System.Reflection.MemberInfo[] { 
                    typeof(XmlTranslator).GetMethod("Function_TextToRtf") };

            if (propName == "RtfToText")
                return new System.Reflection.MemberInfo[] { 
                    typeof(XmlTranslator).GetMethod("Function_RtfToText") };

            if (propName == "CeliumToOutlookDate")
                return new System.Reflection.MemberInfo[] { typeof(XmlTranslator).GetMethod("CeliumToOutlookDate") };

            if (propName == "OutlookToCeliumDate")
                return new System.Reflection.MemberInfo[] { typeof(XmlTranslator).GetMethod("OutlookToCeliumDate") };

            if (propName == "ResetTime")
                return new System.Reflection.MemberInfo[] { typeof(XmlTranslator).GetMethod("ResetTime") };
            
			string s = "UserSettings/";
			if (propName.StartsWith(s))
			{
				propName = propName.Substring(s.Length);
				object val = host.GetUserSetting(propName);
				return val == null ? null : val.ToString();
			}
			
			return null;
		}

		public object compiler_PropertyGetter(string propName)
		{
			return ExecuteFunction(host, propName);
		}

		/// <summary>
		/// Public and static, so every translator instance shares it; entries are keyed by exact
		/// expression text.
		/// </summary>
		public static readonly Hashtable streamCache = new Hashtable();
	}
}
