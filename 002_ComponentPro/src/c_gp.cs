/*
 * Reads and writes the two ZIP header records for one archive entry: the central directory record
 * and the local file header. c_727c3dc6 parses a central record at the stream's current position,
 * and c_58c3f2e5 seeks to the entry's local header using the stored offset. For writing,
 * c_d9a61ccc and c_ad5a0607 fill in the name, flags, timestamp and attributes, then c_a614262 and
 * c_f09f8fe6 emit the records. Both directions share the private fields below. A comment of "lzma"
 * switches the coder that c_45d45ca9 passes to the owning c_go when entry data is opened.
 */
using System;
using System.IO;
using System.Text;

class c_gp {
        /// <summary>
        /// Each read method compares these four bytes with the start of a record before reading any
        /// field, and returns false on a mismatch.
        /// </summary>
        static byte[] LocalHeaderSignature = {80,75,03,04};
        static byte[] CentralHeaderSignature = {80,75,01,02};

        private c_go zip;
        /// <summary>
        /// The coder starts as c_fo.a. Reading a central record whose comment is "lzma" changes it
        /// to c_fo.b, and c_d9a61ccc writes that comment back whenever the coder is c_fo.b.
        /// </summary>
        internal c_gp(c_go zip, c_fo coder = c_fo.a) {
            this.zip = zip;
            this.coder = coder;
        }

        /// <summary>
        /// Reads fields in their fixed order and leaves the stream just after the comment, so
        /// repeated calls walk the central directory. The fixed part is 4 signature bytes, 2 for
        /// version made by, 26 common bytes, then 2+2+2+4+4, for 46 bytes in total, the same count
        /// c_f09f8fe6 uses.
        /// </summary>
        internal bool c_727c3dc6(Stream zip) {

            Encoding encoder = System.Text.Encoding.UTF8;

            // The reader is not disposed, because disposing a BinaryReader also closes the stream
            // it wraps.
            BinaryReader binaryReader = new BinaryReader(zip);
            byte[] signature = binaryReader.ReadBytes(CentralHeaderSignature.Length);
            if (signature.Length != CentralHeaderSignature.Length || !c_go.c_1b7ac087(signature, CentralHeaderSignature, 0))
                return false; //Central header not found

            this.versionMadeBy = binaryReader.ReadInt16(); //version made by
            this.ReadCommonHeader(binaryReader);
            this.crc32 = binaryReader.ReadInt32(); //crc-32
            this.compressedSize = binaryReader.ReadInt32(); //compressed file size
            this.uncompressedSize = binaryReader.ReadInt32(); //uncompressed file size
            this.fileNameSize = binaryReader.ReadInt16(); //filename length
            this.extraFieldSize = binaryReader.ReadInt16(); //extra field length
            commentSize = binaryReader.ReadInt16(); //file comment length
            this.diskNumberStart = binaryReader.ReadInt16(); //disk number start
            this.internalAttributes = binaryReader.ReadInt16(); //internal file attributes
            this.externalAttributes = binaryReader.ReadInt32(); //external file attributes
            // This offset is relative to the start of the zip data rather than the stream;
            // c_58c3f2e5 adds BytesBeforeZip to it.
            this.offset = (uint)binaryReader.ReadInt32(); //relative offset of local header

            byte[] filenamebytes = binaryReader.ReadBytes(this.fileNameSize);
            if (filenamebytes.Length != this.fileNameSize)
                throw new Exception("Corrupted zip file!");
            // The name bytes are decoded as UTF-8. c_d9a61ccc sets flag bit 11 (2048), which marks
            // UTF-8 names, when it prepares an entry.
            this.fileName = encoder.GetString(filenamebytes,0,filenamebytes.Length);
            // extraField stays null when its length is zero, and the write methods only use it
            // when extraFieldSize is positive.
            this.extraField = null;
            if (this.extraFieldSize > 0) {
                this.extraField = binaryReader.ReadBytes(this.extraFieldSize);
            }

            comment = String.Empty;
            if (commentSize > 0) {
                filenamebytes = binaryReader.ReadBytes(commentSize);
                if (filenamebytes.Length != commentSize)
                    throw new Exception("Corrupted zip file!");
                comment = encoder.GetString(filenamebytes,0,filenamebytes.Length);

                // The match is exact and case-sensitive, so "LZMA" keeps the default coder.
                if (comment == "lzma") {
                    this.coder = c_fo.b;
                }
            }

            return true;
        }

        /// <summary>
        /// Seeks to BytesBeforeZip + offset; for example, 100 prefix bytes plus offset 500 gives
        /// position 600. Only the fixed 30-byte part is read, so the stream is left at the file
        /// name. fileNameSize and extraFieldSize now hold the local header's values, which can
        /// differ from the central ones.
        /// </summary>
        internal bool c_58c3f2e5(Stream zip) {
            zip.Position = this.zip.get_BytesBeforeZip() + this.offset;

            BinaryReader binaryReader = new BinaryReader(zip);
            byte[] signature = binaryReader.ReadBytes(LocalHeaderSignature.Length);
            if (signature.Length != LocalHeaderSignature.Length || !c_go.c_1b7ac087(signature, LocalHeaderSignature, 0))
                return false; //File header not found

            this.ReadCommonHeader(binaryReader);
            int crc32 = binaryReader.ReadInt32();
            int csize = binaryReader.ReadInt32();
            int usize = binaryReader.ReadInt32();
            this.fileNameSize = binaryReader.ReadInt16(); //filename length
            this.extraFieldSize = binaryReader.ReadInt16(); //extra field length

            // When bit 3 is set, the CRC and sizes follow the data in a descriptor, and the local
            // fields are placeholders. The local values replace the central ones only when the bit
            // is clear and all three are nonzero, so an empty file keeps the central values.
            if ((this.bitFlag & 0x0008) == 0) {
                if (crc32 != 0 && csize > 0 && usize > 0) {
                    this.crc32 = crc32;
                    this.compressedSize = csize;
                    this.uncompressedSize = usize;
                }
            }

            return true;
        }




        /// <summary>
        /// The platform's directory separator and its alternate separator both become '/', so on
        /// Windows "dir\a.txt" becomes "dir/a.txt". fileNameSize is a character count at this
        /// point; the write methods replace it with the UTF-8 byte count.
        /// </summary>
        internal string c_d9a61ccc(String filename) {

            filename = filename.Replace(System.IO.Path.DirectorySeparatorChar, (char)'/');
            filename = filename.Replace(System.IO.Path.AltDirectorySeparatorChar, (char)'/');

            this.fileName = filename;
            this.fileNameSize = (short)this.fileName.Length;
            if (this.coder == c_fo.b) {
                comment = "lzma";
            } else {
                comment = String.Empty;
            }

            Encoding encoder = System.Text.Encoding.UTF8;
            this.commentSize = (short)encoder.GetBytes(comment).Length;

            // In the ZIP format, method 8 is Deflate and 0x0014 means version 2.0. Flag 2048 sets
            // bit 11, which marks the name and comment as UTF-8.
            this.method = 8;
            this.versionMadeBy = 0x0014;
            this.versionNeeded =  0x0014;
            this.bitFlag = 2048;

            return filename;
        }

        /// <summary>
        /// File.GetLastWriteTime also accepts a directory, so files and directories share one
        /// branch. A null or missing path gets defaultLastWriteTime and the Archive attribute
        /// instead.
        /// </summary>
        internal void c_ad5a0607(String path, DateTime defaultLastWriteTime) {

            if (path != null && (System.IO.File.Exists(path) || System.IO.Directory.Exists(path))) {
                DateTime lastWriteTime = System.IO.File.GetLastWriteTime(path);

                this.SetLastWriteTime(lastWriteTime);
                System.IO.FileInfo fi = new System.IO.FileInfo(path);

                this.externalAttributes = (int)fi.Attributes;
            } else {
                this.SetLastWriteTime(defaultLastWriteTime);
                this.externalAttributes = (int)System.IO.FileAttributes.Archive;
            }
        }

        /// <summary>
        /// Recomputes the name and comment sizes as UTF-8 byte counts first, because
        /// WriteCommonHeader writes fileNameSize. For example, "é.txt" is 5 characters but 6 bytes,
        /// which gives 46 + 6 = 52 when the extra field and comment are empty.
        /// </summary>
        internal int c_f09f8fe6(Stream zip) {

            //offset 46 = central header size without file name, extra field, comment
            int sizeCentralHeader = 46;

            Encoding encoder = System.Text.Encoding.UTF8;
            byte[] filenamebytes = encoder.GetBytes(this.fileName);
            byte[] commentbytes = encoder.GetBytes(comment);
            this.fileNameSize=(short)filenamebytes.Length;
            this.commentSize = (short)commentbytes.Length;

            // The writer is not disposed, because disposing it would also close zip.
            BinaryWriter binaryWriter = new BinaryWriter(zip);
            binaryWriter.Write(CentralHeaderSignature);
            binaryWriter.Write(this.versionMadeBy);
            this.WriteCommonHeader(binaryWriter);
            binaryWriter.Write(this.commentSize);
            binaryWriter.Write(this.diskNumberStart);
            binaryWriter.Write(this.internalAttributes);
            binaryWriter.Write(this.externalAttributes);
            binaryWriter.Write(this.offset);
            binaryWriter.Write(filenamebytes);
            // extraField must hold exactly extraFieldSize bytes, or the length stored in the
            // header and the bytes that follow will not agree.
            if (this.extraFieldSize > 0) {
                binaryWriter.Write(this.extraField);
            }
            binaryWriter.Write(commentbytes);

            int totalSize = sizeCentralHeader + this.fileNameSize + this.extraFieldSize + this.commentSize;

            return totalSize;
        }

        /// <summary>
        /// Returns 30 plus the UTF-8 name length plus the extra field length. The local record has
        /// no comment, version made by, attributes or offset.
        /// </summary>
        internal int c_a614262(Stream zip) {
            //offset 30 = local header size without file name, comment and extra field
            int sizeLocalHeader = 30;

            Encoding encoder = System.Text.Encoding.UTF8;
            byte[] filenamebytes = encoder.GetBytes(this.fileName);
            this.fileNameSize = (short)filenamebytes.Length;

            BinaryWriter binaryWriter   = new BinaryWriter(zip);
            binaryWriter.Write(LocalHeaderSignature);
            this.WriteCommonHeader(binaryWriter);
            binaryWriter.Write(filenamebytes);
            if (this.extraFieldSize > 0) {
                binaryWriter.Write(this.extraField);
            }

            int totalSize = sizeLocalHeader + this.fileNameSize + this.extraFieldSize;

            return totalSize;
        }

        /// <summary>
        /// Reads the first 10 of the 26 bytes that WriteCommonHeader writes, in the same order;
        /// callers read the CRC and sizes that follow.
        /// </summary>
        private void ReadCommonHeader(BinaryReader binaryReader) {
            this.versionNeeded = binaryReader.ReadInt16(); //version needed to extract
            this.bitFlag = binaryReader.ReadInt16(); //general purpose bit flag

            this.method = binaryReader.ReadInt16(); //compression method

            this.lastModTime = binaryReader.ReadInt16(); //last mod file time
            this.lastModDate = binaryReader.ReadInt16(); //last mod file date
        }

        /// <summary>
        /// Packs the value into MS-DOS fields: day in bits 0-4, month in 5-8, years since 1980 in
        /// 9-15; seconds halved in 0-4, minutes in 5-10, hours in 11-15. For 14:30:46 this gives 23
        /// + 30&lt;&lt;5 + 14&lt;&lt;11 = 23 + 960 + 28672 = 29655. Odd seconds round down, and
        /// years before 1980 become 0.
        /// </summary>
        private void SetLastWriteTime(DateTime value) {
            int year = Math.Max(value.Year - 1980,0);

            this.lastModDate = (short)(value.Day | (value.Month << 5) | (year << 9));
            this.lastModTime = (short)((value.Second >> 1) | (value.Minute << 5) | (value.Hour << 11));
        }

        /// <summary>
        /// Writes the 26 bytes that both records share, from version needed through extra field
        /// length. Together with the 4-byte signature, this is the whole 30-byte fixed local
        /// header.
        /// </summary>
        private void WriteCommonHeader(BinaryWriter binaryWriter) {
            binaryWriter.Write(this.versionNeeded); //version needed
            binaryWriter.Write(this.bitFlag); //bit flag

            binaryWriter.Write(this.method); //compression method

            binaryWriter.Write(this.lastModTime); //last mod file time
            binaryWriter.Write(this.lastModDate); //last mod file date

            binaryWriter.Write(this.crc32); //crc-32
            binaryWriter.Write(this.compressedSize); //compressed size
            binaryWriter.Write(this.uncompressedSize); //uncompressed size
            binaryWriter.Write(this.fileNameSize); //filename size
            binaryWriter.Write(this.extraFieldSize); //extra field size
        }

        /// <summary>
        /// Opens the entry data through the owning c_go, so an entry whose comment was "lzma" is
        /// handled with c_fo.b.
        /// </summary>
        public Stream c_45d45ca9() {
            return this.zip.c_45d45ca9(this, this.coder);
        }

        /// <summary>
        /// Returns the raw external attribute value; when writing, c_ad5a0607 stores
        /// FileInfo.Attributes or Archive there.
        /// </summary>
        public System.IO.FileAttributes Attributes {
            get { return (System.IO.FileAttributes)this.externalAttributes; }
        }
        public int CompressedSize {
            get { return this.CompressedSizeInternal; }
        }
        public String FileNameInZip {
            get { return this.fileName; }
        }
        public int UncompressedSize {
            get { return this.UncompressedSizeInternal; }
        }

        internal int CompressedSizeInternal {
            get { return this.compressedSize; }
            set { this.compressedSize = value; }
        }
        internal int Crc32 {
            get { return this.crc32; }
            set { this.crc32 = value; }
        }

        private byte[] extraField;
        private String comment;
        private short commentSize;
        private short diskNumberStart;
        private short extraFieldSize;
        internal short ExtraFieldSize {
            get { return this.extraFieldSize; }
            set { this.extraFieldSize = value; }
        }
        private String fileName;
        private short fileNameSize;
        internal short FileNameSize {
            get { return this.fileNameSize; }
            set { this.fileNameSize = value; }
        }
        private short bitFlag;
        private short method;
        internal short Method {
            get { return this.method; }
            set { this.method = value; }
        }
        private short versionMadeBy;
        private short versionNeeded;
        private short internalAttributes;
        private int externalAttributes;
        /// <summary>
        /// This is the local header position relative to the zip data, not to the stream; see
        /// c_58c3f2e5.
        /// </summary>
        private uint offset;
        internal uint Offset {
            get { return this.offset; }
            set { this.offset = value; }
        }
        private int compressedSize;
        internal int UncompressedSizeInternal {
            get { return this.uncompressedSize; }
            set { this.uncompressedSize = value; }
        }
        private int uncompressedSize;

        private short lastModDate;
        private short lastModTime;
        private c_fo coder;
        private int crc32;
}
