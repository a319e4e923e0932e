/*
 * Declares more entry points of USB5601_64.DLL, along with the integer codes some of them take.
 * Device calls on an hDevice handle cover lookup, reset to defaults, physical index, version,
 * serial number and user PID. File calls work on their own handle from USB5601_FILE_Create, and
 * the auxiliary calls give delay, timing and console helpers. Nothing here opens or closes a
 * device; the handle comes from USB5601.USB5601_DEV_Create.
 */
using System;
using System.Runtime.InteropServices;

namespace Sys
{
    public class USB5601RSV
    {  
        // For USB5601_AUX_GetCPUTime Function use 
        public const int USB5601_UNIT_TYPE_NS = 0;     // nSec
        /// <summary>
        /// Codes 0 to 7 go in nUnitType of USB5601_AUX_GetCPUTime, running from nanoseconds up to
        /// days, with 7 asking for automatic selection.
        /// </summary>
        public const int USB5601_UNIT_TYPE_US = 1;     // uSec
        public const int USB5601_UNIT_TYPE_MS = 2;     // ms
        public const int USB5601_UNIT_TYPE_S = 3;      // Sec
        public const int USB5601_UNIT_TYPE_M = 4;      // Min
        public const int USB5601_UNIT_TYPE_H = 5;      // Hour
        public const int USB5601_UNIT_TYPE_D = 6;      // Day
        public const int USB5601_UNIT_TYPE_AUTO = 7;   // Auot Recognition

        // For USB5601_FILE_Create Function use 
        public const int   USB5601_FILE_OPTMODE_CREATE_NEW        = 1;
        /// <summary>
        /// Values for nOptMode of USB5601_FILE_Create; they start at 1, so 0 is not one of the
        /// defined modes.
        /// </summary>
        public const int   USB5601_FILE_OPTMODE_CREATE_ALWAYS     = 2;
        public const int   USB5601_FILE_OPTMODE_OPEN_EXISTING     = 3;
        public const int   USB5601_FILE_OPTMODE_OPEN_ALWAYS       = 4;
        
        // For USB5601_FILE_SetOffset Function use 
        public const int   USB5601_FILE_BASEMODE_BEGIN    = 0; // Begin of File
        /// <summary>
        /// Values for nBaseMode of USB5601_FILE_SetOffset, choosing the point from which
        /// nOffsetBytes is counted.
        /// </summary>
        public const int   USB5601_FILE_BASEMODE_CURRENT  = 1; // Current Pos of File
        public const int   USB5601_FILE_BASEMODE_END      = 2; // End of File

        //---------------------------Device Global Function---------------------------------------
        [DllImport("USB5601_64.DLL")]
        public static extern Int32   USB5601_DEV_Find(Int32[]  bLgcIdxList, Int32[] bPhysIdxList, Int32[] bUsedList, 
                                                      UInt32 nDemandCnt, ref UInt32  pFoundCnt);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32   USB5601_DEV_SetDefault(IntPtr hDevice, Int32 bResetDev);

        /// <summary>
        /// pPhysIdx is passed by reference, so the native side receives the address of the caller's
        /// variable; Program sets it before the call and prints it afterwards.
        /// </summary>
        [DllImport("USB5601_64.DLL")]
        public static extern Int32   USB5601_DEV_GetPhysIdx(IntPtr hDevice, ref UInt32  pPhysIdx);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32   USB5601_DEV_SetPhysIdx(IntPtr hDevice, UInt32 nPhysIdx);

        [DllImport("USB5601_64.DLL")]
        public static extern Int32   USB5601_DEV_GetVersion(IntPtr hDevice, ref UInt32 pDllVer, ref UInt32 pDriverVer, ref UInt32 pFirmwareVer);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32   USB5601_DEV_GetSerialNum(IntPtr hDevice, ref UInt32 pSerialNum);

        /// <summary>
        /// Only a pointer to the byte array is passed, with no length, so the caller must size the
        /// buffer for whatever the library reads or writes.
        /// </summary>
        [DllImport("USB5601_64.DLL")]
        public static extern Int32   USB5601_DEV_GetUserPID(IntPtr hDevice, byte[] pUserPID);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32   USB5601_DEV_SetUserPID(IntPtr hDevice, byte[] nUserPID);

        //---------------------------File R/W Function---------------------------------------
        [DllImport("USB5601_64.DLL")]
        public static extern  IntPtr  USB5601_FILE_Create(string strFileName, Int32 nOptMode);
        /// <summary>
        /// pDataBuffer is unmanaged memory owned by the caller, and nSizeBytes tells the call how
        /// many bytes of it to use.
        /// </summary>
        [DllImport("USB5601_64.DLL")]
        public static extern UInt32   USB5601_FILE_Read(IntPtr hFile, IntPtr pDataBuffer, UInt32 nSizeBytes);
        [DllImport("USB5601_64.DLL")]
        public static extern UInt32   USB5601_FILE_Write(IntPtr hFile, IntPtr pDataBuffer, UInt32 nSizeBytes);
        [DllImport("USB5601_64.DLL")]
        public static extern UInt64   USB5601_FILE_GetLength(IntPtr hFile);
        /// <summary>
        /// nOffsetBytes is signed, so with BASEMODE_CURRENT or BASEMODE_END an offset can point
        /// backwards.
        /// </summary>
        [DllImport("USB5601_64.DLL")]
        public static extern Int32    USB5601_FILE_SetOffset(IntPtr hFile, Int64 nOffsetBytes, Int32 nBaseMode);
        [DllImport("USB5601_64.DLL")]
        public static extern UInt64   USB5601_FILE_GetDiskFreeBytes(string strDiskName);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32    USB5601_FILE_Release(IntPtr hFile);

        //---------------------------Auxiliary Function--------------------------------------
        [DllImport("USB5601_64.DLL")]
        public static extern Int32    USB5601_AUX_kbhit();
        [DllImport("USB5601_64.DLL")]
        public static extern Char   USB5601_AUX_getch();
        [DllImport("USB5601_64.DLL")]
        public static extern Int32    USB5601_AUX_DelayTime(UInt32 nMicrosecond);
        /// <summary>
        /// strUnitType is a ref to one Char, so the native side gets the address of a single
        /// character rather than a string buffer.
        /// </summary>
        [DllImport("USB5601_64.DLL")]
        public static extern Double   USB5601_AUX_GetCPUTime(Int32 nUnitType, ref Int32 pRetUnitType, ref Char strUnitType);
    }
}
