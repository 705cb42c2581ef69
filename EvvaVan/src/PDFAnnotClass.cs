/*
 * Declares the wrapper class for the component's annotation object. Because it is a ComImport
 * class, new PDFAnnotClass() asks COM to create the object by the class GUID, and each extern
 * method forwards to the component by its DispId, 0x10 through 0x2c. Most setters return an int,
 * but the two link action setters return nothing. The PDFAnnot coclass interface maps back to this
 * class, so new PDFAnnot() creates the same object.
 */
namespace EvvaVan
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None exposes no generated class interface, so callers reach the object
    /// through IPDFAnnot or PDFAnnot.
    /// </summary>
    [Guid("2285AEA2-E9FD-47C4-A2C0-201AB01909B3"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class PDFAnnotClass : IPDFAnnot, PDFAnnot
    {
        /// <summary>
        /// Declared on the class, this GetType hides object.GetType, so calling annot.GetType() on
        /// a PDFAnnotClass variable returns the component's string. Use ((object)annot).GetType()
        /// to get the .NET type.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetType();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual string GetSubType();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual string GetContents();
        [DispId(0x13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int SetContents([In, MarshalAs(UnmanagedType.BStr)] string Contents);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(20)]
        public extern virtual bool IsPopupOpen();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x15)]
        public extern virtual int SetPopupOpen([In] bool Open);
        [DispId(0x16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual bool HasPopup();
        /// <summary>
        /// The four floats are passed by reference for the component to fill. C# requires ref
        /// arguments to be definitely assigned, so initialize them before the call.
        /// </summary>
        [DispId(0x17), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int GetRect(ref float pLeft, ref float pTop, ref float pRight, ref float pBottom);
        [DispId(0x18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int SetRect([In] float left, [In] float top, [In] float right, [In] float bottom);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x19)]
        public extern virtual int DoAction();
        [DispId(0x1a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual bool HasAction();
        /// <summary>
        /// MarkState has MARKED as 0 and UNMARKED as 1, so a 0 from the component reads as MARKED.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1b)]
        public extern virtual MarkState GetMarkedState();
        [DispId(0x1c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int SetMarkedState(EvvaVan.MarkState state);
        [DispId(0x1d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual ReviewState GetReviewState();
        [DispId(30), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int SetReviewState(ReviewState state);
        /// <summary>
        /// This returns a raw int, although SetMigrationState takes the MigrationState enum;
        /// casting the result maps 0, 1 and 2 to ABORT, NOTCONFIRMED and CONFIRMED.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1f)]
        public extern virtual int GetMigrationState();
        [DispId(0x20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int SetMigrationState(EvvaVan.MigrationState state);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x21)]
        public extern virtual int SetStartingPoint([In] float PointX, [In] float PointY);
        /// <summary>
        /// As with GetRect, both coordinates are ref arguments that must be assigned before the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x22)]
        public extern virtual int GetStartingPoint(ref float PointX, ref float PointY);
        [DispId(0x23), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int SetEndingPoint([In] float PointX, [In] float PointY);
        [DispId(0x24), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int GetEndingPoint(ref float PointX, ref float PointY);
        [DispId(0x25), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int SetMediaPoster([In, MarshalAs(UnmanagedType.BStr)] string ImageFilePath);
        [DispId(0x26), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int SetMultimedia([In, MarshalAs(UnmanagedType.BStr)] string FilePath, [In, MarshalAs(UnmanagedType.BStr)] string ContentType, [In] bool Embed, [In] bool bShowCtrlBar);
        /// <summary>
        /// PointsArray is marshaled as the address of a single int, with PointsCount passed as a
        /// separate value; SetPolygonVertices and SetPencilVertices have the same shape.
        /// </summary>
        [DispId(0x27), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int SetLinkQuadPoints(ref int PointsArray, [In] int PointsCount);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(40)]
        public extern virtual int SetPolygonVertices(ref int PointsArray, [In] int PointsCount);
        [DispId(0x29), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int SetPencilVertices(ref int PointsArray, [In] int PointsCount);
        [DispId(0x2a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int AttachFile([In, MarshalAs(UnmanagedType.BStr)] string FilePath);
        /// <summary>
        /// This returns void, unlike most setters, so the caller gets no result back from it or
        /// from SetLinkURLAction.
        /// </summary>
        [DispId(0x2b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual void SetLinkGoToAction([In] int nPageIndex, [In] float left, [In] float top, [In] float zoom);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x2c)]
        public extern virtual void SetLinkURLAction([In, MarshalAs(UnmanagedType.BStr)] string sURL);
    }
}
