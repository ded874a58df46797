// Stand-in for the engine's script attributes. They only mark code, but for RequireComponent:
// AddComponent adds the required component first.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public Type requiredType;

		public RequireComponent(Type requiredComponent)
		{
			requiredType = requiredComponent;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}

	/// Marks code kept as it was when the scripts were converted.
	public class NotConvertedAttribute : Attribute
	{
	}

	/// Marks a name kept as it was when the scripts were converted.
	public class NotRenamedAttribute : Attribute
	{
	}
}
