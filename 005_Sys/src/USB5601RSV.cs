/*
 * Declares P/Invoke entry points into the native USB5601_64.dll, all using stdcall and int status
 * returns where not otherwise typed. USB5601 holds device create and release, analog input tasks
 * and digital I/O. USB5601RSV holds device lookup and identity, a file API with its own handles,
 * and timing helpers. A device IntPtr from USB5601.USB5601_DEV_Create is the first argument to
 * every hDevice call in either class. Program uses it in the order Create, SetUserPID, GetUserPID,
 * Release.
 */
using System;
using System.Runtime.InteropServices;

namespace Sys
{
    public class USB5601RSV
    {
        /// <summary>
        /// Unit codes 0–6 run from nanoseconds to days, and 7 is an extra AUTO code. They are meant
        /// as the nUnitType argument of USB5601_AUX_GetCPUTime.
        /// </summary>
        public const int    USB5601_UNIT_TYPE_NS = 0;
        public const int    USB5601_UNIT_TYPE_US = 1;
        public const int    USB5601_UNIT_TYPE_MS = 2;
        public const int    USB5601_UNIT_TYPE_S = 3;
        public const int    USB5601_UNIT_TYPE_M = 4;
        public const int    USB5601_UNIT_TYPE_H = 5;
        public const int    USB5601_UNIT_TYPE_D = 6;
        public const int    USB5601_UNIT_TYPE_AUTO = 7;

        /// <summary>
        /// Open modes for the nOptMode argument of USB5601_FILE_Create. They start at 1, so 0 is
        /// not one of these codes.
        /// </summary>
        public const int    USB5601_FILE_OPTMODE_CREATE_NEW = 1;
        public const int    USB5601_FILE_OPTMODE_CREATE_ALWAYS = 2;
        public const int    USB5601_FILE_OPTMODE_OPEN_EXISTING = 3;
        public const int    USB5601_FILE_OPTMODE_OPEN_ALWAYS = 4;

        /// <summary>
        /// Origins 0–2 for USB5601_FILE_SetOffset. Its offset is a signed long, so it can be
        /// negative relative to CURRENT or END.
        /// </summary>
        public const int    USB5601_FILE_BASEMODE_BEGIN = 0;
        public const int    USB5601_FILE_BASEMODE_CURRENT = 1;
        public const int    USB5601_FILE_BASEMODE_END = 2;

        /// <summary>
        /// int[] is blittable, so the runtime pins each list and native writes land directly in the
        /// managed arrays. Each array should hold at least nDemandCnt entries, and pFoundCnt comes
        /// back by reference.
        /// </summary>
        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_DEV_Find (
            int[] bLgcIdxList, int[] bPhysIdxList, int[] bUsedList,
            uint nDemandCnt, ref uint pFoundCnt);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_DEV_SetDefault (
            IntPtr hDevice, int bResetDev);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_DEV_GetPhysIdx (
            IntPtr hDevice, ref uint pPhysIdx);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_DEV_SetPhysIdx (
            IntPtr hDevice, uint nPhysIdx);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_DEV_GetVersion (
            IntPtr hDevice, ref uint pDllVer, ref uint pDriverVer, ref uint pFirmwareVer);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_DEV_GetSerialNum (
            IntPtr hDevice, ref uint pSerialNum);

        /// <summary>
        /// The byte[] is pinned rather than copied, which is why Program can read the ID from the
        /// same 16-byte array after the call.
        /// </summary>
        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_DEV_GetUserPID (
            IntPtr hDevice, byte[] pUserPID);

        /// <summary>
        /// The buffer is passed as a raw pointer with no length, so the native side alone decides
        /// how many bytes it reads. Program always sends 16.
        /// </summary>
        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_DEV_SetUserPID (
            IntPtr hDevice, byte[] nUserPID);

        /// <summary>
        /// With no CharSet given, DllImport marshals the name as an ANSI string. The returned
        /// IntPtr is a file handle for the other USB5601_FILE_ calls, and it ends with
        /// USB5601_FILE_Release.
        /// </summary>
        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr USB5601_FILE_Create (
            string strFileName, int nOptMode);

        /// <summary>
        /// The data buffer is a bare pointer, so the caller must supply unmanaged or pinned memory
        /// of at least nSizeBytes, for example from Marshal.AllocHGlobal. The same holds for
        /// USB5601_FILE_Write.
        /// </summary>
        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint USB5601_FILE_Read (
            IntPtr hFile, IntPtr pDataBuffer, uint nSizeBytes);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint USB5601_FILE_Write (
            IntPtr hFile, IntPtr pDataBuffer, uint nSizeBytes);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern ulong USB5601_FILE_GetLength (IntPtr hFile);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_FILE_SetOffset (
            IntPtr hFile, long nOffsetBytes, int nBaseMode);

        /// <summary>
        /// The drive name is marshaled as ANSI like the file name in Create, and the 64-bit ulong
        /// result allows counts above 4 GiB.
        /// </summary>
        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern ulong USB5601_FILE_GetDiskFreeBytes (string strDiskName);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_FILE_Release (IntPtr hFile);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_AUX_kbhit ();

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern char USB5601_AUX_getch ();

        /// <summary>
        /// A uint microsecond count caps one delay at 4,294,967,295 µs, about 71.6 minutes.
        /// </summary>
        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_AUX_DelayTime (uint nMicrosecond);

        /// <summary>
        /// The requested unit goes in by value, while pRetUnitType and strUnitType are passed by
        /// reference and can be written by the native side.
        /// </summary>
        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern double USB5601_AUX_GetCPUTime (
            int nUnitType, ref int pRetUnitType, ref char strUnitType);
    }

    public class USB5601
    {
        /// <summary>
        /// Eight analog channels, which also sizes the fixed arrays below through SizeConst.
        /// </summary>
        public const int USB5601_AI_MAX_CHANNELS            = (8);
        /// <summary>
        /// Port 0 is the input port and port 1 the output port, with 8 lines each. Port arguments
        /// are therefore 0 or 1, and line indexes are 0–7.
        /// </summary>
        public const int USB5601_DIO_MAX_PORTS              = (2);
        public const int USB5601_DIO_PORT_DI                = (0);
        public const int USB5601_DIO_PORT_DO                = (1);
        public const int USB5601_DIO_PORT0_MAX_LINES        = (8);
        public const int USB5601_DIO_PORT1_MAX_LINES        = (8);

        /// <summary>
        /// Codes 0–15 cover voltage spans, current spans and the letter-named ranges J through B.
        /// These are the values stored in USB5601_AI_PARAM.nSampleRange and
        /// USB5601_AI_CH_DATA.nSampleRange.
        /// </summary>
        public const int USB5601_AI_SAMPRANGE_N50_P50mV     = (0);
        public const int USB5601_AI_SAMPRANGE_N100_P100mV   = (1);
        public const int USB5601_AI_SAMPRANGE_N500_P500mV   = (2);
        public const int USB5601_AI_SAMPRANGE_N1_P1V        = (3);
        public const int USB5601_AI_SAMPRANGE_N2p5_P2p5V    = (4);
        public const int USB5601_AI_SAMPRANGE_N5_P5V        = (5);
        public const int USB5601_AI_SAMPRANGE_N10_P10V      = (6);
        public const int USB5601_AI_SAMPRANGE_N20_P20mA     = (7);
        public const int USB5601_AI_SAMPRANGE_P4_P20mA      = (8);
        public const int USB5601_AI_SAMPRANGE_J             = (9);
        public const int USB5601_AI_SAMPRANGE_K             = (10);
        public const int USB5601_AI_SAMPRANGE_T             = (11);
        public const int USB5601_AI_SAMPRANGE_E             = (12);
        public const int USB5601_AI_SAMPRANGE_R             = (13);
        public const int USB5601_AI_SAMPRANGE_S             = (14);
        public const int USB5601_AI_SAMPRANGE_B             = (15);
        /// <summary>
        /// This is a count, not a range: valid codes are 0 to 15.
        /// </summary>
        public const int USB5601_AI_SAMPRANGE_MAXCOUNT      = (16);

        /// <summary>
        /// Every field is 2- or 4-byte aligned with no padding: three uints (12) + two ushorts (4)
        /// + a float (4) + two uints (8) = 28 bytes per channel.
        /// </summary>
        [StructLayout (LayoutKind.Sequential)]
        public struct USB5601_AI_CH_DATA
        {
            public uint                     nChannel;
            public uint                     nProteSts;
            public uint                     nSampleRange;
            public ushort                   wBinaryBuf;
            public ushort                   wReserved0;
            public float                    fAnalogBuf;
            public uint                     nReserved1;
            public uint                     nReserved2;
        }

        /// <summary>
        /// ByValArray lays out 8 × 28 = 224 bytes inline. Allocate CHData with 8 elements before
        /// passing the struct, since marshaling copies exactly SizeConst entries.
        /// </summary>
        [StructLayout (LayoutKind.Sequential)]
        public struct USB5601_AI_DATA
        {
            [MarshalAs (UnmanagedType.ByValArray, SizeConst = USB5601_AI_MAX_CHANNELS)]
            public USB5601_AI_CH_DATA[]     CHData;
        }

        /// <summary>
        /// 4 + 4 + 8 × 4 + 4 + 4 = 48 bytes. The nSampleRange array must also be given 8 elements
        /// before any by-ref call that takes this struct.
        /// </summary>
        [StructLayout (LayoutKind.Sequential)]
        public struct USB5601_AI_PARAM
        {
            public uint                     nFirstChannel;
            public uint                     nSampChanCount;
            [MarshalAs (UnmanagedType.ByValArray, SizeConst = USB5601_AI_MAX_CHANNELS)]
            public uint[]                   nSampleRange;
            public uint                     nReserved0;
            public uint                     nReserved1;
        }

        /// <summary>
        /// All twelve fields are 8 bytes wide, giving 96 bytes. nMaxCode and nMinCode are signed,
        /// while nSampleRange is a 64-bit ulong, unlike the uint fields in USB5601_AI_PARAM.
        /// </summary>
        [StructLayout (LayoutKind.Sequential)]
        public struct USB5601_AI_VOLT_RANGE_INFO
        {
            public ulong                    nSampleRange;
            public ulong                    nReserved0;
            public double                   fMaxVolt;
            public double                   fMinVolt;
            public double                   fAmplitude;
            public double                   fCodeWidth;
            public long                     nMaxCode;
            public long                     nMinCode;
            public ulong                    nReserved1;
            public ulong                    nReserved2;
            public ulong                    nReserved3;
            public ulong                    nReserved4;
        }

        /// <summary>
        /// nDeviceIdx is read as a logical index when bUsePhysIdx is 0, as in Program's call (0,
        /// 0). A failed create returns -1 instead of a usable handle.
        /// </summary>
        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr USB5601_DEV_Create (
            uint nDeviceIdx, int bUsePhysIdx);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint USB5601_DEV_GetCount ();

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_DEV_GetCurrentIdx (
            IntPtr hDevice, ref uint pLgcIdx, ref uint pPhysIdx);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_DEV_GetSpeed (
            IntPtr hDevice, ref uint pSpeed);

        /// <summary>
        /// Program makes this its last call on the handle, after all the USB5601RSV ID calls.
        /// </summary>
        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_DEV_Release (IntPtr hDevice);

        /// <summary>
        /// The parameter struct holds an array, so it is non-blittable. ref therefore copies all 48
        /// bytes in and back out, and any native changes to it are visible afterwards. pSampEvent
        /// is passed as a raw handle.
        /// </summary>
        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_AI_InitTask (
            IntPtr hDevice, ref USB5601_AI_PARAM pAIParam, IntPtr pSampEvent);

        /// <summary>
        /// Each read copies the full 224-byte block in both directions, so a DataBuf reused across
        /// calls must keep its 8-element CHData array.
        /// </summary>
        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_AI_ReadData (
            IntPtr hDevice, ref USB5601_AI_DATA DataBuf);

        /// <summary>
        /// Both values come back by reference, one as a raw ushort code and one as a double.
        /// </summary>
        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_AI_ReadCJCTemp (
            IntPtr hDevice, ref ushort nBinData, ref double fAnlgData);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_AI_ReleaseTask (IntPtr hDevice);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_AI_Cal_Restore (
            IntPtr hDevice, uint nChannel, uint nRange);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_AI_Cal_Zero (IntPtr hDevice);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_AI_Cal_Full (
            IntPtr hDevice, float fFullVal);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_AI_SetCJC (
            IntPtr hDevice, float fCJCVal);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_AI_VerifyParam (
            IntPtr hDevice, ref USB5601_AI_PARAM pAIParam);

        /// <summary>
        /// nRange takes one of the USB5601_AI_SAMPRANGE codes widened to ulong. The 96-byte info
        /// struct is filled through the ref.
        /// </summary>
        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_AI_GetRangeInfo (
            IntPtr hDevice, ulong nRange, ref USB5601_AI_VOLT_RANGE_INFO pRangeInfo);

        /// <summary>
        /// Load, Save, Reset and VerifyParam all pass USB5601_AI_PARAM by reference, with the same
        /// in-and-out copy and 8-element array rule as InitTask.
        /// </summary>
        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_AI_LoadParam (
            IntPtr hDevice, ref USB5601_AI_PARAM pAIParam);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_AI_SaveParam (
            IntPtr hDevice, ref USB5601_AI_PARAM pAIParam);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_AI_ResetParam (
            IntPtr hDevice, ref USB5601_AI_PARAM pAIParam);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_DIO_ReadPort (
            IntPtr hDevice, uint nPort, ref uint pPortData);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_DIO_WritePort (
            IntPtr hDevice, uint nPort, uint nPortData);

        /// <summary>
        /// [Out] on the blittable uint[] lets native writes reach the array. Size it for the 8
        /// lines of the port.
        /// </summary>
        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_DIO_ReadLines (
            IntPtr hDevice, uint nPort, [Out] uint[] bLineDataArray);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_DIO_WriteLines (
            IntPtr hDevice, uint nPort, [In] uint[] bLineDataArray);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_DIO_ReadLine (
            IntPtr hDevice, uint nPort, uint nLine, ref uint pLineData);

        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_DIO_WriteLine (
            IntPtr hDevice, uint nPort, uint nLine, uint bLineData);

        /// <summary>
        /// Released per port, so each of the two ports that was used needs its own call.
        /// </summary>
        [DllImport ("USB5601_64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int USB5601_DIO_ReleaseTask (
            IntPtr hDevice, uint nPort);
    }
}
