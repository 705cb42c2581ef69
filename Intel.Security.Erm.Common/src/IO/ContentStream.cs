/*
 * Implements IStream either over a .NET Stream or by forwarding to a wrapped COM IStream. Each
 * constructor sets only one of the two fields, and each IStream method checks _comStream first and
 * otherwise works on _stream. The static WriteToFile copies any IStream to a file in 80 KB chunks,
 * and the instance overload passes this object to it, so it works with either kind of backing.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using STATSTG = System.Runtime.InteropServices.ComTypes.STATSTG;

namespace Intel.Security.Erm.Common.IO
{
    /// <summary>
    /// Adapts a .NET stream to the COM IStream that the rights-management client reads and writes,
    /// and wraps a COM IStream that the client hands back.
    /// </summary>
    public class ContentStream : IContentStream
    {
        /// <summary>
        /// Matches SeekOrigin.Begin, which is 0 in the cast that Seek uses.
        /// </summary>
        private const int STREAM_SEEK_SET = 0;
        private Stream _stream;
        private IStream _comStream;

        public ContentStream(Stream stream)
        {
            _stream = stream;
        }

        public ContentStream(IStream comStream)
        {
            _comStream = comStream;
        }

        /// <summary>
        /// Sharing ReadWrite | Delete lets other handles read, write or delete the file while it is
        /// open.
        /// </summary>
        public ContentStream(string path, FileMode mode, FileAccess access)
            : this(new FileStream(path, mode, access, FileShare.ReadWrite | FileShare.Delete))
        {
        }

        /// <summary>Writes the whole content of a COM stream, from its start, to a file.</summary>
        public static void WriteToFile(string filePath, IStream stream)
        {
            using (FileStream file = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                // Rewinds first, so the whole content is written no matter where the stream's
                // position was.
                stream.Seek(0, STREAM_SEEK_SET, IntPtr.Zero);
                byte[] buffer = new byte[81920];
                // COM Read reports its byte count through a pointer, so four unmanaged bytes
                // receive it and are freed in the finally.
                IntPtr read = Marshal.AllocHGlobal(sizeof(int));
                try
                {
                    while (true)
                    {
                        stream.Read(buffer, buffer.Length, read);
                        int count = Marshal.ReadInt32(read);
                        // A read that returns zero bytes ends the copy.
                        if (count <= 0)
                        {
                            break;
                        }
                        file.Write(buffer, 0, count);
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(read);
                }
            }
        }

        public void WriteToFile(string filePath)
        {
            WriteToFile(filePath, this);
        }

        public virtual void Close()
        {
            // Close disposes only the .NET stream and does nothing to a wrapped COM stream.
            if (_stream != null)
            {
                _stream.Close();
            }
        }

        public void Dispose()
        {
            Close();
        }

        #region IStream

        public void Read(byte[] pv, int cb, IntPtr pcbRead)
        {
            if (_comStream != null)
            {
                _comStream.Read(pv, cb, pcbRead);
                return;
            }
            // The count reported may be smaller than cb, for example at the end of the stream.
            int count = _stream.Read(pv, 0, cb);
            if (pcbRead != IntPtr.Zero) Marshal.WriteInt32(pcbRead, count);
        }

        public void Write(byte[] pv, int cb, IntPtr pcbWritten)
        {
            if (_comStream != null)
            {
                _comStream.Write(pv, cb, pcbWritten);
                return;
            }
            _stream.Write(pv, 0, cb);
            // Reports all cb bytes as written, because Stream.Write either writes everything or
            // throws.
            if (pcbWritten != IntPtr.Zero) Marshal.WriteInt32(pcbWritten, cb);
        }

        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
        {
            if (_comStream != null)
            {
                _comStream.Seek(dlibMove, dwOrigin, plibNewPosition);
                return;
            }
            // dwOrigin values 0, 1 and 2 are cast directly to Begin, Current and End.
            long position = _stream.Seek(dlibMove, (SeekOrigin)dwOrigin);
            if (plibNewPosition != IntPtr.Zero) Marshal.WriteInt64(plibNewPosition, position);
        }

        public void SetSize(long libNewSize)
        {
            if (_comStream != null) _comStream.SetSize(libNewSize);
            else _stream.SetLength(libNewSize);
        }

        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
        {
            if (_comStream != null)
            {
                _comStream.CopyTo(pstm, cb, pcbRead, pcbWritten);
                return;
            }
            // With cb of 100 and 30 bytes left, the buffer is 30 bytes; the copy does one read and
            // one write, with no loop.
            byte[] buffer = new byte[Math.Min(cb, _stream.Length - _stream.Position)];
            int count = _stream.Read(buffer, 0, buffer.Length);
            pstm.Write(buffer, count, IntPtr.Zero);
            if (pcbRead != IntPtr.Zero) Marshal.WriteInt64(pcbRead, count);
            if (pcbWritten != IntPtr.Zero) Marshal.WriteInt64(pcbWritten, count);
        }

        public void Commit(int grfCommitFlags)
        {
            // For a .NET stream, a commit just flushes.
            if (_comStream != null) _comStream.Commit(grfCommitFlags);
            else _stream.Flush();
        }

        public void Revert()
        {
            // Revert, LockRegion and UnlockRegion do nothing for a .NET stream.
            if (_comStream != null) _comStream.Revert();
        }

        public void LockRegion(long libOffset, long cb, int dwLockType)
        {
            if (_comStream != null) _comStream.LockRegion(libOffset, cb, dwLockType);
        }

        public void UnlockRegion(long libOffset, long cb, int dwLockType)
        {
            if (_comStream != null) _comStream.UnlockRegion(libOffset, cb, dwLockType);
        }

        public void Stat(out STATSTG pstatstg, int grfStatFlag)
        {
            if (_comStream != null)
            {
                _comStream.Stat(out pstatstg, grfStatFlag);
                return;
            }
            // Only the type and the size are filled in; every other field keeps its default.
            pstatstg = new STATSTG { type = 2, cbSize = _stream.Length };
        }

        public void Clone(out IStream ppstm)
        {
            if (_comStream != null)
            {
                _comStream.Clone(out ppstm);
                return;
            }
            // Cloning works only for a wrapped COM stream.
            throw new NotSupportedException();
        }

        #endregion
    }
}
