using System;
using System.Runtime.InteropServices;

namespace Sys
{
   class Program
   {
      /// <summary>
      /// Reads one key without echo and without waiting for Enter. The C runtime export needs
      /// Cdecl.
      /// </summary>
      [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
      public static extern int _getch();
      static void Main(string[] args)
      {
         IntPtr hDev;// 设备句柄

         uint nPort = USB5601.USB5601_DIO_PORT_DO; // default port
         uint nPortLines = 0;
         // Index 0 with bUsePhysIdx 0 opens the device at logical index 0.
         hDev = USB5601.USB5601_DEV_Create(0, 0);
         // -1 is the only failure value checked here.
         if (hDev == (IntPtr)(-1))
         {
            Console.WriteLine("CreateDevice Error..........");                  
            _getch();
            return;
         }
         Console.WriteLine("Press any key to write port...");
         _getch();
         ConsoleKeyInfo cki = default;
         do
         {
            Console.WriteLine("Input DO Port Data(00-ff,Hex):");
            string readStr = Console.ReadLine();      
            // Empty or non-hex input and values wider than 32 bits are asked for again. Values
            // above ff are passed on unmasked.
            try
            {
               nPortLines = Convert.ToUInt32(readStr, 16);
            }
            catch (Exception)
            {
               Console.WriteLine("Input Error");
               continue;
            }
            Console.WriteLine("DO port data={0}(Hex), Press any key to write", readStr);
            _getch();
            // Must be reset every pass because the DI read below leaves nPort at the input port.
            nPort = USB5601.USB5601_DIO_PORT_DO; // port 1 is for Digital output
            USB5601.USB5601_DIO_WritePort(hDev, nPort, nPortLines);
            Console.WriteLine("press any key to read back DO data");
            _getch();
            // Overwrites the value typed in with what the card reports.
            USB5601.USB5601_DIO_ReadPort(hDev, nPort, ref nPortLines);
            Console.WriteLine("Read back DO port data={0:x}(Hex)", nPortLines);		 
            Console.WriteLine("Press any key to read DI");
            _getch();
            nPort = USB5601.USB5601_DIO_PORT_DI; // port 0 is for Digital input 
            USB5601.USB5601_DIO_ReadPort(hDev, nPort, ref nPortLines);
            Console.WriteLine("DI port data={0:x}(Hex)", nPortLines);
            Console.WriteLine("Press ESC to quit, Press any key to continue");
            // ReadKey echoes the key, unlike _getch.
            cki=Console.ReadKey();
         } while (cki.Key != ConsoleKey.Escape);
         // This call reports failure as 0.
         if (USB5601.USB5601_DEV_Release(hDev) == 0)
         {
            Console.WriteLine("USB5601_DEV_Release Error\n");
            _getch();
         }
            
      }
   }
}
