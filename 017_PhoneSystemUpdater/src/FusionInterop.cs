/*
 * Declares the COM view of the native assembly cache, together with the structure and flag values
 * passed to it. The interface methods follow the native vtable order and use PreserveSig, so each
 * call returns its HRESULT as an int instead of throwing, and callers must test it themselves.
 */
using System;
using System.Runtime.InteropServices;

namespace PhoneSystemUpdater
{
    // The global assembly cache interface of fusion.dll (Windows only) and its flags, as FusionOperarions calls them.

    [ComImport, Guid("e707dcde-d1cd-11d2-bab9-00c04f8eceae"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IAssemblyCache
    {
        /// <summary>
        /// In an IUnknown-based ComImport interface, declaration order fixes the vtable slot each
        /// method calls, so these declarations must not be reordered or removed.
        /// </summary>
        [PreserveSig]
        int UninstallAssembly(int flags, [MarshalAs(UnmanagedType.LPWStr)] string assemblyName, IntPtr refData, out UninstallDisposition disposition);

        [PreserveSig]
        int QueryAssemblyInfo(QueryTypeId flags, [MarshalAs(UnmanagedType.LPWStr)] string assemblyName, ref AssemblyInfo assemblyInfo);

        // Vtable slots between the two calls above and InstallAssembly; not called.
        [PreserveSig]
        int CreateAssemblyCacheItem(int flags, IntPtr reserved, out IntPtr item, [MarshalAs(UnmanagedType.LPWStr)] string assemblyName);

        [PreserveSig]
        int CreateAssemblyScavenger(out IntPtr scavenger);

        [PreserveSig]
        int InstallAssembly(InstallBehaviour flags, [MarshalAs(UnmanagedType.LPWStr)] string manifestFilePath, IntPtr refData);
    }

    /// <summary>
    /// Sequential layout keeps the fields in this order as the native structure; moving one changes
    /// what the native side reads.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct AssemblyInfo
    {
        public uint cbAssemblyInfo;
        public AssemblyInfoFlags assemblyFlags;
        public long assemblySizeInKB;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string currentAssemblyPath;
        public uint currentAssemblyPathSize;
    }

    internal enum QueryTypeId : uint
    {
        Validate = 1,
    }

    internal enum AssemblyInfoFlags : uint
    {
        Installed = 1,
    }

    internal enum UninstallDisposition : uint
    {
        Uninstalled = 1,
    }

    internal enum InstallBehaviour : uint
    {
        Default = 0,
        ForceRefresh = 2,
    }
}
