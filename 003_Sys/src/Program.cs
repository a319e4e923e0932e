/*
 * Opens the first USB5601 device and asks on the console for a physical index from 0 to 127. It
 * writes that index to the device and, after a key press, reads the physical index back and prints
 * it. The device handle from USB5601.USB5601_DEV_Create is used by the USB5601RSV set and get
 * calls, then given to USB5601_DEV_Release.
 */
using System;
using System.Runtime.InteropServices;

namespace Sys
{
    class Program
    {
        [DllImport("msvcrt.dll")]
        public static extern int _getch();
        [DllImport("msvcrt.dll")]
        public static extern Int32 _kbhit();      
        
        static void Main(string[] args)
        {
            IntPtr hDevice;
            UInt32 nPhysicalIdx = 0;
            hDevice = USB5601.USB5601_DEV_Create(0, 0);
            // A handle of -1 means the device could not be opened, so the program waits for a key
            // and exits without calling Release.
            if (hDevice == (IntPtr)(-1))
            {
                Console.WriteLine("CreateDevice Error..........");
                _getch();
                return;
            }

            while (true)
            {
                Console.WriteLine("Please Input physical Index[0, 127]:");
                String strInput = Console.ReadLine();
                // Text that is not a number or is negative is asked for again. If input ends,
                // ReadLine returns null, which converts to 0 and passes the range check.
                try
                {
                    nPhysicalIdx = Convert.ToUInt32(strInput);
                }
                catch (Exception)
                {
                    Console.WriteLine("Input Error");
                    continue;
                }
                // nPhysicalIdx is unsigned, so only the upper bound needs checking; for example,
                // 200 prints the range message and the prompt repeats.
                if(nPhysicalIdx <= 127)
                  break;
                Console.WriteLine("Physical Index is over range\n");
            }
            // Zero from SetPhysIdx or GetPhysIdx is treated as failure; either failure still falls
            // through to the Release call below.
            if (USB5601RSV.USB5601_DEV_SetPhysIdx(hDevice, nPhysicalIdx) == 0)
            {
                Console.WriteLine("DEV_SetPhysIdx Error");
            }
            else
            {
                Console.WriteLine("按任意键获取物理号");
                _getch();
                // Resetting the variable before the ref call keeps the index entered at the prompt
                // from simply being carried into the printed result.
                nPhysicalIdx = 127;
                if (USB5601RSV.USB5601_DEV_GetPhysIdx(hDevice, ref nPhysicalIdx) == 0)
                {
                    Console.WriteLine("DEV_GetPhysIdx Error");
                }
                else
                {
                    Console.WriteLine("Return nPhysical Index={0}", nPhysicalIdx);
                    _getch();
                }
            }

            if (USB5601.USB5601_DEV_Release(hDevice) == 0)
            {
                Console.WriteLine("USB5601_DEV_Release Error\n");
                _getch();
            } 
        }
    }
}
