/// <summary>
/// Base class for action dictionaries whose required S entry names the action type. c_f2658495
/// reads S, builds a c_vu for "URI" or a c_vk for "GoTo", and loads the dictionary into it. It
/// returns null when S is missing or names any other type.
/// </summary>
[c_hf]
internal class c_ro : c_fa
{
	private const string UriAction = "URI";
	private const string GoToAction = "GoTo";

	private readonly c_hd<c_if> type;

	public c_ro (c_ip context) : base (context)
	{
		c_hh descriptor = new c_hh ();

		descriptor.Name = "S";
		descriptor.IsRequired = true;

		type = this.c_3b47f1bf <c_if> (descriptor);
	}
	
	public c_if get_Type ()
	{
		return type.c_68a4ba03 ();
	}

	public void set_Type (c_if value)
	{
		type.c_68a4bc57 (value);
	}

	public static c_ro c_f2658495 (c_ip context, c_id dictionary)
	{
		c_if actionType = dictionary.c_d94be03d <c_if> ("S");
		if (actionType != null)
		{
			switch (actionType.ToString ())
			{
				case UriAction:
				{
					c_ro action = new c_vu (context);
					action.c_19c1ef09 (dictionary);

					return action;
				}
				case GoToAction:
				{
					c_ro action = new c_vk (context);
					action.c_19c1ef09 (dictionary);

					return action;
				}
			}
		}

		return null;
	}
}
