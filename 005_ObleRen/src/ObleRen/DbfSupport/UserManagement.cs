/*
 * Runs a password reset as a script in the host's script engine against the user record at
 * userPath, passing email in an XmlInfoSet under "EMail". Phase 1 stores a timestamped reset token
 * and emails a confirmation link. Every other phase runs the reset script, which sets a random
 * password, clears the token and emails the new password. In phase 2, ResetPasswordFunction from
 * the project configuration replaces that script when it is set.
 */
using ZenriNex;
using System.Security.Principal;



namespace ObleRen.DbfSupport
{
	public class UserManagement
	{
		public void ResetPassword(IQueryEngineHost host, IQuerySourceSession db,  CPathExpression userPath, string email, int phase)
		{
			host.DebugTrace("SYSTEM", "Reset password request phase " + phase);

			string script = phase == 1 ? resetScriptPhase1 : resetScript;

			if ( phase == 2 && (((Workspace)host).ProjConfig.ResetPasswordFunction != null ) )
			{
				script =  ((Workspace)host).ProjConfig.ResetPasswordFunction;
				host.DebugTrace ("SYSTEM", "Reset password overridden by function");
			}
			XmlInfoSet ex = new XmlInfoSet();
			ex["EMail"] = email;
			string message = "";
			// The message the script fills in is discarded.
			host.RunScript (this, script, db, userPath.ToString(), ex, false, new string[]{}, ref message, "");

		}
	
		/// <summary>
		/// Clearing ResetPW consumes the pending token.
		/// </summary>
		private string resetScript = @"
	elevate on	
	var #user = load(&path)
	set #user/Password = str:RandomPassword()
	set #user/ResetPW = """"
	save  #user
	// email the user...
	call EMailUser( #user, ""Password Reset for "" + GetAppName(), ""The password for your account '"" +  #user/UserID + ""' in "" + GetAppName() + "" has been reset to:<p>"" + #user/Password + ""<p><p>Please login using these credentials and update your password as soon as possible."", Nothing())
";

		/// <summary>
		/// The token is a new GUID, then '_', then the current time. A new request is refused while
		/// the stored token's time part is under 600 seconds old. The link swaps dataview.aspx for
		/// login.aspx and carries the token as respw.
		/// </summary>
		private string resetScriptPhase1 = @"
	elevate on	
	var #user = load(&path)
	if Exists(#user/ResetPW) then
		if SecondsBetween(Date(Item(str:SplitIntoList(#user/ResetPW, ""_""),2)), Now() ) < (10*60) then
			error ""An account password reset request is still pending. ""
		end if
	end if
	set  #user/ResetPW = NewGuid() + ""_"" + str:ToString(Now())
	save  #user
	// email the user...
	var #link = str:Replace(ViewLinkWithHost(&path), ""dataview.aspx"", ""login.aspx"") + ""&respw="" + URLSafe(#user/ResetPW)
	call EMailUser( #user, ""Password Reset request for "" + GetAppName(),""A request was made to reset the account password for user "" +  #user/UserID + "" in the application "" + GetAppName() + "". Please click this <a href='"" + #link + ""'>link</a> to confirm you wish to reset your password."", Nothing())
";



	}
}
