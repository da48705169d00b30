/*
 * Reads a CMap stream token by token and builds a c_iu from it. Parse keeps gathering operands
 * with ReadOperands up to a c_ee.a token, then passes the reader's current result to
 * ExecuteOperator. ExecuteOperator acts only on the seven begin section operators, reading that
 * many entries straight from the shared reader. Those entries add codespace ranges, code-to-text
 * mappings, CID mappings and notdef mappings to the cmap that Parse created. Once the loop stops
 * at a c_ee.m token, any UseCMap stream is parsed by a fresh parser and attached.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ComponentPro.Documents.Annotations;

namespace ComponentPro.Documents.FormatProviders
{
    internal class CMapParser
    {
        private readonly c_vw cmapStream;
        private readonly c_ip contentManager;
        private readonly c_wr reader;
        /// <summary>
        /// Parse creates this anew on each call, and every Read and Add helper writes into it, so
        /// those helpers work only while Parse runs.
        /// </summary>
        private c_iu cmap;

        public CMapParser(c_ip contentManager, c_vw cmapStream)
        {
            this.contentManager = contentManager;
            this.cmapStream = cmapStream;
            // The content manager is stored first because the reader is built through the
            // ContentManager property from the stream's Reference.
            this.reader = new c_wr(this.ContentManager.c_580935f7(this.cmapStream.Reference));
        }

        #region Members

        /// <summary>
        /// Gets the reader
        /// </summary>
        public c_wr Reader
        {
            get { return this.reader; }
        }

        /// <summary>
        /// Gets the content manager
        /// </summary>
        public c_ip ContentManager
        {
            get { return this.contentManager; }
        }

        #endregion

        #region Methods

        public c_iu Parse()
        {
            this.cmap = new c_iu();
            while (true)
            {
                object[] commandParams = this.ReadOperands(c_ee.a);
                // A c_ee.m token type ends the loop, so ExecuteOperator runs only for operators
                // reached before it.
                if (this.Reader.TokenType == c_ee.m)
                {
                    break;
                }
                this.ExecuteOperator(this.Reader.Result, commandParams);
            }
            // The referenced CMap is parsed after this one, by its own parser and reader. Its
            // result is kept as UseCMap rather than merged into this cmap.
            if (this.cmapStream.UseCMap != null)
            {
                CMapParser parser = new CMapParser(this.ContentManager, this.cmapStream.UseCMap);
                this.cmap.UseCMap = parser.Parse();
            }
            return this.cmap;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Collects value tokens up to the terminator and returns them in reading order, or null
        /// when there were none. Tokens of any other type are skipped, and a c_ee.m token returns
        /// an empty array at once. Arrays and dictionaries recurse with their own terminators, so
        /// nesting follows the token stream.
        /// </summary>
        private object[] ReadOperands(c_ee terminator)
        {
            var stack = new Stack<object>();
            while (true)
            {
                var num = this.Reader.c_cc99fcb5();
                if (num == terminator)
                {
                    break;
                }
                switch (num)
                {
                    case c_ee.e:
                        stack.Push(this.ReadArray());
                        continue;
                    case c_ee.j:
                        stack.Push(this.ReadBoolean());
                        continue;
                    case c_ee.c:
                        stack.Push(this.ReadReal());
                        continue;
                    case c_ee.k:
                        stack.Push(this.ReadDictionary());
                        continue;
                    case c_ee.i:
                        stack.Push(this.ReadHexString());
                        continue;
                    case c_ee.b:
                        stack.Push(this.ReadInteger());
                        continue;
                    case c_ee.d:
                        stack.Push(this.ReadName());
                        continue;
                    case c_ee.l:
                        stack.Push(null);
                        continue;
                    case c_ee.m:
                        return new object[0];
                }
            }
            if (stack.Count == 0)
            {
                return null;
            }
            // The stack pops the newest value first, so filling from the highest index down
            // restores reading order. Pushes of 1, 2 and 3 put 3 at index 2, then 2, then 1 at
            // index 0.
            int num2 = stack.Count - 1;
            object[] result = new object[num2 + 1];
            while (num2 >= 0)
            {
                result[num2] = stack.Pop();
                num2--;
            }
            return result;
        }

        /// <summary>
        /// Each entry is two consecutive code tokens, passed to the cmap as a pair. Unlike the
        /// other sections, no token is consumed after the last entry.
        /// </summary>
        private void ReadCodespaceRanges(int count)
        {
            var num = 0;
            while (num < count)
            {
                var codespace1 = this.ReadCode();
                var codespace2 = this.ReadCode();
                this.cmap.c_d772a102(codespace1, codespace2);
                num++;
            }
        }

        private void ReadBfChars(int count)
        {
            var num = 0;
            while (num < count)
            {
                var code = this.ReadCode();
                // A hex string maps to its c_5c670f95 text, and an integer maps to the
                // c_gy.c_3e10b910 text of that number. Any other token type uses up the entry
                // without adding a mapping.
                var tokenType = this.Reader.c_cc99fcb5();
                if (tokenType == c_ee.i)
                {
                    var result = this.ReadHexString();
                    this.cmap.c_c0e66d54(code, result.c_5c670f95());
                }
                else if (tokenType == c_ee.b)
                {
                    this.cmap.c_c0e66d54(code, c_gy.c_3e10b910(this.ReadInteger()).ToString());
                }
                num++;
            }
            // Consumes the token that follows the last entry before control goes back to Parse.
            this.Reader.c_cc99fcb5();
        }

        private void ReadBfRanges(int count)
        {
            var num = 0;
            while (num < count)
            {
                var code1 = this.ReadCode();
                var code2 = this.ReadCode();
                // The destination may be an integer, an array or a hex string, each with its own
                // AddBfRange overload. Any other token type skips the entry.
                c_ee tokenType = this.Reader.c_cc99fcb5();
                switch (tokenType)
                {
                    case c_ee.b:							{
                            var result = this.ReadInteger();
                            this.AddBfRange(code1, code2, result);
                            break;
                        }
                    case c_ee.e:							{
                            var result = this.ReadArray();
                            this.AddBfRange(code1, code2, result);
                            break;
                        }
                    case c_ee.i:							{
                            var result = this.ReadHexString();
                            this.AddBfRange(code1, code2, result);
                            break;
                        }
                }
                num++;
            }
            this.Reader.c_cc99fcb5();
        }

        private void ReadCidChars(int count)
        {
            var num = 0;
            while (num < count)
            {
                var code = this.ReadCode();
                // Only integer destinations are stored; a code followed by any other token type is
                // skipped.
                if (this.Reader.c_cc99fcb5() == c_ee.b)
                {
                    this.cmap.c_ccc4ec94(code, this.ReadInteger());
                }
                num++;
            }
            this.Reader.c_cc99fcb5();
        }

        private void ReadCidRanges(int count)
        {
            var num = 0;
            while (num < count)
            {
                var code1 = this.ReadCode();
                var code2 = this.ReadCode();
                if (this.Reader.c_cc99fcb5() == c_ee.b)
                {
                    this.AddCidRange(code1, code2, this.ReadInteger());
                }
                num++;
            }
            this.Reader.c_cc99fcb5();
        }

        private void ReadNotdefChars(int count)
        {
            var num = 0;
            while (num < count)
            {
                var code = this.ReadCode();
                if (this.Reader.c_cc99fcb5() == c_ee.b)
                {
                    // A single notdef code is stored as a range whose first and last codes are the
                    // same.
                    this.cmap.c_dc7d8b7c(code, code, this.ReadInteger());
                }
                num++;
            }
            this.Reader.c_cc99fcb5();
        }

        private void ReadNotdefRanges(int count)
        {
            var num = 0;
            while (num < count)
            {
                var code1 = this.ReadCode();
                var code2 = this.ReadCode();
                if (this.Reader.c_cc99fcb5() == c_ee.b)
                {
                    this.cmap.c_dc7d8b7c(code1, code2, this.ReadInteger());
                }
                num++;
            }
            this.Reader.c_cc99fcb5();
        }

        /// <summary>
        /// Maps consecutive codes to consecutive CIDs using the &lt; and ++ operators of c_kp. For
        /// codes 10 to 12 with cid 100, code 10 gets 100 and 11 gets 101 in the loop, then 12 gets
        /// 102 from the final call. When firstCode is not below lastCode, only lastCode is mapped,
        /// to cid.
        /// </summary>
        private void AddCidRange(c_kp firstCode, c_kp lastCode, int cid)
        {
            var num = firstCode;
            while (num < lastCode)
            {
                this.cmap.c_ccc4ec94(num, cid);
                num++;
                cid++;
            }
            this.cmap.c_ccc4ec94(lastCode, cid++);
        }

        /// <summary>
        /// Works like AddCidRange but stores text. Codes 10 to 12 with value 65 map to the
        /// c_gy.c_3e10b910 text of 65, 66 and 67.
        /// </summary>
        private void AddBfRange(c_kp firstCode, c_kp lastCode, int value)
        {
            c_kp num = firstCode;
            while (num < lastCode)
            {
                this.cmap.c_c0e66d54(num, c_gy.c_3e10b910(value).ToString());
                num++;
                value++;
            }
            this.cmap.c_c0e66d54(lastCode, c_gy.c_3e10b910(value++).ToString());
        }

        /// <summary>
        /// Every code reads c_5c670f95 from the same c_ih, with c_4c070c15 called on it between
        /// codes, so this call changes the value object passed in.
        /// </summary>
        private void AddBfRange(c_kp firstCode, c_kp lastCode, c_ih value)
        {
            for (var i = firstCode; i < lastCode; i++)
            {
                this.cmap.c_c0e66d54(i, value.c_5c670f95());
                value.c_4c070c15();
            }
            this.cmap.c_c0e66d54(lastCode, value.c_5c670f95());
        }

        /// <summary>
        /// Array entry n goes to the n-th code of the range, so the array needs at least one c_ih
        /// for each code from firstCode to lastCode.
        /// </summary>
        private void AddBfRange(c_kp firstCode, c_kp lastCode, c_ia values)
        {
            var num = 0;
            for (var i = firstCode; i < lastCode; i++)
            {
                var operand = values.c_d94be03d<c_ih>(num++);
                this.cmap.c_c0e66d54(i, operand.c_5c670f95());
            }
            var lastValue = values.c_d94be03d<c_ih>(num++);
            this.cmap.c_c0e66d54(lastCode, lastValue.c_5c670f95());
        }

        private void ExecuteOperator(string op, object[] operands)
        {
            // The section's entry count is the last operand, which must be a boxed int. For "2
            // beginbfchar" the operands are [2], so two entries are read. Operators outside the
            // list return before the count is used.
            var num = operands == null ? 0 : operands.Length;
            var text = op;
            string[] matchs = { "begincodespacerange", "beginbfchar", "beginbfrange", "begincidchar", "begincidrange", "beginnotdefchar", "beginnotdefrange" };
            if (Array.IndexOf(matchs, text) < 0)
            {
                return;
            }
            switch (text)
            {
                case "begincidchar":
                    this.ReadCidChars((int)operands[num - 1]);
                    break;
                case "begincidrange":
                    this.ReadCidRanges((int)operands[num - 1]);
                    break;
                case "begincodespacerange":
                    this.ReadCodespaceRanges((int)operands[num - 1]);
                    break;
                case "beginbfchar":
                    this.ReadBfChars((int)operands[num - 1]);
                    break;
                case "beginbfrange":
                    this.ReadBfRanges((int)operands[num - 1]);
                    break;
                case "beginnotdefchar":
                    this.ReadNotdefChars((int)operands[num - 1]);
                    break;
                case "beginnotdefrange":
                    this.ReadNotdefRanges((int)operands[num - 1]);
                    break;
            }
        }

        private bool ReadBoolean()
        {
            // Only the exact text true yields true.
            return this.Reader.Result == "true";
        }

        private int ReadInteger()
        {
            int result;
            // Text that does not parse yields 0, because TryParse sets its output to 0 on failure.
            Int32.TryParse(this.Reader.Result, out result);
            return result;
        }

        private double ReadReal()
        {
            double result;
            // The invariant culture makes a decimal point read the same way on every machine. Text
            // that does not parse yields 0.
            Double.TryParse(this.Reader.Result, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out result);
            return result;
        }

        private c_ih ReadHexString()
        {
            // Returns null unless the reader's current token is of type c_ee.i.
            if (this.Reader.TokenType == c_ee.i)
            {
                return new c_ih(this.ContentManager, this.Reader.BytesToken);
            }
            return null;
        }

        private c_if ReadName()
        {
            if (this.Reader.TokenType == c_ee.d)
            {
                return new c_if(this.ContentManager, this.Reader.Result);
            }
            return null;
        }

        private c_ia ReadArray()
        {
            if (this.Reader.TokenType == c_ee.e)
            {
                var array = new c_ia(this.ContentManager);
                // The elements come from a nested ReadOperands call that ends at c_ee.f. An empty
                // array passes null to c_19c1ef09.
                var list = this.ReadOperands(c_ee.f);
                array.c_19c1ef09(list);
                return array;
            }
            return null;
        }

        private c_id ReadDictionary()
        {
            if (this.Reader.TokenType == c_ee.k)
            {
                var dictionary = new c_id(this.ContentManager);
                // Uses the same pattern with c_ee.n as the terminator, and the collected items go
                // to c_19c1ef09 as one list.
                var list = this.ReadOperands(c_ee.n);
                dictionary.c_19c1ef09(list);
                return dictionary;
            }
            return null;
        }

        private c_kp ReadCode()
        {
            // Moves ahead one token and wraps that token's raw bytes, whatever its type.
            this.Reader.c_cc99fcb5();
            return new c_kp(this.Reader.BytesToken);
        }

        #endregion
    }
}
