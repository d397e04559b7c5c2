// Stand-in for the NaughtyAttributes editor add-on: the inspector attributes the game names, with no editor behind them.
using System;

namespace NaughtyAttributes
{
	[AttributeUsage(AttributeTargets.Field)]
	public class ReadOnlyAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class ButtonAttribute : Attribute
	{
		public ButtonAttribute(string text = null)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SceneAttribute : Attribute
	{
	}
}
