using System;
using System.Runtime.InteropServices;

namespace Sys
{
    // Class USB5601 
    public class USB5601
    {
        #region USB5601 - Globle const
        /// <summary>
        /// Sizes the 8-element arrays in USB5601_AI_DATA and USB5601_AI_PARAM through SizeConst.
        /// </summary>
        public const Int32  USB5601_AI_MAX_CHANNELS  = 8;      // 8 Analog Input Channels 
        public const Int32  USB5601_DIO_MAX_PORTS    = 2;      // 2 DI/DO Channel 
        public const Int32  USB5601_DIO_PORT_DI      = 0;      // Digital Input  Port 
        public const Int32  USB5601_DIO_PORT_DO      = 1;      // Digital Output Port
        public const Int32  USB5601_DIO_PORT0_MAX_LINES = 8;   // Digital Input Port  Max Num Of Onr Port Line 
        public const Int32  USB5601_DIO_PORT1_MAX_LINES = 8;   // Digital Input Port  Max Num Of Onr Port Line 

        /// <summary>
        /// Range codes run from 0x0 to 0xf, so MAXCOUNT is 16. Codes 0x9 to 0xf name single letters
        /// and carry no volt or mA span.
        /// </summary>
        public const Int32  USB5601_AI_SAMPRANGE_N50_P50mV      = 0x0;    // -50  - +50 mV
        public const Int32  USB5601_AI_SAMPRANGE_N100_P100mV    = 0x1;    // -100 - 100 mV
        public const Int32  USB5601_AI_SAMPRANGE_N500_P500mV    = 0x2;    // -500 - 500 mV
        public const Int32  USB5601_AI_SAMPRANGE_N1_P1V         = 0x3;    // -1   - 1 V
        public const Int32  USB5601_AI_SAMPRANGE_N2p5_P2p5V     = 0x4;    // -2.5 - 2.5 V 
        public const Int32  USB5601_AI_SAMPRANGE_N5_P5V         = 0x5;    // -5   - 5V
        public const Int32  USB5601_AI_SAMPRANGE_N10_P10V       = 0x6;    // -10  - 10V
        public const Int32  USB5601_AI_SAMPRANGE_N20_P20mA      = 0x7;    // -20  - 20 mA 
        public const Int32  USB5601_AI_SAMPRANGE_P4_P20mA       = 0x8;    // 4    - 20 mA 
        public const Int32  USB5601_AI_SAMPRANGE_J              = 0x9;    // J
        public const Int32  USB5601_AI_SAMPRANGE_K              = 0xa;    // K
        public const Int32  USB5601_AI_SAMPRANGE_T              = 0xb;    // T
        public const Int32  USB5601_AI_SAMPRANGE_E              = 0xc;    // E
        public const Int32  USB5601_AI_SAMPRANGE_R              = 0xd;    // R
        public const Int32  USB5601_AI_SAMPRANGE_S              = 0xe;    // S
        public const Int32  USB5601_AI_SAMPRANGE_B              = 0xf;    // B 
        public const Int32  USB5601_AI_SAMPRANGE_MAXCOUNT       = 0x10;   // 16 Sample Ranges
        #endregion

        #region USB5601 - Globle Struct
        /// <summary>
        /// The native layout is 4+4+4+2+2+4+4+4 = 28 bytes. The fields must keep this order and
        /// width, because the array in USB5601_AI_DATA depends on the stride.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct USB5601_AI_CH_DATA                //--The Struct Size=28 Bytes
        {
            public UInt32       nChannel;               // Sample Channel
            public UInt32       nProteSts;              // Sample Channel Status: if Open CIrcuit Protect, thern Status = 1, else Status = 0
            public UInt32       nSampleRange;           // Sample Range Code(0x0-0xf)
            /// <summary>
            /// The UInt16 and its UInt16 padding neighbour together fill one 4-byte slot, which
            /// keeps fAnalogBuf aligned.
            /// </summary>
            public UInt16       wBinaryBuf;             // Binary data Of The Sample Data
            public UInt16       wReserved0;
            [MarshalAs(UnmanagedType.R4)]
            public float        fAnalogBuf;             // Analog data Of The Sample Data
            public UInt32       nReserved1;
            public UInt32       nReserved2;
        }

        /// <summary>
        /// Eight 28-byte channel records make 224 bytes. The array must have exactly 8 elements
        /// before it is passed by ref, or marshaling fails.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,CharSet = CharSet.Unicode)]
        public struct USB5601_AI_DATA                   //--The Struct Size = 224 btyes
        {
            [MarshalAs(UnmanagedType.ByValArray,SizeConst=USB5601_AI_MAX_CHANNELS)] 
            public USB5601_AI_CH_DATA[]     CHData;
        }

        /// <summary>
        /// The size is 4+4+8*4+4+4 = 48 bytes. nSampleRange must be allocated with 8 elements
        /// before the struct is marshaled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct USB5601_AI_PARAM                  //--The Struct Size = 48 btyes 
        {
            public UInt32       nFirstChannel;           // First Channel:
                                                         // nSampChanCount is 8 then set to 0
            public UInt32       nSampChanCount;          // Sample Channel Count：8-8 Channels
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = USB5601_AI_MAX_CHANNELS)]
            public UInt32[]     nSampleRange;            // Sample Range：All Channel: 0x00-0xf
                                                         // if nSampleRange[i]==0xff, then Current Range(nSampleRange[i]) Is Not Sampled
            public UInt32       nReserved0;
            public UInt32       nReserved1;
        }

        /// <summary>
        /// The struct holds twelve 8-byte fields, so it is 96 bytes with no padding. The range code
        /// is 64-bit here, unlike the UInt32 range codes in the other structs.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct USB5601_AI_VOLT_RANGE_INFO
        {
            public  UInt64   nSampleRange;           // Sample Range Num (0x00 - 0x0f)
            public  UInt64   nReserved0;
            public  Double   fMaxVolt;               // Max Volt Value of Current Sample Range
            public  Double   fMinVolt;               // Min Volt Value of Current Sample Range
            public  Double   fAmplitude;             // Volt Amplitude 
            public  Double   fCodeWidth;             // A/D Code With
            public  Int64    nMaxCode;               // A/D Max Code
            public  Int64    nMinCode;               // A/D Min Code
            public  UInt64   nReserved1;
            public  UInt64   nReserved2;
            public  UInt64   nReserved3;
            public  UInt64   nReserved4;
        }

        #endregion

        //-----------------------------Device Global Function-------------------------------------
        [DllImport("USB5601_64.DLL")]
        public static extern IntPtr USB5601_DEV_Create(UInt32 nDeviceIdx, Int32 bUsePhysIdx);
        [DllImport("USB5601_64.DLL")]
        public static extern UInt32 USB5601_DEV_GetCount();
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_DEV_GetCurrentIdx(IntPtr hDevice, ref UInt32 pLgcIdx, ref UInt32 pPhysIdx);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_DEV_GetSpeed(IntPtr hDevice, ref UInt32 pSpeed);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_DEV_Release(IntPtr hDevice);
        //-----------------------------Analog Input Function--------------------------------------
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_AI_InitTask(IntPtr hDevice, ref USB5601_AI_PARAM pAIParam, IntPtr pSampEvent);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_AI_ReadData(IntPtr hDevice, ref USB5601_AI_DATA DataBuf);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_AI_ReadCJCTemp(IntPtr hDevice, ref UInt16 nBinData, ref Double fAnlgData);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_AI_ReleaseTask(IntPtr hDevice);
        
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_AI_Cal_Restore(IntPtr hDevice, UInt32 nChannel, UInt32 nRange);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_AI_Cal_Zero(IntPtr hDevice);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_AI_Cal_Full(IntPtr hDevice, Single fFullVal);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_AI_SetCJC(IntPtr hDevice, Single fCJCVal);

        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_AI_VerifyParam(IntPtr hDevice, ref USB5601_AI_PARAM pAIParam);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_AI_GetRangeInfo(IntPtr hDevice, ulong nRange, ref USB5601_AI_VOLT_RANGE_INFO pRangeInfo);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_AI_LoadParam(IntPtr hDevice, ref USB5601_AI_PARAM pAIParam);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_AI_SaveParam(IntPtr hDevice, ref USB5601_AI_PARAM pAIParam);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_AI_ResetParam(IntPtr hDevice, ref USB5601_AI_PARAM pAIParam);
     
        //-----------------------------Digital Input/Ouput & Counter Function--------------------------------------
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_DIO_ReadPort(IntPtr hDevice, UInt32 nPort, ref UInt32 pPortData);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_DIO_WritePort(IntPtr hDevice, UInt32 nPort, UInt32 nPortData);
        /// <summary>
        /// bLineDataArray has no length argument, so it must hold at least as many entries as the
        /// port has lines, which is 8 for both ports.
        /// </summary>
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_DIO_ReadLines(IntPtr hDevice, UInt32 nPort, UInt32[] bLineDataArray);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_DIO_WriteLines(IntPtr hDevice, UInt32 nPort, UInt32[] bLineDataArray);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_DIO_ReadLine(IntPtr hDevice, UInt32 nPort, UInt32 nLine, ref UInt32 pLineData);
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_DIO_WriteLine(IntPtr hDevice, UInt32 nPort, UInt32 nLine, UInt32 bLineData);
        /// <summary>
        /// Releases the DIO task on one port only. Each port is released on its own.
        /// </summary>
        [DllImport("USB5601_64.DLL")]
        public static extern Int32 USB5601_DIO_ReleaseTask(IntPtr hDevice, UInt32 nPort);

        // No Counter
    }
}
