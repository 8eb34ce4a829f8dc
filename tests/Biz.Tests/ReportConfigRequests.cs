/*
 * Gives the tests biz_ReportConfig's centre and customer letterhead calls, each of which prepares
 * a new context first. Config sets up ApplicationSettingsFactory with WebConfigApplicationSettings
 * before it builds each biz_ReportConfig. The wrappers shorten the long argument lists: letterhead
 * fields come as one string array, and each customer show flag is derived from its text.
 */
using System.Data;
using Bravilia.Report.Biz;
using Bravilia.Report.Configuration;

namespace Bravilia.Report.Tests
{
    public partial class Requests
    {
        /// <summary>The settings factory is set up as the server does at its start.</summary>
        private static biz_ReportConfig Config()
        {
            // This runs on every call, before the new biz_ReportConfig is built.
            ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
            return new biz_ReportConfig();
        }

        public DataTable GetCenterReportList(string id, string ybid, string cnname)
        {
            NewContext();
            return Config().Get_CenterReportList(id, ybid, cnname);
        }

        /// <summary>Letterhead fields in the call's order: ybid, cnname, enname, logoimg, address, postcode, tel, bltel, fax, webnet, remark1, remark2.</summary>
        public int AddCenterConfig(params string[] f)
        {
            NewContext();
            // The array must hold at least twelve fields; a shorter one throws
            // IndexOutOfRangeException here.
            return Config().Add_CenterConfig(f[0], f[1], f[2], f[3], f[4], f[5], f[6], f[7], f[8], f[9], f[10], f[11]);
        }

        public int EditCenterConfig(string id, params string[] f)
        {
            NewContext();
            return Config().Edit_CenterConfig(id, f[0], f[1], f[2], f[3], f[4], f[5], f[6], f[7], f[8], f[9], f[10], f[11]);
        }

        public int DelCenterConfig(string id)
        {
            NewContext();
            return Config().Del_CenterConfig(id);
        }

        public DataTable GetCustomerConfigList(string id, string custid, string cnname)
        {
            NewContext();
            return Config().Get_CustomerList(id, custid, cnname);
        }

        /// <summary>The shown flags and their texts are given alike: text "" is not shown.</summary>
        public int AddCustomerConfig(string custid, string cnname, string jyz, string shz, string pzr, string sjdw, string center, string reporttype, string reportmode)
        {
            NewContext();
            // The English name is the Chinese name plus " EN", and each flag is true when its text
            // is not empty. For example, jyz 张检 gives true and an empty shz gives false. Report
            // type and mode pass through unchanged.
            return Config().Add_CustomerConfig(custid, cnname, cnname + " EN", jyz != "", jyz, shz != "", shz, pzr != "", pzr,
                sjdw != "", sjdw, center != "", center, reporttype, reportmode);
        }

        public int EditCustomerConfig(string id, string custid, string cnname, string jyz, string shz, string pzr, string sjdw, string center)
        {
            NewContext();
            // Edit derives the name and flags the same way but takes no report type or mode.
            return Config().Edit_CustomerConfig(id, custid, cnname, cnname + " EN", jyz != "", jyz, shz != "", shz, pzr != "", pzr,
                sjdw != "", sjdw, center != "", center);
        }

        public int DelCustomerConfig(string id)
        {
            NewContext();
            return Config().Del_CustomerConfig(id);
        }
    }
}
