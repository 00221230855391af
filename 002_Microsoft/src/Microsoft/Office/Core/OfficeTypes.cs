/*
 * Declares the Office ribbon COM interfaces as embedded interop types, each matched to Office's
 * own type by its GUID. IRibbonExtensibility returns the ribbon markup for a requested ribbon ID.
 * IRibbonUI asks Office to refresh all controls or one named control. IRibbonControl exposes the
 * calling control's ID and context object.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    [ComImport, Guid("000C0395-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface IRibbonControl
    {
        string Id
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        object Context
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }

    [ComImport, TypeIdentifier, Guid("000C0396-0000-0000-C000-000000000046")]
    public interface IRibbonExtensibility
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1)]
        string GetCustomUI([MarshalAs(UnmanagedType.BStr), In] string RibbonID);
    }

    [TypeIdentifier, ComImport, Guid("000C03A7-0000-0000-C000-000000000046")]
    public interface IRibbonUI
    {
        [DispId(1)]
        void Invalidate();

        [DispId(2)]
        void InvalidateControl([MarshalAs(UnmanagedType.BStr), In] string ControlID);
    }
}
