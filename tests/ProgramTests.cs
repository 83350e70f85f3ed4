/*
 * Runs the built console program as a child process, reads its output up to the result line, and
 * checks message order, the reported duration and that the program waits for Enter before exiting
 * with code zero.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

namespace ConsoleApplication3.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void CallerComesBackAndResultFollowsThenEnterEndsProgram()
        {
            var start = new ProcessStartInfo("dotnet", "ConsoleApplication3.dll")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using var program = Process.Start(start);
            var lines = new List<string>();
            string line;
            while ((line = program.StandardOutput.ReadLine()) != null)
            {
                lines.Add(line);
                // Reading stops here because the program stays open until it gets input.
                if (line.StartsWith("Result")) break;
            }

            // IndexOf gives -1 for a missing line, so both messages must appear with the
            // no-blocking one first.
            Assert.InRange(lines.IndexOf("See - I came right back. No blocking"), 0, lines.IndexOf("Finished long running task...") - 1);
            var time = Regex.Match(lines.Last(), @"^Result \(of long running task\) = Total time of long running synchronous method = (\d+) milli seconds$");
            Assert.True(long.Parse(time.Groups[1].Value) >= 5000, lines.Last());
            // Still running after 500 ms shows it is waiting for input.
            Assert.False(program.WaitForExit(500));
            program.StandardInput.WriteLine();
            Assert.True(program.WaitForExit(10000));
            Assert.Equal(0, program.ExitCode);
        }
    }
}
