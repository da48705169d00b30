/*
 * Handles pixels whose colour channels are stored inverted. c_92d10324 converts YCbCr to RGB and
 * then inverts each channel; c_22cd3337 inverts first and then converts RGB to YCbCr. Alpha passes
 * through unchanged in both.
 */
namespace ComponentPro.PdfInspector.LegacyProtectedStreamManager
{
    internal class c_da
    {
        public static void c_92d10324(ref byte r, ref byte g,
                                     ref byte b, ref byte a)
        {
            byte cr = r;
            byte cg = g;
            byte cb = b;
            byte ca = a;

            c_cz.c_53eb44d4(ref cr, ref cg, ref cb);

            // 255 - cr stays within 0 to 255 because c_53eb44d4 clamps its output.
            r = (byte)(255 - cr);
            g = (byte)(255 - cg);
            b = (byte)(255 - cb);
            a = ca;
        }

        public static void c_22cd3337(ref byte r, ref byte g,
                                     ref byte b, ref byte a)
        {
            byte cr = (byte)(255 - r);
            byte cg = (byte)(255 - g);
            byte cb = (byte)(255 - b);
            byte ca = a;

            c_cz.c_77eda271(ref cr, ref cg, ref cb);

            r = cr;
            g = cg;
            b = cb;
            a = ca;
        }
    }
}
