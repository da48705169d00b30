using System.Collections.Generic;

/// <summary>
/// A character map of a font: the code space ranges that split a string's bytes into codes, the
/// text (Unicode) and CID of each code, and the map it falls back to (UseCMap).
/// </summary>
internal class c_iu
{
	private readonly List<c_e<c_kp, c_kp>> codespaceRanges = new List<c_e<c_kp, c_kp>>();

	private readonly Dictionary<c_kp, string> unicode = new Dictionary<c_kp, string>();

	private readonly Dictionary<c_kp, int> cids = new Dictionary<c_kp, int>();

	private readonly List<c_e<c_e<c_kp, c_kp>, int>> notdefRanges = new List<c_e<c_e<c_kp, c_kp>, int>>();

	public c_iu UseCMap { get; set; }

	public void c_d772a102(c_kp low, c_kp high)
	{
		codespaceRanges.Add(new c_e<c_kp, c_kp>(low, high));
	}

	public void c_c0e66d54(c_kp code, string text)
	{
		unicode[code] = text;
	}

	public void c_ccc4ec94(c_kp code, int cid)
	{
		cids[code] = cid;
	}

	public void c_dc7d8b7c(c_kp low, c_kp high, int cid)
	{
		notdefRanges.Add(new c_e<c_e<c_kp, c_kp>, int>(new c_e<c_kp, c_kp>(low, high), cid));
	}

	/// <summary>
	/// Splits the bytes into codes: the shortest code space range that holds the leading bytes
	/// wins; with no ranges here or in UseCMap each byte is a code.
	/// </summary>
	public IEnumerable<c_e<string, c_kp>> c_8777654b(byte[] bytes)
	{
		int index = 0;
		while (index < bytes.Length)
		{
			int length = CodeLength(bytes, index);
			byte[] codeBytes = new byte[length];
			System.Array.Copy(bytes, index, codeBytes, 0, length);
			index += length;
			c_kp code = new c_kp(codeBytes);
			yield return new c_e<string, c_kp>(c_8777654b(code), code);
		}
	}

	/// <summary>The text of a code; null when neither this map nor UseCMap has it.</summary>
	public string c_8777654b(c_kp code)
	{
		string text;
		if (unicode.TryGetValue(code, out text))
		{
			return text;
		}
		return UseCMap == null ? null : UseCMap.c_8777654b(code);
	}

	/// <summary>The CID of a code: mapped, in a notdef range, or the code itself.</summary>
	public int c_938a4f6b(c_kp code)
	{
		int cid;
		if (cids.TryGetValue(code, out cid))
		{
			return cid;
		}
		foreach (c_e<c_e<c_kp, c_kp>, int> range in notdefRanges)
		{
			if (InRange(code, range.Item1))
			{
				return range.Item2;
			}
		}
		return UseCMap == null ? code.get_IntValue() : UseCMap.c_938a4f6b(code);
	}

	private int CodeLength(byte[] bytes, int index)
	{
		List<c_e<c_kp, c_kp>> ranges = codespaceRanges.Count > 0 || UseCMap == null ? codespaceRanges : UseCMap.codespaceRanges;
		for (int length = 1; length <= 4 && index + length <= bytes.Length; length++)
		{
			byte[] candidate = new byte[length];
			System.Array.Copy(bytes, index, candidate, 0, length);
			c_kp code = new c_kp(candidate);
			foreach (c_e<c_kp, c_kp> range in ranges)
			{
				if (range.Item1.Bytes.Length == length && InRange(code, range))
				{
					return length;
				}
			}
		}
		int shortest = int.MaxValue;
		foreach (c_e<c_kp, c_kp> range in ranges)
		{
			shortest = System.Math.Min(shortest, range.Item1.Bytes.Length);
		}
		return shortest == int.MaxValue ? 1 : System.Math.Min(shortest, bytes.Length - index);
	}

	private static bool InRange(c_kp code, c_e<c_kp, c_kp> range)
	{
		if (code.Bytes.Length != range.Item1.Bytes.Length)
		{
			return false;
		}
		for (int i = 0; i < code.Bytes.Length; i++)
		{
			if (code.Bytes[i] < range.Item1.Bytes[i] || code.Bytes[i] > range.Item2.Bytes[i])
			{
				return false;
			}
		}
		return true;
	}
}
