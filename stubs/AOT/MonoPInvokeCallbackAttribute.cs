// Stand-in for the AOT attribute that marks a static method native code calls back (AOT.MonoPInvokeCallbackAttribute). Written from the game's use.
using System;

namespace AOT
{
	[AttributeUsage(AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type type)
		{
		}
	}
}
