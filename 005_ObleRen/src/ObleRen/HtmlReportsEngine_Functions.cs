using System;
using System.Globalization;
using System.Collections.Generic;
using System.Web;

using AppSharp.XAML;
using GenParser.ExpressionEngine;
using Radeo.Utilities;
using ZenriNex;

using ObleRen.BizScript;

namespace ObleRen
{
    public partial class HtmlReportsEngine
    {
        /// <summary>
        /// Functions are object methods provided that can be passed into the expression engine to evaluate
        /// </summary>
		public class Functions
        {
            public IQueryEngineHost Host;
            public HtmlReportsEngine Engine;
            /// <summary>
            /// AggSource is the hidden child name under which Totals stores the sequence the
            /// aggregate functions read.
            /// </summary>
            private const String AggSource = "_Source";

            public static string AppVer(Object application)
            {
                HtmlReportsEngine engine = (HtmlReportsEngine)application;
                return "v" + engine.Host.VersionInfo.AppVersion + " " + (engine.Host.VersionInfo.IsBeta ? "(beta)" : "");
            }

            public static string Global(object application, List<string> globalField)
            {
                HtmlReportsEngine engine = (HtmlReportsEngine)application;
                object result = null;
                // The field is evaluated against the report's top-level Input, not the current
                // node, for example Global(company:name). The path is joined back into "a:b" form,
                // which treats it as a formula.
                return engine.ProcessFieldCommand(engine.Input, String.Join(":", globalField.ToArray()), null, ref result );
            }

            public static string QualifyQuotes(object application, string text)
            {
                if( text != null )
                    return text.Replace("\"", "\\\"").Replace( "'", "&#39;" );
                return "";
            }

            /// <summary>
            /// This sets an option by name. Only AllowChartZeros and AllowXmlChars are recognised;
            /// any other name throws.
            /// </summary>
            public static void SetOptionBool(object application, List<string> option, bool onOff)
            {
                HtmlReportsEngine engine = (HtmlReportsEngine)application;
                if (option[0] == "AllowChartZeros")
                {
                    engine.AllowChartZeros = onOff;
                    return;
                }
                if (option[0] == "AllowXmlChars")
                {
                    engine.AllowXmlValues = onOff;
                    return;
                }

                throw new ApplicationException("Unrecognized option " + option[0]);
            }

            public static string Encode(object application, List<string> text)
            {
                return HttpUtility.UrlEncode(text[0]);
            }

            /// <summary>
            /// This sets a numeric option. Only ChartBlankNum is recognised.
            /// </summary>
            public static void SetOptionNum(object application, List<string> option, double num)
            {
                HtmlReportsEngine engine = (HtmlReportsEngine)application;
                if (option[0] == "ChartBlankNum")
                {
                    engine.ChartBlankNum = num;
                    return;
                }

                throw new ApplicationException("Unrecognized option " + option[0]);
            }

            /// <summary>
            /// Colors a value blue if onOff is true, if onOff is false then the value is converted to plain text
            /// using the format if supplied
            /// </summary>
            /// <param name="application"></param>
            /// <param name="val"></param>
            /// <param name="onOff"></param>
            /// <param name="format"></param>
            /// <returns></returns>
            public static string NColorBlue(Object application, double val, bool onOff, List<string> format)
            {
                return Color(application, val, onOff, false, format);
            }

            public static string NColorRed(Object application, double val, bool onOff, List<string> format)
            {
                return Color(application, val, onOff, true, format);
            }

            public static string ColorBlue(Object application, object val, bool onOff)
            {
                return Color(application, val, onOff, false, null );
            }

            public static string ColorRed(Object application, object val, bool onOff)
            {
                return Color(application, val, onOff, true, null);
            }

            /// <summary>
            /// This returns val wrapped in Word run markup that sets the text colour. The markup is
            /// written with "{!{" and "}!}" so that XML escaping leaves it intact and Format
            /// restores it. A double value requires format, because format[0] is read.
            /// </summary>
            public static string Color(Object application, object val, bool onOff, bool redBlue, List<string> format)
            {
                if (!onOff)
                {
                    if (val is double)
                        return ((double)val).ToString(format[0]);
                    return val.ToString();
                }

                string str = val.ToString();
                
                if (val is double)
                     str = ((double)val).ToString(format[0]);

                // redBlue true gives red (C0504D); false gives blue (4D50C0).
                string col = redBlue ? "C0504D" : "4D50C0";
                // The + binds tighter than ??, so the ?? never applies. The concatenation itself
                // turns a null str into "".
                return "{!{/w:t}!}{!{w:rPr}!} {!{w:color w:val={QUOTES}" + col + "{QUOTES} /}!}  {!{/w:rPr}!} {!{w:t}!}" + str ?? "";
            }

            public static string Date()
            {
                return DateTime.Now.ToShortDateString();
            }

            public static double Year(DateTime date)
            {
                return date.Year;
            }

            public static string SetNumFormat(Object application, List<string> format)
            {
                HtmlReportsEngine engine = (HtmlReportsEngine)application;
                engine.FormatDecPlaces = format[0];
                return "";
            }

            public static string SetDateFormat(Object application, List<string> format)
            {
                HtmlReportsEngine engine = (HtmlReportsEngine)application;
                engine.FormatDate = format[0];
                return "";
            }

            public static string SetLateBinding(Object application)
            {
                HtmlReportsEngine engine = (HtmlReportsEngine)application;
                engine.LateBinding = true;
                return "";
            }

            public static string SetEarlyBinding(Object application)
            {
                HtmlReportsEngine engine = (HtmlReportsEngine)application;
                engine.LateBinding = false;
                return "";
            }


            /// <summary>
            /// Gets the month of a date in text form
            /// </summary>
            /// <returns>The month in text form</returns>
            public static string Month(DateTime date)
            {
                // The month name is cut to its first three letters in the current culture, for
                // example "Jan".
                return DateTimeFormatInfo.CurrentInfo.GetMonthName( date.Month).Substring(0, 3);
            }

            public static string DateFormat(DateTime date, List<string> format)
            {
                return date.ToString(format[0]);
            }

            public static string Format(double val, List<string> format)
            {
                return val.ToString(format[0]);
            }

            public static object GetRequestParameter(List<string> fields)
            {
                string paramname = fields[0];
                paramname = paramname.RemoveDoubleQuotes();
                var request = Radeo.Utilities.Utility.ActionSender.Request;
                if( request == null )
                    return null;

                return request[paramname];
            }

            /// <summary>
            /// This returns the title of the group that the last field in the path belongs to, or
            /// "" when the path cannot be resolved.
            /// </summary>
            public static object Group(object application, IDataSourceNode node, List<string> fields)
            {
                List<Schema.ElementField> list = ResolveFields((HtmlReportsEngine)application, node, fields);
                if (list == null)
                    return "";

                return Radeo.Utilities.Utility.ToString(list[list.Count - 1].Parent.GetFieldGroup(list[list.Count - 1]).GroupTitle);
            }

            /// <summary>
            /// Get a child data node from a node
            /// </summary>
            /// <param name="node"></param>
            /// <param name="fields"></param>
            /// <returns>An object that will either be an IDataSourceNode or an IDataSourceSequence</returns>
            public static object NoSchemaGet(object application, IDataSourceNode node, List<string> fields)
            {
                return node.GetChildData(fields[0]);
            }

            /// <summary>
            /// This walks a field path by data, stepping into each non-primitive child, and returns
            /// the first primitive value found. If that value is null, the type's default is
            /// returned instead.
            /// </summary>
            public static object Value(object application, IDataSourceNode node, List<string> fields)
            {
                int i = 1;
                List<Schema.ElementField> list = ResolveFields((HtmlReportsEngine)application, node, fields);
                if (list == null)
                    return null;

                foreach (Schema.ElementField f in list)
                {
                    // foreign link fields are special cases, return as a string but make sure we dont try
                    //to recurse further down the tree
                    if (!String.IsNullOrEmpty(f.ForeignLink) && i < fields.Count)
                    {
                        i++;
                        continue;
                    }

                    // wait for the last field before we start violating data types
                    object next = null;
                    if (node != null)
                        next = node.GetChildData(f.Name);

                    if (f.IsTypePrimitive == false)
                    {
                        if (next is IDataSourceNode)
                            node = next as IDataSourceNode;
                        i++;
                        continue;
                    }

                    if (!String.IsNullOrEmpty(f.ForeignLink))
                        next = Schema.GetForeignLinkFieldDisplay((string)next);

                    return next == null ? AppSharp.XAML.Compiler.GetDefaultForType(f.PrimitiveDataType) : next;
                }

                // This is thrown when every step is non-primitive or skipped, so the path never
                // reached a scalar.
                throw new ApplicationException("Value must resolve to a primitive data type");
            }

            /// <summary>
            /// Chooses which one to return based on a true/false
            /// </summary>
            /// <param name="application"></param>
            /// <param name="condition1">Condition1 is evaluated</param>
            /// <param name="seq1">Sequence 1</param>
            /// <param name="condition2">Condition2 is evaluated only when condition 1 is false</param>
            /// <param name="seq2">Sequence 2</param>
            /// <returns></returns>
            public IDataSourceSequence Choose(object application, object condition1, IDataSourceSequence seq1, object condition2, IDataSourceSequence seq2)
            {
                if( condition1 is bool && (bool)condition1 )
                    return seq1;

                if (condition2 is bool && (bool)condition2)
                    return seq2;

                if (condition1 != null)
                    return seq1;

                if (condition2 != null)
                    return seq2;

                return null;
            }

            /// <summary>
            /// Returns the current context or null
            /// </summary>
            /// <param name="application"></param>
            /// <param name="condition"></param>
            /// <returns></returns>
            public IDataSourceNode If(object application, bool condition)
            {
                IDataSourceNode context = null;
                if (application is HtmlReportsEngine)
                    context = ((HtmlReportsEngine)application).context;
                else
                    context = application as IDataSourceNode;
                if (condition)
                    return context;
                return null;
            }

            /// <summary>
            /// Returns result or resultElse, depending on the condition
            /// </summary>
            /// <param name="application"></param>
            /// <param name="condition"></param>
            /// <param name="result"></param>
            /// <param name="resultElse"></param>
            /// <returns></returns>
            public object IIf(object application, bool condition, object result, object resultElse)
            {
                if (condition)
                    return result;

                return resultElse;
            }

            /// <summary>
            /// Crop a string down to the specified number of charactes, if output length is exceeded ... is added
            /// to the result
            /// </summary>
            /// <param name="application"></param>
            /// <param name="text"></param>
            /// <param name="numChars"></param>
            /// <returns></returns>
            public static string CropString(object application, object text, double numChars)
            {
                if (text is List<string>)
                    text = ((List<string>)text)[0];
                // A bare field name arrives as a one-element list, and its first element is the
                // text that gets cropped, not the field's value.
                return ObleRen.BizScript.QueryExpressions.Functions.str_CropString(application, text.ToString(), numChars);
            }

            public static string StripOutHtml(object application, object text)
            {
                if (text is List<string>)
                    text = ((List<string>)text)[0];
                return ObleRen.BizScript.QueryExpressions.Functions.str_StripOutHtml(application, text.ToString());
            }

            public static string SanitizeForJS(string str)
            {
                return WebViewServer.WebViewServer.DbfRequestParams.SanitizeForJS(str);
            }

            /// <summary>
            /// Internal helper function for totals - performs sequence flattening
            /// </summary>
            /// <param name="id"></param>
            /// <param name="newSeq"></param>
            /// <param name="seq"></param>
            /// <param name="subfield"></param>
            public static void CollapseSequence(string id, XmlSequence newSeq, IDataSourceSequence seq, string subfield)
            {
                int cur = 0;
                if (seq != null)
                {
                    foreach (IDataSourceNode node in seq)
                    {
                        IDataSourceNode copyDest = node;
                        cur++;
                        // The nesting number grows per level, for example "1", "1.1", "1.2", "2".
                        // The dotted string is stored as _Index.
                        string wildId = id == "" ? cur.ToString() : id + "." + cur.ToString();
                        if (copyDest is XmlInfoSet)
                        {
                            XmlInfoSet copySrc = copyDest as XmlInfoSet;

                            XmlInfoSet tmp = new XmlInfoSet(copySrc.Schema, copySrc.SchemaElementName);
                            ZenriNex.Utility.Copy(copyDest, tmp);
                            copyDest = tmp;
                            copyDest.InternalSet("_Index", wildId);
                            // _Indent is the length of the dotted id string, for example 3 for
                            // "1.1", not the depth count.
                            copyDest.InternalSet("_Indent", wildId.Length);
                        }
                        newSeq.Add(copyDest);

                        if (copyDest.GetChildData(subfield) != null)
                        {
                            CollapseSequence(wildId, newSeq, copyDest.GetChildData(subfield) as IDataSourceSequence, subfield);
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the count of a sequence, or 0 if the element is not a sequence
            /// </summary>
            /// <param name="application">The shadow formula engine</param>
            /// <param name="element">The element to count</param>
            /// <returns></returns>
            public static double Count(object application, List<string> element)
            {
                IDataSourceNode context = null;
                if (application is HtmlReportsEngine)
                    context = ((HtmlReportsEngine)application).context;
                else
                    context = application as IDataSourceNode;

                IDataSourceNode node = context;

                IDataSourceSequence seq = node.GetChildData(element[0]) as IDataSourceSequence;
                return seq == null ? 0 : seq.Count;
            }


            /// <summary>
            /// Adds an index number to all elements of a sequence
            /// </summary>
            /// <param name="application">The shadow formula engine</param>
            /// <param name="root">The root sequence</param>
            /// <returns>Returns the indexed sequence</returns>
            public static IDataSourceSequence AddIndex(object application, List<string> root)
            {
                IDataSourceNode context = null;
                if (application is HtmlReportsEngine)
                    context = ((HtmlReportsEngine)application).context;
                else
                    context = application as IDataSourceNode;

                IDataSourceNode node = context;
                if (node == null || node.GetChildData(root[0]) == null)
                    return null;

                IDataSourceSequence seq = node.GetChildData(root[0]) as IDataSourceSequence;
                int cur = 1;
                foreach (IDataSourceNode res in seq)
                {
                    res.InternalSet("_Index", cur);
                    cur++;
                }

                return seq;
            }

            /// <summary>
            /// Flattens an array with groups into a flat sequence with group nodes
            /// </summary>
            /// <param name="application">The shadow formula engine</param>
            /// <param name="root">The root sequence</param>
            /// <param name="subelement">The field that is the child of the root</param>
            /// <returns>Returns the flattened sequence</returns>
            public static IDataSourceSequence Flatten(object application, List<string> root, List<string> subelement)
            {
                IDataSourceNode context = null;
                if (application is HtmlReportsEngine)
                    context = ((HtmlReportsEngine)application).context;
                else
                    context = application as IDataSourceNode;

                IDataSourceNode node = context;
                IDataSourceSequence seq = node.GetChildData(root[0]) as IDataSourceSequence;
                // now collapse all the levels into a single sequence using hump structures
                XmlSequence result = new XmlSequence();

                CollapseSequence("", result, seq, subelement[0]);
                return result;
            }

            /// <summary>
            /// Sorts a sequence based on field names
            /// </summary>
            /// <param name="application">The shadow formula engine</param>
            /// <param name="ascending">Ascending or descending</param>
            /// <param name="sortField">the field to sort on, format is field:subsequence</param>
            /// <returns>A sorted sequence</returns>
            public static IDataSourceSequence Sort(object application, bool ascending, List<string> sortField)
            {
                if(sortField.Count != 2)
                    throw new ApplicationException("Sort parameter must be field:subfield");

                string field = sortField[0];
                string subfield = sortField[1];
                HtmlReportsEngine engine = (HtmlReportsEngine)application;

                IDataSourceNode context = ((HtmlReportsEngine)application).context;
                XmlSequence res = new XmlSequence();
                if (context == null)
                    return res;

                IDataSourceSequence tmpSeq = context.GetChildData(field) as IDataSourceSequence;
                if (tmpSeq == null)
                    return res;

                res.AddRange(tmpSeq);
                res.Schema = tmpSeq.Schema;
                res.SchemaElementName = tmpSeq.SchemaElementName;

                res.Sort(ascending, subfield);
                return res;
            }

            /// <summary>
            /// Sorts a sequence based on field names
            /// </summary>
            /// <param name="application">The shadow formula engine</param>
            /// <param name="ascending1">Ascending or descending</param>
            /// <param name="sortField1">the field to sort on, format is field:subsequence</param>
            /// <returns>A sorted sequence</returns>
            public static IDataSourceSequence Sort2(object application, bool ascending1, List<string> sortField1, bool ascending2, List<string> sortField2)
            {
                if (sortField1.Count != 2)
                    throw new ApplicationException("Sort parameter must be field:subfield");

                if (sortField2.Count != 2)
                    throw new ApplicationException("Sort parameter must be field:subfield");

                string field = sortField1[0];
                string subfield = sortField1[1];

                string field2 = sortField2[0];
                string subfield2 = sortField2[1];

                HtmlReportsEngine engine = (HtmlReportsEngine)application;

                IDataSourceNode context = ((HtmlReportsEngine)application).context;
                XmlSequence res = new XmlSequence();
                if (context == null)
                    return res;

                IDataSourceSequence tmpSeq = context.GetChildData(field) as IDataSourceSequence;
                if (tmpSeq == null)
                    return res;

                res.AddRange(tmpSeq);
                res.Schema = tmpSeq.Schema;
                res.SchemaElementName = tmpSeq.SchemaElementName;

                res.Sort(ascending1, subfield, ascending2, subfield2);
                return res;
            }

            public static double DaysBetween(Object application, DateTime date1, DateTime date2)
            {
                return (date2 - date1).TotalDays;
            }

            #region group and aggregate functions

            /// <summary>
            /// Group sequences of nodes by one or more fields
            /// </summary>
            /// <param name="application">The shadow formula engined</param>
            /// <param name="groupField">The field to group on</param>
            /// <returns></returns>
            public static IDataSourceSequence GroupByAndSort( object application, List<string> groupField, bool ascending, List<string> sortField )
            {
                XmlSequence seq = GroupBy(application, groupField) as XmlSequence;
                seq.Sort(ascending, sortField[0]);
                return seq;
            }

            /// <summary>
            /// Group sequences of nodes by one or more fields
            /// </summary>
            /// <param name="application">The shadow formula engined</param>
            /// <param name="groupField">The field to group on</param>
            /// <returns></returns>
            public static IDataSourceSequence GroupBy(object application, List<string> groupField)
            {
                string field = groupField[0];
                string subField = groupField[1];
                HtmlReportsEngine engine = (HtmlReportsEngine)application;

                IDataSourceNode context = ((HtmlReportsEngine)application).context;
                IDataSourceSequence seq = context.GetChildData(field) as IDataSourceSequence;
                XmlSequence result = BaseSequence.PerformSumGrouping(subField, seq);
                return result;
            }

            /// <summary>
            /// Transposes a sequence such that each member is the source object
            /// </summary>
            /// <param name="application">The shadow formula engined</param>
            /// <param name="fieldToTranspose">The sequence field to tranpose</param>
            /// <returns></returns>
            public static IDataSourceNode Totals(object application, List<string> fieldToTranspose)
            {
                // get the current sequence context
                HtmlReportsEngine engine = (HtmlReportsEngine)application;
                // validate the fieldname
                IDataSourceNode ctx = ((HtmlReportsEngine)application).context;
                List<Schema.ElementField> list = ResolveFields(engine, ctx, fieldToTranspose);

                if (list == null)
                    throw new ApplicationException("Totals: The field " + String.Join(":", fieldToTranspose.ToArray()) + " does not exist in this node");

                // Only the first path step is used, and it must be a direct child of the current
                // node.
                IDataSourceSequence seq = ctx.GetChildData(list[0].Name) as IDataSourceSequence;
                XmlInfoSet info = new XmlInfoSet();
                // edge condition: empty source fields are ignored
                if (seq == null)
                {
                    info[AggSource] = new XmlSequence();
                    return info;
                }

                if (seq == null)
                    throw new ApplicationException("The field " + list[0].Name + " does not refer to a sequence");

                info[AggSource] = seq;
                return info;
            }

            /// <summary>
            /// Gets the totals source sequence from the context node
            /// </summary>
            /// <param name="current">The current context node</param>
            /// <returns></returns>
            private static IDataSourceSequence GetAggSource(IDataSourceNode current)
            {
                if (current.GetChildData(AggSource) == null)
                    throw new ApplicationException("Aggregate function cannot be used outside of a Totals block");

                IDataSourceSequence ret = current.GetChildData(AggSource) as IDataSourceSequence;
                return ret;
            }

            /// <summary>
            /// Adds all the members of the specified field and returns the result
            /// </summary>
            /// <param name="application">The formula engine</param>
            /// <param name="fieldToTranspose"></param>
            public static double Sum(object application, List<string> fieldToTranspose)
            {
                IDataSourceSequence source = GetAggSource(((HtmlReportsEngine)application).context as IDataSourceNode);
                if (source.Count == 0)
                    return 0;
                IDataSourceNode node = source.ItemAt(1) as IDataSourceNode;
                // The field is resolved against the first item, so all items are assumed to share
                // its schema. Only the first path step's name is read.
                List<Schema.ElementField> list = ResolveFields(application as HtmlReportsEngine, node, fieldToTranspose);
                double total = 0;

                // apply the summation to all the source members using the specific field
                foreach (IDataSourceNode ext in source)
                {
                    object val = ext.GetChildData(list[0].Name);
                    if (val != null)
                    {
                        double p = (Double)System.Convert.ChangeType(val, typeof(double));
                        total += p;
                    }
                }

                return total;
            }

            /// <summary>
            /// Counts the members of the specified field that are not zero
            /// </summary>
            /// <param name="application">The formula engine</param>
            /// <param name="fieldToTranspose"></param>
            public static double CountNZ(object application, List<string> fieldToTranspose)
            {
                IDataSourceSequence source = GetAggSource(((HtmlReportsEngine)application).context as IDataSourceNode);
                if (source.Count == 0)
                    return 0;
                IDataSourceNode node = source.ItemAt(1) as IDataSourceNode;
                List<Schema.ElementField> list = ResolveFields(application as HtmlReportsEngine, node, fieldToTranspose);
                double total = 0;

                foreach (IDataSourceNode ext in source)
                {
                    object val = ext.GetChildData(list[0].Name);
                    if (val != null)
                    {
                        double p = (Double)System.Convert.ChangeType(val, typeof(double));
                        if (p != 0)
                            total++;
                    }
                }

                return total;
            }

            /// <summary>
            /// Returns the volume weighted average of the specified value field
            /// </summary>
            /// <param name="application">The formula engine</param>
            /// <param name="volumeField"></param>
            /// <param name="valueField"></param>
            public static double WAvg(object application, List<string> volumeField, List<string> valueField)
            {
                IDataSourceSequence source = GetAggSource(((HtmlReportsEngine)application).context as IDataSourceNode);
                if (source.Count == 0)
                    return 0;
                IDataSourceNode node = source.ItemAt(1) as IDataSourceNode;
                List<Schema.ElementField> list = ResolveFields(application as HtmlReportsEngine, node, volumeField);
                List<Schema.ElementField> list1 = ResolveFields(application as HtmlReportsEngine, node, valueField);
                double valMult = 0;
                double volMult = 0;


                foreach (IDataSourceNode ext in source)
                {
                    double val = (double)(ext.GetChildData(list1[0].Name));
                    double vol = (double)(ext.GetChildData(list[0].Name));
                    volMult += vol;
                    valMult += val * vol;
                }
                // If the total volume is 0, the result is NaN or infinity, not an exception.
                return valMult / volMult;
            }

            /// <summary>
            /// Returns the volume weighted average of the non-zero values, using the second volume field when the first is zero
            /// </summary>
            /// <param name="application">The formula engine</param>
            /// <param name="volumeField1"></param>
            /// <param name="volumeField2"></param>
            /// <param name="valueField"></param>
            public static double WAvg2(object application, List<string> volumeField1, List<string> volumeField2, List<string> valueField)
            {
                IDataSourceSequence source = GetAggSource(((HtmlReportsEngine)application).context as IDataSourceNode);
                if (source.Count == 0)
                    return 0;
                IDataSourceNode node = source.ItemAt(1) as IDataSourceNode;
                List<Schema.ElementField> list = ResolveFields(application as HtmlReportsEngine, node, volumeField1);
                List<Schema.ElementField> list1 = ResolveFields(application as HtmlReportsEngine, node, volumeField2);
                List<Schema.ElementField> list2 = ResolveFields(application as HtmlReportsEngine, node, valueField);
                double valMult = 0;
                double volMult = 0;


                foreach (IDataSourceNode ext in source)
                {
                    double val = (double)(ext.GetChildData(list2[0].Name));
                    // Rows with a zero value are left out of both sums, and a zero first volume
                    // falls back to the second volume for that row.
                    if (val != 0)
                    {
                        double vol1 = (double)(ext.GetChildData(list[0].Name));
                        double vol2 = (double)(ext.GetChildData(list1[0].Name));
                        if (vol1 == 0)
                            vol1 = vol2;
                        volMult += vol1;
                        valMult += val * vol1;
                    }
                }
                return valMult / volMult;
            }

            /// <summary>
            /// Returns the average of the specified field
            /// </summary>
            /// <param name="application">The formula engine</param>
            /// <param name="fieldToTranspose"></param>
            public static double Avg(object application, List<string> fieldToTranspose)
            {
                IDataSourceSequence source = GetAggSource(((HtmlReportsEngine)application).context as IDataSourceNode);
                if (source.Count == 0)
                    return 0;
                double sum = Sum(application, fieldToTranspose);
                return sum / source.Count;
            }

            /// <summary>
            /// Returns the average of the non-zero members of the specified field
            /// </summary>
            /// <param name="application">The formula engine</param>
            /// <param name="fieldToTranspose"></param>
            public static double AvgNZ(object application, List<string> fieldToTranspose)
            {
                IDataSourceSequence source = GetAggSource(((HtmlReportsEngine)application).context as IDataSourceNode);
                if (source.Count == 0)
                    return 0;
                double sum = Sum(application, fieldToTranspose);
                return sum / CountNZ(application, fieldToTranspose);
            }

            /// <summary>
            /// Returns the earliest date of the specified field
            /// </summary>
            /// <param name="application">The formula engine</param>
            /// <param name="fieldToTranspose"></param>
            public static DateTime MinDate(object application, List<string> fieldToTranspose)
            {
                // An empty source returns DateTime.MaxValue, so no date seen yet compares as
                // earlier. Values are parsed from their string form with the current culture.
                IDataSourceSequence source = GetAggSource(((HtmlReportsEngine)application).context as IDataSourceNode);
                if (source.Count == 0)
                    return DateTime.MaxValue;

                DateTime min = DateTime.MaxValue;
                foreach (IDataSourceNode node in source)
                {
                    object val = node.GetChildData(fieldToTranspose[0]);
                    if (val != null)
                    {
                        DateTime dt = DateTime.Parse(val.ToString());
                        if (dt < min)
                            min = dt;
                    }
                }

                return min;
            }

            /// <summary>
            /// Returns the smallest value of the specified field
            /// </summary>
            /// <param name="application">The formula engine</param>
            /// <param name="fieldToTranspose"></param>
            public static double Min(object application, List<string> fieldToTranspose)
            {
                IDataSourceSequence source = GetAggSource(((HtmlReportsEngine)application).context as IDataSourceNode);
                if (source.Count == 0)
                    return 0;

                // Only boxed doubles are compared. If none are found, the result stays
                // Double.MaxValue.
                double min = Double.MaxValue;
                foreach (IDataSourceNode node in source)
                {
                    object val = node.GetChildData(fieldToTranspose[0]);
                    if (val is double && (double)val < min)
                        min = (double)val;
                }

                return min;
            }

            /// <summary>
            /// Returns the largest value of the specified field
            /// </summary>
            /// <param name="application">The formula engine</param>
            /// <param name="fieldToTranspose"></param>
            public static double Max(object application, List<string> fieldToTranspose)
            {
                IDataSourceSequence source = GetAggSource(((HtmlReportsEngine)application).context as IDataSourceNode);
                if (source.Count == 0)
                    return 0;

                // Only boxed doubles are compared. If none are found, the result stays
                // Double.MinValue.
                double max = Double.MinValue;
                foreach (IDataSourceNode node in source)
                {
                    object val = node.GetChildData(fieldToTranspose[0]);
                    if (val is double && (double)val > max)
                        max = (double)val;
                }

                return max;
            }

            /// <summary>
            /// Returns the latest date of the specified field
            /// </summary>
            /// <param name="application">The formula engine</param>
            /// <param name="fieldToTranspose"></param>
            public static DateTime MaxDate(object application, List<string> fieldToTranspose)
            {
                IDataSourceSequence source = GetAggSource(((HtmlReportsEngine)application).context as IDataSourceNode);
                if (source.Count == 0)
                    return DateTime.MinValue;

                DateTime max = DateTime.MinValue;
                foreach (IDataSourceNode node in source)
                {
                    object val = node.GetChildData(fieldToTranspose[0]);
                    if (val != null)
                    {
                        DateTime dt = DateTime.Parse(val.ToString());
                        if (dt > max)
                            max = dt;
                    }
                }

                return max;
            }

            #region query functions

            /// <summary>
            /// This keeps the items of source[0] whose field equals val[0], after both values are
            /// coerced to the field's schema type. This way, for example, the text "5" matches a
            /// numeric 5.
            /// </summary>
            public static IDataSourceSequence Filter(object application, List<string> source, List<string> field, List<string> val)
            {
                XmlSequence ret = new XmlSequence();
                HtmlReportsEngine engine = (HtmlReportsEngine)application;

                IDataSourceNode node = ((HtmlReportsEngine)application).context;
                IDataSourceSequence seq = node.GetChildData(source[0]) as IDataSourceSequence;

                foreach (IDataSourceNode item in seq)
                {
                    Schema.ElementField ef = item.Schema.FindElement(item.SchemaElementName).FindField(field[0]);
                    object val1 = item.GetChildData(field[0]);
                    val1 = AppSharp.XAML.Compiler.Coerce(val1, ef.PrimitiveDataType);
                    object val2 = AppSharp.XAML.Compiler.Coerce(val[0], ef.PrimitiveDataType);
                    if (val1 != null && val1.Equals(val2))
                        ret.Add(item);
                }

                ret.Schema = seq.Schema;
                ret.SchemaElementName = seq.SchemaElementName;
                return ret;
            }


            /// <summary>
            /// Joins two sequences together syntax is seq1:joinfield, seq2:joinfield
            /// </summary>
            /// <param name="application"></param>
            /// <param name="seq1">The first sequence and join field</param>
            /// <param name="seq2">The second sequence and join field</param>
            /// <returns></returns>
            public static IDataSourceSequence Join(object application, List<string> seq1, List<string> seq2)
            {
                return InternalJoin( application, seq1, seq2, false );
            }

            public static IDataSourceSequence OuterJoin(object application, List<string> seq1, List<string> seq2)
            {
                return InternalJoin( application, seq1, seq2, true );
            }

            /// <summary>
            /// This builds "Main" rows for each pair of items whose join fields are Equal. Each row
            /// holds the join value and both source items under their sequence names. The cost
            /// grows with |s1|×|s2|.
            /// </summary>
            private static IDataSourceSequence InternalJoin(object application, List<string> seq1, List<string> seq2, bool isOuter)
            {
                HtmlReportsEngine engine = (HtmlReportsEngine)application;

                IDataSourceNode node = ((HtmlReportsEngine)application).context;
                if (seq1.Count != 2 || seq2.Count != 2)
                    throw new ApplicationException("Usage is Join(field:joinfield, field:joinfield)");

                IDataSourceSequence s1 = node.GetChildData(seq1[0]) as IDataSourceSequence;
                XmlSequence ret = new XmlSequence();
                if (s1 == null)
                    return ret;

                IDataSourceSequence s2 = node.GetChildData(seq2[0]) as IDataSourceSequence;
                if (s1.Count == 0 || s2.Count == 0)
                    return ret;

                IDataSourceNode n1 = s1.ItemAt(1) as IDataSourceNode;
                IDataSourceNode n2 = s2.ItemAt(1) as IDataSourceNode;

                // The result schema is built from the first item of each sequence, including the
                // runtime type of the first join value.
                Schema schema = Schema.CreateSimpleSchema("Main", seq1[1], n1.GetChildData(seq1[1]).GetType(), seq1[0], n1.SchemaElementName, seq2[0], n2.SchemaElementName);
                schema.AddReference(n1.Schema);

                ret.Schema = schema;
                ret.SchemaElementName = "Main";

                foreach (IDataSourceNode item1 in s1)
                {
                    string s1Field = seq1[1];
                    string s2Field = seq2[1];
                    object val1 = item1.GetChildData(s1Field);
                    bool found = false;
                    foreach (IDataSourceNode item2 in s2)
                    {
                        object val2 = item2.GetChildData(s2Field);
                        // A null join value in s1 makes Equals throw.
                        if (val1.Equals(val2))
                        {
                            found = true;
                            XmlInfoSet newRow = new XmlInfoSet();
                            newRow.Schema = schema;
                            newRow.SchemaElementName = "Main";
                            newRow[s1Field] = val1;
                            newRow[seq1[0]] = item1;
                            newRow[seq2[0]] = item2;
                            ret.Add(newRow);
                        }
                    }
                    if (!found && isOuter)
                        throw new ApplicationException("Not yet implemented");
                }
                return ret;
            }

            #endregion

            /// <summary>
            /// Transposes the sequence to create a node with the contents of each object in the sequence.
            /// </summary>
            /// <param name="application">The shadow formula engined</param>
            /// <param name="fieldToTranspose">the name of the sequence to transpose</param>
            /// <returns></returns>
            public static IDataSourceNode SeqToNode(object application, List<string> fieldToTranspose)
            {
                return SeqToNode4(application, "", fieldToTranspose, null, null, null, null, null, null);
            }

            /// <summary>
            /// Transposes a sequence into a node with the field value as a property
            /// </summary>
            /// <param name="application"></param>
            /// <param name="prefix"></param>
            /// <param name="fieldToTranspose"></param>
            /// <returns></returns>
            public static IDataSourceNode SeqToNode1(object application, string prefix, List<string> fieldToTranspose)
            {
                return SeqToNode4(application, prefix, fieldToTranspose, null, null, null, null, null, null);
            }

            /// <summary>
            /// Transposes a sequence into a node with the field value as a property
            /// </summary>
            /// <param name="application"></param>
            /// <param name="prefix"></param>
            /// <param name="fieldToTranspose"></param>
            /// <returns></returns>
            public static IDataSourceNode SeqToNode2(object application, string prefix, List<string> fieldToTranspose, string prefix2, List<string> fieldToTranspose2)
            {
                return SeqToNode4(application, prefix, fieldToTranspose, prefix2, fieldToTranspose2, null, null, null, null);
            }

            /// <summary>
            /// Transposes a sequence into a node with the field value as a property
            /// </summary>
            /// <param name="application"></param>
            /// <param name="prefix"></param>
            /// <param name="fieldToTranspose"></param>
            /// <returns></returns>
            public static IDataSourceNode SeqToNode3(object application, string prefix, List<string> fieldToTranspose, string prefix2, List<string> fieldToTranspose2, string prefix3, List<string> fieldToTranspose3)
            {
                return SeqToNode4(application, prefix, fieldToTranspose, prefix2, fieldToTranspose2, prefix3, fieldToTranspose3, null, null);
            }

            /// <summary>
            /// Transposes a sequence into a row where each element key is a field
            /// and the value is the value of each element in the sequence.
            /// Used for horizontal aggregation.
            /// </summary>
            /// <param name="application">The shadow formula engined</param>
            /// <param name="prefix1">prefix for the column names</param>
            /// <param name="stringFieldToTranspose1">the name of the sequence to transpose</param>
            /// <returns></returns>
            public static IDataSourceNode SeqToNode4(object application, string prefix1, List<string> stringFieldToTranspose1, string prefix2, List<string> stringFieldToTranspose2,
                                                                        string prefix3, List<string> stringFieldToTranspose3, string prefix4, List<string> stringFieldToTranspose4)
            {
                // get the current sequence context
                HtmlReportsEngine engine = (HtmlReportsEngine)application;

                // validate the fieldname
                IDataSourceNode ctx = ((HtmlReportsEngine)application).context;
                List<Schema.ElementField> list = ResolveFields(engine, ctx, stringFieldToTranspose1);
                List<Schema.ElementField> list1 = ResolveFields(engine, ctx, stringFieldToTranspose2);
                List<Schema.ElementField> list2 = ResolveFields(engine, ctx, stringFieldToTranspose3);
                List<Schema.ElementField> list3 = ResolveFields(engine, ctx, stringFieldToTranspose4);

                XmlInfoSet node = new XmlInfoSet();

                string prefix = null;

                Schema schema1 = Schema.CreateSimpleSchema("Root", "_Created", true);
                // This reads list[1], so the first argument must be a two-step "field:subfield"
                // path.
                string schemaid = schema1.AddReference(list[1].Parent.OwnerSchema);
                Schema.ComplexType ct = schema1.Root;
                node.Schema = schema1;
                node.SchemaElementName = schema1.Root.Name;
                string[] prefixSet = new string[] { prefix1, prefix2, prefix3, prefix4 };

                int j = 0;
                foreach (List<Schema.ElementField> fft in new List<Schema.ElementField>[] { list, list1, list2, list3 })
                {
                    if (fft != null)
                    {
                        // j advances per field list to choose the prefix, but the key loop below
                        // also increments it. A second list can therefore pick a later prefix, or
                        // run past the four-entry array.
                        prefix = prefixSet[j++];
                        IDataSource seq = ctx.GetChildData(fft[0].Name) as IDataSource;

                        if (fft.Count > 2)
                            throw new ApplicationException("SeqToNode parameter must be field:subfield");

                        // A single node, or a one-step path with no data, is added as a single
                        // field named by the prefix, without splitting by items.
                        if (seq is IDataSourceNode || (seq == null && fft.Count == 1))
                        {
                            Schema.ElementField newField = ct.AddField(prefix, ctx.Schema.FindElement(ctx.SchemaElementName).FindField(fft[0].Name).ComplexType);
                            newField.Title = ctx.Schema.FindElement(ctx.SchemaElementName).FindField(fft[0].Name).Title;
                            node.Add(prefix, seq);
                            continue;
                        }
                        IDataSourceSequence src = (IDataSourceSequence)seq;

                        Schema.ComplexType struc = ctx.Schema.FindElement(ctx.Schema.FindElement(ctx.SchemaElementName).FindField(fft[0].Name).ComplexType);

                        int index = 0;

                        if (fft[1].Restrictions != null && fft[1].Restrictions.Enumeration != null)
                        {
                            foreach (Schema.EnumeratorDef enumo in fft[1].Restrictions.Enumeration)
                            {
                                Schema.ElementField newField = ct.AddField(prefix + enumo.ID, struc.Name);
                                newField.Title = enumo.Title == null ? enumo.ID : enumo.Title;
                            }
                        }
                        else if (src != null)
                        {
                            foreach (IDataSourceNode item in src)
                            {
                                string tt1 = null;
                                string str = GetSeqToNodeKeyName(engine, item, fft[1], ref index, ref tt1);
                                // String keys are replaced with the item's position, so a
                                // duplicate string cannot cause a field-name clash. For example,
                                // the items "a" and "a" become prefix1 and prefix2.
                                if (fft[1].PrimitiveDataType == typeof(string))
                                    str = index.ToString();
                                Schema.ElementField newField = ct.AddField(prefix + str, struc.Name);
                                newField.Title = tt1;
                                j++;
                            }
                        }

                        // index is reset so that the keys of the data match the field names made
                        // by the first pass.
                        index = 0;
                        if (src != null)
                        {
                            foreach (IDataSourceNode item in src)
                            {
                                string tt1 = "";
                                string str = GetSeqToNodeKeyName(engine, item, fft[1], ref index, ref tt1);
                                if (fft[1].PrimitiveDataType == typeof(string))
                                    str = index.ToString();
                                node.Add(prefix + str, item);
                            }
                        }
                    }
                }

                return node;
            }

            #endregion
        }
    }
}
