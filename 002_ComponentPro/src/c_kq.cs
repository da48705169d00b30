/// <summary>
/// A decoded image: its size in pixels and its pixels, row by row from the top.
/// </summary>
internal class c_kq
{
	private readonly int width;

	private readonly int height;

	private readonly c_cx[] pixels;

	public c_kq(int width, int height, c_cx[] pixels)
	{
		this.width = width;
		this.height = height;
		this.pixels = pixels;
	}

	public int Width { get { return width; } }

	public int Height { get { return height; } }

	public c_cx[] Pixels { get { return pixels; } }

	public static c_kq c_0bd3d5f2(System.Drawing.Bitmap bitmap)
	{
		c_cx[] pixels = new c_cx[bitmap.Width * bitmap.Height];
		for (int y = 0; y < bitmap.Height; y++)
		{
			for (int x = 0; x < bitmap.Width; x++)
			{
				System.Drawing.Color c = bitmap.GetPixel(x, y);
				pixels[y * bitmap.Width + x] = new c_cx(c.A, c.R, c.G, c.B);
			}
		}
		return new c_kq(bitmap.Width, bitmap.Height, pixels);
	}

	public System.Drawing.Bitmap c_6f2d0f4a()
	{
		System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height);
		for (int y = 0; y < height; y++)
		{
			for (int x = 0; x < width; x++)
			{
				c_cx p = pixels[y * width + x];
				bitmap.SetPixel(x, y, p.c_6f2d0f4a());
			}
		}
		return bitmap;
	}
}
