/*
 * Builds a nested pivot of data rows. CreatePivot groups rows by the key fields of one group level
 * and recurses into each group for the next level. Every entry keeps running decimal sums for
 * totals fields and the first row's values for the other display fields. GetKey turns a row into
 * an interned key string plus a readable label. GetData reads one field and can format it, and
 * GetTotals adds a row into an entry's totals table, which is keyed by FieldDef.
 */
using System;
using System.Collections;

using ZenriNex;

namespace ObleRen
{
    public class  PivotCalc
    {
        /// <summary>
        /// Describes one column: Field is the name read from each row, and Title, when set, is the
        /// name shown instead.
        /// </summary>
        public class FieldDef
        {
            public string Title;
            public string Format;
            public bool LeftRightAlign;
            public string Field;
            public string Type;

            /// <summary>
            /// Equality and hashing use Field alone, so two definitions with the same Field but
            /// different titles or formats count as one key in a totals table.
            /// </summary>
            public override int GetHashCode()
            {
                return Field.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                FieldDef other = (FieldDef)obj;
                return Field.Equals(other.Field);
            }

            public override string ToString()
            {
                if (Title != null)
                    return Title;
                else
                    return Field;
            }

            public FieldDef(string field, string title, string format, bool leftRight, string type)
            {
                Field = field;
                Title = title;
                Format = format;
                LeftRightAlign = leftRight;
                Type = type;
            }
        }

        public class FieldGroup
        {
            public FieldDef[] Fields;

            public FieldGroup(params FieldDef[] fields)
            {
                Fields = fields;
            }
        }

        /// <summary>
        /// Fields holds the grouping key fields, while DisplayFields only add to the label and
        /// never split a group.
        /// </summary>
        public class GroupFieldGroup : FieldGroup
        {
            public FieldDef[] DisplayFields = new FieldDef[0];

            public GroupFieldGroup(params FieldDef[] keyFields)
                : base(new FieldDef[0])
            {
                Fields = keyFields;
            }

            public GroupFieldGroup(FieldDef[] keyFields, FieldDef[] displayFields)
                : base(new FieldDef[0])
            {
                Fields = keyFields;
                DisplayFields = displayFields;
            }
        }

        /// <summary>
        /// GroupKeyFields holds one group level per element, outermost first. DisplayFields must be
        /// set, while TotalsFields may be null.
        /// </summary>
        public class PivotInputConfig
        {
            public FieldGroup DisplayFields;
            public FieldGroup TotalsFields;

            public GroupFieldGroup[] GroupKeyFields;
        }

        /// <summary>
        /// One group in the result. FieldValue is the group's label, Field its group level (null
        /// when rows are not grouped), and Totals maps each FieldDef to a decimal sum or a display
        /// value.
        /// </summary>
        public class PivotEntry
        {
            public FieldGroup Field;

            public string TypeName;
            public string FieldValue;

            public PivotEntry[] SubEntries;

            public Hashtable Totals = new Hashtable();
            public PivotEntry Parent;
        }

        /// <summary>
        /// Adds each totals field of the row to the running decimal, counting a missing value or
        /// missing entry as 0; for example, 3 plus a row value of 2 stores 5. Values must convert
        /// to decimal. Display fields are written only when absent, so the first row to reach them
        /// wins, and forTotals writes "" instead of the row's value.
        /// </summary>
        public void GetTotals(IDataSourceNode row, ICollection displayFields, ICollection totalsFields, Hashtable totals, bool forTotals)
        {
            foreach (FieldDef fld in totalsFields)
            {
                object rawdata = GetData(row, fld, false);
                object current = totals[fld];
                decimal currentv = current == null ? 0m : (decimal)Convert.ChangeType(current, typeof(decimal));
                decimal newVal = rawdata == null ? 0m : (decimal)Convert.ChangeType(rawdata, typeof(decimal));

                decimal temp = totals.Contains(fld) ? currentv : 0;

                temp += newVal;
                totals[fld] = temp;
            }
            foreach (FieldDef fld in displayFields)
            {
                if (!totals.Contains(fld))
                    totals[fld] = forTotals ? "" : GetData(row, fld);
            }
        }

        private object GetData(IDataSourceNode row, FieldDef field)
        {
            return GetData(row, field, true);
        }

        /// <summary>
        /// Tries the plain field name first, then the same name with an "x:" prefix. With a
        /// non-empty Format, a DateTime is formatted as a date, and any other value is first
        /// converted to decimal, which must succeed.
        /// </summary>
        private object GetData(IDataSourceNode row, FieldDef field, bool formatting)
        {
            object val = row.GetChildData(field.Field);

            if (val == null)
                val = row.GetChildData("x:" + field.Field);


            if (formatting && val != null && field.Format != null && field.Format != "")
            {
                if (val is DateTime)
                    val = ((DateTime)Convert.ChangeType(val, typeof(DateTime))).ToString(field.Format);
                else
                    val = ((decimal)Convert.ChangeType(val, typeof(decimal))).ToString(field.Format);
            }

            return val;
        }

        /// <summary>
        /// Joins the formatted key values, each followed by "|". For example, values East and 5
        /// give key "East|5|" and label "Region: East, Qty: 5", with names taken from
        /// FieldDef.ToString. Null values count as empty. Interning makes equal keys the same
        /// string object, which CreatePivot relies on when it compares keys with ==. With no group
        /// level the row itself is the key, so every row is its own group.
        /// </summary>
        public object GetKey(IDataSourceNode row, FieldGroup fields, ref string output)
        {
            if (fields == null) return row;
            string ret = "";
            string rets = "";
            foreach (FieldDef fld in fields.Fields)
            {
                object val = GetData(row, fld);
                if (val == null)
                    val = "";
                ret += val.ToString() + "|";
                rets += fld + ": " + val + ", ";
            }

            if (fields is GroupFieldGroup)
            {
                foreach (FieldDef fld in ((GroupFieldGroup)(object)fields).DisplayFields)
                {
                    object val = GetData(row, fld);
                    if (val == null)
                        val = "";
                    rets += fld + ": " + val.ToString() + ", ";
                }
            }
            if (rets.EndsWith(", "))
                rets = rets.Substring(0, rets.Length - 2);

            output = rets;

            return string.Intern(ret);
        }

        /// <summary>
        /// Works in two passes. First it collects distinct keys in the order they are first seen,
        /// then for each key it rescans all items to gather that key's rows and totals, so the work
        /// grows with keys times rows. Recursion stops once fieldIndex passes the last group level.
        /// At index 0 with no group levels, each row becomes its own entry.
        /// </summary>
        public ArrayList CreatePivot(PivotEntry parent, ICollection items, int fieldIndex, PivotInputConfig config)
        {
            FieldGroup field = null;
            if (config.GroupKeyFields == null || fieldIndex >= config.GroupKeyFields.Length)
            {
                if (fieldIndex > 0)
                    return new ArrayList();
                
            }
            if (config.GroupKeyFields != null && config.GroupKeyFields.Length != 0)
                field = config.GroupKeyFields[fieldIndex];
            else 
                field = null;

            Hashtable uniq = new System.Collections.Hashtable();
            ArrayList unique = new ArrayList();
            foreach (IDataSourceNode row in items)
            {
                string keystr = "";
                object key = GetKey(row, field, ref keystr);
                if (!uniq.Contains(key))
                {
                    uniq[key] = keystr;
                    unique.Add(new DictionaryEntry(key, keystr));
                }
            }

            // Fields that appear in both lists are summed rather than shown as values.
            Hashtable totalsl = new Hashtable();
            Hashtable displayl = new Hashtable();
            if (config.TotalsFields != null)
            {
                foreach (FieldDef fld in config.TotalsFields.Fields)
                {
                    totalsl[fld] = true;
                }
            }
            foreach (FieldDef fld in config.DisplayFields.Fields)
            {
                if (!totalsl.Contains(fld))
                {
                    displayl[fld] = true;
                }
            }

            ArrayList entryList = new ArrayList();
            foreach (DictionaryEntry val in unique)
            {
                object key = val.Key;
                PivotEntry entry = new PivotEntry();
                entry.Field = field;
                entry.FieldValue = val.Value.ToString();
                entry.Parent = parent;

                ArrayList subrows = new ArrayList();
                bool __first = true;
                foreach (IDataSourceNode row in items)
                {
                    string keystr = "";
                    object recKey = GetKey(row, field, ref keystr);
                    // Compares references: equal strings match because GetKey interns them, and
                    // ungrouped rows match only themselves.
                    if (recKey == key)
                    {
                        subrows.Add(row);
                        GetTotals(row, displayl.Keys, totalsl.Keys, entry.Totals, !__first);
                    }
                }
                entry.SubEntries = (PivotEntry[]) CreatePivot(entry, subrows, fieldIndex + 1, config).ToArray(typeof(PivotEntry));
                // Entries that have children clear their display values, so only the innermost
                // entries show row values.
                if (entry.SubEntries.Length != 0)
                {
                    foreach (FieldDef fld in displayl.Keys)
                    {
                        entry.Totals[fld] = "";
                    }
                }
                entryList.Add(entry);
            }
            return entryList;
        }
    }
}
