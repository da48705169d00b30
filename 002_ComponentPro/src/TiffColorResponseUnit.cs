/// <summary>
/// Response units numbered 1 to 5; no member is 0, so default values are unnamed.
/// </summary>
internal enum TiffColorResponseUnit {
    Tenths = 1,
    Hundredths = 2,
    Thousandths = 3,
    TenThousandths = 4,
    HundredThousandths = 5,
}
