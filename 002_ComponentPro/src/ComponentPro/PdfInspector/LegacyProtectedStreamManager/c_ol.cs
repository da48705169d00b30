/*
 * Decodes one 64-entry coefficient block in the JPEG entropy-coded layout: a DC difference added
 * to the table's LastDCCoefitient and stored at index 0, then run-length coded AC values. DC is
 * decoded first and AC only if DC succeeds, since both read the same stream in order.
 */
namespace ComponentPro.PdfInspector.LegacyProtectedStreamManager
{
    internal class c_ol : c_dc
    {
        public c_ol()
        {
        }

        static int Extend(int n, int additonal)
        {
            // Turns a size-wide magnitude into a signed value. For size 3, n = 2 is below 4, so
            // adding -7 gives -5, while n = 5 stays 5. For size 0, C# masks the shift count -1 to
            // 31, so n is returned unchanged.
            int mask = 1 << (additonal - 1);

            if (n < mask)
            {
                mask = (-1 << additonal) + 1;
                n += mask;
            }

            return n;
        }
        
        static bool DecodeDc(c_oo reader, c_pa dcTable, out int value)
        {
            value = 0;

            int size;
            if (!dcTable.c_d0bd94b1(reader, out size))
                return false;

            if (reader.c_8ae735f1(size, out value))
            {
                value = Extend(value, size);
                return true;
            }

            return false;
        }

        static bool DecodeAc(c_oo reader, c_pa acTable, c_di matrix)
        {
            for (int i = 1; i < 64; i++)
            {
                int key;
                if (!acTable.c_d0bd94b1(reader, out key))
                    return false;

                // The high nibble gives the positions to skip and the low nibble the value size;
                // for example, 0x23 advances i by 2 and reads a 3-wide value. Size 0 with run 15
                // skips 16 positions, and size 0 with any other run ends the block.
                int size = key >> 4;
                key %= 16;

                if (key != 0)
                {
                    i += size;
                    if (i >= 64)
                        return false;

                    if (!reader.c_8ae735f1(key, out size))
                        return false;

                    key = Extend(size, key);
                    matrix[i] = key;
                }
                else if (size == 15)
                {
                    i += 15;
                }
                else break;
            }

            return true;
        }

        public override void c_81e48540(c_dd state)
        {
        }

        public override bool c_50f7674b(c_dd state, c_dl table, out c_di dct)
        {
            dct = new c_di();

            // Decoding DC and AC Range values.
            int n;
            if (DecodeDc(state.Reader, table.DcTable, out n) &&
                DecodeAc(state.Reader, table.AcTable, dct))
            {
                n += table.LastDCCoefitient;
                dct[0] = n;
                return true;
            }

            return false;
        }
    }
}
