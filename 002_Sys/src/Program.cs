/*
 * Console test loop for the digital I/O of a USB5601 device, run through the P/Invoke wrappers in
 * USB5601. Main opens device 0, and on each pass it asks for a line number and a bit value. It
 * then writes that value to the DO port, reads the same DO line back and reads the same line on
 * the DI port, waiting for a key before each step. Escape after a pass ends the loop, and the
 * device handle is then released.
 */
using System;
using System.Runtime.InteropServices;

namespace Sys
{
    class Program
    {
        [DllImport("msvcrt.dll")]
        public static extern int _kbhit();

        [DllImport("msvcrt.dll")]
        public static extern int _getch();

        [DllImport("Kernel32.dll")]
        public static extern int WaitForSingleObject(IntPtr hHandle, int dwMillisenconds);

        public const int WAIT_OBJECT_0 = 0;

        static void Main(string[] args)
        {
            IntPtr hDevice;
            UInt32 nPort;
            UInt32 nLine;
            UInt32 nDIData;

            nPort = USB5601.USB5601_DIO_PORT_DO;
            nLine = 0;
            nDIData = 1;
            hDevice = USB5601.USB5601_DEV_Create(0, 0);
            // A handle of -1 marks a failed open; the program then waits for a key and returns
            // without calling the release function.
            if (hDevice == (IntPtr)(-1))
            {
                Console.WriteLine("CreateDevice Error..........");
                _getch();
                return;
            }

            Console.WriteLine("Press any key to write line...\n");
            _getch();
            // A default key is not Escape, so a continue from the input error path, which jumps to
            // the loop test, starts a new pass.
            ConsoleKeyInfo key = default;
            do
            {
                Console.WriteLine("Input DO Line(0~7):");
                // Text that is not a non-negative number, an empty line too, is asked for again.
                // At end of input the null line converts to 0.
                try
                {
                    nLine = Convert.ToUInt32(Console.ReadLine());
                    Console.WriteLine("Input DO Port Data(1/0):");
                    nDIData = Convert.ToUInt32(Console.ReadLine());
                }
                catch (Exception)
                {
                    Console.WriteLine("Input Error");
                    continue;
                }
                Console.WriteLine("DO Line{0} data={1}, Press any key to write\n", nLine, nDIData);
                _getch();
                // Set again on every pass because the DI read below leaves nPort on the DI port.
                nPort = USB5601.USB5601_DIO_PORT_DO;
                USB5601.USB5601_DIO_WriteLine(hDevice, nPort, nLine, nDIData);

                Console.WriteLine("Press any key to read DO\n");
                _getch();
                USB5601.USB5601_DIO_ReadLine(hDevice, nPort, nLine, ref nDIData);
                Console.WriteLine("Read back DO Line{0} data={1}(Hex)\n", nLine, nDIData);

                Console.WriteLine("Press any key to read DI\n");
                _getch();
                nPort = USB5601.USB5601_DIO_PORT_DI;
                // Cleared so the DO readback value is not what goes into the DI read.
                nDIData = 0;
                USB5601.USB5601_DIO_ReadLine(hDevice, nPort, nLine, ref nDIData);
                Console.WriteLine("DI Line{0} data={1:x}(Hex)\n", nLine, nDIData);
                Console.WriteLine("Press ESC to quit, Press any key to continue\n");
                key = Console.ReadKey();
            } while (key.Key != ConsoleKey.Escape);
            // The release call returns 0 on failure.
            if (USB5601.USB5601_DEV_Release(hDevice) == 0)
            {
                Console.WriteLine("USB5601_DEV_Release Error\n");
                _getch();
            }
        }
    }
}
