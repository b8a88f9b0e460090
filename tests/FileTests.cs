/*
 * The tests check that AsynFileHelp appends correctly when two instances share one path, and that
 * four threads writing at once lose no line. They also check that LoggerHelper.Log leaves its
 * message in today's file.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Common;
using NORVADEX.Pay.EvroLin.PayRecord;
using Xunit;

namespace Tests
{
    public class FileTests
    {
        [Fact]
        public void TwoWritersAppendInTurn()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            var first = new AsynFileHelp(file);
            var second = new AsynFileHelp(file);
            // Create runs once, on the first instance; the second instance writes to the same file
            // without calling it.
            first.Create(file);
            first.WriteLine("one");
            second.Write("two");
            first.Write("-three");
            second.WriteLine("");
            // Write adds no line break, so "two" and "-three" join on one line, and WriteLine("")
            // ends that line.
            Assert.Equal("one" + Environment.NewLine + "two-three" + Environment.NewLine, File.ReadAllText(file));
        }

        [Fact]
        public void WritersOnSeveralThreadsLoseNoLine()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            // Each thread writes 100 lines, every one through a new instance, for 400 lines in
            // total.
            var threads = Enumerable.Range(0, 4).Select(t => new Thread(() =>
            {
                for (int i = 0; i < 100; i++)
                    new AsynFileHelp(file).WriteLine(t + "-" + i);
            })).ToList();
            threads.ForEach(t => t.Start());
            threads.ForEach(t => t.Join());
            var expected = Enumerable.Range(0, 4).SelectMany(t => Enumerable.Range(0, 100).Select(i => t + "-" + i));
            // Both sides are sorted because the interleaving between threads is not fixed;
            // equality shows that no line is lost, split or merged.
            Assert.Equal(expected.OrderBy(l => l), File.ReadAllLines(file).OrderBy(l => l));
        }

        [Fact]
        public void LogLeavesTheLineInTodaysFile()
        {
            string msg = "log " + Guid.NewGuid();
            LoggerHelper.Log(msg);
            // The path is built the same way Log builds it: LogPath plus the day as eight digits.
            Assert.Contains(msg, File.ReadAllText(Path.Combine(LoggerHelper.LogPath, DateTime.Now.ToString("yyyyMMdd") + ".log")));
        }
    }
}
