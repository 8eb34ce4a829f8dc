using System;
using System.IO;
using System.Xml.Serialization;
using Bravilia.Report.Client.AdWebService;
using DralaTix.LocalSetting;
using Xunit;

namespace Bravilia.Report.Client.Tests
{
    public class ClientTests : IDisposable
    {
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
        public void ANewSettingIsSavedAndReadByAFreshLoad()
        {
            Assert.True(Config.Settings.GetSettingValue<bool>("允许客户抬头_" + Pub.GetConfig("area")));

            Config.SetValue("DefaultExportDirImage", "/data/reports");

            LocalConfig reloaded = new LocalConfig();
            reloaded.LoadConfig(path);
            Assert.Equal("/data/reports", reloaded.GetSettingValue<string>("DefaultExportDirImage"));
        }

        [Fact]
        public void PageSizeIsKeptAndAnUnsetKeyReadsEmpty()
        {
            Assert.Equal("", Pub.GetConfig("nosuchkey"));

            Pub.SetConfig("pagesize", "50");

            Config.Settings.LoadConfig(path);
            Assert.Equal("50", Pub.GetConfig("pagesize"));
        }

        [Fact]
        public void LoginReplyGivesTheKeyAndTheUser()
        {
            string xml =
                "<?xml version=\"1.0\" encoding=\"utf-16\"?>" +
                "<UserEntity xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">" +
                "<Key>8f3c</Key><Rows>" + Schema("User", "username", "type", "rolename", "roletype") +
                "<diffgr:diffgram xmlns:msdata=\"urn:schemas-microsoft-com:xml-msdata\" xmlns:diffgr=\"urn:schemas-microsoft-com:xml-diffgram-v1\"><DocumentElement>" +
                "<User diffgr:id=\"User1\" msdata:rowOrder=\"0\" diffgr:hasChanges=\"inserted\"><username>张三</username><type>1</type><rolename>客户</rolename><roletype>客户</roletype></User>" +
                "</DocumentElement></diffgr:diffgram></Rows></UserEntity>";

            UserEntity user = Pub.Deserialize(typeof(UserEntity), xml) as UserEntity;

            Assert.Equal("8f3c", user.Key);
            Assert.Equal("张三", user.Rows.Rows[0]["username"]);
            Assert.Equal("客户", user.Rows.Rows[0]["roletype"]);
        }

        [Fact]
        public void ListReplyGivesTheRowsAndTheCounts()
        {
            string xml =
                "<GetSampleListResult xmlns=\"http://www.labreports.example/\"><Total>3</Total><PageIndex>2</PageIndex><Records>45</Records><Rows>" +
                Schema("listtable", "Id", "Ybid", "Ybzt") +
                "<diffgr:diffgram xmlns:msdata=\"urn:schemas-microsoft-com:xml-msdata\" xmlns:diffgr=\"urn:schemas-microsoft-com:xml-diffgram-v1\"><DocumentElement xmlns=\"\">" +
                "<listtable diffgr:id=\"listtable1\" msdata:rowOrder=\"0\"><Id>7</Id><Ybid>A001</Ybid><Ybzt>s</Ybzt></listtable>" +
                "</DocumentElement></diffgr:diffgram></Rows></GetSampleListResult>";
            XmlSerializer serializer = new XmlSerializer(typeof(XmlEntity), new XmlRootAttribute("GetSampleListResult") { Namespace = "http://www.labreports.example/" });

            XmlEntity entity = (XmlEntity)serializer.Deserialize(new StringReader(xml));

            Assert.Equal(3, entity.Total);
            Assert.Equal("2", entity.PageIndex);
            Assert.Equal(45, entity.Records);
            Assert.Equal("A001", entity.Rows.Rows[0]["Ybid"]);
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

            PrintList list = (PrintList)new XmlSerializer(typeof(PrintList), new XmlRootAttribute("PrintList")).Deserialize(new StringReader(writer.ToString()));

            Assert.Equal("s", list.T_ReportCenter.Rows[0]["Ybzt"]);
            Assert.Equal(0, list.Tables["KhInfo"].Rows.Count);
            Assert.True(list.Tables["KhInfo"].Columns.Contains("yymc"));
        }

        /// <summary>
        /// The inline schema that a serialised DataTable of string columns starts with.
        /// </summary>
        private static string Schema(string table, params string[] columns)
        {
            string elements = "";
            foreach (string column in columns)
                elements += "<xs:element name=\"" + column + "\" type=\"xs:string\" minOccurs=\"0\" />";
            return "<xs:schema id=\"NewDataSet\" xmlns=\"\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" xmlns:msdata=\"urn:schemas-microsoft-com:xml-msdata\">" +
                "<xs:element name=\"NewDataSet\" msdata:IsDataSet=\"true\" msdata:MainDataTable=\"" + table + "\" msdata:UseCurrentLocale=\"true\"><xs:complexType>" +
                "<xs:choice minOccurs=\"0\" maxOccurs=\"unbounded\"><xs:element name=\"" + table + "\"><xs:complexType><xs:sequence>" + elements +
                "</xs:sequence></xs:complexType></xs:element></xs:choice></xs:complexType></xs:element></xs:schema>";
        }
    }
}
