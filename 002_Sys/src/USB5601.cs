using System;
using System.Runtime.InteropServices;

namespace Sys
{
    public class USB5601
    {
        //USB5601 AI Library Define
        #region USB5601 AI Library Define

        #region Const Define
        public const int USB5601_AI_MAX_CHANNELS = 8;

        /// <summary>
        /// Port indices run 0 to USB5601_DIO_MAX_PORTS - 1; port 0 is the input port and port 1 the
        /// output port.
        /// </summary>
        public const int USB5601_DIO_MAX_PORTS = 2;

        public const int USB5601_DIO_PORT_DI = 0;

        public const int USB5601_DIO_PORT_DO = 1;

        /// <summary>
        /// Line indices on either port run 0 to 7.
        /// </summary>
        public const int USB5601_DIO_PORT0_MAX_LINES = 8;

        public const int USB5601_DIO_PORT1_MAX_LINES = 8;

        /// <summary>
        /// Range indices 0 through 15 are contiguous, and MAXCOUNT is one past the last, so it can
        /// bound a loop over all ranges.
        /// </summary>
        public const int USB5601_AI_SAMPRANGE_N50_P50mV = 0;

        public const int USB5601_AI_SAMPRANGE_N100_P100mV = 1;

        public const int USB5601_AI_SAMPRANGE_N500_P500mV = 2;
        public const int USB5601_AI_SAMPRANGE_N1_P1V = 3;

        public const int USB5601_AI_SAMPRANGE_N2p5_P2p5V = 4;

        public const int USB5601_AI_SAMPRANGE_N5_P5V = 5;

        public const int USB5601_AI_SAMPRANGE_N10_P10V = 6;
        public const int USB5601_AI_SAMPRANGE_N20_P20mA = 7;

        public const int USB5601_AI_SAMPRANGE_P4_P20mA = 8;

        public const int USB5601_AI_SAMPRANGE_J = 9;

        public const int USB5601_AI_SAMPRANGE_K = 10;

        public const int USB5601_AI_SAMPRANGE_T = 11;

        public const int USB5601_AI_SAMPRANGE_E = 12;

        public const int USB5601_AI_SAMPRANGE_R = 13;

        public const int USB5601_AI_SAMPRANGE_S = 14;

        public const int USB5601_AI_SAMPRANGE_B = 15;

        public const int USB5601_AI_SAMPRANGE_MAXCOUNT = 16;
        #endregion

        #region Types Define
        /// <summary>
        /// Field order and sizes mirror the native record, so reordering or resizing any field
        /// shifts every later field the library writes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct USB5601_AI_CH_DATA
        {
            public uint nChannel;           //*Channel Index         
            public uint nProteSts;          //Reserved for hardware protect status
            public uint nSampleRange;       //Sample range index             
            /// <summary>
            /// The raw code and the reserved ushort together fill one 4-byte slot, which keeps
            /// fAnalogBuf at the offset the native side expects.
            /// </summary>
            public ushort wBinaryBuf;       //Sampled CODE value
            public ushort wReserved0;        //Reserved
            public float fAnalogBuf;        //Sampled analog value    
            public uint nReserved1;         //Reserved
            public uint nReserved2;        //Reserved 
        };

        /// <summary>
        /// AI
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct USB5601_AI_DATA
        {
            /// <summary>
            /// The array length must match USB5601_AI_MAX_CHANNELS so the marshaled block is eight
            /// channel records long, one per AI channel.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = USB5601_AI_MAX_CHANNELS)]
            public USB5601_AI_CH_DATA[] CHData;
        };

        /// <summary>
        /// AI
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct USB5601_AI_PARAM
        {

            public uint nFirstChannel;      //First channel for sampling           
            public uint nSampChanCount;     //Last sample channel index             
            /// <summary>
            /// Holds one range index per channel, each one of the USB5601_AI_SAMPRANGE_* values
            /// below USB5601_AI_SAMPRANGE_MAXCOUNT.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = USB5601_AI_MAX_CHANNELS)]
            public uint[] nSampleRange;     //Sampled range of channel            
            public uint nReserved0;         //Reserved for dynamic memory address
            public uint nReserved1;        //Reserved                 
        };

        /// <summary>
        /// Every field is 8 bytes wide, so this record is twelve 8-byte slots; changing any ulong,
        /// long or double to a 4-byte type breaks the layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct USB5601_AI_VOLT_RANGE_INFO
        {
            /// <summary>
            /// Declared 64-bit to match the UInt64 range argument of USB5601_AI_GetRangeInfo.
            /// </summary>
            public ulong nSampleRange;               //Range index of the volt range
            public ulong nReserved0;         //reserved for dynamic memory address
            public double fMaxVolt;          //Maximum volt value of this range     
            public double fMinVolt;          //Minimum volt value of this range     
            public double fAmplitude;        //Amplitude of the volt range            
            public double fCodeWidth;        //Code width of the volt range
            public long nMaxCode;            //Maximum code value of the volt range       
            public long nMinCode;            //Minimum code value of the volt range    
            public ulong nReserved1;         //Reserved for data type
            public ulong nReserved2;        //Reserved for data type
            public ulong nReserved3;         //Reserved for data type
            public ulong nReserved4;        //Reserved for data type
        };
        #endregion

        #endregion

        #region API Define
        /// <summary>
        /// Every entry point binds to the 32-bit library, so the host process has to run as 32-bit
        /// for the loads to succeed.
        /// </summary>
        [DllImport("USB5601_32.DLL")]
        public static extern IntPtr USB5601_DEV_Create(UInt32 nDeviceIdx /*in*/, Int32 bUsePhysIdx /*in*/);

        [DllImport("USB5601_32.DLL")]
        public static extern UInt32 USB5601_DEV_GetCount();

        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_DEV_GetCurrentIdx(IntPtr hDevice /*in*/, ref UInt32 pLgcIdx /*out*/, ref UInt32 pPhysIdx /*out*/);

        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_DEV_GetSpeed(IntPtr hDevice /*in*/, ref UInt32 pSpeed /*out*/);

        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_DEV_Release(IntPtr hDevice /*in*/);

        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_AI_InitTask(IntPtr hDevice /*in*/, ref USB5601_AI_PARAM pAIParam, IntPtr pSampEvent /*in*/);

        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_AI_ReadData(IntPtr hDevice /*in*/, ref USB5601_AI_DATA DataBuf /*out*/);

        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_AI_ReadCJCTemp(IntPtr hDevice, ref ushort nBinData, ref double fAnlgData);

        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_AI_ReleaseTask(IntPtr hDevice /*in*/);

        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_AI_Cal_Restore(IntPtr hDevice /*in*/, UInt32 nChannel /*in*/, UInt32 nRange /*in*/);

        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_AI_Cal_Zero(IntPtr hDevice /*in*/);

        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_AI_Cal_Full(IntPtr hDevice /*in*/, float fFullVal /*in*/);


        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_AI_SetCJC(IntPtr hDevice /*in*/, float fCJCVal /*in*/);

        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_AI_VerifyParam(IntPtr hDevice /*in*/, ref USB5601_AI_PARAM pAIParam);

        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_AI_GetRangeInfo(IntPtr hDevice /*in*/, UInt64 nRange /*in*/, ref USB5601_AI_VOLT_RANGE_INFO pRangeInfo);

        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_AI_LoadParam(IntPtr hDevice /*in*/, ref USB5601_AI_PARAM pAIParam) /*out*/;

        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_AI_SaveParam(IntPtr hDevice /*in*/, ref USB5601_AI_PARAM pAIParam);

        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_AI_ResetParam(IntPtr hDevice /*in*/, ref USB5601_AI_PARAM pAIParam);

        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_DIO_ReadPort(IntPtr hDevice /*in*/, UInt32 nPort /*in*/, ref UInt32 pPortData /*out*/);

        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_DIO_WritePort(IntPtr hDevice /*in*/, UInt32 nPort /*in*/, UInt32 nPortData /*in*/);

        /// <summary>
        /// The array is marshaled as a plain buffer with no length, so it should hold at least as
        /// many elements as the port has lines, eight here.
        /// </summary>
        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_DIO_ReadLines(IntPtr hDevice, UInt32 nPort, UInt32[] bLineDataArray);

        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_DIO_WriteLines(IntPtr hDevice, UInt32 nPort, UInt32[] bLineDataArray);

        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_DIO_ReadLine(IntPtr hDevice /*in*/, UInt32 nPort /*in*/, UInt32 nLine /*in*/, ref UInt32 pLineData /*out*/);

        /// <summary>
        /// Writes one bit on one line; the caller passes 1 or 0 in bLineData.
        /// </summary>
        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_DIO_WriteLine(IntPtr hDevice /*in*/, UInt32 nPort /*in*/, UInt32 nLine /*in*/, UInt32 bLineData /*in*/);

        [DllImport("USB5601_32.DLL")]
        public static extern Int32 USB5601_DIO_ReleaseTask(IntPtr hDevice /*in*/, UInt32 nPort /*in*/);
        #endregion
    }
}
