// Stand-in for the rights-management client's interop (ContentProtectionApiLib) and its server:
// the COM stream over memory in which the client hands back protected and clear content.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace ContentProtectionApiLib
{
    internal class MemoryComStream : IStream
    {
        private readonly MemoryStream _stream;

        public MemoryComStream(byte[] content)
        {
            _stream = new MemoryStream();
            _stream.Write(content, 0, content.Length);
            _stream.Position = 0;
        }

        /// <summary>Reads a COM stream from its start to its end.</summary>
        public static byte[] ReadAll(IStream stream)
        {
            stream.Seek(0, 0, IntPtr.Zero);
            MemoryStream content = new MemoryStream();
            byte[] buffer = new byte[81920];
            IntPtr read = Marshal.AllocHGlobal(sizeof(int));
            try
            {
                while (true)
                {
                    stream.Read(buffer, buffer.Length, read);
                    int count = Marshal.ReadInt32(read);
                    if (count <= 0)
                    {
                        return content.ToArray();
                    }
                    content.Write(buffer, 0, count);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(read);
            }
        }

        public void Read(byte[] pv, int cb, IntPtr pcbRead)
        {
            int count = _stream.Read(pv, 0, cb);
            if (pcbRead != IntPtr.Zero) Marshal.WriteInt32(pcbRead, count);
        }

        public void Write(byte[] pv, int cb, IntPtr pcbWritten)
        {
            _stream.Write(pv, 0, cb);
            if (pcbWritten != IntPtr.Zero) Marshal.WriteInt32(pcbWritten, cb);
        }

        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
        {
            long position = _stream.Seek(dlibMove, (SeekOrigin)dwOrigin);
            if (plibNewPosition != IntPtr.Zero) Marshal.WriteInt64(plibNewPosition, position);
        }

        public void SetSize(long libNewSize)
        {
            _stream.SetLength(libNewSize);
        }

        /// <summary>
        /// pcbWritten reports the count read from this stream, not what pstm reports writing.
        /// </summary>
        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
        {
            byte[] buffer = new byte[Math.Min(cb, _stream.Length - _stream.Position)];
            int count = _stream.Read(buffer, 0, buffer.Length);
            pstm.Write(buffer, count, IntPtr.Zero);
            if (pcbRead != IntPtr.Zero) Marshal.WriteInt64(pcbRead, count);
            if (pcbWritten != IntPtr.Zero) Marshal.WriteInt64(pcbWritten, count);
        }

        /// <summary>
        /// Commit, Revert, LockRegion and UnlockRegion have empty bodies here.
        /// </summary>
        public void Commit(int grfCommitFlags)
        {
        }

        public void Revert()
        {
        }

        public void LockRegion(long libOffset, long cb, int dwLockType)
        {
        }

        public void UnlockRegion(long libOffset, long cb, int dwLockType)
        {
        }

        /// <summary>
        /// Only type and size are filled in; grfStatFlag is ignored, and the name and times stay at
        /// their defaults.
        /// </summary>
        public void Stat(out System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, int grfStatFlag)
        {
            pstatstg = new System.Runtime.InteropServices.ComTypes.STATSTG { type = 2, cbSize = _stream.Length };
        }

        public void Clone(out IStream ppstm)
        {
            ppstm = new MemoryComStream(_stream.ToArray());
        }
    }
}
