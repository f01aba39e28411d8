/*
 * Logs the given user on with an interactive logon and impersonates the resulting token on the
 * calling thread until Dispose. Dispose undoes the impersonation first and then closes the token
 * handle, so it belongs in a using block around the code that must run as that user.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace Radeo.Utilities
{
	/// <summary>
	/// Runs the code inside its using block as another Windows user. Logging on needs Windows;
	/// elsewhere the constructor throws PlatformNotSupportedException.
	/// </summary>
	public class Impersonator : IDisposable
	{
		[DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
		static extern bool LogonUser(string user, string domain, string password, int logonType, int logonProvider, out IntPtr token);

		[DllImport("kernel32.dll", SetLastError = true)]
		static extern bool CloseHandle(IntPtr handle);

		const int LOGON32_LOGON_INTERACTIVE = 2;
		const int LOGON32_PROVIDER_DEFAULT = 0;

		WindowsImpersonationContext context;
		IntPtr token = IntPtr.Zero;

		public Impersonator(string userName, string domain, string password)
		{
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				throw new PlatformNotSupportedException("Running as another user needs Windows");
			// SetLastError lets the Win32 error code be read right after a failed logon and thrown
			// as Win32Exception, before any impersonation has begun.
			if (!LogonUser(userName, domain, password, LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, out token))
				throw new Win32Exception(Marshal.GetLastWin32Error());
			context = new WindowsIdentity(token).Impersonate();
		}

		/// <summary>
		/// Each step clears its field once done, so a second Dispose does nothing.
		/// </summary>
		public void Dispose()
		{
			if (context != null)
			{
				context.Undo();
				context = null;
			}
			if (token != IntPtr.Zero)
			{
				CloseHandle(token);
				token = IntPtr.Zero;
			}
		}
	}
}
