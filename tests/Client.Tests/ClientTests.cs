/*
 * Tests the client's settings file and the reply type of its print-list web service. Settings are
 * loaded from a temporary copy of LocalSetting.xml and written back through Pub. A server-side
 * PrintList is serialized, then read back as the client's proxy PrintList.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Bravilia.Report.Client.AdWebService;
using Xunit;

namespace Bravilia.Report.Client.Tests
{
    public class ClientTests : IDisposable
    {
        /// <summary>
        /// A new file name for each test instance, so each test gets its own copy.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        public ClientTests()
        {
            // The settings file shipped beside the client, on a copy so the shipped one stays as it is.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LocalSetting.xml"), path);
            Config.Settings.LoadConfig(path);
        }

        public void Dispose()
        {
            File.Delete(path);
        }

        [Fact]
        public void PageSizeIsKeptAndAnUnsetKeyReadsEmpty()
        {
            Assert.Equal("", Pub.GetConfig("nosuchkey"));

            Pub.SetConfig("pagesize", "50");

            // Reloading from the file means the value read back must have been written to disk by
            // SetConfig.
            Config.Settings.LoadConfig(path);
            Assert.Equal("50", Pub.GetConfig("pagesize"));
        }

        [Fact]
        public void PrintListReplyKeepsTheColumnsItWasSentWith()
        {
            Bravilia.Report.Model.PrintList sent = new Bravilia.Report.Model.PrintList();
            sent.T_ReportCenter.Columns.Add("Ybid");
            sent.T_ReportCenter.Columns.Add("Ybzt");
            sent.T_ReportCenter.Rows.Add("A001", "s");
            StringWriter writer = new StringWriter();
            new XmlSerializer(typeof(Bravilia.Report.Model.PrintList)).Serialize(writer, sent);

            // The root name is given explicitly so it matches the element the server type writes.
            PrintList list = (PrintList)new XmlSerializer(typeof(PrintList), new XmlRootAttribute("PrintList")).Deserialize(new StringReader(writer.ToString()));

            Assert.Equal("s", list.T_ReportCenter.Rows[0]["Ybzt"]);
            // KhInfo was never sent, yet the client type is expected to have it, empty and with
            // its columns.
            Assert.Equal(0, list.Tables["KhInfo"].Rows.Count);
            Assert.True(list.Tables["KhInfo"].Columns.Contains("yymc"));
        }
    }
}
