/// <summary>
/// Kinds of destination (PDF /XYZ, /Fit, /FitH, /FitV, /FitR, /FitB, /FitBH, /FitBV).
/// </summary>
internal enum c_ku
{
	XYZ,
	Fit,
	FitH,
	FitV,
	FitR,
	FitB,
	FitBH,
	FitBV
}
