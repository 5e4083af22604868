/*
 * Declares the managed COM interop surface for an unmanaged barcode-reading component.
 * IZenmeroBarcodeReader is the method interface; ZenmeroBarcodeReader shares its GUID and, through
 * CoClass, lets C# code write new ZenmeroBarcodeReader() to create a ZenmeroBarcodeReaderClass COM
 * object. The intended flow is ReadBarcodes on a file path, then GetCount, then the index-based
 * getters for each barcode's type, value and bounding edges. The event interfaces declare no
 * members, so no events can be handled.
 */
namespace CyraNo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// An IDispatch-only, hidden source interface; because it declares no members, no callbacks
    /// arrive through it.
    /// </summary>
    [ComImport, Guid("5BD0105C-4E93-460E-9A04-DAEF8E1C8C46"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _IZenmeroBarcodeReaderEvents
    {
    }

    /// <summary>
    /// ComEventInterface ties the event interface to its provider type, which the runtime uses to
    /// hook up handlers; ComVisible(false) keeps it out of COM exports.
    /// </summary>
    [ComVisible(false), ComEventInterface(typeof(_IZenmeroBarcodeReaderEvents), typeof(_IZenmeroBarcodeReaderEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IZenmeroBarcodeReaderEvents_Event
    {
    }

    [ComImport, Guid("49EB7C97-9D6A-43EF-A03D-15FBE5F6DA9E"), CoClass(typeof(ZenmeroBarcodeReaderClass))]
    public interface ZenmeroBarcodeReader : IZenmeroBarcodeReader, _IZenmeroBarcodeReaderEvents_Event
    {
    }

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IZenmeroBarcodeReaderEvents_SinkHelper : _IZenmeroBarcodeReaderEvents
    {
        /// <summary>
        /// Holds the connection-point cookie from Advise, which is needed to Unadvise later; the
        /// constructor starts it at 0, before any connection.
        /// </summary>
        public int m_dwCookie;

        internal _IZenmeroBarcodeReaderEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    /// <summary>
    /// FDual lets the interface be called both through its vtable and through IDispatch.
    /// </summary>
    [ComImport, Guid("49EB7C97-9D6A-43EF-A03D-15FBE5F6DA9E"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IZenmeroBarcodeReader
    {
        /// <summary>
        /// BStr marshalling passes the path as a COM BSTR; DispIds 1 to 8 and 16 are what
        /// late-bound callers use to reach each member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void ReadBarcodes([MarshalAs(UnmanagedType.BStr)] string FilePath);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int GetCount();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetBarcodeType([In] int nIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetBarcodeValue([In] int nIndex);
        /// <summary>
        /// The four edge getters return one coordinate each for the barcode at nIndex; for example,
        /// Left 10 and Right 110 give a width of 100.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        int GetBarcodeLeft(int nIndex);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        int GetBarcodeTop(int nIndex);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        int GetBarcodeRight(int nIndex);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        int GetBarcodeBottom(int nIndex);
        /// <summary>
        /// The DispId is 0x10 (16), not 9, so it does not follow the run of 1 to 8.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void RegMe([MarshalAs(UnmanagedType.BStr)] string LicenseCode);
    }

    /// <summary>
    /// The ComSourceInterfaces string lists event interfaces separated by null characters and ends
    /// with a double null.
    /// </summary>
    [ComImport, Guid("E7DAAFE6-81F3-4DBC-AF7F-44548D85A9D2"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("CyraNo._IZenmeroBarcodeReaderEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    public class ZenmeroBarcodeReaderClass : IZenmeroBarcodeReader, ZenmeroBarcodeReader, _IZenmeroBarcodeReaderEvents_Event
    {
        /// <summary>
        /// Every DispId here must equal the one on the same-named IZenmeroBarcodeReader member.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetBarcodeBottom(int nIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern int GetBarcodeLeft(int nIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetBarcodeType([In] int nIndex);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetBarcodeValue([In] int nIndex);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetBarcodeRight(int nIndex);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetBarcodeTop(int nIndex);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetCount();
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RegMe([MarshalAs(UnmanagedType.BStr)] string LicenseCode);
        /// <summary>
        /// These extern InternalCall methods have no managed body; each call is forwarded to the
        /// underlying COM object.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadBarcodes([MarshalAs(UnmanagedType.BStr)] string FilePath);
    }
}
