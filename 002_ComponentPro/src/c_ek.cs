/// <summary>
/// A segment of a path figure; it starts where the previous one ended.
/// </summary>
internal abstract class c_ek
{
	public abstract c_ek c_d24ac227();

	/// <summary>The points that define the segment, ending with its end point.</summary>
	public abstract ComponentPro.Drawing.Point[] c_5c1a9f0e();
}
