/*
 * Declares embedded COM interop interfaces for the Windows Firewall API, so no separate interop
 * assembly is needed. A caller reaches the current profile through INetFwMgr.LocalPolicy and
 * INetFwPolicy.CurrentProfile, and INetFwAuthorizedApplications holds INetFwAuthorizedApplication
 * entries that are added with Add or removed by image file name. ComImport with TypeIdentifier and
 * the Guid lets the runtime treat each interface as equivalent to any other declaration with the
 * same GUID, so the GUIDs and DispId values must stay exactly as written.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
    [ComImport, Guid("B5E64FFA-C2C5-444E-A301-FB5E00018050"), TypeIdentifier]
    public interface INetFwAuthorizedApplication
    {
        [DispId(1)]
        string Name
        {
            // Getter and setter share DispId 1 and marshal the name as a COM BSTR string.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        string ProcessImageFileName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(3)]
        NET_FW_IP_VERSION_ IpVersion
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [param: In]
            set;
        }

        [DispId(4)]
        NET_FW_SCOPE_ Scope
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [param: In]
            set;
        }
    }

    [ComImport, Guid("644EFD52-CCF9-486C-97A2-39F352570B30"), TypeIdentifier]
    public interface INetFwAuthorizedApplications : IEnumerable
    {
        /// <summary>
        /// Add takes a whole entry object, while Remove identifies the entry only by its image file
        /// name string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] INetFwAuthorizedApplication app);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Remove([In, MarshalAs(UnmanagedType.BStr)] string imageFileName);

        /// <summary>
        /// DispId -4 is the standard COM enumerator id; the custom marshaler wraps the returned
        /// IEnumVARIANT as a .NET IEnumerator so foreach works over the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    [ComImport, Guid("F7898AF5-CAC4-4632-A2EC-DA06E5111AF2"), TypeIdentifier]
    public interface INetFwMgr
    {
        [DispId(1)]
        INetFwPolicy LocalPolicy
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [ComImport, Guid("D46D2478-9AC9-4008-9DC7-5563CE5536CC"), TypeIdentifier]
    public interface INetFwPolicy
    {
        [DispId(1)]
        INetFwProfile CurrentProfile
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
