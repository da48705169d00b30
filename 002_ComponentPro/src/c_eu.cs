using System.IO;

/// <summary>
/// Stream helpers.
/// </summary>
internal static class c_eu
{
	/// <summary>Reads the stream from its current position to its end.</summary>
	public static byte[] c_119d55c6(Stream input)
	{
		using (MemoryStream output = new MemoryStream())
		{
			byte[] buffer = new byte[8192];
			int read;
			while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
			{
				output.Write(buffer, 0, read);
			}
			return output.ToArray();
		}
	}
}
