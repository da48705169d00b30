/// <summary>
/// The MD5 digest the standard security handler derives its keys with.
/// </summary>
internal static class c_hq
{
	public static byte[] c_7aa0065c(byte[] data)
	{
		using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
		{
			return md5.ComputeHash(data);
		}
	}
}
