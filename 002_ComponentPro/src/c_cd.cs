/// <summary>
/// The number encodings of CFF data: DICT operands (28, 29, 30 real, 32-254) and Type 2
/// charstring operands (28, 32-254, 255 fixed).
/// </summary>
internal static class c_cd
{
	public const int DictByteEncodings = 0;

	public const int CharStringByteEncodings = 1;
}
