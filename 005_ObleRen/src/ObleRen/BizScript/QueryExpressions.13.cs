/*
 * Provides the functions that query expressions can call. Every public function takes the
 * application object and casts it to QueryExpressions when it needs Host, Node, the random
 * generator or the context path, and most strip surrounding double quotes from string arguments
 * first. The functions cover creating directory users and expanding LDAP entries into XmlInfoSet
 * trees, numeric helpers, and date parsing built on GetDate and GetVal. They also include
 * enumerator helpers meant to be called as GetFirst then GetNext or GetCurrent, and query helpers
 * that evaluate Query or CPathExpression arguments against the workspace's default database
 * session. Errors on single items are usually written to Host.DebugTrace and skipped, so one bad
 * value does not abort the whole call.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;


using System.IO;
using System.Xml;

using ZenriNex;
using static ZenriNex.Schema;
using static ZenriNex.QuerySource;

using GenParser;
using GenParser.ExpressionEngine;
using Radeo.Utilities;

using System.DirectoryServices;
using System.Security.Principal;

namespace ObleRen.BizScript
{
	public partial class QueryExpressions : ISupportsSaxda, IPathRegistration
	{
		public partial class Functions
		{
            /// <summary>
            /// Creates a user while impersonating the given admin account. It adds a "user" object
            /// named CN=user under CN=Users, sets sAMAccountName and userAccountControl, and
            /// commits. It then copies each entry of data onto the property with the same name and
            /// commits again. Finally it sets the password through SetPassword, commits, and grants
            /// the reset-password permission. Any failure outside the property copy becomes an
            /// ExpressionRuntimeException.
            /// </summary>
            public static void domain_CreateUser(object application, string domain, string user, string pass, IDataSourceNode data, string domainAdmin, string domainPassword)
            {
                // Script string literals can arrive still wrapped in quotes, so these are stripped
                // before they are used as names or passwords.
                domain = Radeo.Utilities.Utility.RemoveDoubleQuotes(domain);
                user = Radeo.Utilities.Utility.RemoveDoubleQuotes(user);
                domainAdmin = Radeo.Utilities.Utility.RemoveDoubleQuotes(domainAdmin);
                domainPassword = Radeo.Utilities.Utility.RemoveDoubleQuotes(domainPassword);
                pass = Radeo.Utilities.Utility.RemoveDoubleQuotes(pass);
                
                // The application must be a QueryExpressions, otherwise the cast throws before any
                // directory work starts.
                QueryExpressions qe = (QueryExpressions)application;

                qe.Host.DebugTrace("domain_CreateUser", "Entering");

                // The bind path is just the domain name, and the new user's relative name below it
                // is CN=user,CN=Users.
                string ldapServer = "LDAP://" + domain;
                string userPrincipalName = user;

                // Disposing the impersonator at the end of the using block ends the impersonation,
                // so every directory call inside runs as domainAdmin.
                using (var impersonator = new Radeo.Utilities.Impersonator(domainAdmin, domain, domainPassword))
                {
                    try
                    {
                        qe.Host.DebugTrace("domain_CreateUser", "New DE");
                        DirectoryEntry dir = new DirectoryEntry(ldapServer);
                        dir.AuthenticationType = AuthenticationTypes.Delegation;
                        qe.Host.DebugTrace("domain_CreateUser", "Add child");
                        DirectoryEntry newUser = dir.Children.Add("CN=" + userPrincipalName + ",CN=Users", "user");
                        qe.Host.DebugTrace("domain_CreateUser", "Commit changes");
                        qe.Host.DebugTrace("domain_CreateUser", "Set samAccountName");
                        // The two flags combine to 512 | 0x10000 = 0x10200, which gives an enabled
                        // account whose password never expires. LDAPExpandSingle decodes the same
                        // 0x10000 bit as PASSWORDNEVEREXPIRES.
                        int ENABLE_ACCOUNT = 512;
                        int PASSWORD_NEVER_EXPIRES = 0x10000;
                        newUser.Properties["sAMAccountName"].Value = userPrincipalName;
                        newUser.Properties["userAccountControl"].Value = ENABLE_ACCOUNT | PASSWORD_NEVER_EXPIRES;

                        // The object must exist in the directory before extra properties and the
                        // password can be set on it, so this commit comes first.
                        newUser.CommitChanges();
                        dir.CommitChanges();

                        // A failure anywhere in the property copy is only logged, and the password
                        // and permission steps still run.
                        try
                        {
                            foreach (DictionaryEntry prop in data.GetDictionaryEnumerable())
                            {
                                // Each property has its own try, so an attribute the directory
                                // rejects skips only that key and the rest are still applied.
                                try
                                {
                                    newUser.Properties[prop.Key.ToString()].Value = prop.Value;
                                }
                                catch (Exception ex)
                                {
                                    qe.Host.DebugTrace("domain:CreateUser", "Could not set " + prop.Key.ToString() + ": " + ex.ToString());
                                }
                            }

                            qe.Host.DebugTrace("domain_CreateUser", "Commit changes 2");

                            newUser.CommitChanges();

                        }
                        catch (Exception ex)
                        {
                            qe.Host.DebugTrace("domain:CreateUser", "Could not set one or more properties: " + ex.ToString());
                        }

                        qe.Host.DebugTrace("domain_CreateUser", "update password 1");

                        string guid = newUser.Guid.ToString();
                        object[] password = new object[] { pass };

                        // The Secure authentication type is set before SetPassword is invoked on
                        // the entry.
                        newUser.AuthenticationType = AuthenticationTypes.Secure;
                        newUser.Invoke("SetPassword", new object[] { pass });

                        qe.Host.DebugTrace("domain_CreateUser", "update password 2");

                        newUser.CommitChanges();

                        qe.Host.DebugTrace("domain_CreateUser", "Add Reset Password permission");

                        // This runs only after the password has been committed, and it works on
                        // the same open entry.
                        domain_AllowResetPassword(newUser);

                        qe.Host.DebugTrace("domain_CreateUser", "Closing");

                        dir.Close();
                        newUser.Close();
                    }
                    catch (Exception ex)
                    {
                        // Invoke wraps directory errors in TargetInvocationException, so the inner
                        // exception is unwrapped to report the real directory message.
                        if (ex is System.Reflection.TargetInvocationException)
                            ex = ex.InnerException;

                        ex.PreserveStackTrace();

                        qe.Host.DebugTrace("domain_CreateUser ERROR", ex.ToString());
                        // Only the message reaches the script caller; the full exception text goes
                        // to the debug trace on the line above.
                        throw new ExpressionRuntimeException(ex.Message);
                    }
                    finally
                    {
                        qe.Host.DebugTrace("domain_CreateUser", "Done with domain_CreateUser");
                    }
                }
            }

			/// <summary>
			/// Finds the schema type of the node and asks it for its preview field. It returns null
			/// when the type has no preview field, otherwise that field's value with HTML stripped.
			/// The field value must be a string or null for the cast to succeed.
			/// </summary>
			public static string GetPreview(object application, IDataSourceNode node)
			{
				ComplexType types = node.Schema.FindElement(node.SchemaElementName);

				string previewField = types.GetPreviewField();
				if (previewField == null) return null;
				return (string)str_StripOutHtml(null, (string) node.GetChildData(previewField));

			}

            /// <summary>
            /// Expands every entry in dec into iset through LDAPExpandSingle. An exception from one
            /// entry is logged and the loop moves on to the next.
            /// </summary>
            private static void LDAPExpand(IQueryEngineHost host, XmlInfoSet iset, DirectoryEntries dec)
            {
                foreach (DirectoryEntry child in dec)
                {
                    try
                    {
                        LDAPExpandSingle(host, iset, child);
                    }
                    catch (Exception ex)
                    {
                        host.DebugTrace("LDAPExpand", ex.ToString());
                    }
                }
            }

            /// <summary>
            /// Reads HighPart and LowPart from a COM large-integer object by late-bound reflection
            /// and joins them into one 64-bit value. For example, HighPart 1 and LowPart -1 give (1
            /// &lt;&lt; 32) | 0xFFFFFFFF = 8589934591. The uint cast matters: without it, -1 would
            /// sign-extend to all ones and the result would be -1.
            /// </summary>
            private static long LongFromLargeIntegerObject(object largeInteger)
            {
                Type type = largeInteger.GetType();

                int highPart = (int)type.InvokeMember("HighPart", System.Reflection.BindingFlags.GetProperty, null, largeInteger, null);
                int lowPart = (int)type.InvokeMember("LowPart", System.Reflection.BindingFlags.GetProperty, null, largeInteger, null);
                return (long)highPart << 32 | (uint)lowPart;
            }

            

            /// <summary>
            /// Turns one directory entry into key/value pairs on iset. Child entries are expanded
            /// first into a new XmlInfoSet stored under "Children". Then each property is
            /// converted: password-age and lockout values become day counts or date strings,
            /// account-control flags become text, multi-valued properties become a pipe-joined
            /// string, and single values are stored as they are. Errors are handled at three levels
            /// so that one bad property only records an ERR value.
            /// </summary>
            private static void LDAPExpandSingle(IQueryEngineHost host, XmlInfoSet iset, DirectoryEntry child)
            {
                try
                {
                    if (child.Children != null)
                    {
                        XmlInfoSet subTree = new XmlInfoSet();
                        LDAPExpand(host, subTree, child.Children);
                        iset["Children"] = subTree;
                    }

                    PropertyCollection pc = child.Properties;

                    try
                    {
                        System.Collections.IDictionaryEnumerator ien = pc.GetEnumerator();
                        // The enumerator is reset before the first MoveNext so the walk starts at
                        // the first property.
                        ien.Reset();
                        while (ien.MoveNext())
                        {
                            PropertyValueCollection val = ien.Entry.Value as PropertyValueCollection;

                            try
                            {
                                if (ien.Entry.Key.ToString() == "maxPwdAge")
                                {
                                    long pwdLast = LongFromLargeIntegerObject(pc["maxPwdAge"][0]);
                                    // maxPwdAge is a negative count of 100-nanosecond intervals,
                                    // and one day is 24 * 3600 * 10^7 = 864000000000 of them.
                                    // Dividing by the negative day length gives a positive number
                                    // of whole days, for example -36288000000000 gives 42.
                                    long pwdLastDays = (pwdLast / (long)-864000000000);

                                    iset[ien.Entry.Key.ToString()] = pwdLastDays;
                                }
                                else if (ien.Entry.Key.ToString() == "pwdLastSet")
                                {
                                    // The raw large-integer value is kept under pwdLastSetOrig,
                                    // because the pwdLastSet key is overwritten with a day count
                                    // below.
                                    iset["pwdLastSetOrig"] = pc["pwdLastSet"][0];

                                    long pwdLast = LongFromLargeIntegerObject(pc["pwdLastSet"][0]);
                                    DateTime pwdLastExpires = DateTime.FromFileTimeUtc(pwdLast);
                                    // The file time is converted as UTC and compared with
                                    // DateTime.Today, which is local, through DaysBetween with no
                                    // application.
                                    long pwdLastDays = DaysBetween(null, pwdLastExpires, DateTime.Today);

                                    iset[ien.Entry.Key.ToString()] = pwdLastDays;
                                }
                                else if (ien.Entry.Key.ToString() == "lockoutTime")
                                {
                                    long pwdLast = LongFromLargeIntegerObject(pc["lockoutTime"][0]);
                                    // A lockout time of zero is stored as null, so zero is never
                                    // turned into the file-time epoch date.
                                    if (pwdLast != 0)
                                    {
                                        // A non-zero lockout time is stored as local time text in
                                        // the current culture's format.
                                        iset[ien.Entry.Key.ToString()] = DateTime.FromFileTime(pwdLast).ToString();
                                    }
                                    else
                                    {
                                        iset[ien.Entry.Key.ToString()] = null;
                                    }
                                }
                                else if (ien.Entry.Key.ToString() == "userAccountControl" || ien.Entry.Key.ToString().ToLower() == "msds-user-account-control-computed")
                                {
                                    string uac = "";

                                    // Only five flags are decoded, each followed by a pipe. For
                                    // example, 0x10200 gives "PASSWORDNEVEREXPIRES|" because 512
                                    // is not checked, and 512 alone matches nothing and gives "? -
                                    // 512".
                                    int code = (int)val.Value;

                                    if ((code & 0x10) == 0x10) uac += "LOCKED|";
                                    if ((code & 0x40000) == 0x40000) uac += "SMARTCARDREQUIRED|";
                                    if ((code & 0x800000) == 0x800000) uac += "PASSWORDEXPIRED|";
                                    if ((code & 0x10000) == 0x10000) uac += "PASSWORDNEVEREXPIRES|";
                                    if ((code & 0x02) == 0x02) uac += "ACCOUNTDISABLED|";

                                    if (uac == "") uac = "? - " + code.ToString();

                                    iset[ien.Entry.Key.ToString()] = uac;
                                }
                                else if (val.Count > 1)
                                {
                                    // Multi-valued properties are joined with pipes on both ends,
                                    // so the values a and b become "|a|b|".
                                    string vales = "|";
                                    for (int i = 0; i < val.Count; i++)
                                    {
                                        vales = vales + val[i].ToString() + "|";
                                    }
                                    iset[ien.Entry.Key.ToString()] = vales;
                                }
                                else
                                {
                                    iset[ien.Entry.Key.ToString()] = val.Value;
                                }
                            }
                            catch (Exception ex)
                            {
                                try
                                {
                                    // If conversion fails, the error text is stored under the same
                                    // key. If even that fails, the error is only traced.
                                    iset[ien.Key.ToString()] = "ERR:" + ex.Message;
                                }
                                catch (Exception ex2)
                                {
                                    host.DebugTrace("LDAPExpandSingle_Inner", ex2.ToString());
                                }
                            }
                            
                        }
                    }
                    catch (Exception ex)
                    {
                        host.DebugTrace("LDAPExpandSingle", ex.ToString());
                    }

                }
                catch (Exception ex)
                {
                    host.DebugTrace("LDAPExpandSingle_Outer", ex.ToString());
                } 
            }
			public static double Round(object application, object expr)
			{
				// The value is converted to double and rounded half away from zero, so 2.5 gives 3
				// and -2.5 gives -3, where the framework's default would give 2 and -2.
				return System.Math.Round((double)ZenriNex.Utility.ChangeType(expr, typeof(double)), MidpointRounding.AwayFromZero);
			}
			public static double RoundTo(object application, object expr, double decPlaces)
			{
                // A null expr counts as 0. Any failure, such as an unconvertible value or a place
                // count outside what Math.Round accepts, returns 0 instead of throwing. For
                // example, 1.25 with 1 place gives 1.3.
                try
                {
                    if (expr == null)
                        expr = 0;
                    return System.Math.Round((double)ZenriNex.Utility.ChangeType(expr, typeof(double)), (int)decPlaces, MidpointRounding.AwayFromZero);
                }
                catch { return 0; }
			}

            /// <summary>
            /// Scales NextDouble from the shared generator on the QueryExpressions into [min, max).
            /// For example, min 1, max 3 and a draw of 0.5 give 2. The rounding afterwards uses the
            /// default midpoint mode, unlike RoundTo.
            /// </summary>
            public static double Random(object application, double min, double max, double decPlaces)
            {
                QueryExpressions qe = (QueryExpressions)application;

                double val = qe.rnd.NextDouble() * (max-min) + min;
                val = Math.Round(val, (int) decPlaces);

                return val;
            }

            public static IDataSourceNode math_GetProbabilityFromTimeSeries(object application, IDataSourceSequence dateValue, DateTime date)
            {
                return null;
            }

            /// <summary>
            /// Computes a time-weighted mean and deviation. Each value holds from its own date
            /// until the next node's date, and the last value holds until DateTime.Now. The first
            /// pass builds the mean as the sum of value times days divided by total days. For
            /// example, 10 on day 0 and 20 on day 2, with now at day 3, gives (10*2 + 20*1)/3 =
            /// 13.33. The list must be enumerable twice, and its fields must be stored as DateTime
            /// and double for the casts to succeed.
            /// </summary>
            public static IDataSourceNode math_GetStandardDeviationTS(object application, IDataSourceSequence list, string dateField, string valueField)
            {
                dateField = Radeo.Utilities.Utility.RemoveDoubleQuotes(dateField);
                valueField = Radeo.Utilities.Utility.RemoveDoubleQuotes(valueField);

                double sum = 0;
                DateTime lastdate = DateTime.MinValue;
                double lastValue = 0;
                double totalDays = 0;
                double sumSquares = 0;

                foreach (IDataSourceNode node in list)
                {
                    DateTime date = (DateTime)node.GetChildData(dateField);
                    // The first node starts with a zero-length interval, so it adds nothing to sum
                    // or totalDays.
                    if (lastdate == DateTime.MinValue) lastdate = date;

                    double value = (double)node.GetChildData(valueField);

                    sum += lastValue * (date - lastdate).TotalDays;

                    totalDays += (date - lastdate).TotalDays;

                    lastdate = date;
                    lastValue = value;
                }
                sum += lastValue * (DateTime.Now - lastdate).TotalDays;

                totalDays += (DateTime.Now - lastdate).TotalDays;

                // lastdate is reset so the second pass starts its intervals from the first node
                // again.
                lastdate = DateTime.MinValue;
                double mean = sum / totalDays;

                foreach (IDataSourceNode node in list)
                {
                    DateTime date = (DateTime)node.GetChildData(dateField);
                    if (lastdate == DateTime.MinValue) lastdate = date;

                    double value = (double)node.GetChildData(valueField);

                    // Each squared term is (mean*days - value*days)^2, which is days squared times
                    // (mean - value)^2. Zero-length intervals are skipped. In the example,
                    // (13.33-10)*2 and (13.33-20)*1 both square to 44.44, their sum of 88.89
                    // divided by 3 gives 29.63, and the result is 5.44.
                    if ((date - lastdate).TotalDays > 0)
                        sumSquares += Math.Pow(mean * (date - lastdate).TotalDays - lastValue * (date - lastdate).TotalDays, 2);
                    lastdate = date;
                    lastValue = value;
                }
                sumSquares += Math.Pow(mean * (DateTime.Now - lastdate).TotalDays - lastValue * (DateTime.Now - lastdate).TotalDays, 2);

                double sd = sumSquares / totalDays;

                XmlInfoSet results = new XmlInfoSet();

                results["StandardDeviation"] = Math.Sqrt(sd);
                results["Mean"] = mean;

                return results;
            }

             public static double math_Pow(object application, double val, double exp)
            {
                return System.Math.Pow(val, exp);
            }

             public static double math_Xor(object application, double val, double exp)
             {
                 // Both operands are truncated to int before the XOR, so 6.9 and 3 give 6 ^ 3 = 5.
                 return ((int)val) ^ ((int)exp);
             }
            /// <summary>
            /// Rotates right by writing val in binary, left-padding it to bits digits and moving
            /// the last shift digits to the front. For example, val 1, shift 1 and bits 4 turn
            /// "0001" into "1000", which is 8. shift must not exceed the padded length, or
            /// Substring throws.
            /// </summary>
            public static double math_BitRoll(object application, double val, double shift, double bits)
            {
                string binary = Convert.ToString((Int32)val, 2);
                binary = binary.PadLeft((int)bits, '0');

                binary = binary.Substring(binary.Length - (int)shift) + binary.Substring(0, binary.Length - (int)shift);

                return Convert.ToInt32(binary, 2);
            }

             public static double math_Abs(object application, double val)
             {
                 return System.Math.Abs(val);
             }
             public static double math_Mod(object application, double val, double mod)
             {
                 // Takes the integer remainder of the truncated operands and adds back val's
                 // fraction. For example, 7.5 mod 2 gives 1 + 0.5 = 1.5. A modulus below 1
                 // truncates to 0 and throws DivideByZeroException.
                 double trunc = val - (int)val;

                 return (int)val % (int) mod + trunc;
             }

             /// <summary>
             /// Each node in cashFlows must have Value and Date children that Convert.ChangeType
             /// can turn into decimal and DateTime. The resulting list goes to CalculateXIRR with
             /// precision 0.000001 and a count of 100, and only the result's Value is returned, not
             /// its kind.
             /// </summary>
             public static double math_XIRR(object application, IDataSourceSequence cashFlows)
             {
                 double r = 0.09;

                 double precision = 0.000001;

                 int countguess = 100;

                 List<ObleRen.IRR.CashFlow> cf = new List<ObleRen.IRR.CashFlow>();
                 foreach (IDataSourceNode cf_child in cashFlows)
                 {
                     decimal value = (decimal)Convert.ChangeType(cf_child.GetChildData("Value"), typeof(decimal));
                     DateTime date = (DateTime)Convert.ChangeType(cf_child.GetChildData("Date"), typeof(DateTime));

                     ObleRen.IRR.CashFlow pCFlow = new ObleRen.IRR.CashFlow(value, date);

                     cf.Add(pCFlow);
                 }

                 ObleRen.IRR.Algorithms guess = new ObleRen.IRR.Algorithms();

                 ObleRen.IRR.AlgorithmResult<ObleRen.IRR.ApproximateResultKind, double> result1;

                 result1 = guess.CalculateXIRR(cf, precision, countguess);

                 return result1.Value;
             }

             public static double Trunc(object application, object expr)
             {
                 // Truncates toward zero, so -2.7 gives -2.
                 return System.Math.Truncate((double)ZenriNex.Utility.ChangeType(expr, typeof(double)));
             }

            public static DateTime Date(object application, object expr)
            {
                // Goes through GetDate, so null input becomes NullDate and a CPathExpression
                // becomes today; the time of day is then dropped.
                return QueryExpressions.Functions.GetDate(application, expr).Date;
            }

            public static DateTime FromXmlDate(object application, string dt)
            {
                dt = Radeo.Utilities.Utility.RemoveDoubleQuotes(dt);
                // Parses xs:dateTime text after stripping quotes, and the returned value has Kind
                // Unspecified.
                return System.Xml.XmlConvert.ToDateTime(dt, XmlDateTimeSerializationMode.Unspecified);
            }

            public static string ToXmlDate(object application, DateTime dt)
            {
                // The text is written with no offset and then given a "Z", so it reads as UTC
                // whatever the value's Kind is.
                return System.Xml.XmlConvert.ToString(dt, XmlDateTimeSerializationMode.Unspecified) + "Z";
            }

			public static DateTime DateAndTime(object application, object expr)
			{
				DateTime date = QueryExpressions.Functions.GetDate(application, expr);
				return date;
			}

			public static string DateStr(object application, object expr)
			{
                DateTime date = QueryExpressions.Functions.GetDate(application, expr);
                // A null input becomes NullDate in GetDate, and that case is shown as an empty
                // string rather than a date.
                if (date.Date == Radeo.Utilities.Utility.NullDate)
                {
                    return "";
                }
                else
                {
                    // Uses the current culture's short date pattern.
                    return date.Date.ToShortDateString();
                }
			}

            public static DateTime Now(object application)
            {
                return DateTime.Now;
            }

            public static double Double(object application, object expr)
            {
                // Null or empty input gives 0. Anything else is parsed with the current culture,
                // so non-numeric text throws FormatException.
                if (expr is string) expr = Radeo.Utilities.Utility.RemoveDoubleQuotes((string)expr);

                object val =  GetVal(application, expr);

                if (val == null || val.ToString() == "") return 0;

                return double.Parse(val.ToString());
            }

			/// <summary>
			/// Shared date conversion. Null gives NullDate, a string has its quotes removed and
			/// goes to DateTime.Parse, and a CPathExpression gives today's date. Any other value is
			/// converted through ChangeType.
			/// </summary>
			private static DateTime GetDate(object application, object expr)
			{
				object val = GetVal(application, expr);
				if (val == null) return Radeo.Utilities.Utility.NullDate;

				if (val is string)
				{
                    val = Radeo.Utilities.Utility.RemoveQuotes(val.ToString());
					return DateTime.Parse(val.ToString());
				}
				if (val is CPathExpression)
				{
					return DateTime.Now.Date;
				}
				DateTime dt = (DateTime) ZenriNex.Utility.ChangeType(val, typeof(DateTime));
				return dt;
			}

            public static void VerifyMongoDB(object application, string mongoServer)
            {
            }

            public static bool IsDotNet35Installed(object application)
            {
                return true;
            }

            public static bool IsUserAdmin(object application)
            {
                // When permissioning is off, every caller counts as an admin. Otherwise a missing
                // user or a user with IsAdmin set counts as one.
                if (!Radeo.Utilities.Utility.ActionSender.PermissioningEnabled) return true;

                return Radeo.Utilities.Utility.ActionSender.User == null || Radeo.Utilities.Utility.ActionSender.User.IsAdmin;
            }

			public static object GetDataByName(object application, IDataSourceNode node , string field)
			{
				return node.GetChildData(field);
			}

			/// <summary>
			/// Get the first child from the sequence, returned as an enumerator.
			/// </summary>
			/// <param name="application">The Query Engine Interface</param>
			/// <param name="seq">The sequence that contains the list</param>
			/// <returns>An enumerator that is positioned on the first item.</returns>
            public static IEnumerator enum_GetFirst(object application, System.Collections.IEnumerable seq)
			{
                // Returns the enumerator after one MoveNext, so it already sits on the first item.
                // Call enum_GetCurrent to read that item; enum_GetNext advances first and so
                // returns the second. For an empty sequence the returned enumerator has no valid
                // current item.
                System.Collections.IEnumerator ien = seq.GetEnumerator();
                ien.MoveNext();
                return ien;
			}

			/// <summary>
			/// Get the next object in the sequence.
			/// </summary>
			/// <param name="application">The Query Engine Interface</param>
			/// <param name="enu">An enumerator that contains the list</param>
			/// <returns>The next item in the list</returns>
			public static IDataSourceNode enum_GetNext(object application, System.Collections.IEnumerator enu)
			{
                // A null result means either the end of the sequence or an item that is not an
                // IDataSourceNode.
                if (enu.MoveNext())
                {
                    return (IDataSourceNode)(enu.Current as IDataSourceNode);
                }
                else
                {
                    return null;
                }
			}

			/// <summary>
			/// Get the current item that the sequence is pointing at.
			/// </summary>
			/// <param name="application">The Query Engine Interface</param>
			/// <param name="enu">An enumerator that contains the list</param>
			/// <returns>The item in the list</returns>
            public static IDataSourceNode enum_GetCurrent(object application, System.Collections.IEnumerator enu)
			{
                return (IDataSourceNode)(enu.Current as IDataSourceNode);
			}

            /// <summary>
            /// Looks up the field's schema definition and returns the value with the web view's
            /// default formatting. The result text and the multi-line flag it fills in are
            /// discarded.
            /// </summary>
            public static object GetDataByNameForDisplay(object application, IDataSourceNode node, string field)
            {
                QueryExpressions qe = (QueryExpressions)application;

                ElementField ef = node.Schema.FindElement(node.SchemaElementName).FindField(field);

                bool resultSpannedMulitpleLines = false;
                string result = "";
                return WebViewServer.WebViewServer.ApplyDefaultFormatting(qe.Host, ef, node.GetChildData(field), ref result, false, ref resultSpannedMulitpleLines);
            }

            public static string GetAppName(object application)
            {
                // Host must be a Workspace. This returns the project title, the same as
                // GetAppTitle, while InternalGetAppName reads the version info instead.
                return ((Workspace)((QueryExpressions)application).Host).ProjConfig.Title;
            }
            public static string InternalGetAppName(object application)
            {
                return ((Workspace)((QueryExpressions)application).Host).VersionInfo.AppName;
            }
            public static string GetAppTitle(object application)
            {
                return ((Workspace)((QueryExpressions)application).Host).ProjConfig.Title;
            }
            /// <summary>
            /// Returns the argument unchanged; GetDate and Double go through it before converting.
            /// </summary>
            private static object GetVal(object application, object expr)
            {
                return expr;
            }

            public static string AddComma(object application, object expr)
            {
                if (expr is string) expr = Radeo.Utilities.Utility.RemoveDoubleQuotes((string)expr);

                // After quote stripping, expr must be null or a string for the cast to succeed.
                // Empty input gives "", and otherwise ", " is appended, so "Main St" becomes "Main
                // St, ".
                if (string.IsNullOrEmpty((string)expr)) return "";
                else return expr.ToString() + ", ";
            }

            /// <summary>
            /// Reports a "Created" message through Host.ReportError. The path is cloned before
            /// field=val is added as a predicate, so the caller's path is left unchanged. If a
            /// snapshot query on that path finds the node, a "{click here::path::screen}" link is
            /// appended to the message.
            /// </summary>
            public static void ShowInsertMessageScreen(object application, string message, CPathExpression insertedHere, IDataSourceNode nodeJustInserted, string field, string val, string screen)
            {
                QueryExpressions qe = (QueryExpressions)application;

                message = Radeo.Utilities.Utility.RemoveDoubleQuotes(message);

                string dbname = ((Workspace)qe.Host).ProjConfig.DefaultDatabase;
                IQuerySourceSession session = qe.Host.Resolve(dbname) as IQuerySourceSession;

                field = Radeo.Utilities.Utility.RemoveDoubleQuotes(field);
                val = Radeo.Utilities.Utility.RemoveDoubleQuotes(val);

                insertedHere = insertedHere.Clone();
                insertedHere.AppendPredicate(field, val);
                insertedHere.EnsurePathHasKeys(qe.Host, session, false, false);

                IDataSourceNode node = qe.Host.RunSnapshotQueryNode(session.StartSession(), insertedHere, null);
                if (node != null)
                {
                    message = message + "To access it, {click here::" + insertedHere.ToString() + "::" + (screen == null ? "" : screen) + "}.";
                }

                qe.Host.ReportError(qe, "Message", "Created", message, false, null);
            }

            public static void ShowInsertMessage(object application, string message, CPathExpression insertedHere, IDataSourceNode nodeJustInserted, string field, string val)
            {
                // Same as ShowInsertMessageScreen with no screen, so the link ends in "::}".
                ShowInsertMessageScreen(application, message, insertedHere, nodeJustInserted, field, val, null);
            }

            /// <summary>
            /// Builds a file download URL. The path must end at the field holding the file. That
            /// field is resolved against the default database's result schema, the last path item
            /// is removed so the path addresses the record, and "dataview" in the generated URL is
            /// replaced by "getfile" with "&amp;field=" and the field name added.
            /// </summary>
            public static string FileLink(object application, CPathExpression path)
            {
                QueryExpressions qe = (QueryExpressions)application;

                path = path.Clone();

                // A node with no schema that is an XmlInfoSet gets a schema inferred with the root
                // name "Root".
                if (qe.Node != null && qe.Node.Schema == null)
                {
                    if (qe.Node is XmlInfoSet)
                    {
                        ((XmlInfoSet)qe.Node).InferSchema("Root"); 
                    }
                }
                ElementField ef;

                string dbname = ((Workspace)qe.Host).ProjConfig.DefaultDatabase;
                IQuerySourceSession session = qe.Host.Resolve(dbname) as IQuerySourceSession;
                Schema sch; string path2;
                session.GetQueryResultSchema(out sch, out path2);
                path.GetCType(sch, out ef);

                path.RemoveLastPathItem();
                path.EnsurePathHasKeys(qe.Host, session, false, true);

                // ef is checked only after the path has been trimmed and given keys, but it comes
                // from the untrimmed path.
                if (ef == null)
                    throw new ApplicationException("Invalid argument to FileLink: end of path must refer to the field containing the file");

                return WebViewServer.WebViewServer.CreateURLForXPath(path.ToString(), true).Replace("dataview", "getfile") + "&field=" + ef.Name;
            }

            /// <summary>
            /// Limits a result to count rows. A Query is evaluated with RowsToReturn set to count
            /// truncated, and an XmlSequence is trimmed from its end while it holds more than count
            /// items. For example, count 2.7 keeps 2 rows. Results that are not an IDataSource give
            /// null.
            /// </summary>
            public static IDataSource Top(object application, object expr, double count)
            {
                QueryRequestDetails qshr = new QueryRequestDetails();
                qshr.RowsToReturn = (int)count;

                if (expr is Query)
                {
                    expr = ((Query)expr).Evaluate((application as QueryExpressions).Node, application as QueryExpressions, qshr);
                }

                if (expr is XmlSequence)
                {
                    XmlSequence xseq = expr as XmlSequence;
                    while (((ArrayList)xseq).Count > count)
                    {
                        xseq.RemoveAt(((ArrayList)xseq).Count - 1);
                    }
                    expr = xseq;
                }

                return expr as IDataSource;
            }

            public static string HtmlEncode(object application, string text)
            {
                return System.Web.HttpUtility.HtmlEncode(Radeo.Utilities.Utility.RemoveDoubleQuotes(text));
            }

            public static string HtmlDecode(object application, string text)
            {
                return System.Web.HttpUtility.HtmlDecode(Radeo.Utilities.Utility.RemoveDoubleQuotes(text));
            }

            /// <summary>
            /// Sorts the string forms of the items with the default comparer and reverses them when
            /// ascDesc is false. A null item throws on ToString.
            /// </summary>
            public static System.Collections.IEnumerable SortStringList(object application, System.Collections.IEnumerable list, bool ascDesc)
            {
                System.Collections.ArrayList strings = new System.Collections.ArrayList();
                foreach (object s in list) 
                    strings.Add(s.ToString());

                strings.Sort();
                if (!ascDesc) strings.Reverse();
                return strings;
            }

            /// <summary>
            /// The sort field is a quote-stripped string or the last path item's name from a Query;
            /// any other type leaves it null. Only an XmlSequence is sorted, in place.
            /// </summary>
            public static IDataSource Sort(object application, object expr, object field, bool sortDir)
            {
                if (expr is Query)
                {
                    expr = ((Query)expr).Evaluate((application as QueryExpressions).Node, application as QueryExpressions, null);
                }

                string fldname = null;
                if (field is string)
                    fldname = Radeo.Utilities.Utility.RemoveDoubleQuotes(field.ToString());
                else if (field is Query)
                {
                    Query q = (Query)field;
                    fldname = q.Path.GetLastPathItem().Name;
                }

                if (expr is XmlSequence)
                {
                    XmlSequence xseq = expr as XmlSequence;

                    xseq.Sort(new object[] {sortDir, fldname});
                    expr = xseq;
                }

                return expr as IDataSource;
            }

            /// <summary>
            /// Sorts by up to three keys. Null field names are skipped, and the remaining columns
            /// are passed in the order field1, field2, field3.
            /// </summary>
            public static IDataSource SortEx(object application, object expr, string field1, bool sortDir1, string field2, bool sortDir2, string field3, bool sortDir3)
            {
                if (expr is Query)
                {
                    expr = ((Query)expr).Evaluate((application as QueryExpressions).Node, application as QueryExpressions, null);
                }

                field1 = field1 == null ? null : Radeo.Utilities.Utility.RemoveDoubleQuotes(field1.ToString());
                field2 = field2 == null ? null : Radeo.Utilities.Utility.RemoveDoubleQuotes(field2.ToString());
                field3 = field3 == null ? null : Radeo.Utilities.Utility.RemoveDoubleQuotes(field3.ToString());

                if (expr is XmlSequence)
                {
                    XmlSequence xseq = expr as XmlSequence;
                    List<SortColumn> cols = new List<SortColumn>();
                    if (field1 != null) cols.Add(new SortColumn(field1, sortDir1));
                    if (field2 != null) cols.Add(new SortColumn(field2, sortDir2));
                    if (field3 != null) cols.Add(new SortColumn(field3, sortDir3));
                    xseq.Sort(cols.ToArray());
                    expr = xseq;
                }

                return expr as IDataSource;
            }

            public static string GetTitle(object application, object expr)
			{
				IDataSourceNode node = null;
				// The cast throws when expr is not an IDataSourceNode.
				node = (IDataSourceNode)expr;

				return XmlInfoSet.GetTitle(node);
			}

            public static string GetMapDesc(object application, object expr)
            {
                IDataSourceNode node = null;
                node = (IDataSourceNode)expr;

                ComplexType types = node.Schema.FindElement(node.SchemaElementName);

                // The four map address fields of the node's schema type are joined with line
                // breaks. CRLF is then turned into a literal backslash-n, so "1 High St", null,
                // "Town" becomes "1 High St\nTown" as written text.
                return Concat(
                    node.GetChildData(types.Features.MapAddress1),
                    node.GetChildData(types.Features.MapAddress2),
                    node.GetChildData(types.Features.MapAddress3),
                    node.GetChildData(types.Features.MapAddress4)).Replace("\r\n", "\\n");
            }

            /// <summary>
            /// Every argument must be a string or null, or the foreach cast throws. Nulls are
            /// skipped. Because an empty result counts as "not started", an empty first value adds
            /// no separator before the next one.
            /// </summary>
            private static string Concat(params object[] str)
            {
                string ret = "";

                foreach(string s in str)
                    if (s != null)
                    {
                        if (ret == "") ret = s;
                        else ret += "\r\n" + s;
                    }

                return ret;
            }

            public static void InternalRestartTransaction(object application)
            {
                // Clears the current transaction held in the shared utility class.
                Radeo.Utilities.Utility.CurrentTransaction = null;
            }

			public static string DecodeURL(object application, object expr)
			{
                // A null expr throws on ToString here.
                expr = expr.ToString();
                return AppSharp.TextProcessing.TextMerger.FromURISafe(expr.ToString());
            }

            public static string JSSafe(object application, string text)
            {
                // Null gives "". Quotes and apostrophes are backslash-escaped, and CRLF becomes a
                // space, so the text can sit inside a script string literal.
                if (text == null) return "";
                text = Radeo.Utilities.Utility.RemoveDoubleQuotes(text);
                text = text.Replace("\"", "\\\"").Replace("'", "\\'").Replace("\r\n", " "); ;

                return text;
            }

            public static string URLSafe(object application, object expr)
            {
                // Null becomes "" so that an empty value still goes through the encoder; a Query
                // is evaluated first.
                if (expr == null) expr = ""; // so that we encode it.
                if (expr is Query)
                {
                    expr = ((Query)expr).Evaluate((application as QueryExpressions).Node, application as QueryExpressions, null);
                }
                else
                {
                    expr = expr.ToString();
                }
                expr = Radeo.Utilities.Utility.RemoveDoubleQuotes(expr.ToString());
                return AppSharp.TextProcessing.TextMerger.URISafe(expr.ToString());
            }

			public static string Context(object application)
			{
                QueryExpressions qe = (QueryExpressions)application;
                // Works on a clone of ContextPath, so removing the last item's predicates leaves
                // the expression's own path unchanged.
                CPathExpression qepath = ((QueryExpressions)application).ContextPath.Clone();
                qepath.GetLastPathItem().ClearPredicates();
				return qepath.ToString();
			}

            /// <summary>
            /// Counts items. A CPathExpression is counted by the database, using an aggregate of
            /// type NumberOfReferences on "ID". An IDataSourceSequence or IList gives its Count, a
            /// single IDataSourceNode gives 1, and anything else gives 0.
            /// </summary>
            public static double Count(object application, object expr)
            {
                if (expr is CPathExpression)
                {
                    CPathExpression path = (CPathExpression)expr;
                    path = path.Clone();
                    QueryExpressions qe = (QueryExpressions)application;

                    QueryRequestDetails qshr = new QueryRequestDetails();
                    FieldReference fr = new FieldReference("ID");
                    fr.AggregateType = AggregateType.NumberOfReferences;
                    qshr.Fields = new FieldReference[] { fr };

                    string dbname = ((Workspace)qe.Host).ProjConfig.DefaultDatabase;
                    IQuerySourceSession session = qe.Host.Resolve(dbname) as IQuerySourceSession;
                    IDataSource ret = null;

                    // In reference-discovery mode the path is only registered and no query runs,
                    // so ret stays null and the count is 0.
                    if (qe.DiscoverReferencesMode)
                    {
                        qe.RegisterPath(path);
                    }
                    else
                    {
                        path.EnsurePathHasKeys(qe.Host, session, true, false);
                        ret = qe.Host.RunSnapshotQuery(session.StartSession(), path, qshr);
                    }

                    if (ret == null)
                        return 0;

                    if (ret is IDataSourceSequence)
                    {
                        if (((IDataSourceSequence) ret).Count == 0) return 0;
                        // For a sequence result, the aggregate is read from the item at position
                        // 1; an empty sequence gives 0.
                        ret = ((IDataSourceSequence)ret).ItemAt(1) as IDataSourceNode;
                    }
                    object obj = ((IDataSourceNode)ret).GetChildData("ID");
                    if (obj == null)
                        return 0;
                    return (double)ZenriNex.Utility.ChangeType(obj, typeof(double));
                }
                else if (expr is IDataSourceSequence)
                {
                    return ((IDataSourceSequence)expr).Count;
                }
                else if (expr is IDataSourceNode)
                {
                    return 1;
                }
                else if (expr is IList)
                {
                    return ((IList)expr).Count;
                }

                return 0;
            }

			public static double Sum(object application, object expr)
			{
				// Delegates to PerformAggregateFunction with Sum and converts the result to
				// double. Max and Min below return the aggregate without converting it.
				return (double)ZenriNex.Utility.ChangeType(PerformAggregateFunction(application, ref expr, AggregateType.Sum), typeof(double));
			}

            public static object Max(object application, object expr)
            {
                return PerformAggregateFunction(application, ref expr, AggregateType.Maximum);
            }

            public static object Min(object application, object expr)
            {
                return PerformAggregateFunction(application, ref expr, AggregateType.Minimum);
            }
		}
	}
}
