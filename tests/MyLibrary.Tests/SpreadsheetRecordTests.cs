using System;
using System.Linq;
using System.Reflection;
using System.Text;
using MyLibrary;
using Xunit;

namespace MyLibrary.Tests
{
    public class SpreadsheetRecordTests
    {
        [Fact]
        public void FormatRecordReadsItsWideTextPastItsHeaders()
        {
            // a FORMAT record: format index, 3 characters, flags wide | extended | rich, then the
            // rich (2 bytes) and extended (4 bytes) headers and the text
            byte[] data = new byte[] { 0xA4, 0, 3, 0, 0x0D, 0, 0, 0, 0, 0, 0 }.Concat(Encoding.Unicode.GetBytes("€0%")).ToArray();
            byte[] raw = BitConverter.GetBytes((ushort)0x41E).Concat(BitConverter.GetBytes((ushort)data.Length)).Concat(data).ToArray();
            var type = typeof(cSQL).Assembly.GetType("BiffStringRecord");
            var record = type.GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic).Single().Invoke(new object[] { raw, 0u, null });
            Assert.Equal("€0%", Ui.Call(record, "ReadText"));
        }
    }
}
