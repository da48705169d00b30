using ComponentPro.Exceptions;

/// <summary>
/// Creates the typed PDF objects (classes with a constructor taking the content manager).
/// </summary>
internal static class c_fn
{
	private static readonly FastObjectFactory<c_ip> factory = new FastObjectFactory<c_ip>();

	public static T c_a6c9785e<T>(c_ip manager)
	{
		return (T)c_a6c9785e(typeof(T), manager);
	}

	public static object c_a6c9785e(System.Type type, c_ip manager)
	{
		return factory.GetCreateMethod(type)(manager);
	}
}
