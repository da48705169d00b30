/*
 * Decrypts font data through c_ci when c_dv.c_491ce3b5 accepts the first byte, and otherwise
 * returns the buffer unchanged; an empty array throws.
 */
namespace ComponentPro.PdfInspector.LegacyProtectedStreamManager
{
    internal class c_uq : c_oi
    {
        public c_uq(byte[] buffer) : base(buffer)
        {
        }

        /// <param name="buffer">Uncompressed font binary data.</param>
        public static byte[] c_6cc398fb(byte[] buffer)
        {
            if (c_dv.c_491ce3b5(buffer[0]))
            {
                var s = new c_ci();
                return s.DecryptEmbeddedHexa(buffer);
            }

            return buffer;
        }
    }
}
