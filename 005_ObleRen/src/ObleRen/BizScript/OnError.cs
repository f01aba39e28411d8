/*
 * Compiles "on error ..." statements that change how the running program treats errors. Each
 * accepted form is one nested class whose fields spell out its words, such as "on error show line
 * number" or "on error prefix expression". Compile passes the chosen form's class name to Command,
 * preceded by the prefix text only for the Prefix form. Command resets the "error" variable to
 * null and then sets one field of the program's ErrorControl, or replaces ErrorControl entirely
 * for revert.
 */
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
    public class OnError:ICanCompile
    {
        [Order(1)]
        public string On = "on";
        [Order(2)]
        public string Error = "error";
        /// <summary>
        /// The parser fills this with an instance of whichever listed form matches, and Compile
        /// relies on its runtime type.
        /// </summary>
        [OneOf(typeof(ShowLineNumber),typeof(SuppressLineNumber),typeof(ShowDescription),typeof(SuppressDescription),typeof(Prefix),typeof(Revert),typeof(ResetLineNumber),
            typeof(Ignore))]
        [Order(3)]
        public object OnErrorObj;

        public class ShowLineNumber
        {
            [Order(1)]
            public string On = "show";
            [Order(2)]
            public string Error = "line";
            [Order(3)]
            public string Num = "number";
        }

        public class SuppressLineNumber
        {
            [Order(1)]
            public string On = "suppress";
            [Order(2)]
            public string Error = "line";
            /// <summary>
            /// Accepts both "number" and "numbers".
            /// </summary>
            [Order(3)]
            [OneOf("number","numbers")]
            public string Num = "number";
        }

        public class ResetLineNumber
        {
            [Order(1)]
            public string On = "start";
            [Order(2)]
            public string Error = "lines";
            [Order(3)]
            public string Num = "here";
        }

        public class ShowDescription
        {
            [Order(1)]
            public string On = "show";
            [Order(2)]
            public string Error = "description";
        }

        public class SuppressDescription
        {
            [Order(1)]
            public string On = "suppress";
            [Order(2)]
            public string Error = "description";
        }

        public class Prefix
        {
            [Order(1)]
            public string On = "prefix";
            [Order(2)]
            public Expression PrefixText;
        }

        public class Ignore
        {
            [Order(1)]
            public string On = "ignore";
        }

        public class Revert
        {
            [Order(1)]
            public string On = "revert";
        }

        public void Compile(CodeStream context)
        {
            // Only Prefix has an operand. It is pushed below the type name, so Command pops the
            // name first and the text second.
            if (OnErrorObj is Prefix)
            {
                (OnErrorObj as Prefix).PrefixText.Compile(context);
            }
            // The form travels as a type name string, which Command matches against each
            // typeof(...).Name.
            context.AddPostFix(OnErrorObj.GetType().Name);
            context.AddPostFix(new Command());
        }

        public class Command : QueryCodeInstructionBase
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                string errType = stack.Pop().ToString();
                //clear any existing errors
                (context.Application as QueryExpressions).CurrentProgramState.Vars.Remove("error");
                (context.Application as QueryExpressions).CurrentProgramState.Vars.Add("error", null);
                // The popped name is compared with each form's class name in turn, and the
                // matching block changes one setting.
                if (errType == typeof(ShowLineNumber).Name)
                {
                    QueryExpressions app = (context.Application as QueryExpressions);
                    app.CurrentProgramState.ErrorControl.ShowLineNumber = true;
                }
                if (errType == typeof(SuppressLineNumber).Name)
                {
                    QueryExpressions app = (context.Application as QueryExpressions);
                    app.CurrentProgramState.ErrorControl.ShowLineNumber = false;
                }
                if (errType == typeof(ShowDescription).Name)
                {
                    QueryExpressions app = (context.Application as QueryExpressions);
                    app.CurrentProgramState.ErrorControl.ShowError = true;
                }
                if (errType == typeof(SuppressDescription).Name)
                {
                    QueryExpressions app = (context.Application as QueryExpressions);
                    app.CurrentProgramState.ErrorControl.ShowError = false;
                }
                if (errType == typeof(Prefix).Name)
                {
                    // Quotes are removed from the text, and an empty result clears the prefix by
                    // storing null.
                    string prefixText = Utility.RemoveDoubleQuotes(stack.Pop().ToString());
                    QueryExpressions app = (context.Application as QueryExpressions);
                    app.CurrentProgramState.ErrorControl.Prefix = string.IsNullOrEmpty(prefixText) ? null : prefixText;
                }
                if (errType == typeof(Ignore).Name)
                {
                    QueryExpressions app = (context.Application as QueryExpressions);
                    // Ignore sets the same Suppress flag that the "[suppress errors]" prefix turns
                    // on and off.
                    app.CurrentProgramState.ErrorControl.Suppress = true;
                }
                if (errType == typeof(Revert).Name)
                {
                    QueryExpressions app = (context.Application as QueryExpressions);
                    // Revert discards every error setting at once by replacing the whole
                    // ErrorControl with a new default instance.
                    app.CurrentProgramState.ErrorControl=new QueryExpressions.ProgramState.ErrorControlDetails();
                }
                if (errType == typeof(ResetLineNumber).Name)
                {
                    QueryExpressions app = (context.Application as QueryExpressions);
                    // This only sets a flag; acting on ResetLineNumber is left to whatever reads
                    // ErrorControl.
                    app.CurrentProgramState.ErrorControl.ResetLineNumber = true;
                }
            }

            public override int ParamCount
            {
                get { return 1; }
            }
        }
    }
}
