/*
 * COM data-object interface declared so that managed code can read data through a native object.
 * Members must stay in this order, because COM calls them by slot position. Members other than the
 * two data methods take raw pointers.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Directory
{
    [ComImport]
    [Guid("0000010e-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IDataObject
    {
        /// <summary>
        /// PreserveSig returns the HRESULT as an int instead of throwing, so the caller must check
        /// it against S_OK.
        /// </summary>
        [PreserveSig]
        int GetData(ref FORMATETC pFormatEtc, ref STGMEDIUM b);

        /// <summary>
        /// Without PreserveSig, a failing HRESULT here surfaces as an exception.
        /// </summary>
        void GetDataHere(ref FORMATETC pFormatEtc, ref STGMEDIUM b);

        [PreserveSig]
        int QueryGetData(IntPtr a);

        [PreserveSig]
        int GetCanonicalFormatEtc(IntPtr a, IntPtr b);

        [PreserveSig]
        int SetData(IntPtr a, IntPtr b, int c);

        [PreserveSig]
        int EnumFormatEtc(uint a, IntPtr b);

        [PreserveSig]
        int DAdvise(IntPtr a, uint b, IntPtr c, ref uint d);

        [PreserveSig]
        int DUnadvise(uint a);

        [PreserveSig]
        int EnumDAdvise(IntPtr a);
    }
}
