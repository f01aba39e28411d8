using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Radeo.Utilities
{
	/// <summary>
	/// Calls a method by name on a control's own thread, on a new thread, or on a pool thread,
	/// passing the exception of a failed call back to the caller or to a ThreadStatus.
	/// </summary>
	public class SafeInvokeHelper
	{
		/// <summary>Follows a call started on another thread.</summary>
		public class ThreadStatus
		{
			public delegate void ErrorHandler(Exception ex);
			public event ErrorHandler Error;

			internal void FireError(Exception ex)
			{
				if (Error != null)
					Error(ex);
			}
		}

		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

		/// <summary>The method of the target with this name that takes these arguments.</summary>
		static MethodInfo FindMethod(object target, string methodName, object[] args)
		{
			Type type = target as Type ?? target.GetType();
			MethodInfo found = null;
			foreach (MethodInfo mi in type.GetMethods(Flags))
			{
				if (mi.Name != methodName)
					continue;
				ParameterInfo[] pars = mi.GetParameters();
				if (pars.Length != args.Length)
					continue;
				bool ok = true;
				for (int i = 0; i < pars.Length && ok; i++)
				{
					Type pt = pars[i].ParameterType;
					if (pt.IsByRef)
						pt = pt.GetElementType();
					if (args[i] == null)
						ok = !pt.IsValueType || Nullable.GetUnderlyingType(pt) != null;
					else
						ok = pt.IsInstanceOfType(args[i]);
				}
				if (ok)
					return mi;
				if (found == null)
					found = mi;
			}
			if (found == null)
				throw new MissingMethodException(type.Name, methodName);
			return found;
		}

		/// <summary>Calls the method on this thread; the method's own exception is thrown unwrapped.</summary>
		static object Call(object target, string methodName, object[] args)
		{
			if (args == null)
				args = new object[0];
			MethodInfo mi = FindMethod(target, methodName, args);
			try
			{
				return mi.Invoke(mi.IsStatic ? null : target, args);
			}
			catch (TargetInvocationException e)
			{
				Utility.PreserveStackTrace(e.InnerException);
				throw e.InnerException;
			}
		}

		delegate object CallDelegate(object target, string methodName, object[] args);

		/// <summary>
		/// Calls the method of ctl on the control's thread. When wait is false and the call must
		/// cross threads, it is posted and null is returned.
		/// </summary>
		public static object Invoke(Control ctl, bool wait, string methodName, params object[] args)
		{
			return InvokeOnGUIThread(ctl, wait, ctl, methodName, args);
		}

		/// <summary>Calls the method of ctl on the control's thread and waits for its result.</summary>
		public static object Invoke(Control ctl, string methodName, params object[] args)
		{
			return Invoke(ctl, true, methodName, args);
		}

		public static object InvokeGUIThread(Control ctl, bool wait, string methodName, params object[] args)
		{
			return Invoke(ctl, wait, methodName, args);
		}

		/// <summary>Calls the method of target on ctl's thread and waits for its result.</summary>
		public static object InvokeOnGUIThread(Control ctl, object target, string methodName, params object[] args)
		{
			return InvokeOnGUIThread(ctl, true, target, methodName, args);
		}

		static object InvokeOnGUIThread(Control ctl, bool wait, object target, string methodName, object[] args)
		{
			if (ctl == null || Platform.Instance.RunningInServer || !ctl.IsHandleCreated || !ctl.InvokeRequired)
				return Call(target, methodName, args);
			CallDelegate d = new CallDelegate(Call);
			if (!wait)
			{
				ctl.BeginInvoke(d, new object[] { target, methodName, args });
				return null;
			}
			return ctl.Invoke(d, new object[] { target, methodName, args });
		}

		/// <summary>Calls the method on this thread; a failure goes to the status's Error event.</summary>
		public static object InvokeMethodOnThisThread(ThreadStatus status, object target, string methodName, params object[] args)
		{
			try
			{
				return Call(target, methodName, args);
			}
			catch (Exception e)
			{
				status.FireError(e);
				return null;
			}
		}

		/// <summary>Calls the method on a new background thread.</summary>
		public static ThreadStatus StartThread(object target, string methodName, params object[] args)
		{
			ThreadStatus status = new ThreadStatus();
			Thread t = new Thread(delegate ()
			{
				InvokeMethodOnThisThread(status, target, methodName, args);
			});
			t.IsBackground = true;
			t.Start();
			return status;
		}

		/// <summary>
		/// A WaitCallback for the thread pool. The state is object[] { control, target, method
		/// name, ThreadStatus, arguments }; the control and the status may be null.
		/// </summary>
		public static void GenDelegate(object state)
		{
			object[] parts = (object[])state;
			Control ctl = parts[0] as Control;
			object target = parts[1];
			string methodName = (string)parts[2];
			ThreadStatus status = parts[3] as ThreadStatus ?? new ThreadStatus();
			object[] args = parts.Length > 4 ? parts[4] as object[] : null;
			try
			{
				if (ctl != null)
					InvokeOnGUIThread(ctl, true, target, methodName, args);
				else
					Call(target, methodName, args);
			}
			catch (Exception e)
			{
				status.FireError(e);
			}
		}
	}
}
