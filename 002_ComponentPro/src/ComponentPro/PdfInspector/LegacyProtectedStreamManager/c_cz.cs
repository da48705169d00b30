/*
 * Converts a pixel in place between YCbCr and RGB with full-range JPEG coefficients; the YCbCr
 * channels travel in r, g, b as Y, Cb, Cr.
 */
namespace ComponentPro.PdfInspector.LegacyProtectedStreamManager
{
    internal class c_cz
    {
        public static void c_53eb44d4(ref byte r, ref byte g, ref byte b)
        {
            byte rr = r;
            byte gg = g;
            byte bb = b;

            // With Y = Cb = Cr = 128 every offset vanishes and the result is gray 128. Results are
            // clamped, so Y = 255 with Cr = 255 gives red 433, which is stored as 255.
            double rv = rr + 1.402 * (bb - 128);
            double gv = rr - 0.3441363 * (gg - 128) - 0.71413636 * (bb - 128);
            double bv = rr + 1.772 * (gg - 128);

            r = (rv > 255) ? (byte)255 : (byte)((rv < 0) ? 0 : rv);
            g = (gv > 255) ? (byte)255 : (byte)((gv < 0) ? 0 : gv);
            b = (bv > 255) ? (byte)255 : (byte)((bv < 0) ? 0 : bv);
        }

        public static void c_77eda271(ref byte r, ref byte g, ref byte b)
        {
            byte rr = r;
            byte gg = g;
            byte bb = b;

            // No clamp is needed here: for inputs from 0 to 255, Cb and Cr stay between 0.5 and
            // 255.5, which the cast truncates into range.
            r = (byte)(0.299 * rr + 0.587 * gg +
                        0.114 * bb);
            g = (byte)(-0.168736 * rr - 0.331264 * gg +
                        0.5 * bb + 128);
            b = (byte)(0.5 * rr -
                        0.4186876 * gg - 0.08131241 * bb + 128);
        }
    }
}
