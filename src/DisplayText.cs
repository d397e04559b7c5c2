using System;

/// <summary>
/// One line of driver information; text is a localisation key.
/// </summary>
[Serializable]
public class DisplayText
{
	public string text;
}
