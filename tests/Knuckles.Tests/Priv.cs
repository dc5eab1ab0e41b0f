/*
 * Gets, sets and calls members by name through reflection, so tests can reach the non-public state
 * of objects, or of a static class when given its Type. Tests run one at a time because they share
 * the static GameContent, which each test loads again.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Knuckles.Tests
{
	using System.Reflection;

	/// <summary>
	/// Reaches the private members the tests drive, as the program's own code does.
	/// </summary>
	public static class Priv
	{
		private const BindingFlags ALL = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		public static object Get(object target, string name)
		{
			System.Type t = target as System.Type ?? target.GetType();
			// GetField does not return private fields declared on a base type, so the loop climbs
			// the base types itself; a field is tried before a property of the same name.
			for (; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, ALL);
				if (f != null) return f.GetValue(target is System.Type ? null : target);
				PropertyInfo p = t.GetProperty(name, ALL);
				if (p != null) return p.GetValue(target is System.Type ? null : target);
			}
			throw new System.MissingMemberException(name);
		}

		public static void Set(object target, string name, object value)
		{
			System.Type t = target as System.Type ?? target.GetType();
			for (; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, ALL);
				if (f != null) { f.SetValue(target is System.Type ? null : target, value); return; }
			}
			throw new System.MissingMemberException(name);
		}

		public static object Call(object target, string name, params object[] args)
		{
			System.Type t = target as System.Type ?? target.GetType();
			// Base types are not walked here, so a private method of a base type is not found. The
			// first method with the name and parameter count wins, whatever the argument types.
			foreach (MethodInfo m in t.GetMethods(ALL))
				if (m.Name == name && m.GetParameters().Length == args.Length)
					return m.Invoke(target is System.Type ? null : target, args);
			throw new System.MissingMethodException(name);
		}
	}
}
