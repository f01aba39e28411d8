/*
 * Shows a message through the host's error reporting. Compile pushes the optional title, or an
 * empty string when there is none, and then the text, so MsgCommand pops the text first. Both
 * strings have their quotes removed. A null text becomes empty, and an empty title becomes null
 * before the call.
 */
using System.Collections;
using GenParser;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using GenParser.ExpressionEngine;
using ZenriNex;

namespace ObleRen.BizScript
{
	public class MessageStatement : ICanCompile
	{
		[Order (1)]
		public string Msg = "message";

		[Order (2)]
		[Optional]
		public TitleStatement Title;
		
		/// <summary>
		/// Field order places the title expression before the comma, giving the form "message
		/// title, text".
		/// </summary>
		public class TitleStatement
		{
			[Order (3)]
			public string Comma = ",";
			[Order (2)]
			public Expression Title;
		}

		[Order (4)]
		public Expression Text;
		
		public void Compile (CodeStream context)
		{
			if (Title == null)
				context.AddPostFix ("");
			else
				Title.Title.Compile (context);
			Text.Compile (context);
			context.AddPostFix (new MsgCommand ());
		}
		
		public class MsgCommand : QueryCodeInstructionBase
		{
			public override void Execute(Stack stack, OperatingContext context)
			{	
				QueryExpressions queryExprs = (QueryExpressions)context.Application;
				object o1 = stack.Pop ();
				if (o1 == null)
					o1 = "";
				string str1 = o1.ToString ();
				// The title is cast, not converted, so it must be a string or null.
				object o2 = stack.Pop ();
				string str2 = (string)o2;
				
				str1 = Utility.RemoveQuotes (str1);
				str2 = Utility.RemoveQuotes (str2);
				
				if (str2 == "")
					str2 = null;
				
				// The title goes in the argument before the text. The false and null arguments are
				// passed as fixed values.
				queryExprs.Host.ReportError (this, "Message", str2, str1, false, null);
			}
			
			public override int ParamCount
			{
				get
				{
					return 2;		
				}
			}
		}
	}
}
