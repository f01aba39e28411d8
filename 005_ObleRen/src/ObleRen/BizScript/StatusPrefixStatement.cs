/*
 * Compiles "[status title, start to end] statement" so that a progress status is shown while the
 * wrapped statement runs and is updated when it finishes. Before the statement, StatusCommand pops
 * the two percentages and the title, then sets both the remaining value and a sub-range on
 * FormStatus. After the statement, StatusStatement's command is reused with the title and the end
 * percentage, which clears the sub-range. Percentages above 99 are capped at 99.
 */
using System;
using System.Collections.Generic;
using GenParser;
using GenParser.ExpressionEngine;
using System.Collections;
using System.Windows.Forms;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;
using XmlDbAdapter;

namespace ObleRen.BizScript
{
    public class StatusPrefixStatement:ICanCompile
    {
        [Order(0)]
        public string Open = "[";
        [Order(1)]
        public string Msg = "status";
        [Order(2)]
        public Expression Title;
        [Order(3)]
        public string Comma = ",";
        [Order(4)]
        public Expression Percentage;
        [Order(5)]
        public string To = "to";
        [Order(6)]
        public Expression Percentage2;
        [Order(8)]
        public string Close = "]";
        [Order(9)]
        public BizScriptStatement Satatement;

        public void Compile(CodeStream context)
        {
            Title.Compile(context);
            Percentage.Compile(context);
            // After these three calls the stack holds Percentage2 on top, then Percentage, then
            // Title.
            Percentage2.Compile(context);
            context.AddPostFix(new StatusCommand());
            Satatement.Compile(context);
            // Only Title and Percentage2 are pushed again, which is the pair the plain status
            // command expects.
            Title.Compile(context);
            Percentage2.Compile(context);
            context.AddPostFix(new StatusStatement.StatusCommand());
        }

        public class StatusCommand : QueryCodeInstructionBase
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                QueryExpressions app = (context.Application as QueryExpressions);
                double percent = 0;
                // The first value popped is Percentage2, so "description" holds the end percentage
                // despite its name.
                object oDesc = stack.Pop();
                if (oDesc == null)
                {
                    oDesc = "";
                }
                string description = oDesc.ToString();
                description = Utility.RemoveQuotes(description);
                if (!double.TryParse(description, out percent))
                {
                    throw new ApplicationException("The status percentage must be a number");
                }
                // The second value popped is Percentage, which is parsed below into percent2. The
                // third, Title, becomes description2 and the user status text.
                object oTitle = stack.Pop();
                if (oTitle == null)
                {
                    oTitle = "";
                }
                string title = oTitle.ToString();

                double percent2 = 0;
                object oDesc2 = stack.Pop();
                if (oDesc2 == null)
                {
                    oDesc2 = "";
                }
                string description2 = oDesc2.ToString();
                title = Utility.RemoveQuotes(title);
                description2 = Utility.RemoveQuotes(description2);

                if (double.TryParse(title, out percent2))
                {
                    // Example: "[status "Copy", 40 to 120]" gives RemainingInPost 40,
                    // SubTargetStart 40 and SubTargetEnd 99.
                    Utility.ActionSender.FormStatus.RemainingInPost = percent2 > 99 ? 99 : percent2;
                    Utility.ActionSender.FormStatus.UserStatus = description2;
                    Utility.ActionSender.FormStatus.SubTargetStart = percent2 > 99 ? 99 : percent2;
                    Utility.ActionSender.FormStatus.SubTargetEnd = percent  > 99 ? 99 : percent;
                    Utility.ActionSender.FormStatus.Update(false);
                }
                else
                {
                    throw new ApplicationException("The status percentage must be a number");
                }
            }

            public override int ParamCount
            {
                get { return 2; }
            }
        }

    }
}
