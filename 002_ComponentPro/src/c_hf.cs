/*
 * Class-level attribute holding a type name plus a subtype property name and value, all plain
 * settable strings.
 */
using System;

[AttributeUsage(AttributeTargets.Class)]
internal class c_hf : Attribute
{
	private string typeName;

	private string subtypeProperty;

	private string subtypeValue;

	public string TypeName
	{
		get
		{
			return typeName;
		}
		set
		{
			typeName = value;
		}
	}

	public string SubtypeProperty
	{
		get
		{
			return subtypeProperty;
		}
		set
		{
			subtypeProperty = value;
		}
	}

	public string SubtypeValue
	{
		get
		{
			return subtypeValue;
		}
		set
		{
			subtypeValue = value;
		}
	}
}
