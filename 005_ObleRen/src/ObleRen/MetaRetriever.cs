/*
 * Turns the result schema of a query into a JSON string. RetrieveSchema asks the query source for
 * the schema, builds an XmlInfoSet tree with a "Types" sequence and a "Restrictions" sequence, and
 * serializes it with XmlSequence.ToJSONNode. RetrieveCType flattens each complex type into named
 * entries, with nested objects and lists converted by reflection through ConvertToObject and
 * ConvertToList. Host and Source are shared state that must be assigned before RetrieveSchema
 * runs, since the schema comes from Source and the per-type actions and reports come from Host.
 * RemoveNulls prunes entries holding false, null, empty, "0", "-1" or a declared default value, so
 * a missing key in the JSON means the value was unset or at its default.
 */
using System;
using System.Reflection;
using System.Collections.Generic;

using XmlDbAdapter;
using ZenriNex;


namespace ObleRen
{
    /// <summary>
    /// Contains code for retrieving the schema of a query engine.
    /// </summary>
    public class MetaRetriever
    {
        /// <summary>
        /// Supplies the per-type services (actions and reports) used by RetrieveCType; it must be
        /// set before RetrieveSchema is called.
        /// </summary>
        public IQueryEngineHost Host;
        /// <summary>
        /// The session that is queried for the schema; RetrieveSchema casts it to ISchemaSource, so
        /// an object that does not implement that interface makes the call throw
        /// InvalidCastException.
        /// </summary>
        public IQuerySourceSession Source;

        /// <summary>
        /// Performs a query and retrieves the schema of the result of the query
        /// </summary>
        /// <param name="parameters">The request parameters</param>
        /// <returns>The Schema (in JSON) of the result of the query.</returns>
        internal string RetrieveSchema(WebViewServer.WebViewServer.DbfRequestParams parameters)
        {
            Schema schema;
            string title;

            //Retrieve the schema
            ((ISchemaSource)Source).GetQueryResultSchema(out schema, out title);

            // Root object of the JSON; ElementDefinitions yields one "Types" entry per complex
            // type, in the order its Values enumerate.
            XmlInfoSet info = new XmlInfoSet();
            XmlSequence typesList = new XmlSequence();
            foreach (Schema.ComplexType ctype in schema.ElementDefinitions.Values)
                typesList.Add(RetrieveCType(ctype));

            info["Types"] = typesList;


            XmlSequence restrictionDefs = new XmlSequence();
            // RestrictionDefinitions may be null, in which case "Restrictions" is still written,
            // as an empty sequence.
            if (schema.RestrictionDefinitions != null)
                foreach(object o in schema.RestrictionDefinitions.Values)
                {
                    // Each restriction definition is reflected into a set of its public,
                    // non-default fields and then labelled "RestrictionDef".
                    XmlInfoSet restriction = ConvertToObject(o);
                    restriction.Name = "RestrictionDef";
                    restrictionDefs.Add(restriction);
                }

            info["Restrictions"] = restrictionDefs;


            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // ToJSONNode writes the whole tree into sb, which then holds the complete result text.
            XmlSequence.ToJSONNode(0, info, sb, null);

            return sb.ToString();
        }

        /// <summary>
        /// Reflects an object's public fields into an XmlInfoSet keyed by field name, and returns
        /// null for a null object. A field is skipped when it is null or equals the value in its
        /// DefaultValueAttribute. Enums become their names, and arrays become sequences whose
        /// elements are each reflected again. Other reference types, strings included, become their
        /// ToString text. Value types stay native only when they are double, int or bool. For
        /// example, an int field holding 0 is stored and then dropped by RemoveNulls because its
        /// text is "0".
        /// </summary>
        private XmlInfoSet ConvertToObject(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            XmlInfoSet iset = new XmlInfoSet();

            foreach (
                FieldInfo f in obj.GetType().GetFields() //Loop through class properties
                )
            {
                object cobj = f.GetValue(obj);

                System.ComponentModel.DefaultValueAttribute[] attrs = (System.ComponentModel.DefaultValueAttribute[])f.GetCustomAttributes(typeof(System.ComponentModel.DefaultValueAttribute), true);
                System.ComponentModel.DefaultValueAttribute dvalue = attrs.Length == 0 ? null : attrs[0];

                //Means it's the default
                if (dvalue != null && cobj != null && cobj.Equals(dvalue.Value))
                {
                }
                else
                {
                    if (cobj != null)
                    {
                        if (cobj.GetType().IsEnum)
                        {
                            iset.Add(f.Name, cobj.ToString());
                        }

                        else if (f.FieldType.IsArray)
                        {
                            // The array test must come before the IsClass test, because arrays are
                            // classes and would otherwise be reduced to their ToString text.
                            XmlSequence arraySeq = new XmlSequence();
                            foreach (object o in (Array)cobj)
                            {
                                arraySeq.Add(ConvertToObject(o));
                            }
                            iset[f.Name] = arraySeq;
                        }

                        else if (cobj.GetType().IsClass)
                        {
                            // Any other reference type, including string, is stored as its
                            // ToString text rather than reflected further.
                            iset.Add(f.Name, cobj.ToString());
                        }

                        else
                        {
                            // Only double, int and bool are kept as native values; other value
                            // types, such as long or DateTime, are stored as text.
                            if (!(cobj is double || cobj is int || cobj is bool))
                                cobj = cobj.ToString();
                            iset[f.Name] = cobj;
                        }
                    }
                }

            }
            // Prunes this set only; nested sequences built from arrays were pruned during their
            // own element conversions.
            RemoveNulls(iset);

            return iset;
        }

        /// <summary>
        /// Converts an enumerable into a sequence. Class instances are reflected via
        /// ConvertToObject, enums become their names, and other values are added unchanged. A null
        /// enumerable yields null, which RemoveNulls later drops from the parent set.
        /// </summary>
        private XmlSequence ConvertToList(System.Collections.IEnumerable en)
        {
            if (en == null)
            {
                return null;
            }

            XmlSequence seq = new XmlSequence();

            foreach (object cobj in en)
            {
                if (cobj.GetType().IsClass)
                {
                    seq.Add(ConvertToObject(cobj));
                }
                else if (cobj.GetType().IsEnum)
                {
                    seq.Add(cobj.ToString());
                }
                else
                {
                    seq.Add(cobj);
                }
            }

            return seq;
        }

        /// <summary>
        /// Builds the JSON object for one complex type. It copies the type's schema properties,
        /// adds actions and reports from the host's type services, and then prunes null, false,
        /// zero, empty and default-valued entries against the ComplexType's own
        /// DefaultValueAttribute declarations.
        /// </summary>
        private XmlInfoSet RetrieveCType(Schema.ComplexType ctype)
        {
            XmlInfoSet info = new XmlInfoSet();

            info["Name"] = ctype.Name;
            info["Title"] = ctype.Title;

            info["Fields"] = ConvertToList(ctype.Fields.Values);

            info["AutoSubmit"] = ctype.AutoSubmit;
            info["CalendarData"] = ctype.CalendarData;
            info["CanUserCreate"] = ctype.CanUserCreate;
            info["CanUserDelete"] = ctype.CanUserDelete;
            info["CanUserEdit"] = ctype.CanUserEdit;
            // DataCacheControl, FormLayoutStyle and VirtualView are written through ToString, so
            // they appear as text in the JSON.
            info["DataCacheControl"] = ctype.DataCacheControl.ToString();
            info["DefaultFilterName"] = ctype.DefaultFilterName;
            info["DefaultSort"] = ConvertToList(ctype.DefaultSort);
            info["DefaultView"] = ctype.DefaultView;
            info["Derivation"] = ConvertToList(ctype.Derivation);
            info["DerivedFrom"] = ctype.DerivedFrom;
            info["Description"] = ctype.Description;
            info["DigitalSignatureField"] = ctype.DigitalSignatureField;
            info["DisplayExpression"] = ctype.DisplayExpression;
            info["DoNotSearchIndex"] = ctype.DoNotSearchIndex;
            // Features and PrimaryKey are single objects reflected field by field; a null value
            // yields null and is pruned at the end.
            info["Features"] = ConvertToObject(ctype.Features);
            info["Formatting"] = ConvertToList(ctype.Formatting);
            info["FormHorizFields"] = ctype.FormHorizFields;
            info["FormLayoutStyle"] = ctype.FormLayoutStyle.ToString();
            info["HelpPages"] = ConvertToList(ctype.HelpPages);
            info["InternalFlags"] = ctype.InternalFlags;
            info["IsDerived"] = ctype.IsDerived;
            info["IsTransient"] = ctype.IsTransient;
            info["Keys"] = ConvertToList(ctype.Keys);
            info["LiveUpdates"] = ctype.LiveUpdates;
            info["ModifiedByField"] = ctype.ModifiedByField;
            info["ModifiedDateField"] = ctype.ModifiedDateField;
            info["Name"] = ctype.Name;
            info["Notifications"] = ConvertToList(ctype.Notifications);
            info["PresetFilters"] = ctype.PresetFilters;
            info["PrimaryKey"] = ConvertToObject(ctype.PrimaryKey);
            info["SetCurrLoc"] = ctype.SetCurrLoc;
            info["ShowCountFilter"] = ctype.ShowCountFilter;
            info["ShowDefaultView"] = ctype.ShowDefaultView;
            info["ShowTotalLine"] = ctype.ShowTotalLine;
            info["SmallIcon"] = ctype.SmallIcon;
            info["ThumbnailField"] = ctype.ThumbnailField;
            info["Title"] = ctype.Title;
            info["TypicalPageSize"] = ctype.TypicalPageSize;
            info["VirtualView"] = ctype.VirtualView.ToString();
            info["WorkflowList"] = ctype.WorkflowList;

            // From TServices

            TypeServices tserv = this.Host.GetTypeServices(ctype.Name == "Database" ? null : ctype);

            // A type named "Database" is looked up with a null type, and every other type passes
            // itself. When no services come back, no Actions or Reports keys are added.
            if (tserv != null)
            {
                if (tserv.Actions != null)
                {
                    XmlSequence actionList = new XmlSequence();
                    foreach (object o in tserv.Actions)
                    {
                        XmlInfoSet action = ConvertToObject(o);
                        // Script is overwritten with null after conversion, so the script text is
                        // not carried into the entry; the set was already pruned, so the key stays
                        // with a null value.
                        action["Script"] = null;
                        actionList.Add(action);
                    }
                    info["Actions"] = actionList;
                }

                if (tserv.Reports != null)
                {
                    XmlSequence reportList = new XmlSequence();
                    foreach (object o in tserv.Reports)
                    {
                        XmlInfoSet report = ConvertToObject(o);
                        report["Script"] = null;
                        reportList.Add(report);
                    }
                    info["Reports"] = reportList;
                }

            }

            // Pruning runs last so it also covers Actions and Reports; keys that name a public
            // field of ctype are also compared with that field's DefaultValueAttribute.
            RemoveNulls(info, ctype);


            return info;


        }

        /// <summary>
        /// Removes keys whose value is false or null, or whose text is "-1", "0" or empty. It also
        /// removes any key naming a public field of ctype's runtime type whose
        /// DefaultValueAttribute matches the value, by Equals or by text. For example, a key whose
        /// field declares DefaultValue(25) is removed when it holds 25 but kept when it holds 26.
        /// Keys are gathered first and removed after the scan, so the set is not changed while its
        /// key list is enumerated.
        /// </summary>
        private static void RemoveNulls(XmlInfoSet iset, Schema.ComplexType ctype)
        {
            List<string> nullKeys = new List<string>();
            foreach (string key in iset.GetKeyList())
            {
                // A false boolean counts as unset, like null; its text "False" would not be caught
                // by the string checks below.
                if ((iset[key] is bool) && ((bool)iset[key] == false))
                {
                    nullKeys.Add(key);
                }

                //Removes any nulls
                if (iset[key] == null)
                {
                    nullKeys.Add(key);
                }
                else if (iset[key].ToString() == "-1")
                {
                    nullKeys.Add(key);
                }
                else if (iset[key].ToString() == "0")
                {
                    nullKeys.Add(key);
                }
                else if (iset[key].ToString() == "")
                {
                    nullKeys.Add(key);
                }

                if (ctype.GetType().GetField(key) != null)
                {
                    FieldInfo f = ctype.GetType().GetField(key);

                    System.ComponentModel.DefaultValueAttribute[] attrs = (System.ComponentModel.DefaultValueAttribute[])f.GetCustomAttributes(typeof(System.ComponentModel.DefaultValueAttribute), true);
                    System.ComponentModel.DefaultValueAttribute dvalue = attrs.Length == 0 ? null : attrs[0];

                    //Means it's the default
                    if (dvalue != null && iset[key] != null)
                    {
                        // Comparing by text as well lets a value stored through ToString, such as
                        // an enum name, match an attribute declared with the enum value itself.
                        if (iset[key].Equals(dvalue.Value) || iset[key].ToString() == dvalue.Value.ToString())
                        {
                            nullKeys.Add(key);
                        }
                    }
                }

            }

            foreach (string key in nullKeys)
            {
                iset.Remove(key);
            }
        }

        /// <summary>
        /// Same pruning as the overload above but without the default-value check; ConvertToObject
        /// already skipped defaulted fields while reflecting them.
        /// </summary>
        private static void RemoveNulls(XmlInfoSet iset)
        {
            List<string> nullKeys = new List<string>();
            foreach (string key in iset.GetKeyList())
            {
                if ((iset[key] is bool) && ((bool)iset[key] == false))
                {
                    nullKeys.Add(key);
                }

                //Removes any nulls
                if (iset[key] == null)
                {
                    nullKeys.Add(key);
                }
                else if (iset[key].ToString() == "-1")
                {
                    nullKeys.Add(key);
                }
                else if (iset[key].ToString() == "0")
                {
                    nullKeys.Add(key);
                }
                else if (iset[key].ToString() == "")
                {
                    nullKeys.Add(key);
                }
            }

            foreach (string key in nullKeys)
            {
                iset.Remove(key);
            }
        }

    }
}
