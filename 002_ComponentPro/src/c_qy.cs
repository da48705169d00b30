/// <summary>
/// A filling placed through a matrix (a pattern's or a shading's): Transform maps the filling's
/// space to the space of what it fills.
/// </summary>
internal abstract class c_qy : Filling
{
	private readonly c_b transform;

	protected c_qy(c_b transform)
	{
		this.transform = transform;
	}

	public c_b Transform
	{
		get { return transform; }
	}
}
