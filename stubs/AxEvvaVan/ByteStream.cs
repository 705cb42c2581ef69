// Plain stand-in for the ActiveX PDF viewer control's wrapper (AxEvvaVan): the COM stream over a
// copy of the document that SaveToStream hands back.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace AxEvvaVan
{
    internal class ByteStream : IStream
    {
        private readonly MemoryStream _stream;

        public ByteStream(byte[] content)
        {
            _stream = new MemoryStream((byte[])content.Clone(), false);
        }

        public void Read(byte[] pv, int cb, IntPtr pcbRead)
        {
            int count = _stream.Read(pv, 0, cb);
            if (pcbRead != IntPtr.Zero) Marshal.WriteInt32(pcbRead, count);
        }

        /// <summary>
        /// Write and SetSize both throw NotSupportedException, so this stream only hands out the
        /// copy taken in the constructor.
        /// </summary>
        public void Write(byte[] pv, int cb, IntPtr pcbWritten)
        {
            throw new NotSupportedException();
        }

        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
        {
            long position = _stream.Seek(dlibMove, (SeekOrigin)dwOrigin);
            if (plibNewPosition != IntPtr.Zero) Marshal.WriteInt64(plibNewPosition, position);
        }

        public void SetSize(long libNewSize)
        {
            throw new NotSupportedException();
        }

        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
        {
            byte[] buffer = new byte[Math.Min(cb, _stream.Length - _stream.Position)];
            int count = _stream.Read(buffer, 0, buffer.Length);
            pstm.Write(buffer, count, IntPtr.Zero);
            if (pcbRead != IntPtr.Zero) Marshal.WriteInt64(pcbRead, count);
            if (pcbWritten != IntPtr.Zero) Marshal.WriteInt64(pcbWritten, count);
        }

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
        /// Only type and size are filled in; grfStatFlag is ignored, and the name, times and every
        /// other field stay at their defaults.
        /// </summary>
        public void Stat(out System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, int grfStatFlag)
        {
            pstatstg = new System.Runtime.InteropServices.ComTypes.STATSTG { type = 2, cbSize = _stream.Length };
        }

        public void Clone(out IStream ppstm)
        {
            ppstm = new ByteStream(_stream.ToArray());
        }
    }
}
