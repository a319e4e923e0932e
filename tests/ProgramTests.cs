/*
 * Runs console programs by name through Terminal.Run, each against the same temporary card file
 * and a script of prompt and key pairs, with an empty string where no key follows. xUnit builds a
 * new instance for every test, so each test gets its own file. The DO tests first enter a blank
 * value, then make two passes and end with Esc. The last test chains three runs on one file, so
 * values stored earlier appear later.
 */
using System;
using System.IO;
using Xunit;

namespace Sys.Tests
{
    /// <summary>
    /// One test a program, each run in a terminal on a new card: a fresh card file for the stand-in.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// Sent after the last pass to answer the "Press ESC to quit" prompt.
        /// </summary>
        const string Esc = "\u001b";
        readonly string card = Path.GetTempFileName();

        /// <summary>
        /// Deletes the file after each test, so nothing stored on it reaches another test.
        /// </summary>
        public void Dispose() => File.Delete(card);

        [Fact]
        public void DigitalPortWrittenInHexReadsBackOnDoAndDi()
        {
            // A bare carriage return should give Input Error. Then a5 is written and the run
            // continues on x, and 3c is written and the run quits.
            Terminal.Run("004_Sys", card,
                [("Press any key to write port...", " "), ("Input DO Port Data(00-ff,Hex):", "\r"), ("Input Error", ""),
                 .. WritePort("a5", "x"), .. WritePort("3c", Esc)]);
        }

        /// <summary>One pass of 004_Sys: writes the port in hex, reads it back on DO and DI.</summary>
        static (string, string)[] WritePort(string hex, string nextKey) =>
        [
            ("Input DO Port Data(00-ff,Hex):", hex + "\r"),
            ("Press any key to write", " "),
            ("press any key to read back DO data", " "),
            ($"Read back DO port data={hex}(Hex)", ""),
            ("Press any key to read DI", " "),
            ($"DI port data={hex}(Hex)", ""),
            ("Press ESC to quit, Press any key to continue", nextKey),
        ];

        [Fact]
        public void DigitalLineWrittenReadsBackOnDoAndDi()
        {
            Terminal.Run("002_Sys", card,
                [("Press any key to write line...", " "), ("Input DO Line(0~7):", "\r"), ("Input Error", ""),
                 .. WriteLine(3, 1, "x"), .. WriteLine(3, 0, Esc)]);
        }

        /// <summary>One pass of 002_Sys: writes one DO line, reads it back on DO and DI.</summary>
        static (string, string)[] WriteLine(int line, int data, string nextKey) =>
        [
            ("Input DO Line(0~7):", $"{line}\r"),
            ("Input DO Port Data(1/0):", $"{data}\r"),
            ($"DO Line{line} data={data}, Press any key to write", " "),
            ("Press any key to read DO", " "),
            ($"Read back DO Line{line} data={data}(Hex)", ""),
            ("Press any key to read DI", " "),
            ($"DI Line{line} data={data}(Hex)", ""),
            ("Press ESC to quit, Press any key to continue", nextKey),
        ];

        [Fact]
        public void PhysicalIndexOverRangeAsksAgainThenIsStoredAndReadBack()
        {
            // Both abc and 200 re-ask the prompt, 200 because it is outside [0, 127]. Then 5 is
            // accepted and read back.
            Terminal.Run("003_Sys", card,
                ("Please Input physical Index[0, 127]:", "abc\r"),
                ("Input Error", ""),
                ("Please Input physical Index[0, 127]:", "200\r"),
                ("Physical Index is over range", ""),
                ("Please Input physical Index[0, 127]:", "5\r"),
                ("按任意键获取物理号", " "),
                ("Return nPhysical Index=5", " "));
        }

        [Fact]
        public void UserIdIsStoredAndReadBack() => StoreUserId("LAB-7");

        /// <summary>
        /// Also used by the last test to put an id on the card first.
        /// </summary>
        void StoreUserId(string id) =>
            Terminal.Run("005_Sys", card,
                ("Please Input chUserPID:", id + "\r"),
                ("按任意键获用户ID号", " "),
                ("Return UserPID Index=" + id, " "));

        [Fact]
        public void GetInfoShowsTheIndexAndIdStoredOnTheCard()
        {
            StoreUserId("LAB-7");
            Terminal.Run("003_Sys", card,
                ("Please Input physical Index[0, 127]:", "7\r"),
                ("按任意键获取物理号", " "),
                ("Return nPhysical Index=7", " "));
            // Expects count 1 and logical index 0, and the physical index and user id stored by
            // the two runs before it.
            Terminal.Run("001_Sys", card,
                ("USB5601_DEV_GetCount Count=1", " "),
                ("USB5601_DEV_GetVersion", " "),
                ("USB5601_DEV_GetCurrentIdx LgcId=0 PhysId=7", " "),
                ("USB5601_DEV_GetSerialNum", " "),
                ("USB5601_DEV_GetUserPID UserID=LAB-7", " "));
        }
    }
}
