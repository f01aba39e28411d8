/*
 * Static helpers for schema-described data nodes: they build typed nodes from a repository,
 * deep-copy node trees, rewrite stored foreign-link paths after a move, and coerce loosely typed
 * values to a field's type. TryTransaction runs a callback inside a transaction and uses
 * CheckForDeadlock to decide which failures to retry. Only the outermost wrapper retries and
 * flushes queued events. Queued synchronous events are committed before the transaction commits,
 * and asynchronous ones after it. State is shared through the static Util.ActionSender deadlock
 * flags and the throttled event lists.
 */
using System;
using Radeo;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Globalization;
using System.Data.SqlClient;
using System.Threading;
using Radeo.Utilities;
using GenParser;
using Util = Radeo.Utilities.Utility;

namespace ZenriNex
{
	public class Utility
	{
		/// <summary>
		/// CheckForDeadlock counts this as a deadlock, so throwing it inside a TryTransaction
		/// callback makes the outermost wrapper wait and retry as it would after a SQL Server
		/// deadlock.
		/// </summary>
		public class CelDeadlockException : Exception
		{
			public CelDeadlockException(string message) : base(message)
			{}
		}

		public static T CreateFrom<T>(IApplicationRepository app) where T:BaseNode
		{
			// With no source, the result is an empty node carrying only the schema and the element
			// name taken from T's XmlType attribute.
			return CreateFrom<T>(app, null);
		}
		
		public static void ReplaceForeignLinkPathsForMove(IDataSourceNode node, string origPath, string newPath)
		{
			// The match text is the old path with the predicates of its last step removed; stored
			// link values are then tested with Contains and rewritten with Replace, so every
			// occurrence in a value is swapped.
			CPathExpression pe = CPathExpression.Compile(origPath);
			pe.GetLastPathItem().ClearPredicates();
			origPath = pe.ToString();

			// These caches are keyed by type name and shared by the whole recursive walk, so each
			// complex type's fields are scanned once per call.
			DupDictionary<string,string> foreignFieldsByTypeName = new DupDictionary<string,string>();
			DupDictionary<string,string> subTypeFieldsByTypeName = new DupDictionary<string,string>();
			ReplaceForeignLinkPathsForMove(node, origPath, newPath, foreignFieldsByTypeName, subTypeFieldsByTypeName);
		}
		
		private static void ReplaceForeignLinkPathsForMove(IDataSourceNode node, string origPath, string newPath, DupDictionary<string,string> foreignFieldsByTypeName, DupDictionary<string,string> subTypeFieldsByTypeName)
		{
			if(node != null)
			{
				Schema.ComplexType ctype = node.Schema.FindElement(node.SchemaElementName);
				// A node whose element is not in the schema is left as it is, together with
				// everything below it.
				if(ctype == null) return;

				//first handle fields directly on this node
				if(!foreignFieldsByTypeName.Contains(ctype.Name))
				{
					// The empty-string entry marks the type as scanned, so Contains is true even
					// for a type with no matching fields; the loops below skip it.
					foreignFieldsByTypeName.Add(ctype.Name, "");
					foreach(Schema.ElementField f in ctype)
						if(!string.IsNullOrEmpty(f.ForeignLink))
							foreignFieldsByTypeName.Add(ctype.Name, f.Name);
				}
				foreach(string sField in foreignFieldsByTypeName.GetList(ctype.Name))
				{
					string fieldName = sField as string;
					if(fieldName == "") continue;
					string path = (string)node.GetChildData(fieldName);
					if(path != null && path.Contains(origPath))
						node.InternalSet(fieldName, path.Replace(origPath, newPath));
				}
				
				//next handle direct child items
				if(!subTypeFieldsByTypeName.Contains(ctype.Name))
				{
					subTypeFieldsByTypeName.Add(ctype.Name, "");
					foreach(Schema.ElementField f in ctype)
						if(!f.IsTypePrimitive)
							subTypeFieldsByTypeName.Add(ctype.Name, f.Name);
				}
				foreach(string sField in subTypeFieldsByTypeName.GetList(ctype.Name))
				{
					string fieldName = sField as string;
					if(fieldName == "") continue;
					// A non-primitive field holds either one node or a sequence of nodes; both are
					// descended with the same caches, so the rewrite reaches every depth.
					IDataSource child = (IDataSource)node.GetChildData(fieldName);
					if(child != null)
					{
						if(child is IDataSourceNode)
							ReplaceForeignLinkPathsForMove(child as IDataSourceNode, origPath, newPath, foreignFieldsByTypeName, subTypeFieldsByTypeName);
						if(child is IDataSourceSequence)
						{
							foreach(IDataSourceNode seqChild in (child as IDataSourceSequence))
							{
								ReplaceForeignLinkPathsForMove(seqChild, origPath, newPath, foreignFieldsByTypeName, subTypeFieldsByTypeName);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// True when the exception, or one it wraps, is an abort request, a cancelled post or a thread
		/// abort, which must not be swallowed.
		/// </summary>
		public static bool CheckForAbortException(Exception ex)
		{
			for (Exception e = ex; e != null; e = e.InnerException)
				if (e is CeliumAbortRequest || e is ThreadAbortException || e is OperationCanceledException)
					return true;
			return false;
		}

		/// <summary>
		/// A deep copy of a serializable object, made by serializing it and reading it back.
		/// </summary>
		public static object Clone(object obj)
		{
			if (obj == null)
				return null;
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
			{
				formatter.Serialize(ms, obj);
				// Serialize leaves the stream positioned at its end, so it must be rewound before
				// reading back.
				ms.Position = 0;
				return formatter.Deserialize(ms);
			}
		}

		public static bool CheckForDeadlock(Exception ex)
		{
			// SQL Server reports a deadlock victim as error 1205. An ActionReturn is judged by the
			// exception attached to its first warning, and any other exception by its inner
			// exception. For example, an ApplicationException wrapping a SqlException 1205 gives
			// true.
			if(ex is CelDeadlockException)
				return true;
			else if(ex is SqlException)
			{
				SqlException sqlEx = (SqlException)ex;
				if(sqlEx.Number == 1205)
					return true;
				else
					return false;
			}
			else if(ex is ActionReturn)
			{
				ActionReturn ar = (ActionReturn)ex;
				if(ar.Warnings.Length > 0)
				{
					Exception innerException = ar.Warnings[0].AssociatedException;
					return CheckForDeadlock(innerException);
				}
				else
					return false;
			}
			else if(ex.InnerException != null)
				return CheckForDeadlock(ex.InnerException);	//possibly a table valued function that threw a deadlock; we should catch this
			else
				return false;
		}

		public delegate ActionReturn TransactionExecutor();

		/// <summary>
		/// Returns the callback's result. A failure that CheckForDeadlock accepts is retried at the
		/// outermost level, up to ten attempts in all. Any other failure, or a deadlock in a nested
		/// call, is rethrown.
		/// </summary>
		public static object TryTransaction(txnCallback p)
		{
			try
			{
				int tryCount = 0;
				bool retry = false;

				do
				{
					// This is cleared on each attempt, so a flag set by an earlier nested deadlock
					// does not carry into the retry.
					Util.ActionSender.InDeadlock = false;

					retry = false;
					tryCount++;
					using(Util.Transaction atrans = new Util.Transaction())
					{
						try
						{
							object oret = p();	// transaction callback

							// An unsuccessful ActionReturn is thrown, so it rolls back and passes
							// through the deadlock check below like any other failure.
							if(oret is ActionReturn)
							{
								// if a commit callback returns an error, i.e. a trigger, it is an error
								if(!((ActionReturn)oret).Successful)
									throw (ActionReturn)oret;
							}

							// This is measured before Commit. Only the outermost wrapper flushes
							// queued events; nested calls leave them for it.
							bool isTopLevelTransaction = Util.CurrentTransaction.Nesting == 1;

							if(isTopLevelTransaction)
							{
								int syncCount = 0;
								List<Util.ITxnEnlist> syncEvents;
								// Committing a synchronous event may queue further events, so the
								// list is copied, cleared and drained repeatedly. Reaching 30
								// passes is treated as a runaway loop and aborts before the
								// database commit.
								do
								{
									syncEvents = new List<Util.ITxnEnlist>(Util.SyncThrottledEvents);
									Util.SyncThrottledEvents.Clear();	// in case commit logic adds more events

									foreach(Util.ITxnEnlist ev in syncEvents)
										ev.Commit();

									syncCount++;
								} while(Util.SyncThrottledEvents.Count > 0 && syncCount < 30);
								if(syncCount >= 30)
									throw new ApplicationException("The transaction appeared to be caught in an infinite loop and was terminated");
							}

							atrans.Commit();
							
							// Asynchronous events are committed only after the transaction itself
							// has committed, and again only at the outermost level.
							if(isTopLevelTransaction)
							{
								List<Util.ITxnEnlist> asyncEvents = new List<Util.ITxnEnlist>(Util.AsyncThrottledEvents);
								Util.AsyncThrottledEvents.Clear();
								
								foreach(Util.ITxnEnlist ev in asyncEvents)
									ev.Commit();
							}

							return oret;
						}
						catch(Exception ex)
						{
							// Queued synchronous events are dropped on any failure, so neither a
							// retry nor an outer caller commits events from the failed attempt.
							Util.SyncThrottledEvents.Clear();
							Util.PreserveStackTrace(ex);
							// A deadlock inside a nested wrapper is flagged and rethrown, because
							// only the outermost wrapper can restart the whole unit of work.
							if(CheckForDeadlock(ex) && !atrans.IsTopLevel)
							{
								//no point in retrying if not the top level transaction wrapper
								Util.ActionSender.InDeadlock = true;
								throw ex;
							}
							if(CheckForDeadlock(ex))
							{
								// Attempts one to nine sleep a random 1 to 499 ms so competing
								// transactions are less likely to collide again. The tenth
								// deadlock is wrapped in an ApplicationException.
								if(tryCount < 10)
								{
									//random wait
									Thread.Sleep(new Random().Next(1, 500));
									Util.ActionSender.InDeadlockRetry = true;
									retry = true;
								}
								else
									throw new ApplicationException("Deadlock situation occurred. Maximum retries exceeded.", ex);
							}
							else
							{
								throw ex;
							}
						}
					}
				} while(retry);
				return null;
			}
			finally
			{
				// This runs on every exit, success or failure, so the retry flag does not outlive
				// the call.
				Util.ActionSender.InDeadlockRetry = false;
			}
		}

		/// <summary>
		/// TryTransaction hands the callback's return value back to its caller, and first checks it
		/// for success when it is an ActionReturn.
		/// </summary>
		public delegate object txnCallback();

		/// <summary>
		/// T needs a constructor taking the repository and an XmlType attribute, whose type name
		/// becomes the element name. Source data is imported before that name is set. A missing
		/// attribute throws only after the object is created and the source exported.
		/// </summary>
		public static T CreateFrom<T>(IApplicationRepository app, ISupportsSaxda source) where T:BaseNode
		{
			Type newType = typeof (T);
			BaseNode newObject = (BaseNode)Activator.CreateInstance(newType, new object[] {app});

			newObject.Schema = app.Host.FindSchema(app.UserTypeSchemaURI);

			//create a new value object from this one
			IDataSourceNode data = null;
			if(source != null)
			{
				data = (IDataSourceNode)source.ExportData();
			}

			XmlTypeAttribute[] ctNames = (XmlTypeAttribute[])typeof (T).GetCustomAttributes(typeof (XmlTypeAttribute), false);
			if (ctNames.Length > 0)
			{
				if (data != null)
					newObject.ImportData(data);

				newObject.SchemaElementName = ctNames[0].TypeName;
				newObject.Schema = app.Host.FindSchema(app.UserTypeSchemaURI);
			}
			else
				throw new ApplicationException("The user type does not have an XmlType attribute applied");
			return (T)newObject;
		}

		public static void Copy(IDataSourceSequence source, IDataSourceSequence dest)
		{
			foreach(IDataSourceNode sourceNode in source)
			{
				// Each source item becomes a new XmlInfoSet typed by the destination sequence, so
				// the destination's type decides which fields get copied.
				XmlInfoSet destNode = new XmlInfoSet(dest.Schema, dest.SchemaElementName);
				Copy(sourceNode, destNode);
				dest.Add(destNode);
			}
		}

		public static void Copy(IDataSourceNode sourceNode, IDataSourceNode destNode)
		{
			Schema.ComplexType ct = destNode.Schema.FindElement(destNode.SchemaElementName);

			// Source keys not found on the destination type are skipped. Primitive values are set
			// as they are, while nested nodes and sequences are rebuilt recursively under the
			// field's complex type, so no node objects are shared with the source.
			foreach(DictionaryEntry d in sourceNode.GetDictionaryEnumerable())
			{
				Schema.ElementField f = ct.FindField(d.Key.ToString());
				if(f != null)
				{
					if(f.IsTypePrimitive)
						destNode.InternalSet(d.Key.ToString(), d.Value);
					else if(f.Sequence)
					{
						XmlSequence targetArray = new XmlSequence();
						targetArray.Schema = f.Parent.OwnerSchema;
						targetArray.SchemaElementName = f.ComplexType;
						Copy((IDataSourceSequence)d.Value, targetArray);
						destNode.InternalSet(d.Key.ToString(), targetArray);
					}
					else
					{
						XmlInfoSet targetNode = new XmlInfoSet(f.Parent.OwnerSchema, f.ComplexType);
						Copy((IDataSourceNode)d.Value, targetNode);
						destNode.InternalSet(d.Key.ToString(), targetNode);
					}
				}
			}
		}

		public static object ChangeType(object obj, Type tp)
		{
			// The final conversion uses the current culture.
			return ChangeType(obj, tp, false);
		}

		public static object ChangeType(object obj, Type tp, bool cultureInvariant)
		{
			if(obj == null)
			{
				// Null becomes the target's empty value: null for string, object and unlisted
				// types, false for bool, and 0 of the target type for the listed numeric types;
				// (null, decimal) gives 0m.
				if(tp == typeof(string) || tp == typeof(Object))
					return null;
				else if(tp == typeof(double) || tp == typeof(Decimal) || tp == typeof(int) || tp == typeof(long) || tp == typeof(float))
					return Convert.ChangeType(0, tp);
				else if(tp == typeof(bool))
					return false;
				else
					return null;
			}
			else if(obj.GetType() == tp)	//primitive types all inherit from Object, 
				return obj;					//but the base of the current type will
											//be the primitive type we're trying to convert it to
											//Hence, just returning the object in this case is OK
			else if(obj is ICelFileStream)	//do not convert a stream object; this indicates it is being passed to a web service which will convert this
				return obj;
			else
			{
				// A single-item sequence is unwrapped to its item, fetched by index 1, before
				// conversion.
				if(obj is IDataSourceSequence && ((IDataSourceSequence)obj).Count == 1)
					obj = ((IDataSourceSequence)obj).ItemAt(1);
				// Empty text and "(unset)" become 0 for double, int and long, and Util.NullDate
				// for DateTime; other targets keep the text.
				if(obj != null && (obj.Equals("") || obj.Equals("(unset)")))
				{
					if(tp == typeof(double) || tp == typeof(int) || tp == typeof(long))
						obj = 0;
					if(tp == typeof(DateTime))
						obj = Util.NullDate;
				}

				if(tp == typeof(decimal) && obj is double && double.IsInfinity((double)obj))
					return new decimal(0);	// will happen when trying to divide by 0, the result can't be inf since its a non-fractional number

				// This adds decimal to the empty-string rule above: ("", decimal) reaches Convert
				// as int 0 and returns 0m.
				if(obj is string && (string)obj == "" && (tp == typeof(double) || tp == typeof(int) || tp == typeof(long) || tp == typeof(decimal)))
					obj = 0;	//I don't know the exact nature of the binding problem, but it was cropping up on numeric fields which I suspect originated as null values (no value entered)

				try
				{
					// int always parses with the current culture whatever cultureInvariant says,
					// accepting a sign and group separators. So "-1,234" gives -1234 where the
					// comma groups digits, while a decimal point fails.
					if(tp == typeof(int))
						return int.Parse(obj.ToString(),NumberStyles.AllowLeadingSign | NumberStyles.AllowThousands);
					else if(tp == typeof(bool))
					{
						// "on" is true, and "off" and "" are false. Anything else, such as "True",
						// goes to Convert.ChangeType.
						if(obj.ToString() == "on")
							return true;
						if(obj.ToString() == "off")
							return false;
						if(obj.ToString() == "")
							return false;
					}
					return Convert.ChangeType(obj, tp, cultureInvariant ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture);
				}
				catch(FormatException ex)
				{
					// A FormatException on a numeric target becomes an ApplicationException naming
					// the value; for other targets the original exception is rethrown.
					if(tp == typeof(long) || tp == typeof(int) || tp == typeof(float) || tp == typeof(double) || tp == typeof(decimal))
						throw new ApplicationException("The value '" + obj.ToString() + "' is not a valid number for this field: " + ex.Message);
					else
						throw;
				}
			}
		}
	}
}
