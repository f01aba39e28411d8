/*
 * Compiles a notify statement into pushes of the path, the record, the notification name and the
 * description, followed by a Command that pops them in reverse. At run time the Command evaluates
 * the operands and checks the path. Unless references are only being discovered, it then hands
 * them to Functions.Notify. SendNotifications works out the recipients, either from given users or
 * from the Notifications list of the nearest record that has one, filtered by event and by
 * MatchesFilters. It then picks a template and mails them.
 */
using System;
using System.Collections;
using GenParser;
using GenParser.ExpressionEngine;
using ZenriNex;

namespace ObleRen.BizScript
{
    /// <summary>
    /// "notify of [ &lt;record&gt; ] &lt;Name&gt; (&lt;description&gt;) at &lt;path&gt;" sends the
    /// notification Name about the record to the users subscribed to it (as the code generator
    /// emits it for the notifications of a type).
    /// </summary>
    public class NotifyStatement : ICanCompile
    {
        [Order(1)]
        public string Notify = "notify";
        [Order(2)]
        public string Of = "of";
        [Order(3)]
        public string Open = "[";
        [Order(4)]
        public Expression Data;
        [Order(5)]
        public string Close = "]";
        [Order(6)]
        [Literal(true)]
        public string Name;
        [Order(7)]
        public string DescOpen = "(";
        [Order(8)]
        public Expression Description;
        [Order(9)]
        public string DescClose = ")";
        [Order(10)]
        public string At = "at";
        [Order(11)]
        public Expression Path;

        public void Compile(CodeStream context)
        {
            // The push order is the reverse of Execute's pops: the description is popped first and
            // the path last.
            Path.Compile(context);
            Data.Compile(context);
            // The name is a literal pushed as a string, so Execute casts it without evaluating it.
            context.AddPostFix(Name);
            Description.Compile(context);
            context.AddPostFix(new Command());
        }

        public class Command : QueryCodeInstructionBase
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                QueryExpressions program = (QueryExpressions)context.Application;
                object desc = StackOps.Value(stack.Pop(), program);
                string name = (string)stack.Pop();
                object data = StackOps.Value(stack.Pop(), program);
                // Path accepts a path or text; anything else gives null and the error below.
                CPathExpression path = StackOps.Path(stack.Pop(), program);
                if (path == null)
                    throw new ApplicationException("NOTIFY must be given the path of the record");
                // During reference discovery the operands are still evaluated and checked, but
                // nothing is sent.
                if (context.DiscoverReferences)
                    return;

                // A record that is not an IDataSourceNode is passed as null; a null description
                // becomes empty text.
                QueryExpressions.Functions.Notify(program, path, data as IDataSourceNode, name, desc == null ? "" : desc.ToString(), null);
            }

            public override int ParamCount
            {
                // Four operands: path, record, name and description.
                get { return 4; }
            }

            /// <summary>
            /// Mails the notification to its users: overrideUsers when given (records with a User
            /// link, or addresses), else the subscriptions (Notifications list, Event = the name)
            /// of the record or of the nearest record above it that holds them, or of
            /// /StandingData; a subscription with FilterFor... entries counts only when the
            /// record matches one of them. The subject and body come from the matching
            /// NotificationTemplates entry, expanded with the record; else both are the
            /// description.
            /// </summary>
            public static void SendNotifications(QueryExpressions program, CPathExpression path, string desc, IDataSourceNode data, string notifyName, IDataSourceSequence overrideUsers)
            {
                IQueryEngineHost host = program.Host;
                // The schema used to walk the path comes from the project's default database
                // session.
                IQuerySourceSession session = host.Resolve(((Workspace)host).ProjConfig.DefaultDatabase) as IQuerySourceSession;
                Schema schema;
                string rootType;
                session.GetQueryResultSchema(out schema, out rootType);

                // the record (or ancestor) that holds the subscriptions and templates
                CPathExpression holder = path.Clone();
                // Drops the last step while the type at the path is unknown or has no
                // Notifications field. For example, if only the type at the first step has one,
                // every later step is removed.
                while (holder.Path.Length > 0 && (holder.GetCType(schema) == null || holder.GetCType(schema).FindField("Notifications") == null))
                    holder.RemoveLastPathItem();
                // With no ancestor holding Notifications, /StandingData is tried; if that lacks it
                // too, holder is null and only overrideUsers can supply recipients.
                if (holder.Path.Length == 0)
                    holder = CPathExpression.Compile("/StandingData");
                Schema.ComplexType holderType = holder.GetCType(schema);
                if (holderType == null || holderType.FindField("Notifications") == null)
                    holder = null;

                XmlSequence users = new XmlSequence();
                // Given users bypass the stored subscriptions and also skip the event and filter
                // checks below.
                IDataSourceSequence subscriptions = overrideUsers;
                if (subscriptions == null && holder != null)
                    subscriptions = LoadStatement.LoadCommand.LoadList(host, holder.ToString() + "/Notifications");
                if (subscriptions != null)
                {
                    foreach (object sub in subscriptions)
                    {
                        IDataSourceNode subNode = sub as IDataSourceNode;
                        if (subNode == null)
                        {
                            // An entry that is not a record, such as an address, is added as its
                            // text; null entries are skipped.
                            if (sub != null)
                                users.Add(sub.ToString());
                            continue;
                        }
                        // A stored subscription counts only for this event name and only when
                        // MatchesFilters passes.
                        if (overrideUsers == null && (Convert.ToString(subNode.GetChildData("Event")) != notifyName || !MatchesFilters(subNode, data)))
                            continue;
                        // The User field holds a link that is turned into a record path and
                        // loaded; a link that loads nothing adds no one.
                        IDataSourceNode user = LoadStatement.LoadCommand.LoadRow(host, Schema.GetForeignLinkFieldPath(Convert.ToString(subNode.GetChildData("User"))));
                        if (user != null)
                            users.Add(user);
                    }
                }
                // With no recipients there is no template lookup and no mail.
                if (users.Count == 0)
                    return;

                // The description is the fallback for both subject and body.
                string subject = desc, body = desc;
                // Templates are read only when the holder's type has a NotificationTemplates
                // field.
                IDataSourceSequence templates = holder == null || holderType.FindField("NotificationTemplates") == null ? null :
                    LoadStatement.LoadCommand.LoadList(host, holder.ToString() + "/NotificationTemplates");
                if (templates != null)
                {
                    foreach (IDataSourceNode template in templates)
                    {
                        // Only the first template for this event is used, because of the break
                        // below.
                        if (Convert.ToString(template.GetChildData("Event")) != notifyName)
                            continue;
                        subject = Convert.ToString(template.GetChildData("Subject"));
                        body = Convert.ToString(template.GetChildData("Body"));
                        if (data != null)
                        {
                            // Expansion happens only when a record was given, under keys built
                            // from the template ID so the subject and body get separate keys.
                            string key = "Notification_" + template.GetChildData("ID");
                            subject = QueryExpressions.Functions.str_Expand(program, subject, data, key + "_Subject");
                            body = QueryExpressions.Functions.str_Expand(program, body, data, key + "_Body");
                        }
                        break;
                    }
                }

                // All recipients are passed in a single call.
                QueryExpressions.Functions.EMailUsersEx(program, users, subject, body, null);
            }

            /// <summary>
            /// True when the subscription has no FilterFor... entries, or the record has the value
            /// of every field set in one of them.
            /// </summary>
            static bool MatchesFilters(IDataSourceNode subscription, IDataSourceNode data)
            {
                // Records whether any filter entry was seen; a subscription with none matches
                // every record.
                bool filtered = false;
                foreach (DictionaryEntry de in subscription.GetDictionaryEnumerable())
                {
                    IDataSourceSequence filters = de.Value as IDataSourceSequence;
                    // Only fields named FilterFor... that hold a sequence are filters.
                    if (!de.Key.ToString().StartsWith("FilterFor") || filters == null)
                        continue;
                    foreach (IDataSourceNode filter in filters)
                    {
                        filtered = true;
                        // Without a record, no filter can match.
                        bool match = data != null;
                        foreach (DictionaryEntry fe in filter.GetDictionaryEnumerable())
                        {
                            string field = fe.Key.ToString();
                            // ID, fields starting with an underscore and empty values are ignored,
                            // and every other field must equal the record's field as text. For
                            // example, a filter with Status Open and an empty Region matches any
                            // record whose Status is Open, whatever its Region.
                            if (match && field != "ID" && !field.StartsWith("_") && fe.Value != null && Convert.ToString(fe.Value) != "")
                                match = Convert.ToString(fe.Value) == Convert.ToString(data.GetChildData(field));
                        }
                        // One matching filter is enough.
                        if (match)
                            return true;
                    }
                }
                // When filters exist but none matched, the result is false.
                return !filtered;
            }
        }
    }
}
