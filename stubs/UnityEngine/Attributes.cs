// Stand-in for the Unity engine: the inspector and menu attributes the scripts use.
using System;

namespace UnityEngine
{
	public sealed class HideInInspector : Attribute { }
	public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
