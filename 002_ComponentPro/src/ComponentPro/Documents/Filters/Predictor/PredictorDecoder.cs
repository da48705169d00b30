/*
 * Reverses PDF predictor filtering on bytes that are already inflated. Decode reads Predictor,
 * Colors, BitsPerComponent and Columns, with defaults of 1, 1, 8 and 1, and then picks a path by
 * predictor. A value of 1 returns the input unchanged, 2 runs the TIFF byte differencing in place,
 * and 10 to 15 run the PNG row filters; any other value yields null. The PNG path reads each row's
 * filter type and undoes Sub, Up, Average or Paeth against the previous decoded row, so rows must
 * be handled strictly in order.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ComponentPro.Documents.Filters.Predictor
{
    /// <summary>
    /// Decodes PNG Tiff encoded data
    /// </summary>
    internal static class PredictorDecoder
    {
        /// <summary>
        /// Decodes the data
        /// </summary>
        internal static byte[] Decode(byte[] data, DecodeParameters filterParams)
        {            
            object value;
            int predictor = 1;

            // Each value must be a boxed int; any other boxed type makes the cast throw
            // InvalidCastException.
            if (filterParams.TryGetValue("Predictor", out value))
                predictor = (int)value;

            int colors = 1;
            if (filterParams.TryGetValue("Colors", out value))
                colors = (int)value;

            int bitsPerComponent = 8;
            if (filterParams.TryGetValue("BitsPerComponent", out value))
                bitsPerComponent = (int)value;

            int columns = 1;
            if (filterParams.TryGetValue("Columns", out value))
                columns = (int)value;

            switch (predictor)
            {
                case 1:
                    return data;  //no prediction is used
                case 2:
                    return DecodeTiff(data, colors, columns);
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                    // All PNG predictor values share one path because each row names its own
                    // filter type.
                    return DecodePng(data, columns, colors, bitsPerComponent);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Decodes the Tiff filtered byte array
        /// </summary>
        private static byte[] DecodeTiff(byte[] data, int colors, int columns)
        {
            if (colors < 1 || columns < 1)
                throw new InvalidDataException("Invalid predictor parameters.");

            //number of rows = total bytes in data / number of colums in each row
            long rowLength = (long)columns * colors;
            // The product is computed in long so that a large Columns times Colors cannot
            // overflow. When one row is longer than the whole buffer there is nothing to undo, and
            // the data comes back unchanged.
            if (rowLength > data.Length)
                return data;

            // Trailing bytes that do not fill a whole row stay as they are.
            int numRows = (int)(data.Length / rowLength);
            for (int k = 0; k < numRows; k++)
            {
                // Starts at the second pixel of row k, because the first pixel has no left
                // neighbour. With Columns 4 and Colors 3, row 1 starts at 12 and baseIndex is 3 *
                // (4 + 1) = 15. m then runs from 3 to 11, so bytes 15 to 23 each get the byte
                // three positions earlier added, wrapping at 256.
                int baseIndex = (int)(colors * (k * columns + 1));
                for (int m = colors; m < columns * colors; m++)
                {
                    data[baseIndex] = (byte)(data[baseIndex] + data[baseIndex - colors]);
                    baseIndex++;
                }
            }

            return data;
        }

        /// <summary>
        /// Decodes the Png filered byted array.
        /// </summary>
        private static byte[] DecodePng(byte[] data, int columns, int colors, int bitsPerComponent)
        {
            if (colors < 1 || columns < 1 || bitsPerComponent < 1)
                throw new InvalidDataException("Invalid predictor parameters.");

            List<byte[]> rawData = new List<byte[]>();
            // Bits per row are rounded up to whole bytes. With Columns 5, Colors 3 and
            // BitsPerComponent 8 this gives (120 + 7) / 8 = 15 data bytes, so each row takes 16
            // bytes including its filter type byte.
            long rowBytes = ((long)columns * colors * bitsPerComponent + 7) / 8;
            if (rowBytes >= data.Length)
                return new byte[0];

            int dataLen = (int)rowBytes;

            // This is the number of bytes per whole pixel, and it is at least 1. With 3 colours of
            // 8 bits it is 3, so Sub, Average and Paeth look three bytes back.
            int bppDecode = (int)Math.Ceiling((double)bitsPerComponent * colors / 8);
            
            byte[] prevRow = null;
            byte[] decompressedData = null;

            c_is byteArray = new c_is(data);

            //decompress data row by row
            while (byteArray.Remaining >= dataLen + 1)
            {
                //Each row is preceded with a filter type byte
                int filterType = byteArray.c_858535f1() & 0xff;
                
                // The loop runs only while a filter byte plus a full row remain, so a short
                // trailing fragment is dropped. Each row gets a new array so that prevRow stays
                // intact for the next row.
                decompressedData = new byte[dataLen];

                byteArray.c_19bbef13(decompressedData);
                // Filter types above 4 match no case, and the row is kept as read.
                switch (filterType)
                {
                    case 0:
                        break;
                    case 1:
                        ApplySubFilter(decompressedData, bppDecode);
                        break;
                    case 2:
                        ApplyUpFilter(decompressedData, prevRow);
                        break;
                    case 3:
                        ApplyAverageFilter(decompressedData, prevRow, bppDecode);
                        break;
                    case 4:
                        ApplyPaethFilter(decompressedData, prevRow, bppDecode);
                        break;
                }

                rawData.Add(decompressedData);
                // prevRow holds the decoded row, which Up, Average and Paeth need. For the first
                // row it is null, and those filters treat the row above as zeros.
                prevRow = decompressedData;
            }

            List<byte> result = new List<byte>();
            foreach (byte[] item in rawData)
            {
                result.AddRange(item);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Implements the PNG "Sub" filter.
        /// </summary>
        private static void ApplySubFilter(byte[] decompressedData, int bppDecode)
        {
            // Runs left to right in place, so each byte adds a left neighbour that is already
            // decoded. The first bppDecode bytes have no left neighbour and stay as read.
            for (int i = 0; i < decompressedData.Length; i++)
            {
                int prevSample = i - bppDecode;
                if (prevSample >= 0)
                    decompressedData[i] += decompressedData[prevSample]; //PNG spec suggests modulo operation but I can't see it being necessary
            }
        }

        /// <summary>
        /// Implements the PNG "Up" filter
        /// </summary>
        private static void ApplyUpFilter(byte[] decompressedData, byte[] upRow)
        {
            // On the first row there is no row above, so the bytes stay as read.
            if (upRow == null)
                return;

            for (int i = 0; i < decompressedData.Length; i++)
            {
                decompressedData[i] += upRow[i]; //PNG spec suggests modulo operation but I can't see it being necessary
            }
        }

        /// <summary>
        /// Implements the PNG "Average" filter.
        /// </summary>
        private static void ApplyAverageFilter(byte[] decompressedData, byte[] prevRow, int bppDecode)
        {
            for (int i = 0; i < decompressedData.Length; i++)
            {
                int upByte = 0;
                int prevByte = 0;

                int prevSample = i - bppDecode;
                if (prevSample >= 0)
                    upByte = decompressedData[prevSample] & 0xff;

                if (prevRow != null)
                    prevByte = prevRow[i] & 0xff;

                // Adds the floor of the mean of the byte bppDecode positions back and the byte in
                // the row above, each 0 when absent. The byte sum wraps at 256. For example, 200
                // and 101 give 150.
                decompressedData[i] += (byte)Math.Floor((double)(upByte + prevByte) / 2);
            }
        }

        /// <summary>
        /// Implements the PNG "Paeth" filter.
        /// </summary>
        private static void ApplyPaethFilter(byte[] decompressedData, byte[] prevRow, int bppDecode)
        {
            for (int i = 0; i < decompressedData.Length; i++)
            {
                int upByte = 0;
                int prevByte = 0;
                int upperLeftByte = 0;

                int lowerLeftSampleIndex = i - bppDecode;
                if (lowerLeftSampleIndex >= 0)
                    upByte = decompressedData[lowerLeftSampleIndex] & 0xff;

                if (prevRow != null)
                    prevByte = prevRow[i] & 0xff;

                // The upper-left byte exists only when there is both a left position and a
                // previous row; otherwise it stays 0.
                if (lowerLeftSampleIndex >= 0 && prevRow != null)
                    upperLeftByte = prevRow[lowerLeftSampleIndex] & 0xff;

                decompressedData[i] += (byte)PaethPredictor(upByte, prevByte, upperLeftByte);
            }
        }

        /// <summary>
        /// Calculates the PNG paeth predictor.
        /// </summary>
        private static int PaethPredictor(int a, int b, int c)
        {
            // Returns whichever of a, b and c is closest to a + b - c, preferring a on a tie and
            // then b. For example, a 10, b 20 and c 15 give p 15, pa 5, pb 5 and pc 0, so c is
            // returned.
            int p = a + b - c;
            int pa = Math.Abs(p - a);
            int pb = Math.Abs(p - b);
            int pc = Math.Abs(p - c);

            if (pa <= pb && pa <= pc)
                return a;

            if (pb <= pc)
                return b;

            return c;
        }        
    }
}
