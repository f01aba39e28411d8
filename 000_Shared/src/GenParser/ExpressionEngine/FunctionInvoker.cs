/*
 * Turns a function value from the engine's lookup into a call and returns its result. Invoke makes
 * a list of candidate methods and asks FitArguments whether each can take the call's arguments. It
 * calls the first that fits. FitArguments may put the engine's Application in front of the
 * arguments, packs trailing values into a params array and converts each one through Coerce.
 * FindTarget supplies the instance when a non-static method does not come from a delegate. An
 * exception thrown inside the called method reaches the caller as itself, not wrapped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace GenParser.ExpressionEngine
{
	/// <summary>
	/// Calls the functions that the engine's lookup gives: a MethodInfo, MethodInfo[] (the first
	/// overload whose parameters fit) or delegate. A method with one parameter more than the call
	/// has arguments gets the engine's Application first. Arguments are converted to the
	/// parameter types; strings keep their quotes unless converted to another type.
	/// </summary>
	internal static class FunctionInvoker
	{
		public static bool IsFunction(object val)
		{
			return val is MethodInfo || val is MethodInfo[] || val is Delegate;
		}

		public static object Invoke(ExpressionEngine engine, string name, object func, object[] args)
		{
			Delegate del = func as Delegate;
			MethodInfo[] methods = func as MethodInfo[];
			// A single MethodInfo becomes one candidate; a delegate then replaces the list with
			// its own method and keeps its target.
			if (func is MethodInfo)
				methods = new MethodInfo[] { (MethodInfo)func };
			object target = null;
			if (del != null)
			{
				methods = new MethodInfo[] { del.Method };
				target = del.Target;
			}

			foreach (MethodInfo m in methods)
			{
				object[] callArgs = FitArguments(engine, name, m, args);
				if (callArgs == null)
					continue;

				// The target is looked up for each candidate in turn, so overloads declared on
				// different types each get a fitting instance.
				if (del == null && !m.IsStatic)
					target = FindTarget(engine, m.DeclaringType);

				try
				{
					return m.Invoke(target, callArgs);
				}
				catch (TargetInvocationException ex)
				{
					// Rethrows the called method's own exception with its stack trace kept; the
					// throw after it is never reached.
					ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
					throw;
				}
			}

			// Reached when no candidate's parameters fit the number of arguments.
			throw new ExpressionRuntimeException("The function '" + name + "' does not take " + args.Length + " argument(s)");
		}

		/// <summary>
		/// The arguments for m, or null when their number does not fit its parameters.
		/// </summary>
		static object[] FitArguments(ExpressionEngine engine, string name, MethodInfo m, object[] args)
		{
			ParameterInfo[] ps = m.GetParameters();
			List<object> given = new List<object>(args);
			bool paramArray = ps.Length > 0 && Attribute.IsDefined(ps[ps.Length - 1], typeof(ParamArrayAttribute));

			// Example: for (Application app, string s) called with one argument, 2 == 1 + 1, so
			// Application goes first. For (Application app, params object[] rest), Application is
			// added when it is null or fits the first parameter. Otherwise the count must match
			// exactly, or with params reach at least ps.Length - 1.
			if (ps.Length == args.Length + 1 && !paramArray)
				given.Insert(0, engine.Application);
			else if (paramArray && ps.Length >= 2 && args.Length >= ps.Length - 2 && (engine.Application == null || ps[0].ParameterType.IsInstanceOfType(engine.Application)))
				given.Insert(0, engine.Application);
			else if (!(ps.Length == args.Length || (paramArray && args.Length >= ps.Length - 1)))
				return null;

			object[] ret = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
			{
				// The params slot takes a ready array only when exactly one value is left and it
				// already fits. Otherwise the rest is packed: (params double[] xs) called with 1
				// and 2 gives a double[2].
				if (i == ps.Length - 1 && paramArray && !(given.Count == ps.Length && (given[i] == null || ps[i].ParameterType.IsInstanceOfType(given[i]))))
				{
					Type et = ps[i].ParameterType.GetElementType();
					Array rest = Array.CreateInstance(et, Math.Max(0, given.Count - i));
					for (int j = i; j < given.Count; j++)
						rest.SetValue(Coerce(name, given[j], et), j - i);
					ret[i] = rest;
				}
				else
					ret[i] = Coerce(name, given[i], ps[i].ParameterType);
			}
			return ret;
		}

		/// <summary>
		/// Uses the Application itself, else the first non-null public field and then property of
		/// it whose type fits, else a new instance made with the parameterless constructor.
		/// </summary>
		static object FindTarget(ExpressionEngine engine, Type type)
		{
			object app = engine.Application;
			if (type.IsInstanceOfType(app))
				return app;
			if (app != null)
			{
				foreach (FieldInfo f in app.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					if (type.IsAssignableFrom(f.FieldType) && f.GetValue(app) != null)
						return f.GetValue(app);
				foreach (PropertyInfo p in app.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
					if (type.IsAssignableFrom(p.PropertyType) && p.CanRead && p.GetIndexParameters().Length == 0 && p.GetValue(app, null) != null)
						return p.GetValue(app, null);
			}
			return Activator.CreateInstance(type);
		}

		/// <summary>
		/// Converts a value for a parameter of type t.
		/// </summary>
		public static object Coerce(string name, object val, Type t)
		{
			// A by-ref parameter is filled as its element type. A null for a value type gives its
			// default, such as 0 or false.
			if (t.IsByRef)
				t = t.GetElementType();
			if (val == null)
				return t.IsValueType ? Activator.CreateInstance(t) : null;
			// A value that already fits is passed unchanged, so a quoted string going to a string
			// or object parameter keeps its quotes.
			if (t.IsInstanceOfType(val))
				return val;

			object raw = Values.Unquote(val);
			try
			{
				if (t == typeof(string))
					return Values.ToText(raw);
				if (t == typeof(bool))
					return Values.ToBool(raw);
				if (t == typeof(DateTime) && raw is string)
					return DateTime.Parse((string)raw, CultureInfo.InvariantCulture);
				if (t.IsEnum)
					return Enum.Parse(t, Values.ToText(raw), true);
				// Example: "'42'" for an int unquotes to "42", becomes 42.0 through ToNumber and
				// then 42 through ChangeType.
				if (t.IsPrimitive || t == typeof(decimal))
					return Convert.ChangeType(Values.IsNumber(raw) ? raw : (object)Values.ToNumber(raw, name), t, CultureInfo.InvariantCulture);
				if (raw is IConvertible && typeof(IConvertible).IsAssignableFrom(t))
					return Convert.ChangeType(raw, t, CultureInfo.InvariantCulture);
			}
			catch (FormatException)
			{
			}
			catch (InvalidCastException)
			{
			}
			// Format and cast errors from the conversions end here, as does a type with no rule
			// above. Errors from ToNumber and an OverflowException are not caught.
			throw new ExpressionRuntimeException("The function '" + name + "' expects " + t.Name + ", not '" + Values.ToText(raw) + "'");
		}
	}
}
