/*
 * Declares further entry points in USB5601_32.DLL for device enumeration and identity, a file API
 * that works through its own IntPtr file handles, and keyboard and timing helpers, along with the
 * mode constants these take. Program calls GetVersion, GetSerialNum and GetUserPID with the handle
 * from USB5601.USB5601_DEV_Create.
 */
using System;
using System.Runtime.InteropServices;

namespace Sys
{
	public class USB5601RSV
	{
		/// <summary>
		/// Values for nUnitType in USB5601_AUX_GetCPUTime, from 0 up to 7 for AUTO.
		/// </summary>
		public const int USB5601_UNIT_TYPE_NS = 0;
		public const int USB5601_UNIT_TYPE_US = 1;
		public const int USB5601_UNIT_TYPE_MS = 2;
		public const int USB5601_UNIT_TYPE_S  = 3;
		public const int USB5601_UNIT_TYPE_M  = 4;
		public const int USB5601_UNIT_TYPE_H  = 5;
		public const int USB5601_UNIT_TYPE_D  = 6;
		public const int USB5601_UNIT_TYPE_AUTO = 7;

		/// <summary>
		/// nOptMode values for USB5601_FILE_Create, numbered from 1 rather than 0.
		/// </summary>
		public const int USB5601_FILE_OPTMODE_CREATE_NEW = 1;
		public const int USB5601_FILE_OPTMODE_CREATE_ALWAYS = 2;
		public const int USB5601_FILE_OPTMODE_OPEN_EXISTING = 3;
		public const int USB5601_FILE_OPTMODE_OPEN_ALWAYS = 4;

		/// <summary>
		/// nBaseMode values for USB5601_FILE_SetOffset: 0 for the beginning, 1 for the current
		/// position, 2 for the end.
		/// </summary>
		public const int USB5601_FILE_BASEMODE_BEGIN = 0;
		public const int USB5601_FILE_BASEMODE_CURRENT = 1;
		public const int USB5601_FILE_BASEMODE_END = 2;

		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_DEV_Find(int[] bLgcIdxList, int[] bPhysIdxList, int[] bUsedList, uint nDemandCnt, ref uint pFoundCnt);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_DEV_SetDefault(IntPtr hDevice, int bResetDev);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_DEV_GetPhysIdx(IntPtr hDevice, ref uint pPhysIdx);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_DEV_SetPhysIdx(IntPtr hDevice, uint nPhysIdx);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_DEV_GetVersion(IntPtr hDevice, ref uint pDllVer, ref uint pDriverVer, ref uint pFirmwareVer);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_DEV_GetSerialNum(IntPtr hDevice, ref uint pSerialNum);
		/// <summary>
		/// Only a pointer is passed; Program supplies a 17-byte buffer.
		/// </summary>
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_DEV_GetUserPID(IntPtr hDevice, byte[] pUserPID);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_DEV_SetUserPID(IntPtr hDevice, byte[] nUserPID);
		[DllImport("USB5601_32.DLL")]
		public extern static IntPtr USB5601_FILE_Create(string strFileName, int nOptMode);
		[DllImport("USB5601_32.DLL")]
		public extern static uint USB5601_FILE_Read(IntPtr hFile, IntPtr pDataBuffer, uint nSizeBytes);
		[DllImport("USB5601_32.DLL")]
		public extern static uint USB5601_FILE_Write(IntPtr hFile, IntPtr pDataBuffer, uint nSizeBytes);
		[DllImport("USB5601_32.DLL")]
		public extern static UInt64 USB5601_FILE_GetLength(IntPtr hFile);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_FILE_SetOffset(IntPtr hFile, long nOffsetBytes, int nBaseMode);
		[DllImport("USB5601_32.DLL")]
		public extern static UInt64 USB5601_FILE_GetDiskFreeBytes(string strDiskName);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_FILE_Release(IntPtr hFile);
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_AUX_kbhit();
		[DllImport("USB5601_32.DLL")]
		public extern static char USB5601_AUX_getch();
		[DllImport("USB5601_32.DLL")]
		public extern static int USB5601_AUX_DelayTime(uint nMicrosecond);
		[DllImport("USB5601_32.DLL")]
		public extern static double USB5601_AUX_GetCPUTime(int nUnitType, ref int pRetUnitType, ref char strUnitType);
	}
}
