/*
 * Declares Windows interop types and a few plain data types. Windows Firewall profile members are
 * reached through a COM interface and its enums, the default printer is set through winspool, and
 * user32 calls get the desktop window, its device context and its bounds. None of the interop
 * members has a managed body, so every call goes to native or COM code. A device context from
 * GetWindowDC is handed back with ReleaseDC for the same window handle, and GetWindowRect writes
 * its result into a caller-supplied RECT.
 */
namespace NetFwTypeLib {
    /// <summary>
    /// ComImport with this Guid binds the interface to the COM interface of that identifier, and
    /// TypeIdentifier lets this embedded copy be treated as equivalent to the type library's own
    /// definition.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("174A0DDA-E9F9-449D-993B-21AB667CA456")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface INetFwProfile {
        /// <summary>
        /// Each property and its accessors carry the same DispId, which selects the COM member.
        /// InternalCall with the Runtime code type means the runtime supplies the call into the COM
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool FirewallEnabled {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool ExceptionsNotAllowed {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The property has only a getter, and its result is marshalled as a COM interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        INetFwAuthorizedApplications AuthorizedApplications {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
    }
    
    /// <summary>
    /// These numbers are the type library's constant values and are passed to COM as they stand, so
    /// they must not be renumbered.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.NET_FW_SCOPE_")]
    public enum NET_FW_SCOPE_ {
        NET_FW_SCOPE_ALL = 0,
        
        NET_FW_SCOPE_LOCAL_SUBNET = 1,
        
        NET_FW_SCOPE_CUSTOM = 2,
        
        NET_FW_SCOPE_MAX = 3,
    }
    // 요약:
    //     Specifies the IP version.
    [System.Runtime.InteropServices.TypeIdentifierAttribute("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.NET_FW_IP_VERSION_")]
    public enum NET_FW_IP_VERSION_ {
        // 요약:
        //     IP Version 4.
        NET_FW_IP_VERSION_V4 = 0,
        // 요약:
        //     IP Version 6.
        NET_FW_IP_VERSION_V6 = 1,
        // 요약:
        //     IP Version 4 or Version 6.
        NET_FW_IP_VERSION_ANY = 2,
        // 요약:
        //     Only for use in enumerations. No other use.
        NET_FW_IP_VERSION_MAX = 3,
    }
}
namespace Evdevio.Printer {
    
    
    public static class PrinterSetter {
        /// <summary>
        /// SetLastError lets the caller read the Win32 error with Marshal.GetLastWin32Error when
        /// this returns false. CharSet.Auto binds to the Unicode entry point on current Windows.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint="SetDefaultPrinter", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public static extern bool SetDefaultPrinter(string Name) ;
    }
}
namespace Evdevio.Sysapi {
    using Evdevio.Types;
    using System.Runtime.InteropServices;
        
    public static class User32 {
        
        [DllImportAttribute("user32.dll")]
        public static extern System.IntPtr GetDesktopWindow() ;
        
        /// <summary>
        /// The context covers the whole window, including its non-client area, and must be returned
        /// through ReleaseDC.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        public static extern System.IntPtr GetWindowDC(System.IntPtr hWnd) ;
        
        /// <summary>
        /// The window's bounds are written into the ref RECT in screen coordinates.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        public static extern System.IntPtr GetWindowRect(System.IntPtr hWnd, ref RECT rect) ;
        
        [DllImportAttribute("user32.dll")]
        public static extern System.IntPtr ReleaseDC(System.IntPtr hWnd, System.IntPtr hDC) ;
    }
}
namespace Evdevio.Types {
    
    
    /// <summary>
    /// Field order matches the Win32 RECT layout that native calls fill, so it must not change.
    /// Width is right minus left: a window with left 0 and right 1920 is 1920 wide.
    /// </summary>
    public struct RECT {
        
        public int left;
        
        public int top;
        
        public int right;
        
        public int bottom;
    }
    
    public enum NetHostStatus {
        
        Disconnect,
        
        Connect,
    }
    
    public enum DataPcTypes {
        
        MAIN,
        
        SUB,

        /// <summary>
        /// MainDataPc is the same value as MAIN (0), so comparisons treat them as equal and
        /// ToString may return either name.
        /// </summary>
        MainDataPc = MAIN,
    }
    
    public enum NameSourceTypes {
        
        FROM_PROG,
        
        FROM_USER,

        // The name chosen in this program's pharmacist setting.
        PHARMACIST_SETTING = FROM_USER,

        /// <summary>
        /// Both aliases equal FROM_USER (1), so they cannot be told apart at run time.
        /// </summary>
        IN_PROGRAM_SELECT = FROM_USER,
    }
}
namespace Evdevio.Util {
    using System;
    
    
    /// <summary>
    /// A default instance has isHangul and chars set to null and originalChar set to '\0', so
    /// readers must check before use.
    /// </summary>
    public struct HANGUL_INFO {
        
        public string isHangul;
        
        public char originalChar;
        
        public char[] chars;
    }
}
