/*
 * Reads, creates and edits single-disk ZIP archives by working with the end-of-central-directory
 * record and the list of central-directory entries held in Headers. Opening finds that record by
 * scanning backwards from the end of the stream, checks that its offsets agree, and can then load
 * every central-directory entry. A package built from a caller's stream keeps that stream in
 * m_zipFileStream. A package built from a file name reopens the file by name for each operation
 * and closes it afterwards. Adding an entry copies data into an entry stream created by
 * c_gn.c_1b2649ef, and removing one shifts the later local data down and rewrites the central
 * directory at the new end.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.IO;
namespace ComponentPro.PdfInspector
{
    /// <summary>
    /// The private constructor forces callers through Create, Open or IsZipFile, each of which
    /// performs its create or open step before m_access is assigned.
    /// </summary>
    internal class ZipPackage : IDisposable
    {
        /// <summary>
        /// Sets both the shared copy buffer size and the chunk size used when searching backwards
        /// for the end-of-central-directory record.
        /// </summary>
        private const int BufferSize = 32768;
        /// <summary>
        /// Fixed part of a ZIP local file header; the variable-length name and extra field follow
        /// it.
        /// </summary>
        private const uint LocalHeaderSize = 30;

        private ZipPackage()
        {
            m_buffer = new byte[BufferSize];
            m_zipFileName = String.Empty;
            m_comment = String.Empty;
            Headers = new List<c_gp>();

            TempFileName = null;
            m_zipFileStream = null;
        }

        public string FileName
        {
            get { return m_zipFileName; }
        }

        /// <summary>
        /// Returns the live Headers list itself, so changes made through it change the package's
        /// directory.
        /// </summary>
        public System.Collections.Generic.IList<c_gp> ZipPackageEntries
        {
            get { return this.Headers; }
        }

        /// <summary>
        /// Count of bytes in front of the archive data, derived in ReadZip; ReadZip rejects any
        /// archive where it is not zero.
        /// </summary>
        private uint m_BytesBeforeZip;
        internal uint BytesBeforeZip
        {
            get { return m_BytesBeforeZip; }
            set { m_BytesBeforeZip = value; }
        }

        /// <summary>
        /// IndexOf, RemoveEntry, DeleteEntry and DeleteEntryData cast this to List&lt;c_gp&gt;, so
        /// any value assigned here must be a List&lt;c_gp&gt;.
        /// </summary>
        internal System.Collections.Generic.IList<c_gp> Headers
        {
            get { return this.m_headers; }
            set { m_headers = value; }
        }

        /// <summary>
        /// Start of the central directory, measured from BytesBeforeZip; WriteCentralDirectory and
        /// ReadEndOfCentralDirectory both set it.
        /// </summary>
        private uint m_centralDirRelativeOffset;
        internal uint Offset
        {
            get { return m_centralDirRelativeOffset; }
            set { m_centralDirRelativeOffset = value; }
        }

        private string m_TempFileName;
        internal string TempFileName
        {
            get { return m_TempFileName; }
            set { m_TempFileName = value; }
        }

        /// <summary>
        /// The package keeps the stream, writes an empty end-of-central-directory record at its
        /// current position, and closes it on Dispose or Close(true).
        /// </summary>
        public static ZipPackage Create(System.IO.Stream stream)
        {
            ZipPackage zf = new ZipPackage();
            zf.CreateFromStream(stream);
            zf.m_access = FileAccess.Write;
            return zf;
        }

        /// <summary>
        /// FileMode.Create truncates any existing file to a new empty archive; the package then
        /// keeps only the name, not an open stream.
        /// </summary>
        public static ZipPackage Create(string fileName)
        {
            ZipPackage zf = new ZipPackage();
            zf.CreateFile(fileName);
            zf.m_access = FileAccess.Write;
            return zf;
        }

        /// <summary>
        /// Only read access is accepted. A file that does not exist is created as an empty archive
        /// by OpenFile, not reported as an error.
        /// </summary>
        public static ZipPackage Open(string fileName, FileAccess access)
        {
            if (access != FileAccess.Read)
            {
                throw new InvalidOperationException("File should be opened with read access.");
            }
            ZipPackage zf = new ZipPackage();
            zf.OpenFile(fileName);
            zf.m_access = access;
            return zf;
        }

        /// <summary>
        /// Throws only when the stream cannot seek and the access asked for is not Read; a seekable
        /// stream is accepted with any access.
        /// </summary>
        [Obsolete("Use the Open(Stream stream) method.", false), EditorBrowsable(EditorBrowsableState.Never)]
        public static ZipPackage Open(System.IO.Stream stream, FileAccess access)
        {
            if (!stream.CanSeek && (access != FileAccess.Read))
            {
                throw new InvalidOperationException("Stream cannot seek.");
            }
            ZipPackage zf = new ZipPackage();
            zf.OpenFromStream(stream);
            zf.m_access = access;
            return zf;
        }

        /// <summary>
        /// Reads the end record and all entries immediately, so a stream that is not a valid
        /// archive makes this throw.
        /// </summary>
        public static ZipPackage Open(System.IO.Stream stream)
        {
            ZipPackage zf = new ZipPackage();
            zf.OpenFromStream(stream);
            zf.m_access = FileAccess.Read;
            return zf;
        }

        /// <summary>
        /// 22 bytes is the smallest possible end-of-central-directory record, so a shorter stream
        /// cannot be an archive. Any exception from a trial open counts as false, and the finally
        /// block restores the caller's stream position either way.
        /// </summary>
        public static bool IsZipFile(System.IO.Stream stream)
        {
            if ((stream == null) || (stream.Length < 22))
            {
                return false;
            }
            bool flag;
            long cur = stream.Position;
            try
            {
                new ZipPackage().OpenFromStream(stream);
                flag = true;
            }
            catch
            {
                flag = false;
            }
            finally
            {
                stream.Position = cur;
            }
            return flag;
        }
        
        /// <summary>
        /// The existence check matters, because OpenFile would otherwise create a new empty archive
        /// for a missing path and report true.
        /// </summary>
        public static bool IsZipFile(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return false;
            }
            try
            {
                new ZipPackage().OpenFile(fileName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The entry name is just the last path segment; for example, a source path ending in a.txt
        /// becomes the entry a.txt, whatever its directory.
        /// </summary>
        public void Add(string fileName)
        {
            string entryName = this.GetEntryName(fileName);
            this.Add(fileName, entryName, c_fo.a);
        }
        public void Add(string fileName, c_fo method)
        {
            string entryName = this.GetEntryName(fileName);
            this.Add(fileName, entryName, method);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("Use the Add(IEnumerable<string> fileNames) method.", false)]
        public void Add(string[] fileNames)
        {
            foreach (string ent in fileNames)
            {
                string entryName = this.GetEntryName(ent);
                this.Add(ent, entryName);
            }
        }
        public void Add(System.Collections.Generic.IEnumerable<string> fileNames)
        {
            foreach (string ent in fileNames)
            {
                string entryName = this.GetEntryName(ent);
                this.Add(ent, entryName, c_fo.a);
            }
        }
        public void Add(System.Collections.Generic.IEnumerable<string> fileNames, c_fo method)
        {
            foreach (string ent in fileNames)
            {
                string entryName = this.GetEntryName(ent);
                this.Add(ent, entryName, method);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("Use the AddStream(Stream stream, string fileNameInZip) method.", false)]
        public void AddStream(string fileNameInZip, System.IO.Stream stream)
        {
            this.AddStream(stream, fileNameInZip, c_gl.a, DateTime.Now, c_fo.a);
        }
        public void AddStream(System.IO.Stream stream, string fileNameInZip)
        {
            this.AddStream(stream, fileNameInZip, c_gl.a, DateTime.Now, c_fo.a);
        }
        public void AddStream(System.IO.Stream stream, string fileNameInZip, c_fo method)
        {
            this.AddStream(stream, fileNameInZip, c_gl.a, DateTime.Now, method);
        }
        public void Add(string fileName, string fileNameInZip)
        {
            this.Add(fileName, fileNameInZip, DateTime.Now, c_fo.a);
        }
        public void Add(string fileName, string fileNameInZip, c_fo method)
        {
            this.Add(fileName, fileNameInZip, DateTime.Now, method);
        }


        /// <summary>
        /// Unlike the overload below, this one always passes c_fo.a to AddFile.
        /// </summary>
        public void Add(string fileName, string fileNameInZip, DateTime modified)
        {
            // Compares the source path with the archive's own name, ignoring case, so the archive
            // is never read into itself; different spellings of the same path are not caught.
            if (String.Compare(fileName, FileName, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.CompareOptions.IgnoreCase) == 0)
            {
                throw new ArgumentException("Can't add a zip file to itself.");
            }
            // Both files and folders are accepted; AddFile repeats this check and handles the two
            // kinds differently.
            bool isFile = File.Exists(fileName);
            bool isFolder = !isFile && Directory.Exists(fileName);
            if (!isFile && !isFolder)
            {
                throw new FileNotFoundException(String.Format("File not found: '{0}'.", fileName));
            }
            this.AddFile(fileName, fileNameInZip, modified, c_fo.a);
        }
        public void Add(string fileName, string fileNameInZip, DateTime modified, c_fo method)
        {
            if (String.Compare(fileName, FileName, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.CompareOptions.IgnoreCase) == 0)
            {
                throw new ArgumentException("Can't add a zip file to itself.");
            }
            bool isFile = File.Exists(fileName);
            bool isFolder = !isFile && Directory.Exists(fileName);
            if (!isFile && !isFolder)
            {
                throw new FileNotFoundException(String.Format("File not found: '{0}'.", fileName));
            }
            this.AddFile(fileName, fileNameInZip, modified, method);
        }

        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("Use the AddStream(Stream stream, string fileNameInZip, ZipCompression method, DateTime dateTime) method.", false)]
        public void AddStream(c_gl method, string fileNameInZip, System.IO.Stream stream, DateTime modified)
        {
            this.AddEntry(method, stream, fileNameInZip, modified, c_fo.a);
        }
        public void AddStream(System.IO.Stream stream, string fileNameInZip, 
            c_gl method, DateTime modified)
        {
            this.AddEntry(method, stream, fileNameInZip, modified, c_fo.a);
        }
        public void AddStream(System.IO.Stream stream, string fileNameInZip, 
            c_gl method, DateTime modified, c_fo methodPDF)
        {
            this.AddEntry(method, stream, fileNameInZip, modified, methodPDF);
        }

        /// <summary>
        /// Ends a session; when updateZipFileHeader is false, a held stream is flushed but left
        /// open.
        /// </summary>
        public void Close(bool updateZipFileHeader)
        {
            // Any non-Read mode resets all directory state and the name. On a freshly constructed
            // package m_access still holds its default of zero, which is not FileAccess.Read, so
            // the factory methods always go through this reset.
            if (m_access != FileAccess.Read)
            {
                m_numberThisDisk = 0;
                m_numberDiskCenDirStarts = 0;
                m_entriesCentralDirThisDisk = 0;
                m_entriesCentralDir = 0;
                m_centralDirSize = 0;
                this.Offset = 0;
                this.BytesBeforeZip = 0;
                m_commentLengthBuffer = 0;
                m_zipFileName = string.Empty;
                m_comment = string.Empty;
                Headers.Clear();
            }
            // Only a held stream is flushed here; file-based packages have none open between
            // operations.
            if (this.m_zipFileStream != null)
            {
                this.m_zipFileStream.Flush();
                if (updateZipFileHeader)
                {
                    this.CloseZipStream();
                }
            }
        }

        /// <summary>
        /// Returns the index of the first entry whose name matches under a case-insensitive
        /// invariant comparison, or -1 when none matches.
        /// </summary>
        public int IndexOf(string entryName)
        {
            List<c_gp> list = Headers as System.Collections.Generic.List<c_gp>;
            for (int i = 0; i < list.Count; i++)
            {
                string curEntryName = list[i].FileNameInZip;
                if (String.Compare(entryName, curEntryName, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.CompareOptions.IgnoreCase) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        public void Remove(c_gp entry)
        {
            this.RemoveEntry(entry);
        }

        
        /// <summary>
        /// Closes the held stream, if any, without writing a central directory.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.CloseZipStream();
            GC.SuppressFinalize(this);
        }



        /// <summary>
        /// The caller must make sure offset plus sig.Length stays within buf;
        /// FindEndOfCentralDirectory does this by starting its scan at length - 4.
        /// </summary>
        internal static bool MatchesSignature(byte[] buf, byte[] sig, int offset)
        {
            for (int i = 0; i < sig.Length; i++)
            {
                if (buf[offset + i] != sig[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Closes only streams opened for a single operation. When the package holds a stream,
        /// GetStream returned that same stream, so it has to stay open.
        /// </summary>
        internal void CloseStream(System.IO.Stream stream)
        {
            if (m_zipFileStream == null && stream != null)
            {
                stream.Close();
            }
        }

        /// <summary>
        /// When no stream is held, this reopens the file by name, and ReadZip reloads the end
        /// record, and the entries as well if readEntries is true.
        /// </summary>
        internal System.IO.Stream GetStream(string fileName, bool readOnly, bool readEntries)
        {
            if (this.m_zipFileStream != null)
            {
                return this.m_zipFileStream;
            }
            return this.OpenFileStream(fileName, readOnly, readEntries);
        }

        /// <summary>
        /// The stream is positioned at the entry's data, just past its local header. For example,
        /// with Offset 0, an 8-byte name and no extra field, the position is 0 + 30 + 8 + 0 = 38.
        /// Any failure is rethrown as a plain exception, with the stream closed if it was opened
        /// here.
        /// </summary>
        internal System.IO.Stream GetEntryStream(c_gp zfe, c_fo methodPDF)
        {
            c_gm result = null;
            System.IO.Stream fs = null;
            try
            {
                bool is3 = false;
                fs = this.GetStream(FileName, true, false, out is3);
                zfe.c_58c3f2e5(fs);
                fs.Position = BytesBeforeZip + zfe.Offset + LocalHeaderSize + zfe.FileNameSize + zfe.ExtraFieldSize;
                result = new c_gm(fs, true, zfe.CompressedSize, (int)zfe.Method, is3);
            }
            catch
            {
                this.CloseStream(fs);
                if (result != null)
                {
                    result.Close();
                }
                throw new System.Exception("Cannot extract entry!");
            }
            // Only when methodPDF is c_fo.b is the reader passed through c_fz.c_f8cabb6 before
            // being returned.
            if (methodPDF != c_fo.b)
            {
                return result;
            }
            return c_fz.c_f8cabb6(result);
        }

        /// <summary>
        /// Needs either a file name or a held stream; any index outside 0 to Count - 1 throws
        /// before the archive is touched.
        /// </summary>
        internal void RemoveAt(int index)
        {
            if ((FileName == null) || (FileName.Length == 0))
            {
                if (m_zipFileStream == null)
                {
                    throw new ArgumentException("Zip file is not open.");
                }
            }
            if ((index < 0) || (index >= Headers.Count))
            {
                throw new IndexOutOfRangeException("Invalid index or entry name.");
            }
            DeleteEntry(index);
        }

        /// <summary>
        /// An entry that is not in the list gives -1, which RemoveAt rejects with
        /// IndexOutOfRangeException.
        /// </summary>
        internal void RemoveEntry(c_gp zfe)
        {
            List<c_gp> list = Headers as System.Collections.Generic.List<c_gp>;
            int index = list.IndexOf(zfe);
            this.RemoveAt(index);
        }

        /// <summary>
        /// Writes every central header and then the end record at the current stream position. For
        /// example, at position 5000 with BytesBeforeZip 0 and two headers of 60 and 70 bytes,
        /// Offset becomes 5000, the size becomes 130 and the end record starts at 5130.
        /// </summary>
        internal void WriteCentralDirectory(System.IO.Stream stream)
        {
            // Both counts are the same because disk spanning is not supported; the ushort cast
            // matches the 16-bit count fields.
            m_entriesCentralDirThisDisk = m_entriesCentralDir = (ushort)Headers.Count;
            this.Offset = (uint)(stream.Position - BytesBeforeZip);
            m_centralDirSize = 0;
            if (m_entriesCentralDir > 0)
            {
                // Write central directory info
                for (int i = 0; i < Headers.Count; i++)
                {
                    // Each entry writes its own central header, and the returned byte count is
                    // added to the directory size stored in the end record.
                    m_centralDirSize += (uint)this.GetEntry(i).c_f09f8fe6(stream);
                }
            }
            // Write end of central directory record
            this.WriteEndOfCentralDirectory(stream);
        }

        /// <summary>
        /// Searches backwards for the last end-of-central-directory signature within 22 + 65535
        /// bytes of the end, the largest record a 16-bit comment length allows, and returns its
        /// absolute position.
        /// </summary>
        private static long FindEndOfCentralDirectory(System.IO.Stream stream)
        {
            long fLength = 22 + ((long)ushort.MaxValue);
            long fileLength = stream.Length;
            if (fLength > fileLength)
            {
                fLength = fileLength;
            }

            long pos = 0;
            long bPos = 0;
            byte[] data = new byte[BufferSize];

            while (pos < fLength)
            {
                // Chunks overlap by 3 bytes because bPos advances by length - 3, so a signature
                // split across a chunk boundary is still found. For a 100000-byte file, the reads
                // cover the last 32768 bytes, then the 32768 bytes ending 32765 from the end, then
                // 27 bytes up to the 65557 limit.
                pos = bPos + BufferSize;
                if (pos > fLength)
                    pos = fLength;

                int length = (int)(pos - bPos);

                // The negative offset from the end puts the chunk's first byte pos bytes before
                // the end of the stream.
                stream.Seek(-pos, System.IO.SeekOrigin.End);

                if (stream.Read(data, 0, length) != length)
                    throw new System.IO.IOException("Error reading data from Zip file (file may be corrupted).");

                // Scanning from the chunk's end downwards returns the signature closest to the end
                // of the file.
                for (int i = length - 4; i >= 0; --i)
                {
                    if (MatchesSignature(data, EndCentralDirSignature, i))
                    {
                        // The chunk starts at fileLength - pos, so adding i gives the absolute
                        // position; with a 100-byte file and a match at i = 78, the result is 78.
                        return ((fileLength - pos) + i);
                    }
                }
                bPos += length - 3;
            }
            throw new Exception("Dir not found!");
        }

        /// <summary>
        /// Path.GetFileName drops the directories, so a path that ends in a separator gives an
        /// empty entry name.
        /// </summary>
        private string GetEntryName(string path)
        {
            string filename = Path.GetFileName(path);
            return filename;
        }

        /// <summary>
        /// Parses the archive before returning, and records fileName as the package's name only
        /// after parsing succeeds.
        /// </summary>
        private System.IO.Stream OpenFileStream(string fileName, bool readOnly, bool readEntries)
        {
            System.IO.Stream result = null;
            // A write-capable open is tried first with no sharing; if it fails, the code falls
            // back to shared read-only access without reporting the failure.
            if (!readOnly)
            {
                try
                {
                    // try to open the file with ReadWrite access in order to make write operations supported.
                    result = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                }
                catch
                {
                }
            }
            if (result == null)
            {
                result = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            // A stream that fails to parse is closed here, so the caller never receives a
            // half-open file.
            try
            {
                this.ReadZip(result, readEntries);
            }
            catch
            {
                result.Close();
                throw;
            }
            m_zipFileName = fileName;
            return result;
        }

        /// <summary>
        /// ownsStream tells the reader created in GetEntryStream whether the stream was opened just
        /// for it or is the package's held stream.
        /// </summary>
        private System.IO.Stream GetStream(string fileName, bool readOnly, bool readEntries, out bool ownsStream)
        {
            if (this.m_zipFileStream != null)
            {
                ownsStream = false;
                return this.m_zipFileStream;
            }
            ownsStream = true;
            return this.OpenFileStream(fileName, readOnly, readEntries);
        }

        /// <summary>
        /// Setting the field to null lets CloseStream treat later streams as opened for a single
        /// operation.
        /// </summary>
        private void CloseZipStream()
        {
            if (m_zipFileStream != null)
            {
                m_zipFileStream.Close();
                m_zipFileStream = null;
            }
        }

        /// <summary>
        /// Produces a new archive holding only an end record: with no entries and an empty comment,
        /// that is 22 bytes.
        /// </summary>
        private void CreateFile(string fileName)
        {
            Close(false);
            // The file is closed again straight away; later operations reopen it by name.
            using (FileStream fse = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
            {
                WriteCentralDirectory(fse); 
            }
            m_zipFileName = fileName;
        }

        /// <summary>
        /// Close(true) runs while no stream is held, so only the state reset applies; the end
        /// record is written before the stream is kept.
        /// </summary>
        private void CreateFromStream(System.IO.Stream stream)
        {
            Close(true);
            WriteCentralDirectory(stream);
            this.m_zipFileStream = stream;
        }
        
        /// <summary>
        /// Validates an existing archive and loads its entries, then closes the file, because no
        /// stream is held.
        /// </summary>
        private void OpenFile(string fileName)
        {
            // the file is new. Just create it.
            if (!File.Exists(fileName))
            {
                CreateFile(fileName);
                return;
            }
            System.IO.Stream stream = null;
            try
            {
                stream = this.GetStream(fileName, true, true);
            }
            finally
            {
                CloseStream(stream);
            }
        }

        private void OpenFromStream(System.IO.Stream stream)
        {
            Close(true);
            ReadZip(stream, true);
            m_zipFileStream = stream;
        }

        /// <summary>
        /// A folder gets an entry whose stream is created and closed with nothing written to it. A
        /// file is opened with FileShare.ReadWrite so other writers do not block the read.
        /// </summary>
        private void AddFile(string fileName, string fileNameInZip, DateTime modified, c_fo method)
        {

            bool isFile = File.Exists(fileName);
            
            if (isFile)
            {
                // open the file and ensure anyone else can write to it at the same time
                using (System.IO.FileStream fs = new System.IO.FileStream(fileName,
                                        System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    this.AddEntry(c_gl.a, fs, fileNameInZip, modified, method);
                }
            }
            else
            {
                bool isFolder = Directory.Exists(fileName);
                
                if (!isFolder)
                {
                    throw new FileNotFoundException(String.Format("File not found: '{0}'.", fileName));
                }
                System.IO.Stream stream = CreateEntryStream(c_gl.a, fileName, fileNameInZip, modified, true, method);
                stream.Close();
            }
        }


        /// <summary>
        /// Copies from the stream's current position to its end into a new entry. Callers must
        /// position the stream themselves except in the c_fo.b case, where the replacement stream
        /// is rewound to 0.
        /// </summary>
        private void AddEntry(c_gl method, System.IO.Stream stream, string fileNameInZip, System.DateTime modified, c_fo methodPDF)
        {
            // The limits follow the ZIP fields: entry counts are 16-bit and sizes are 32-bit.
            if (Headers.Count >= ushort.MaxValue)
            {
                throw new System.Exception("Entries cannot be more than 64 K.");
            }

            if (stream.Length > uint.MaxValue)
            {
                throw new Exception("Entry cannot exceed 4G!");
            }

            if ((FileName == null) || (FileName.Length == 0))
            {
                if (m_zipFileStream == null)
                {
                    throw new ArgumentException("Zip file is not open.");
                }
            }

            // The source path is only passed on to CreateEntryStream. Security and method-access
            // errors while reading it leave it null; any other error is rethrown.
            string fileStreamPath = null;
            FileStream fileStream = stream as FileStream;
            if (fileStream != null)
            {
                try
                {
                    fileStreamPath = fileStream.Name;
                }
                catch (Exception ex)
                {
                    // We don't need to read the real path, so ignore the exception and use null 
                    // if a permission does not allow to read the path name.
                    if ((ex is System.Security.SecurityException) || (ex is System.MethodAccessException))
                    {
                    }
                    else
                    {
                        throw;
                    }
                }
            }

            System.IO.Stream inStream = stream;

            if (methodPDF == c_fo.b)
            {
                inStream = c_ga.c_2280604e(stream);
                inStream.Position = 0;
            }

            // compress or store the entry
            System.IO.Stream destStream = CreateEntryStream(method, fileStreamPath, fileNameInZip, modified, true, methodPDF);
            // The length copied is what remains after the current position; for example, a
            // 5000-byte stream at position 1000 copies 4000 bytes.
            long pos = inStream.Length - inStream.Position;

            CopyStream((uint)pos, destStream, inStream);
            destStream.Close();
        }

        /// <summary>
        /// Copies in chunks of at most 32768 bytes through the shared m_buffer and stops early if a
        /// read returns 0. For example, a count of 70000 copies 32768, 32768 and 4464 bytes.
        /// </summary>
        private void CopyStream(uint count, System.IO.Stream destStream, System.IO.Stream inStream)
        {
            int len = 0;
            int bytes = 0;
            uint bytesLeft = count;
            // Copy file from one stream to another.
            while (bytesLeft > 0)
            {
                len = (int)Math.Min(m_buffer.Length, bytesLeft);

                bytes = inStream.Read(m_buffer, 0, len);
                if (bytes == 0)
                    break;

                // write it
                destStream.Write(m_buffer, 0, bytes);
                bytesLeft -= (uint)bytes;
            }

            destStream.Flush();
        }

        private c_gp GetEntry(int index)
        {
            return Headers[index];
        }

        /// <summary>
        /// The entry stream is handed this package; every caller writes its data and then closes
        /// the stream.
        /// </summary>
        private System.IO.Stream CreateEntryStream(c_gl method, string sourcePath, string fileNameInZip, System.DateTime modified, bool isNew, c_fo methodPDF)
        {
            c_gn zs = c_gn.c_1b2649ef(method, this, sourcePath, fileNameInZip, modified, isNew, methodPDF);
            return zs;
        }
        
        /// <summary>
        /// Parses the end record, checks it against the ZIP layout, and when readEntries is true
        /// replaces Headers with entries read from the central directory.
        /// </summary>
        private System.IO.Stream ReadZip(System.IO.Stream stream, bool readEntries)
        {

            long length = ReadEndOfCentralDirectory(stream);
            // Any disk number other than zero, or a per-disk count that differs from the total,
            // means a spanned archive.
            if ((m_numberThisDisk != 0) || (m_numberDiskCenDirStarts != 0) ||
                (m_entriesCentralDirThisDisk != m_entriesCentralDir))
            {
                throw new NotSupportedException("Disk spanning not supported.");
            }
            // Each central directory header is at least 46 bytes, so three entries need at least
            // 138 bytes.
            if (m_centralDirSize < (m_entriesCentralDir * 46))
            {
                throw new Exception("Corrupted zip file!");
            }
            // For an end record at 1000 with a 200-byte directory at offset 800, this gives 0. Any
            // other value, such as data placed before the archive, is rejected.
            this.BytesBeforeZip = (uint)length - m_centralDirSize - Offset;
            if (BytesBeforeZip != 0)
            {
                throw new Exception("Unrecognized zip file format!");
            }

            if (readEntries)
            {
                Headers.Clear();
                // Seek to the start of the central directory.
                stream.Seek(Offset + BytesBeforeZip, System.IO.SeekOrigin.Begin);
                // Entries are read one after another from the directory start; a read that does
                // not succeed aborts the whole open.
                for (int i = 0; i < m_entriesCentralDir; i++)
                {
                    c_gp zfe = new c_gp(this,c_fo.a);
                    if (!zfe.c_727c3dc6(stream))
                    {
                        throw new Exception("Corrupted zip file!");
                    }
                    Headers.Add(zfe);
                }
            }

            return stream;
        }

        /// <summary>
        /// Reads the end record fields in the order the ZIP format stores them: the two disk
        /// numbers, the two entry counts, the directory size, the directory offset and the comment
        /// length. It returns the record's position.
        /// </summary>
        private long ReadEndOfCentralDirectory(System.IO.Stream stream)
        {

            long pos = FindEndOfCentralDirectory(stream);
            stream.Seek(pos, System.IO.SeekOrigin.Begin);

            // The reader is not disposed, because disposing a BinaryReader also closes the stream
            // it reads from.
            System.IO.BinaryReader csr = new System.IO.BinaryReader(stream);


            byte[] headerSignature = (csr.ReadBytes(EndCentralDirSignature.Length));

            if ((headerSignature.Length != EndCentralDirSignature.Length) ||
                (!MatchesSignature(headerSignature, EndCentralDirSignature, 0)))
            {
                throw new Exception("Not a zip file!");
            }
            m_numberThisDisk = csr.ReadUInt16();
            m_numberDiskCenDirStarts = csr.ReadUInt16();
            m_entriesCentralDirThisDisk = csr.ReadUInt16();
            m_entriesCentralDir = csr.ReadUInt16();
            m_centralDirSize = csr.ReadUInt32();

            this.Offset = csr.ReadUInt32();


            // The comment is decoded as UTF-8, and a short read of the comment counts as
            // corruption.
            m_commentLengthBuffer = csr.ReadInt16();
            System.Text.Encoding e_1 = Encoding.UTF8;
            m_comment = string.Empty;
            if (m_commentLengthBuffer > 0)
            {
                byte[] comment = csr.ReadBytes(m_commentLengthBuffer);

                if (comment.Length != m_commentLengthBuffer)
                {
                    throw new Exception("Corrupted zip file!");
                }
                m_comment = e_1.GetString(comment, 0, comment.Length);
            }
            return pos;
        }


        /// <summary>
        /// Expects the central directory to have been cut off already, so the stream then ends with
        /// the last entry's data. Returns the number of bytes removed, which is 0 when the last
        /// entry is truncated away.
        /// </summary>
        private int DeleteEntryData(System.IO.Stream stream, int index)
        {
            List<c_gp> zipFileEntries = Headers as System.Collections.Generic.List<c_gp>;
            // Removing the last entry only needs a truncation at its local header offset.
            if (index == zipFileEntries.Count - 1)
            {
                // this is the last file - if we just truncate it, everything should be fine
                long localHeaderOff = zipFileEntries[index].Offset + BytesBeforeZip;
                stream.SetLength(localHeaderOff);
                return 0;
            }


            // delete the files by copying the remaining data (that is located between the last deleted file and 
            // first left file) to the beginning of the deleted file.
            long fileStart = zipFileEntries[index].Offset + BytesBeforeZip;
            // The gap to remove runs from this entry's local header to the next one's. The shared
            // buffer is used, so this must not run during CopyStream.
            long nextFileStart = zipFileEntries[index + 1].Offset + BytesBeforeZip;

            long lenToMove = stream.Length - nextFileStart;
            long lenLeft = lenToMove;
            long fileRelOffset = 0;
            int readBytes = 0;

            byte[] buffer = m_buffer;
            // Moves the tail down in chunks. For example, with fileStart 100, nextFileStart 250
            // and a length of 1000, one 750-byte read fills the chunk, and the next read at 1000
            // returns 0, which ends the loop.
            if (lenToMove > buffer.Length)
            {
                // we cannot read more bytes than the buffer size
                lenToMove = buffer.Length;
            }

            do
            {
                stream.Seek(nextFileStart + fileRelOffset, System.IO.SeekOrigin.Begin);
                readBytes = stream.Read(buffer, 0, (int)lenToMove);
                if (readBytes > 0)
                {
                    stream.Seek(fileStart + fileRelOffset, System.IO.SeekOrigin.Begin);
                    stream.Write(buffer, 0, readBytes);
                }
                fileRelOffset += readBytes;
            }
            while (readBytes == lenToMove);

            // Every byte of the tail must have been moved, otherwise the archive is left
            // inconsistent.
            if (lenLeft != fileRelOffset)
            {
                throw new System.IO.IOException("Error writing data to Zip file (file may be corrupted).");
            }

            // calculate the size of the removed file
            uint deletedSize = (uint)(nextFileStart - fileStart);

            // file was deleted, so we have less data in zip file
            stream.SetLength(stream.Length - deletedSize);

            // return the size removed
            return (int)deletedSize;
        }

        /// <summary>
        /// Rebuilds the archive around the deleted entry: cut the directory, close the gap, fix the
        /// offsets of later entries, then write a new directory.
        /// </summary>
        private void DeleteEntry(int index)
        {
            System.IO.Stream s = null;
            try
            {
                // open the stream for write access
                s = this.GetStream(FileName, false, true);
                // cut off the central directory
                s.SetLength(BytesBeforeZip + Offset);

                // This must run after the directory has been truncated, because DeleteEntryData
                // computes the tail to move from the current stream length.
                int deletedSize = DeleteEntryData(s, index);

                // remove entry from the ZipEntries collection
                Headers.RemoveAt(index);

                // decrease the offset of each zipe entry by the size of the deleted entry
                List<c_gp> zipFileEntries = Headers as System.Collections.Generic.List<c_gp>;
                // Only entries after the removed one moved, so only their local header offsets
                // shrink by the deleted size.
                for (int i = index; i < zipFileEntries.Count; i++)
                {
                    c_gp zfe = zipFileEntries[i];
                    zfe.Offset = zfe.Offset - (uint)deletedSize;
                }

                // rewrite the central directory and the end central dir because it changed
                WriteCentralDirectory(s);

            }
            finally
            {
                CloseStream(s);
            }
        }

        /// <summary>
        /// BinaryWriter writes little-endian values in the field order read by
        /// ReadEndOfCentralDirectory, giving 22 bytes plus the comment.
        /// </summary>
        private void WriteEndOfCentralDirectory(System.IO.Stream stream)
        {
            byte[] comment = System.Text.Encoding.UTF8.GetBytes(m_comment);
            // Left undisposed, because disposing the writer would close the archive stream.
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);

            bw.Write(EndCentralDirSignature);
            // write the data
            bw.Write(m_numberThisDisk);
            bw.Write(m_numberDiskCenDirStarts);
            bw.Write(m_entriesCentralDirThisDisk);
            bw.Write(m_entriesCentralDir);
            bw.Write(m_centralDirSize);
            bw.Write(Offset);
            // The written length comes from the encoded comment bytes, not from
            // m_commentLengthBuffer.
            bw.Write((short)(comment.Length));
            bw.Write(comment);
            
        }

        /// <summary>
        /// Central directory entries in archive order; the offsets stored in them are shifted by
        /// DeleteEntry.
        /// </summary>
        private System.Collections.Generic.IList<c_gp> m_headers;

        /// <summary>
        /// Signature that starts the end-of-central-directory record, both when searching for it
        /// and when writing it.
        /// </summary>
        private static byte[] EndCentralDirSignature = new byte[] { 0x50, 0x4b, 0x05, 0x06 };

        /// <summary>
        /// Comment length as read from the end record; writing uses the actual encoded comment
        /// length instead.
        /// </summary>
        private short m_commentLengthBuffer;
        private ushort m_entriesCentralDir;
        private ushort m_entriesCentralDirThisDisk;
        private ushort m_numberDiskCenDirStarts;
        private ushort m_numberThisDisk;
        // Buffer for reading and writing data - space savings
        private byte[] m_buffer;
        private string m_comment;
        uint m_centralDirSize;
        /// <summary>
        /// Set only after a file was parsed or created successfully; the empty string means no
        /// file-based archive.
        /// </summary>
        string m_zipFileName;
        /// <summary>
        /// Set only by stream-based creation and opening; when it is set, GetStream returns it and
        /// CloseStream leaves it open.
        /// </summary>
        System.IO.Stream m_zipFileStream; // the actual zip stream
        /// <summary>
        /// Assigned by each factory after its create or open step; Close resets directory state
        /// unless this is Read.
        /// </summary>
        FileAccess m_access;

    }
}
