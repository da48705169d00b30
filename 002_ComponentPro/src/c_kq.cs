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

	/// <summary>The pixels of a decoded bitmap (read in one block as 32-bit ARGB).</summary>
	public static c_kq c_0bd3d5f2(System.Drawing.Bitmap bitmap)
	{
		int w = bitmap.Width, h = bitmap.Height;
		System.Drawing.Imaging.BitmapData bits = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, w, h), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		int[] argb = new int[w * h];
		try
		{
			for (int y = 0; y < h; y++)
			{
				System.Runtime.InteropServices.Marshal.Copy(bits.Scan0 + y * bits.Stride, argb, y * w, w);
			}
		}
		finally
		{
			bitmap.UnlockBits(bits);
		}
		c_cx[] pixels = new c_cx[w * h];
		for (int i = 0; i < argb.Length; i++)
		{
			int p = argb[i];
			pixels[i] = new c_cx((byte)(p >> 24), (byte)(p >> 16), (byte)(p >> 8), (byte)p);
		}
		return new c_kq(w, h, pixels);
	}

	/// <summary>The pixels as a 32-bit ARGB bitmap.</summary>
	public System.Drawing.Bitmap c_6f2d0f4a()
	{
		System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		int[] argb = new int[width * height];
		for (int i = 0; i < argb.Length; i++)
		{
			c_cx p = pixels[i];
			argb[i] = (p.A << 24) | (p.R << 16) | (p.G << 8) | p.B;
		}
		System.Drawing.Imaging.BitmapData bits = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		try
		{
			for (int y = 0; y < height; y++)
			{
				System.Runtime.InteropServices.Marshal.Copy(argb, y * width, bits.Scan0 + y * bits.Stride, width);
			}
		}
		finally
		{
			bitmap.UnlockBits(bits);
		}
		return bitmap;
	}
}
