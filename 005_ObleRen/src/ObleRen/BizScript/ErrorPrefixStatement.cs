/*
 * Compiles "[suppress errors] statement" into three steps: an instruction that turns error
 * suppression on, the wrapped statement's own code, and an instruction that turns suppression off.
 * The off step also sets the "error" and "errorType" variables to null.
 */
using System.Collections.Generic;
using GenParser;
using GenParser.ExpressionEngine;
using System.Collections;
using System.Windows.Forms;
using Radeo.Utilities;
using ZenriNex;
using XmlDbAdapter;

namespace ObleRen.BizScript
{
    public class ErrorPrefixStatement:ICanCompile
    {

        [Order(0)]
        public string Open = "[";
        [Order(1)]
        public string On = "suppress";
        [Order(2)]
        public string Errors = "errors";
        [Order(8)]
        public string Close = "]";
        [Order(9)]
        public BizScriptStatement Satatement;

        public void Compile(CodeStream context)
        {
            context.AddPostFix(new ErrorPrefixCommand(true));
            Satatement.Compile(context);
            context.AddPostFix(new ErrorPrefixCommand(false));
        }

        public class ErrorPrefixCommand : QueryCodeInstructionBase
        {
            bool on;
            public ErrorPrefixCommand(bool onOrOff)
            {
                on = onOrOff;
            }
            public override void Execute(Stack stack, OperatingContext context)
            {
                QueryExpressions appHost = (context.Application as QueryExpressions);
                appHost.CurrentProgramState.ErrorControl.Suppress = on;
                // Turning off always sets Suppress to false, whatever it was before the prefix,
                // for example after an "on error ignore".
                if (!on)
                {
                    appHost.CurrentProgramState.Vars["error"] = null;
                    appHost.CurrentProgramState.Vars["errorType"] = null;
                }
            }
            public override int ParamCount
            {
                get { return 0; }
            }
        }
    }
}
