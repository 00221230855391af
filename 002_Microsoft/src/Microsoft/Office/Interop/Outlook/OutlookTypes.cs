/*
 * Declares the part of Outlook's object model that this add-in uses as embedded interop types.
 * TypeIdentifier makes each type equivalent to Outlook's own type with the same GUID, or with the
 * same scope and name, so no separate interop assembly has to ship. DispId and MarshalAs fix each
 * member's COM dispatch ID and how strings, objects and interfaces cross the boundary.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Outlook collection of items linked to another item; StoreCallInformation uses Add to tie a
    /// journal entry to its contact.
    /// </summary>
    [Guid("0006308A-0000-0000-C000-000000000046"), ComImport, DefaultMember("Item"), TypeIdentifier]
    public interface Links : IEnumerable
    {
        [DispId(95)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Microsoft.Office.Interop.Outlook.Link Add([MarshalAs(UnmanagedType.IDispatch), In] object Item);
    }

    /// <summary>
    /// The folder members that the lookups rely on: EntryID with StoreID locates a folder directly,
    /// FullFolderPath locates it by path, DefaultItemType picks out contact folders, and Folders
    /// and Items give the subfolders and contents.
    /// </summary>
    [Guid("00063006-0000-0000-C000-000000000046"), ComImport, TypeIdentifier]
    public interface MAPIFolder
    {
        Microsoft.Office.Interop.Outlook.OlItemType DefaultItemType
        {
            [DispId(0x3106)]
            get;
        }

        string EntryID
        {
            [DispId(0xf01e)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        Microsoft.Office.Interop.Outlook.Folders Folders
        {
            [DispId(0x2103)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        Microsoft.Office.Interop.Outlook.Items Items
        {
            [DispId(0x3100)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        string StoreID
        {
            [DispId(0x3108)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        string FullFolderPath
        {
            [DispId(0xfa91)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }

    /// <summary>
    /// Save behaviour when an item is closed; HideContactRecord passes olPromptForSave.
    /// </summary>
    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlInspectorClose")]
    public enum OlInspectorClose : int
    {
        olSave = 0,
        olDiscard = 1,
        olPromptForSave = 2,
    }

    /// <summary>
    /// Values cross COM as plain ints and must equal Outlook's own numbering, which skips 8 to 10;
    /// the lookups use olContactItem and olJournalItem.
    /// </summary>
    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlItemType")]
    public enum OlItemType : int
    {
        olMailItem = 0,
        olAppointmentItem = 1,
        olContactItem = 2,
        olTaskItem = 3,
        olJournalItem = 4,
        olNoteItem = 5,
        olPostItem = 6,
        olDistributionListItem = 7,
        olMobileItemSMS = 11,
        olMobileItemMMS = 12,
    }

    [ComImport, Guid("00063087-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Selection : IEnumerable
    {
        int Count
        {
            [DispId(80)]
            get;
        }

        /// <summary>
        /// DispId 0 marks the default member, so this indexer is the collection's default item; the
        /// index travels as a VARIANT.
        /// </summary>
        object this[[MarshalAs(UnmanagedType.Struct), In] object Index]
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
    
    
    /// <summary>
    /// Event handler signatures; their scope and name let them stand in for Outlook's own delegate
    /// types.
    /// </summary>
    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.ApplicationEvents_11_QuitEventHandler")]
    public delegate void ApplicationEvents_11_QuitEventHandler();

    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.ExplorerEvents_10_SelectionChangeEventHandler")]
    public delegate void ExplorerEvents_10_SelectionChangeEventHandler();

    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.ExplorerEvents_CloseEventHandler")]
    public delegate void ExplorerEvents_CloseEventHandler();

    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.ExplorersEvents_NewExplorerEventHandler")]
    public delegate void ExplorersEvents_NewExplorerEventHandler([In, MarshalAs(UnmanagedType.Interface)] Explorer Explorer);

    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.InspectorEvents_CloseEventHandler")]
    public delegate void InspectorEvents_CloseEventHandler();

    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.InspectorsEvents_NewInspectorEventHandler")]
    public delegate void InspectorsEvents_NewInspectorEventHandler([MarshalAs(UnmanagedType.Interface), In] Inspector Inspector);

}
