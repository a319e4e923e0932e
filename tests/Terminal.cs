using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

namespace Sys.Tests
{
    /// <summary>
    /// Starts a program's built output in a terminal, as a user does, under script, with the card
    /// stand-in's memory in the given file.
    /// </summary>
    static class Terminal
    {
        static readonly TimeSpan PromptWait = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Walks the dialog: waits for each prompt, after the one before it, then sends its keys.
        /// Checks that the program ends with exit code 0.
        /// </summary>
        public static void Run(string program, string cardFile, params (string Prompt, string Keys)[] dialog)
        {
            // The tests run from tests/bin/<configuration>/<framework>/, the program from the same
            // place under its own folder.
            var testBin = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string root = testBin.Parent.Parent.Parent.Parent.FullName;
            string dll = Path.Combine(root, program, "bin", testBin.Parent.Name, testBin.Name, program + ".dll");
            var start = new ProcessStartInfo("script", new[] { "-qefc", $"dotnet '{dll}'", "/dev/null" })
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            start.Environment["USB5601_DEVICE"] = cardFile;

            using var process = Process.Start(start);
            var output = new StringBuilder();
            var reader = new Thread(() =>
            {
                var buffer = new char[1024];
                int count;
                while ((count = process.StandardOutput.Read(buffer, 0, buffer.Length)) > 0)
                    lock (output)
                    {
                        output.Append(buffer, 0, count);
                        Monitor.PulseAll(output);
                    }
            });
            reader.Start();
            try
            {
                int seen = 0;
                foreach (var (prompt, keys) in dialog)
                {
                    lock (output)
                    {
                        var deadline = DateTime.UtcNow + PromptWait;
                        int at;
                        while ((at = output.ToString().IndexOf(prompt, seen, StringComparison.Ordinal)) < 0)
                        {
                            var left = deadline - DateTime.UtcNow;
                            if (left <= TimeSpan.Zero || !Monitor.Wait(output, left))
                                Assert.Fail($"{program}: no \"{prompt}\" in time; output so far:\n{output}");
                        }
                        seen = at + prompt.Length;
                    }
                    process.StandardInput.Write(keys);
                    process.StandardInput.Flush();
                }
                if (!process.WaitForExit(PromptWait))
                    Assert.Fail($"{program} did not end; output so far:\n{output}");
            }
            finally
            {
                if (!process.HasExited)
                    process.Kill(true);
            }
            reader.Join();
            Assert.True(process.ExitCode == 0, $"{program} ended with exit code {process.ExitCode}; output:\n{output}");
        }
    }
}
