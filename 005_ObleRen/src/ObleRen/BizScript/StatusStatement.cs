/*
 * Compiles "status title" or "status title, percentage" into an instruction that updates the
 * form's progress status. Without a percentage, Compile pushes -1, which StatusCommand treats as
 * leaving the current remaining value unchanged. The title becomes the user status text, and any
 * sub-range is cleared.
 */
using System;
using System.Collections.Generic;
using GenParser;
using GenParser.ExpressionEngine;
using System.Collections;
using System.Windows.Forms;
using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
namespace ObleRen.BizScript
{
    public class StatusStatement:ICanCompile
    {
        [Order(1)]
        public string Msg = "status";
        [Order(2)]
        public Expression Title;
        [Optional]
        [Order(3)]
        public PercentageSpec Perc;

        public class PercentageSpec
        {
            [Order(3)]
            public string Comma = ",";
            [Order(4)]
            public Expression Percentage;
        }

        public void Compile(CodeStream context)
        {
            Title.Compile(context);
            if (Perc != null)
            {
                Perc.Percentage.Compile(context);
            }
            else
            {
                // -1 marks that no percentage was given; it still parses as a number in
                // StatusCommand.
                context.AddPostFix(-1);
            }
            context.AddPostFix(new StatusCommand());
        }

        public class StatusCommand : QueryCodeInstructionBase
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                QueryExpressions app = (context.Application as QueryExpressions);
                // This is popped first because it was pushed last, so despite its name it holds
                // the percentage.
                object oDesc = stack.Pop();
                if (oDesc == null)
                {
                    oDesc = "";
                }
                string description = oDesc.ToString();
                double percent = 0;
                object oTitle = stack.Pop();
                if (oTitle == null)
                {
                    oTitle = "";
                }
                string title = oTitle.ToString();
                description = Utility.RemoveQuotes(description);
                title = Utility.RemoveQuotes(title);
                // A value that does not parse as a number raises an error even when there is no
                // FormStatus to update.
                if (double.TryParse(description, out percent))
                {
                    if (Utility.ActionSender.FormStatus != null)
                    {
                        if (percent == -1)
                        {
                            // Assigns the property its own value, so the remaining value stays as
                            // it was.
                            Utility.ActionSender.FormStatus.RemainingInPost = Utility.ActionSender.FormStatus.RemainingInPost;
                        }
                        else
                        {
                            // Example: 150 is stored as 99, and 42.5 is stored as 42.5.
                            Utility.ActionSender.FormStatus.RemainingInPost = percent > 99 ? 99: percent;
                        }
                        Utility.ActionSender.FormStatus.UserStatus = title;
                        // Setting both ends to -1 clears a sub-range set by a "[status ...]"
                        // prefix.
                        Utility.ActionSender.FormStatus.SubTargetStart = -1;
                        Utility.ActionSender.FormStatus.SubTargetEnd = -1;
                        Utility.ActionSender.FormStatus.Update(false);
                    }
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
