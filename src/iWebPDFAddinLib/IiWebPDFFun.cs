/*
 * Declares the COM interface that MainWindowLoad gets by casting a matching add-in object from the
 * control. Each member maps to a dispatch ID, and calls pass through to the COM object with
 * strings marshalled as BSTR.
 */
namespace iWebPDFAddinLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("F75395CD-F632-442C-A175-2DD907C235B8")]
    [ComImport]
    public interface IiWebPDFFun
    {
        /// <summary>
        /// Signature compares this value with 0 and 1 to decide whether a document is open.
        /// </summary>
        [DispId(4)]
        int isOpen { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }

        [DispId(5)]
        bool ShowMenus { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        int WebOpenLocalFile([In, MarshalAs(UnmanagedType.BStr)] string sFileName);

        /// <summary>
        /// CompleteSignatureTask treats a result of 0 as a failed save.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        int WebSaveLocalFile([In, MarshalAs(UnmanagedType.BStr)] string sFileName);

        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        int EnableTools([In, MarshalAs(UnmanagedType.BStr)] string sTools, [In] int bEnable);

        /// <summary>
        /// The index string is the one later reported back as e.nIndex in the tool-click event.
        /// </summary>
        [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)]
        void AppendTools([MarshalAs(UnmanagedType.BStr)] string strIndex, [MarshalAs(UnmanagedType.BStr)] string Caption, int lIcon);

        [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)]
        void EnableUserTools([MarshalAs(UnmanagedType.BStr)] string strIndex, bool blEnabled);
    }

}
