using System;
using System.IO;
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
            first.Create(file);
            first.WriteLine("one");
            second.Write("two");
            first.Write("-three");
            second.WriteLine("");
            Assert.Equal("one" + Environment.NewLine + "two-three" + Environment.NewLine, File.ReadAllText(file));
        }

        [Fact]
        public void LogLeavesTheLineInTodaysFile()
        {
            string msg = "log " + Guid.NewGuid();
            LoggerHelper.Log(msg);
            Assert.Contains(msg, File.ReadAllText(Path.Combine(LoggerHelper.LogPath, DateTime.Now.ToString("yyyyMMdd") + ".log")));
        }
    }
}
