/*
 * Sends a redirect by reporting a message whose text is "URL!" followed by the popped URL, with
 * quotes removed and a null URL treated as empty. Nothing is reported when the current request has
 * a "tutorial" key. When the request has an "m" value and the URL contains dataview.aspx, m=1 is
 * added.
 */
using System;
using System.Collections;
using GenParser;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using GenParser.ExpressionEngine;
using ZenriNex;
using System.Linq;

namespace ObleRen.BizScript
{
	public class RedirectStatement : ICanCompile
	{
		[Order (1)]
		public string Msg = "redirect";
		
		[Order (2)]
		public Expression URL;
		
		public void Compile (CodeStream context)
		{
			URL.Compile (context);
			context.AddPostFix (new RedirCommand());
		}
		
		public class RedirCommand : QueryCodeInstructionBase
		{		
			public override void Execute(Stack stack, OperatingContext context)
			{	
				QueryExpressions qr = context.Application as QueryExpressions;
				object t = stack.Pop();
				
				if (t == null)
					t = "";
				
				string url = t.ToString ();
				url = Utility.RemoveQuotes (url);
				Hashtable h = Utility.ActionSender.Request;
				if(h != null && h.ContainsKey("tutorial"))
					return;
				
				// The parameter goes before any fragment, so "dataview.aspx?id=5#top" becomes
				// "dataview.aspx?id=5&m=1#top". Without a fragment it is joined with "&" if there
				// is already a "?", and with "?" if not.
				if (h != null && h["m"] != null)
				{
					if (url.Contains ("dataview.aspx"))
					{
						if (url.Contains ("#"))
							url = url.Replace("#", "&m=1#");
						else
							url += (url.Contains ("?") ? "&" : "?") + "m=1";
					}
				}

				qr.Host.ReportError (this, "Message", null, "URL!" + url, false,  null);
			}
			
			public override int ParamCount
			{
				get
				{
					return 1;		
				}
			}
		}
	}
}
