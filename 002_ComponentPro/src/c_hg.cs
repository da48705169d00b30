/*
 * Property-level attribute carrying a name, a c_hi state and flags for multiple properties,
 * required and inheritable; it only stores them, and readers of the attribute give them meaning.
 */
using System;

[AttributeUsage(AttributeTargets.Property)]
internal class c_hg : Attribute
{
	private string name;

	private bool isMultipleProperties;

	private c_hi state;

	private bool isRequired;

	private bool isInheritable;

	public string Name
	{
		get
		{
			return name;
		}
		set
		{
			name = value;
		}
	}

	public bool IsMultipleProperties
	{
		get
		{
			return isMultipleProperties;
		}
		set
		{
			isMultipleProperties = value;
		}
	}

	public c_hi State
	{
		get
		{
			return state;
		}
		set
		{
			state = value;
		}
	}

	public bool IsRequired
	{
		get
		{
			return isRequired;
		}
		set
		{
			isRequired = value;
		}
	}

	public bool IsInheritable
	{
		get
		{
			return isInheritable;
		}
		set
		{
			isInheritable = value;
		}
	}
}
