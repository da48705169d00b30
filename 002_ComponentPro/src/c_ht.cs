using System.Collections.Generic;

/// <summary>
/// A font encoding: the characters and character codes of the bytes of a string.
/// </summary>
internal interface c_ht
{
	IEnumerable<c_e<char, c_kp>> c_d1a694d0(byte[] bytes);
}
