/*
 * Opens the first device with USB5601_DEV_Create(0, 0), prints its count, versions, indices,
 * serial number and user PID, and finally releases the handle. The handle returned by Create is
 * passed to every later query, so Release must come last. Each query signals failure by returning
 * 0. On failure the program prints an error and goes on to the next step; only a failed Create
 * ends the run early. A keypress is awaited after each step, so the output can be read one line at
 * a time.
 */
using System;
using System.Runtime.InteropServices;
using Sys;

namespace GetInfo
{
    class Program
    {
        [DllImport("msvcrt.dll")]
        public static extern int _getch();
        [DllImport("msvcrt.dll")]
        public static extern int _kbhit();
        [DllImport("Kernel32.dll")]
        public static extern Int32 WaitForSingleObject(IntPtr hHandle, Int32 dwMillisenconds);
        [DllImport("Kernel32.dll")]
        public static extern IntPtr CreateEvent(String lpEventAttributes, Boolean bManualReset, Boolean bInitialState, String lpName);

        /// <summary>
        /// WAIT_OBJECT_0 is the value WaitForSingleObject returns when the waited handle is
        /// signaled.
        /// </summary>
        public const int WAIT_OBJECT_0 = 0;

        static void Main(string[] args)
        {
            IntPtr hDevice;					// Device handle
            UInt32 nDllVer = 0;				// Dll version
            UInt32 nDriverVer = 0;			// Driver version
            UInt32 nLgcIdx = 0;				// Logical index
            UInt32 nPhysIdx = 0;			// Phyical index
            UInt32 nSerialNum = 0;			// Serial number
            UInt32 nDevCnt = 0;				// Device count
            UInt32 nFirmwareVer = 0;		// Firmware version

            hDevice = USB5601.USB5601_DEV_Create(0, 0);

            // Create signals failure with a handle of -1, not zero, so the test compares against
            // -1 cast to IntPtr. On that path there is no handle to release: the program waits for
            // a key so the message stays visible, then returns.
            if (hDevice == (System.IntPtr)(-1))
            {
                Console.WriteLine("CreateDevice Error..........");

                _getch();
                return;
            }
            nDevCnt = USB5601.USB5601_DEV_GetCount();
            // nDevCnt is unsigned, so this test is true only when the count is exactly 0.
            if (nDevCnt <= 0)
            {
                Console.WriteLine("USB5601_DEV_GetCount Error\n");
            }
            else
            {
                Console.WriteLine("USB5601_DEV_GetCount Count=" + nDevCnt);
            }
            // _getch blocks until a key is pressed and discards it; here it serves only as a
            // pause.
            _getch();

            if (USB5601RSV.USB5601_DEV_GetVersion(hDevice, ref nDllVer, ref nDriverVer, ref nFirmwareVer) == 0)
            {
                Console.WriteLine("USB5601_DEV_GetVersion Error\n");
            }
            else
            {
                Console.WriteLine("USB5601_DEV_GetVersion DllVer=" + nDllVer + " DriverVer=" + nDriverVer + " FirmwareVer=" + nFirmwareVer);
            }

            _getch();

            if (USB5601.USB5601_DEV_GetCurrentIdx(hDevice, ref nLgcIdx, ref nPhysIdx) == 0)
            {
                Console.WriteLine("USB5601_DEV_GetCurrentIdx Error\n");
            }
            else
            {
                Console.WriteLine("USB5601_DEV_GetCurrentIdx LgcId=" + nLgcIdx + " PhysId=" + nPhysIdx);
            }
            _getch();

            if (USB5601RSV.USB5601_DEV_GetSerialNum(hDevice, ref nSerialNum) == 0)
            {
                Console.WriteLine("USB5601_DEV_GetSerialNum Error\n");
            }
            else
            {
                Console.WriteLine("USB5601_DEV_GetSerialNum SerialNum=" + nSerialNum);
            }
            _getch();

            // The native call receives only a pointer to this 17-byte buffer and no length, so the
            // buffer must be at least as large as whatever the call writes.
            byte[] bUserPID = new byte[17];

            if (USB5601RSV.USB5601_DEV_GetUserPID(hDevice, bUserPID) == 0)
            {
                Console.WriteLine("USB5601_DEV_GetUserPID Error\n");
            }
            else
            {
                // GetString decodes all 17 bytes, so any bytes the call leaves at zero appear as
                // NUL characters at the end of the printed text.
                Console.WriteLine("USB5601_DEV_GetUserPID UserID={0}", System.Text.Encoding.Default.GetString(bUserPID));
            }
            _getch();


            // The program pauses here only when Release fails; on success it exits without
            // waiting.
            if (USB5601.USB5601_DEV_Release(hDevice) == 0)
            {
                Console.WriteLine("USB5601_DEV_Release Error\n");
                _getch();
            }
        }
    }
}
