/*
 * Writes a user-typed ID string to USB5601 device 0 and reads it back. The handle from
 * USB5601_DEV_Create goes to USB5601RSV.USB5601_DEV_SetUserPID, then USB5601_DEV_GetUserPID, and
 * last to USB5601_DEV_Release. A native result of 0 prints an error but does not stop the
 * sequence, and _getch pauses between steps.
 */
using System;
using System.Runtime.InteropServices;

namespace Sys
{
    class Program
    {
        static void Main(string[] args)
        {
            IntPtr hDevice;
            byte[] chUserPID = new byte[16];

            
            hDevice = USB5601.USB5601_DEV_Create(0, 0);
            // Create signals failure as a handle of -1. This is the only check that ends the
            // program early, before any call uses the handle.
            if (hDevice == new IntPtr(-1))
            {
                System.Console.WriteLine("CreateDevice Error..........");
                _getch();
                return;
            }
         
            System.Console.WriteLine("Please Input chUserPID:");
            string str=System.Console.ReadLine();
            byte[] input = System.Text.Encoding.Default.GetBytes(str ?? string.Empty);
            chUserPID = new byte[16];
            // Fits the input to exactly 16 bytes: "ABC" fills bytes 0–2 and leaves 13 zeros, while
            // a 20-byte entry keeps only its first 16.
            Array.Copy(input, chUserPID, Math.Min(input.Length, chUserPID.Length));
            if (0 == USB5601RSV.USB5601_DEV_SetUserPID(hDevice, chUserPID))
            {
                System.Console.WriteLine("DEV_SetUserPID Error");
            }
                    

            System.Console.WriteLine("按任意键获用户ID号");
            _getch();
            // A fresh zeroed buffer means whatever is printed came from the device. GetString
            // decodes all 16 bytes, so trailing zeros show up as NUL characters.
            chUserPID = new byte[16];
            if (0 == USB5601RSV.USB5601_DEV_GetUserPID(hDevice, chUserPID))
                {
                    System.Console.WriteLine("DEV_GetUserPID Error");
                }
            else
                {
                    System.Console.WriteLine("Return UserPID Index={0}", System.Text.Encoding.Default.GetString( chUserPID));
                }
            _getch();

            if (0 == USB5601.USB5601_DEV_Release(hDevice))
            {
                System.Console.WriteLine("USB5601_DEV_Release Error\n");
                _getch();
            }

        }

        [DllImport("msvcrt.dll")]
        public static extern int _getch();

        [DllImport("msvcrt.dll")]
        public static extern int _kbhit();
    }
}
