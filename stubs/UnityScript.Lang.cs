// Replacement for UnityScript.Lang (the UnityScript runtime the engine ships, served by no
// registry): the dynamic Array and the late-bound calls that scripts converted from UnityScript
// make. Written from those scripts' calls; it does the real work.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();

		public int length { get { return items.Count; } }

		// Writing past the end grows the array, filling the gap with null.
		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}

		public void push(object value) { items.Add(value); }

		public object Shift()
		{
			object first = items[0];
			items.RemoveAt(0);
			return first;
		}

		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}

	public static class UnityRuntimeServices
	{
		public static object GetProperty(object target, string name)
		{
			MemberInfo member = RuntimeServices.Member(target, name);
			return member is FieldInfo field ? field.GetValue(target) : ((PropertyInfo)member).GetValue(target);
		}

		// The overload whose parameters take the arguments given.
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			foreach (MethodInfo method in target.GetType().GetMethods())
			{
				ParameterInfo[] parameters = method.GetParameters();
				if (method.Name != name || parameters.Length != args.Length) continue;
				bool fits = true;
				for (int i = 0; i < args.Length; i++)
					fits &= args[i] == null ? !parameters[i].ParameterType.IsValueType : parameters[i].ParameterType.IsInstanceOfType(args[i]);
				if (fits) return method.Invoke(target, args);
			}
			throw new MissingMethodException(target.GetType().Name, name);
		}

		// Writes each changed value type back into what holds it, up the chain, stopping at the
		// first value that is an object (its changes are already in place).
		public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
		{
			foreach (ValueTypeChange change in changes)
			{
				if (!(change.Value is ValueType)) return;
				change.Propagate();
			}
		}

		public abstract class ValueTypeChange
		{
			public object Target;
			public object Value;
			public abstract void Propagate();
		}

		public class MemberValueTypeChange : ValueTypeChange
		{
			public string Member;
			public MemberValueTypeChange(object target, string member, object value) { Target = target; Member = member; Value = value; }
			public override void Propagate() { RuntimeServices.SetProperty(Target, Member, Value); }
		}

		public class SliceValueTypeChange : ValueTypeChange
		{
			public object Index;
			public SliceValueTypeChange(object target, object index, object value) { Target = target; Index = index; Value = value; }
			public override void Propagate()
			{
				int index = Convert.ToInt32(Index);
				if (Target is Array) ((Array)Target)[index] = Value;
				else ((IList)Target)[index] = Value;
			}
		}
	}
}
