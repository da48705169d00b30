using System;

/// <summary>
/// Marks a typed object's property as written when the object is saved (true) or not (false).
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
internal class c_188Attribute : Attribute
{
	private readonly bool value;

	public c_188Attribute(bool value)
	{
		this.value = value;
	}

	public bool Value { get { return value; } }
}
