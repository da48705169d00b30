/*
 * Tokenizes a byte stream of PDF commands. c_cc99fcb5 peeks at the next byte, hands off to a
 * reader for names, strings, numbers, keywords or brackets, leaves the token text in Result and
 * returns its c_ee kind. All byte access goes through the overridden read and peek. With
 * encryption, these decrypt each byte through c_eg and queue peeked bytes; without it, they pass
 * through the base reader and turn CR into LF.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace ComponentPro.PdfInspector.LegacyProtectedStreamManager
{
    /// <summary>
    /// Read bytes from a stream of PDF commands.
    /// </summary>
    internal class c_oi : c_q, c_ck
    {
        private readonly c_eg              decryptor;
        /// <summary>
        /// Holds bytes that a peek has already pulled from the base reader and decrypted but that
        /// have not yet been read. It is filled only while encryption is on.
        /// </summary>
        private readonly Queue<byte> lookAheadBytes;
        private          string    result;

        public c_oi(byte[] buffer)
            : base(buffer)
        {
            decryptor = new c_eg();
            lookAheadBytes = new Queue<byte>();
        }

        /// <summary>
        /// Gets the value of the current read operation.
        /// </summary>
        public String Result
        {
            get { return result; }
            set { result = value; }
        }

        /// <summary>
        /// Gets the byte position in the stream.
        /// </summary>
        public override long Position
        {
            // Peeked bytes have already advanced the base position, so subtracting the queue
            // length gives the position of the byte the next read returns.
            get { return base.Position - lookAheadBytes.Count; }
        }

        /// <summary>
        /// Reads the stream for next PDF operator.
        /// </summary>
        /// <returns>Type of the readed operator.</returns>
        public c_ee c_cc99fcb5()
        {
            c_30a262f6();
            if (EndOfFile) 
                return c_ee.g;

            switch ((char)c_8ae6c181(0)) {
                // name
                case '/':
                    return ReadName();
                
                // literal
                case '(':
                    return ReadLiteralString();
                
                // array, procedure
                case '[': case '{':
                    c_19bbef13();
                    return c_ee.e;

                // array, procedure close
                case ']': case '}': {
                        c_19bbef13();
                        return c_ee.f;
                    }

                // hex
                case '<':
                    return ReadHexString();

                // These bytes leave the switch and go on to the number and keyword tests below.
                case '>':
                case '\\':
                case '|':
                    break;
            }

            if (c_dv.c_94d966a2(this))
                return ReadNumber();

            if (c_dv.c_686d04(c_8ae6c181(0))  ||
                     c_8ae6c181(0) == '-' ||
                     c_8ae6c181(0) == '|')
                return ReadKeyword();

            // A byte that no test accepts is consumed so the next call makes progress. It is
            // reported with the same c_ee.g returned at end of file.
            c_19bbef13();
            return c_ee.g;
        }

        internal void c_30a262f6()
        {
            c_ej.c_30a262f6(this);
        }

        internal void c_980869d9()
        {
            c_ej.c_980869d9(this);
        }

        internal void c_53f6845()
        {
            c_ej.c_53f6845(this);
        }

        private c_ee ReadKeyword()
        {
            Result = c_ej.c_8e90b910(this);

            // The order of checks matters: true and false are classed before the c_dw and c_ei
            // lookups, and a word neither lookup accepts comes back as c_ee.g.
            switch (Result) {
                case "true":
                case "false":
                    return c_ee.j;
            }

            if (c_dw.c_a0ff6310(Result))
                return c_ee.h;

            if (c_ei.c_fdbae5db(Result))
                return  c_ee.a;

            return c_ee.g;
        }

        private c_ee ReadName()
        {
            Result = c_ej.c_cdba1c7a(this);
            return c_ee.d;
        }

        private c_ee ReadNumber()
        {
            Result = c_ej.c_cb07b4cc(this);
            // A number without a decimal point, such as -12, gives c_ee.b; one such as 3.5 gives
            // c_ee.c.
            if (Result.IndexOf('.') == -1) {
                return c_ee.b;
            }
            return c_ee.c;
        }

        private c_ee ReadHexString()
        {
            Result = c_ej.c_c451aec8(c_ej.c_6f584969(this));
            return c_ee.i;
        }

        private c_ee ReadLiteralString()
        {
            Result = c_ej.c_c451aec8(c_ej.c_d5b3eec4(this));
            return c_ee.i;
        }

        public override void c_ca2c603()
        {
            if (decryptor.HasEncryption) throw new NotSupportedException();
            base.c_ca2c603();
        }

        public override void c_56f4e565()
        {
            if (decryptor.HasEncryption) throw new NotSupportedException();
            base.c_56f4e565();
        }

        public override void c_8ae6c17e(long offset, SeekOrigin origin)
        {
            // Moving the base reader would strand the decrypted bytes held in the look-ahead
            // queue, so seeking is refused while encryption is on, as are the two operations
            // above.
            if (decryptor.HasEncryption) throw new NotSupportedException();

            base.c_8ae6c17e(offset, origin);
        }

        public override byte c_19bbef13()
        {
            // If there is any encryption, bytes already peeked must be taken from the look-ahead queue.
            if (decryptor.HasEncryption)
            {
                if (lookAheadBytes.Count > 0)
                    return lookAheadBytes.Dequeue();

                return this.decryptor.c_56855106(base.c_19bbef13());
            }

            // Without encryption, CR followed by LF is read as a single LF and a lone CR becomes
            // LF, so both byte sequences yield 10.
            byte b = base.c_19bbef13();
            if (b == 13)
            {
                if (c_8ae6c181(0) == 10)
                    c_19bbef13();
                b = 10;
            }

            return b;
        }

        public override byte c_8ae6c181(int offset = 0)
        {
            byte b = 0;
            if (decryptor.HasEncryption)
            {
                // Example: with two bytes queued, offset 3 becomes 1, the loop decrypts and queues
                // two more bytes, and the last one, four ahead, is returned.
                if (offset < lookAheadBytes.Count)
                    return lookAheadBytes.ElementAt(offset);

                offset -= lookAheadBytes.Count;
                for (int i = 0; i <= offset; i++)
                {
                    b = decryptor.c_56855106(base.c_19bbef13());
                    lookAheadBytes.Enqueue(b);
                }

                return b;
            }

            // The plain peek maps CR to LF but does not fold CR LF, so offsets count both bytes.
            b = base.c_8ae6c181(offset);
            if (b == 13)
                b = 10;

            return b;
        }

        public void c_27d7701b(c_ef f)
        {
            this.decryptor.c_27d7701b(f);
        }

        public void c_a119bdba()
        {
            // The queue is cleared once encryption is off because the plain read and peek paths
            // never consult it, yet Position would still subtract its length.
            decryptor.c_a119bdba();
            if (!decryptor.HasEncryption)
                lookAheadBytes.Clear();
        }
    }
}
