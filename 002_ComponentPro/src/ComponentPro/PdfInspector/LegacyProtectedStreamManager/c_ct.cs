/*
 * Holds one outline point: a position, its flag byte and an instruction byte, with the on-curve
 * state taken from bit 0 of the flags.
 */
using System;
using ComponentPro.Drawing;

namespace ComponentPro.PdfInspector.LegacyProtectedStreamManager
{
    /// <summary>
    /// TrueType coordinates.
    /// </summary>
    internal class c_ct
    {
        private ComponentPro.Drawing.Point point;
        private byte flags;
        private byte instruction;

        /// <summary>
        /// This constructor leaves Point at its default value and Instruction at 0 until they are
        /// set.
        /// </summary>
        public c_ct(byte flags)
        {
            Flags = flags;
        }

        public c_ct(double x, double y, byte flags) : this(flags)
        {
            Point = new Point(x, y);
        }

        public ComponentPro.Drawing.Point Point
        {
            get { return point; }
            set { point = value; }
        }

        public byte Flags
        {
            get { return flags; }
            set { flags = value;  }
        }

        public byte Instruction
        {
            get { return instruction; }
            set { instruction = value; }
        }

        /// <summary>
        /// For example, flags 0x01 and 0x33 both give true, and 0x32 gives false.
        /// </summary>
        public bool IsOnCurve
        {
            get { return ((Flags & 0x01) != 0); }
        }
    }
}
