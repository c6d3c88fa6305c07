// Replacement for Boo.Lang.Runtime (the Boo runtime the engine ships, served by no registry):
// the late-bound member access, indexing, operators and conversions that scripts converted from
// UnityScript call. Written from those calls; it does the real work.
using System;
using System.Collections;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		internal const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;

		// Sets a field or property, converting the value to its type (an int into a short).
		public static void SetProperty(object target, string name, object value)
		{
			MemberInfo member = Member(target, name);
			if (member is FieldInfo field)
				field.SetValue(target, Coerce(value, field.FieldType));
			else
				((PropertyInfo)member).SetValue(target, Coerce(value, ((PropertyInfo)member).PropertyType));
		}

		// The field or property of that name, private ones and those of base types too.
		internal static MemberInfo Member(object target, string name)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MemberInfo member = (MemberInfo)type.GetField(name, Members) ?? type.GetProperty(name, Members);
				if (member != null) return member;
			}
			throw new MissingMemberException(target.GetType().Name, name);
		}

		// target[index], or target.name[index] when a name is given.
		public static object GetSlice(object target, string name, object[] args)
		{
			if (!string.IsNullOrEmpty(name)) target = UnityScript.Lang.UnityRuntimeServices.GetProperty(target, name);
			int index = Convert.ToInt32(args[0]);
			if (target is UnityScript.Lang.Array) return ((UnityScript.Lang.Array)target)[index];
			return ((IList)target)[index];
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null) return lhs == rhs;
			if (IsNumber(lhs) && IsNumber(rhs)) return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			if (lhs is UnityEngine.Color && rhs is UnityEngine.Color) return (UnityEngine.Color)lhs == (UnityEngine.Color)rhs;
			return lhs.Equals(rhs);
		}

		// Numbers are compared as numbers; any other operator is the operand types' own.
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName == "op_LessThan" && IsNumber(lhs) && IsNumber(rhs)) return Convert.ToDouble(lhs) < Convert.ToDouble(rhs);
			foreach (Type type in new[] { lhs.GetType(), rhs.GetType() })
			{
				MethodInfo method = type.GetMethod(operatorName, BindingFlags.Public | BindingFlags.Static, null, new[] { lhs.GetType(), rhs.GetType() }, null);
				if (method != null) return method.Invoke(null, new[] { lhs, rhs });
			}
			throw new InvalidOperationException(operatorName + " on " + lhs.GetType().Name + " and " + rhs.GetType().Name);
		}

		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }

		public static string op_Addition(object lhs, string rhs) { return lhs + rhs; }

		public static int UnboxInt32(object value) { return (int)value; }

		public static bool ToBool(object value) { return value is bool ? (bool)value : value != null; }

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (value is IConvertible && (toType.IsPrimitive || toType.IsEnum)) return toType.IsEnum ? Enum.ToObject(toType, value) : Convert.ChangeType(value, toType);
			throw new InvalidCastException("Cannot convert " + value.GetType().Name + " to " + toType.Name);
		}

		static bool IsNumber(object value) { return value.GetType().IsPrimitive && !(value is bool) && !(value is char); }
	}
}
