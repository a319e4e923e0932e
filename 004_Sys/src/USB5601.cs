using System;
using System.Runtime.InteropServices;

namespace Sys
{
   /// <summary>
   /// All imports below use the default Winapi calling convention and bind by name to
   /// USB5601_32.DLL, so the host process must match that DLL's bitness.
   /// </summary>
   public class USB5601
   {
      /// <summary>
      /// Used as SizeConst for the marshalled arrays below, so changing it changes the native
      /// struct size passed to the DLL.
      /// </summary>
      public  const int USB5601_AI_MAX_CHANNELS              = 8; // 通道数量
      public  const int USB5601_DIO_MAX_PORTS                = 2; // DIO端口数量
      /// <summary>
      /// Port 0 is input only and port 1 is output only.
      /// </summary>
      public  const int USB5601_DIO_PORT_DI                  = 0; // Port0描述符，只支持数字量输入
      public  const int USB5601_DIO_PORT_DO                  = 1; // Port1描述符，只支持数字量输出
      public  const int USB5601_DIO_PORT0_MAX_LINES          = 8; // Port0的位数，只支持数字量输入
      /// <summary>
      /// ReadLines and WriteLines pass only an array pointer with no length, so each array should
      /// hold at least the port's line count (8 here).
      /// </summary>
      public  const int USB5601_DIO_PORT1_MAX_LINES          = 8; // Port1的位数，只支持数字量输出


      //=====Voltage, Current and Thermocouple DBO14-37P=============
      //package:
      //this unpackage example of DBO14-37P

      //         DBO14-37P--14 Channels差分AI
      // pin1     CH1+ input  or   电压、电流
      // pin20    CH1- input  or   电压、电流
      // pin2     CH2+ input  or   电压
      // pin21    CH2- input  or   电压
      // pin3     CH3+ input  or   电压、电流
      // pin22    CH3- input  or   电压、电流
      // pin4     CH4+ input  or   电压
      // pin23    CH4- input  or   电压
      // pin5     CH5+ input  or   电压、电流
      // pin24    CH5- input  or   电压、电流
      // pin6     CH6+ input  or   电压
      // pin25    CH6- input  or   电压
      // pin7     CH7+ input  or   电压、电流
      // pin26    CH7- input  or   电压、电流
      // pin8     CH8+ input  or   电压
      // pin27    CH8- input  or   电压
      // pin9     CH9+  input      电压、电流、热电偶与TC连接端
      // pin28    CH9-  input      TC连接端
      // pin10    CH10+ input      电压、电流、热电偶与TC连接端
      // pin29    CH10- input      TC连接端
      // pin11    CH11+ input      电压、电流、热电偶与TC连接端
      // pin30    CH11- input      TC连接端
      // pin12    CH12+ input      电压、电流、热电偶与TC连接端
      // pin31    CH12- input      TC连接端
      // pin13    CH13+ input      电压、电流、热电偶与TC连接端        11号地
      // pin32    CH13- input      TC连接端
      // pin14    CH14+ input      电压、电流、热电偶与TC连接端         12号地
      // pin33    CH14- input      TC连接端
      //====================================


      //===产品名称1===================
      // AIPGD为USB-5612/5614
      // AITSD为USB-5612/5614H
      //------------------------------
      // pin9     CH1+ input differential        电压、电流、正热电阻、欧姆
      // pin28    CH1- input differential
      // pin10    CH2+ input differential        电压、电流、正热电阻、欧姆
      // pin29    CH2- input differential
      // pin11    CH3+ input differential        电压、电流、正热电阻、欧姆
      // pin30    CH3- input differential
      // pin12    CH4+ input differential        电压、电流、正热电阻、欧姆
      // pin31    CH4- input differential
      // pin13    CH5+ input                     电压、电流、正热电阻、欧姆
      // pin32    Return                        传感器回路地
      // pin14    CH6+ input                     电压、电流、正热电阻、欧姆
      // pin33    Return                        传感器回路地
      // pin15    CH7+ input                     电压、电流、正热电阻、欧姆
      // pin34    Return                        传感器回路地
      // pin16    CH8+ input                     电压、电流、正热电阻、欧姆
      // pin35    Return                        传感器回路地
      // pin17    Return                        热电偶回路地（传感器回路地）
      // pin36    Case Ground                    屏蔽地
      //------------------------------
      // Notes:
      /* //=============(1)电压输入================
         AIPGD差分输入： pin9与pin28短接、pin10与pin29短接、pin11与pin30短接、pin12与pin31短接后对应接入被测物体 

        2、AITSD单端输入：
         pin33与pin19短接、pin19与pin14短接    pin14接电压输入端
         pin32与pin18短接、pin18与pin9短接     pin9 接电压输入端
         pin34与pin20短接、pin20与pin15短接    pin15接电压输入端
         pin35与pin21短接、pin21与pin16短接    pin16接电压输入端
         pin33与pin19接取电压，pin32为回路地

        //=============(2)4--20mA电流输入（拨码开关需拨55欧姆挡）================
         1、被测物体的正负端口分别接pin14与pin19的一种短接组合 和pin33 与pin18的一种短接接组合
         例如：将pin14与pin19短接，pin33与pin18短接，pin14、pin33接被测物体的正极，pin19、pin18接被测物体负极

        //=============(3)热电偶======================
         1、热电偶的正负端口：分别接pin9与pin28、pin10与pin29、pin11与pin30、pin12与pin31的一种短接组合
         例如:将pin9与pin28短接，热电偶的正端接pin9，热电偶负端接pin28

        //=============（4）热电阻========以热电阻测温、三线制连接为例===================
         1、热电阻的正负端口：分别接pin9与pin28、pin10与pin29、pin11与pin30、pin12与pin31的一种短接组合
           pin17接热电阻的公共端（负端口）
         例如:将pin9与pin28短接，pin13接热电阻的正端口，pin9接电阻的公共端，pin17接热电阻公共端

        //=============(5)欧姆测试功能=================
         1、欧姆测试功能：分别接pin9与pin28、pin10与pin29、pin11与pin30、pin12与pin31的一种短接组合
           例如:将pin9与pin28短接，pin13接热电阻负端，pin9接电阻负端
          */


      //===产品名称2=======================
      // AI_DB37为USB-5620/5621
      // AI_DB37H为USB-5620/5621H
      //------------------------------------
      // pin1		CH1+ input  or   电压、电流
      // pin20	CH1- input  or   电压、电流
      // pin2		CH2+ input  or   电压
      // pin21	CH2- input  or   电压
      // pin3		CH3+ input  or   电压、电流
      // pin22	CH3- input  or   电压、电流
      // pin4		CH4+ input  or   电压
      // pin23	CH4- input  or   电压
      // pin5		CH5+ input  or   电压、电流
      // pin24	CH5- input  or   电压、电流
      // pin6		CH6+ input  or   电压
      // pin25	CH6- input  or   电压
      // pin7		CH7+ input  or   电压、电流
      // pin26	CH7- input  or   电压、电流
      // pin8		CH8+ input  or   电压
      // pin27	CH8- input  or   电压
      // pin9     CH9+  input      电压、电流、热电偶与TC连接端
      // pin28    CH9-  input      TC连接端
      // pin10    CH10+ input      电压、电流、热电偶与TC连接端
      // pin29    CH10- input      TC连接端
      // pin11    CH11+ input      电压、电流、热电偶与TC连接端
      // pin30    CH11- input      TC连接端
      // pin12    CH12+ input      电压、电流、热电偶与TC连接端
      // pin31    CH12- input      TC连接端
      // pin13    CH13+ input      电压、电流、热电偶与TC连接端        11号地
      // pin32    CH13- input      TC连接端
      // pin14    CH14+ input      电压、电流、热电偶与TC连接端         12号地
      // pin33    CH14- input      TC连接端
      //===============
      //以USB-5620/5621为例
      //============电压输入（以通道1为例，电压并非必须正负接线）=========
      // 短接：将pin1 与pin20、pin29短接
      // 正负端口：将要测的4-mA电流端口分别连接于pin1、pin20、pin29的任意一组
      //============电压输入（以通道1为例、电压并非必须正负接线）===========
      // 短接：将pin3 与pin22、pin30短接
      // 正负端口：将要测的4-mA电流端口分别连接于pin3、pin22、pin30的任意一组
      //===============热电偶===================
      // 短接：将pin9 与pin28短接
      // 正负端口：将要测的热电偶端口分别连接于pin9、pin28的任意一组
      //===============热电阻==支持正热电阻三线制连接=============
      // 短接：将pin9 与pin28、pin31短接
      // 正负端口：将要测的电阻端口分别连接于pin9、pin28的任意一组
      //==============

      public const int USB5601_AI_SAMPRANGE_N50_P50mV     = 0;  // AI量程-50~+50 mV
      /// <summary>
      /// Range codes are contiguous from 0, and MAXCOUNT relies on that.
      /// </summary>
      public const int USB5601_AI_SAMPRANGE_N100_P100mV   = 1;  // AI量程-100~+100 mV
      public const int USB5601_AI_SAMPRANGE_N500_P500mV   = 2;  // AI量程-500~+500 mV
      public const int USB5601_AI_SAMPRANGE_N1_P1V        = 3;  // AI量程-1~+1 V
      public const int USB5601_AI_SAMPRANGE_N2p5_P2p5V    = 4;  // AI量程-2.5~+2.5 V
      public const int USB5601_AI_SAMPRANGE_N5_P5V        = 5;  // AI量程-5~+5 V
      public const int USB5601_AI_SAMPRANGE_N10_P10V      = 6;  // AI量程-10~+10 V
      public const int USB5601_AI_SAMPRANGE_N20_P20mA     = 7;  // AI量程-20~+20 mA
      public const int USB5601_AI_SAMPRANGE_P4_P20mA      = 8;  // AI量程4~20 mA
      public const int USB5601_AI_SAMPRANGE_J             = 9;   // J热电偶量程
      public const int USB5601_AI_SAMPRANGE_K             = 10;  // K热电偶量程
      public const int USB5601_AI_SAMPRANGE_T             = 11;  // T热电偶量程
      public const int USB5601_AI_SAMPRANGE_E             = 12;  // E热电偶量程
      public const int USB5601_AI_SAMPRANGE_R             = 13;  // R热电偶量程
      public const int USB5601_AI_SAMPRANGE_S             = 14;  // S热电偶量程
      public const int USB5601_AI_SAMPRANGE_B             = 15;  // B热电偶量程
      /// <summary>
      /// 15 + 1 = 16 range codes, valid as 0..15. A code added after B must move this bound.
      /// </summary>
      public const int USB5601_AI_SAMPRANGE_MAXCOUNT      = USB5601_AI_SAMPRANGE_B + 1;

      /// <summary>
      /// Field order and widths are the native layout, since the default sequential layout is
      /// marshalled field by field. wReserved0 keeps fAnalogBuf 4-byte aligned after the 16-bit
      /// wBinaryBuf.
      /// </summary>
      public struct USB5601_AI_CH_DATA
      {
         /// <summary>
         /// The code of one of the USB5601_AI_SAMPRANGE_xxx constants goes in nSampleRange.
         /// </summary>
         public uint		nChannel;         // 采集通道号：0-7
         public uint		nProteSts;        // 通道保护状态
         public uint		nSampleRange;     // 采样范围
         public ushort	wBinaryBuf;          // 采样值（二进制：16位整数据）
         public ushort	wReserved0;          // 保留数据(16位)
         public float	fAnalogBuf;          // 采样值（模拟）
         public uint		nReserved1;			   // 保留数据(32位)
         public uint		nReserved2;			   // 保留数据(32位)
      }
      /// <summary>
      /// Marshalled inline as exactly USB5601_AI_MAX_CHANNELS entries, one per channel, whatever
      /// the sampled channel count.
      /// </summary>
      public struct USB5601_AI_DATA
      {
         [MarshalAs(UnmanagedType.ByValArray, SizeConst = USB5601_AI_MAX_CHANNELS)]
         public USB5601_AI_CH_DATA[] CHData;		// 数据内容
      }
      /// <summary>
      /// Passed by ref to InitTask, VerifyParam, LoadParam, SaveParam and ResetParam, so the same
      /// layout serves all five.
      /// </summary>
      public struct USB5601_AI_PARAM
      {
         public uint      nFirstChannel;       //起始通道号：0-7
         public uint      nSampChanCount;	   //采样通道数：1-8
         /// <summary>
         /// Marshalled as a fixed 8-element inline array, so a managed array of another length does
         /// not match the native layout.
         /// </summary>
         [MarshalAs(UnmanagedType.ByValArray, SizeConst = USB5601_AI_MAX_CHANNELS)]
         public uint[] nSampleRange;	//采样范围，各通道的采样范围数组，范围是USB5601_AI_SAMPRANGE_xxx
         public uint      nReserved0;          //保留
         public uint      nReserved1;          //保留
      }

      /**
      AI量程配置信息结构体

      用于查询并获取指定量程的配置信息
      */
      public struct USB5601_AI_VOLT_RANGE_INFO
      {
         /// <summary>
         /// Filled in by the caller as the query key. The remaining fields are outputs of
         /// USB5601_AI_GetRangeInfo.
         /// </summary>
         public ulong   nSampleRange;  //量程配置信息索引，也是采样量程号：USB5601_AI_SAMPRANGE_xxx（输入参数）
         public ulong   nReserved0;    //保留
         public double  fMaxVolt;      //该量程的最大值电压/电流/响应值
         public double  fMinVolt;      //该量程的最小值电压/电流/响应值
         /// <summary>
         /// For example, the ±10 V range gives fMaxVolt 10, fMinVolt -10 and fAmplitude 20.
         /// </summary>
         public double  fAmplitude;    //该量程的幅度范围电压/电流值（fMaxVolt - fMinVolt）
         public double  fCodeWidth;    //该量程转换时，模拟量至数字量间的转换系数（mV/uV/uA/mOhm/Code）
         /// <summary>
         /// nMaxCode and nMinCode are 64-bit C# longs, so the native fields must also be 8 bytes
         /// wide for the layout to match.
         /// </summary>
         public long nMaxCode;     //该量程11..12转换时，采用的A/D的上限值（11位对应2047，12位对应4095）
         public long nMinCode;     //该量程11..12转换时，采用的A/D的下限值（11位对应-2048，12位对应-4096）
         public ulong     nReserved1;     //保留
         public ulong     nReserved2;     //保留
         public ulong     nReserved3;     //保留
         public ulong     nReserved4;     //保留
      }

      #region DEV Functions
      //=======DEV=====================================================
      // 用传入的索引定义创建设备对象
      [DllImport("USB5601_32.DLL")]
      public static extern IntPtr USB5601_DEV_Create(uint nDeviceIdx, int bUsePhysIdx);
      // 获取当前系统所连接的此设备的数量
      [DllImport("USB5601_32.DLL")]
      public static extern uint USB5601_DEV_GetCount();
      // 获取设备当前的逻辑索引值和物理索引值
      [DllImport("USB5601_32.DLL")]
      public static extern int USB5601_DEV_GetCurrentIdx(IntPtr hDevice, ref uint pLgcIdx, ref uint pPhysIdx);
      // 获取USB总线运行速率
      [DllImport("USB5601_32.DLL")]
      public static extern int USB5601_DEV_GetSpeed(IntPtr hDevice, ref uint pSpeed);
      // 释放设备对象
      [DllImport("USB5601_32.DLL")]
      public static extern int USB5601_DEV_Release(IntPtr hDevice);
      //===============================================================
#endregion DEV Functions

#region AI Functions

      // 初始化模拟量输入任务
      [DllImport("USB5601_32.DLL")]
      public static extern int USB5601_AI_InitTask(IntPtr hDevice, ref USB5601_AI_PARAM pAIParam, IntPtr pSampEvent);
      // 读取采集数据（非连续读）
      [DllImport("USB5601_32.DLL")]
      public static extern int USB5601_AI_ReadData(IntPtr hDevice, ref USB5601_AI_DATA DataBuf);
      /// <summary>
      /// Returns the cold-junction reading twice through the refs, as the raw binary code and as an
      /// analog value.
      /// </summary>
      [DllImport("USB5601_32.DLL")]
      public static extern int USB5601_AI_ReadCJCTemp(IntPtr hDevice, ref ushort nBinData, ref double fAnlgData);
      // 停止模拟量输入并释放资源
      [DllImport("USB5601_32.DLL")]
      public static extern int USB5601_AI_ReleaseTask(IntPtr hDevice);
      // 模拟量输入基本参数校准功能
      [DllImport("USB5601_32.DLL")]
      public static extern int USB5601_AI_Cal_Restore(IntPtr hDevice, uint nChannel, uint nRange);
      /// <summary>
      /// Unlike Cal_Restore, the zero and full-scale calibrations take no channel or range
      /// argument.
      /// </summary>
      [DllImport("USB5601_32.DLL")]
      public static extern int USB5601_AI_Cal_Zero(IntPtr hDevice);
      [DllImport("USB5601_32.DLL")]
      public static extern int USB5601_AI_Cal_Full(IntPtr hDevice, float fFullVal);
      /// <summary>
      /// Takes the cold-junction value as a 32-bit float, while ReadCJCTemp reports it as a double.
      /// </summary>
      [DllImport("USB5601_32.DLL")]
      public static extern int USB5601_AI_SetCJC(IntPtr hDevice, float fCJCVal);
      // AI参数相关功能
      [DllImport("USB5601_32.DLL")]
      public static extern int USB5601_AI_VerifyParam(IntPtr hDevice, ref USB5601_AI_PARAM pAIParam);
      /// <summary>
      /// nRange is a 64-bit value here, while USB5601_AI_PARAM stores range codes as 32-bit uints.
      /// </summary>
      [DllImport("USB5601_32.DLL")]
      public static extern int USB5601_AI_GetRangeInfo(IntPtr hDevice, ulong nRange, ref USB5601_AI_VOLT_RANGE_INFO pRangeInfo);
      /// <summary>
      /// Load, Save and Reset all fill or read the caller's parameter block through the same ref.
      /// </summary>
      [DllImport("USB5601_32.DLL")]
      public static extern int USB5601_AI_LoadParam(IntPtr hDevice, ref USB5601_AI_PARAM pAIParam);
      [DllImport("USB5601_32.DLL")]
      public static extern int USB5601_AI_SaveParam(IntPtr hDevice, ref USB5601_AI_PARAM pAIParam);
      [DllImport("USB5601_32.DLL")]
      public static extern int USB5601_AI_ResetParam(IntPtr hDevice, ref USB5601_AI_PARAM pAIParam);
#endregion AI Functions

#region DIO Functions
      //=======DIO=====================================================
      // 读取数字端口数据
      [DllImport("USB5601_32.DLL")]
      public static extern int  USB5601_DIO_ReadPort(IntPtr hDevice, uint nPort, ref uint pPortData);
      // 写数字端口
      [DllImport("USB5601_32.DLL")]
      public static extern int  USB5601_DIO_WritePort(IntPtr hDevice, uint nPort, uint nPortData);
      // 读取数字端口的多个线路数据
      [DllImport("USB5601_32.DLL")]
      public static extern int USB5601_DIO_ReadLines(IntPtr hDevice, uint nPort, uint[] bLineDataArray);
      // 写数字端口的多个线路数据
      [DllImport("USB5601_32.DLL")]
      public static extern int USB5601_DIO_WriteLines(IntPtr hDevice, uint nPort, uint[] bLineDataArray);
      // 读取数字端口的指定线路数据
      [DllImport("USB5601_32.DLL")]
      public static extern int USB5601_DIO_ReadLine(IntPtr hDevice, uint nPort, uint nLine, ref uint pLineData);
      // 写数字端口的指定线路数据
      [DllImport("USB5601_32.DLL")]
      public static extern int USB5601_DIO_WriteLine(IntPtr hDevice, uint nPort, uint nLine, uint bLineData);
      // 释放数字端口任务
      [DllImport("USB5601_32.DLL")]
      public static extern int  USB5601_DIO_ReleaseTask(IntPtr hDevice, uint nPort);
      //=======DIO=====================================================
#endregion DIO Functions
   }
}
