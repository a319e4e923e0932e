/*
 * Declares platform-invoke entry points in USB5601_32.DLL for device handles, analog input,
 * calibration and digital I/O, together with constants and sequential structs that mirror the
 * native data layouts. Except for Create and GetCount, every function takes the IntPtr handle
 * returned by USB5601_DEV_Create. The int results act as success flags, and the caller in Program
 * treats 0 as failure. USB5601_AI_PARAM is passed by ref to InitTask, VerifyParam and the
 * Load/Save/Reset calls, so the native side can both read and fill it.
 */
using System;
using System.Runtime.InteropServices;

namespace Sys
{
	public class USB5601
	{
		/// <summary>
		/// Sets the inline array length in USB5601_AI_DATA and USB5601_AI_PARAM. Changing this
		/// value changes both struct sizes, which must still match the native layout.
		/// </summary>
		public const int USB5601_AI_MAX_CHANNELS   = 8;
		public const int USB5601_DIO_MAX_PORTS     = 2;
		/// <summary>
		/// Values for the nPort argument of the DIO functions: 0 selects the input port and 1 the
		/// output port.
		/// </summary>
		public const int USB5601_DIO_PORT_DI       = 0;
		public const int USB5601_DIO_PORT_DO       = 1;
		public const int USB5601_DIO_PORT0_MAX_LINES = 8;
		public const int USB5601_DIO_PORT1_MAX_LINES = 8;

		/// <summary>
		/// Codes stored in nSampleRange fields and passed as nRange. They run from 0 to 15, and
		/// MAXCOUNT (16) is one past the last code.
		/// </summary>
		public const int USB5601_AI_SAMPRANGE_N50_P50mV		= 0;
		public const int USB5601_AI_SAMPRANGE_N100_P100mV	= 1;
		public const int USB5601_AI_SAMPRANGE_N500_P500mV	= 2;
		public const int USB5601_AI_SAMPRANGE_N1_P1V		= 3;
		public const int USB5601_AI_SAMPRANGE_N2p5_P2p5V	= 4;
		public const int USB5601_AI_SAMPRANGE_N5_P5V		= 5;
		public const int USB5601_AI_SAMPRANGE_N10_P10V		= 6;
		public const int USB5601_AI_SAMPRANGE_N20_P20mA		= 7;
		public const int USB5601_AI_SAMPRANGE_P4_P20mA		= 8;
		public const int USB5601_AI_SAMPRANGE_J				= 9;
		public const int USB5601_AI_SAMPRANGE_K				= 10;
		public const int USB5601_AI_SAMPRANGE_T				= 11;
		public const int USB5601_AI_SAMPRANGE_E				= 12;
		public const int USB5601_AI_SAMPRANGE_R				= 13;
		public const int USB5601_AI_SAMPRANGE_S				= 14;
		public const int USB5601_AI_SAMPRANGE_B				= 15;
		public const int USB5601_AI_SAMPRANGE_MAXCOUNT		= 16;

		/// <summary>
		/// All fields are naturally aligned, so there is no padding: 12 bytes of UInt32, 4 bytes of
		/// UInt16, 4 bytes of Single and 8 reserved bytes give 28 bytes per channel.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct USB5601_AI_CH_DATA
		{
			public UInt32 nChannel;
			public UInt32 nProteSts;
			public UInt32 nSampleRange;
			public UInt16 wBinaryBuf;
			public UInt16 wReserved0;
			public Single fAnalogBuf;
			public UInt32 nReserved1;
			public UInt32 nReserved2;
		};

		[StructLayout(LayoutKind.Sequential)]
		public struct USB5601_AI_DATA
		{
			/// <summary>
			/// ByValArray places 8 elements inline (8 × 28 = 224 bytes). The managed array must be
			/// allocated with exactly that length before the struct is passed by ref.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = USB5601_AI_MAX_CHANNELS)]
			public USB5601_AI_CH_DATA[] CHData;
			
		};
		
		[StructLayout(LayoutKind.Sequential)]
		public struct USB5601_AI_PARAM
		{
			/// <summary>
			/// Layout: two UInt32 fields, an inline array of 8 UInt32 range codes and two reserved
			/// UInt32 fields, 48 bytes in total.
			/// </summary>
			public UInt32 nFirstChannel;
			public UInt32 nSampChanCount;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = USB5601_AI_MAX_CHANNELS)]
			public UInt32[] nSampleRange;
			public UInt32 nReserved0;
			public UInt32 nReserved1;
		};

		[StructLayout(LayoutKind.Sequential)]
		public struct USB5601_AI_VOLT_RANGE_INFO
		{
			/// <summary>
			/// Every field is 8 bytes wide, giving 96 bytes in total. nSampleRange is UInt64 here
			/// but UInt32 in the other structs, which matches the UInt64 nRange argument of
			/// GetRangeInfo.
			/// </summary>
			public UInt64 nSampleRange;
			public UInt64 nReserved0;
			public Double fMaxVolt;
			public Double fMinVolt;
			public Double fAmplitude;
			public Double fCodeWidth;
			public Int64 nMaxCode;
			public Int64 nMinCode;
			public UInt64 nReserved1;
			public UInt64 nReserved2;
			public UInt64 nReserved3;
			public UInt64 nReserved4;
		};

		[DllImport("USB5601_32.DLL")]
		public extern static IntPtr USB5601_DEV_Create(UInt32 nDeviceIdx, int bUsePhysIdx);
		[DllImport("USB5601_32.DLL")]
		public extern static UInt32 USB5601_DEV_GetCount();
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_DEV_GetCurrentIdx(IntPtr hDevice, ref UInt32 pLgcIdx, ref UInt32 pPhysIdx);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_DEV_GetSpeed(IntPtr hDevice, ref UInt32 pSpeed);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_DEV_Release(IntPtr hDevice);

		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_AI_InitTask(IntPtr hDevice, ref USB5601_AI_PARAM pAIParam, IntPtr pSampEvent);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_AI_ReadData(IntPtr hDevice, ref USB5601_AI_DATA DataBuf);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_AI_ReadCJCTemp(IntPtr hDevice, ref UInt16 nBinData, ref Double fAnlgData);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_AI_ReleaseTask(IntPtr hDevice);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_AI_Cal_Restore(IntPtr hDevice, UInt32 nChannel, UInt32 nRange);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_AI_Cal_Zero(IntPtr hDevice);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_AI_Cal_Full(IntPtr hDevice, Single fFullVal);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_AI_SetCJC(IntPtr hDevice, Single fCJCVal);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_AI_VerifyParam(IntPtr hDevice, ref USB5601_AI_PARAM pAIParam);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_AI_GetRangeInfo(IntPtr hDevice, UInt64 nRange, ref USB5601_AI_VOLT_RANGE_INFO pRangeInfo);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_AI_LoadParam(IntPtr hDevice, ref USB5601_AI_PARAM pAIParam);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_AI_SaveParam(IntPtr hDevice, ref USB5601_AI_PARAM pAIParam);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_AI_ResetParam(IntPtr hDevice, ref USB5601_AI_PARAM pAIParam);
		
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_DIO_ReadPort(IntPtr hDevice, UInt32 nPort, ref UInt32 pPortData);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_DIO_WritePort(IntPtr hDevice, UInt32 nPort, UInt32 nPortData);
		/// <summary>
		/// A blittable UInt32[] is pinned and passed as a pointer, so native writes land directly
		/// in the caller's array. No length is passed, so the array must cover the port's lines (8
		/// per port, from the constants).
		/// </summary>
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_DIO_ReadLines(IntPtr hDevice, UInt32 nPort, UInt32[] bLineDataArray);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_DIO_WriteLines(IntPtr hDevice, UInt32 nPort, UInt32[] bLineDataArray);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_DIO_ReadLine(IntPtr hDevice, UInt32 nPort, UInt32 nLine, ref UInt32 pLineData);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_DIO_WriteLine(IntPtr hDevice, UInt32 nPort, UInt32 nLine, UInt32 bLineData);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_DIO_ReleaseTask(IntPtr hDevice, UInt32 nPort);
	}
}
