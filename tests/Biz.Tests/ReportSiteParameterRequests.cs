/*
 * Adds to the Requests proxy the site, parameter, download-name and version lookups of the
 * business layer. Each lookup first sets a new HttpContext through NewContext, then calls a new
 * ReportWebBiz, ReadXml or DataPermission inside the hosted application domain, so the test
 * classes reach these lookups only through this proxy.
 */
using System.Data;
using Bravilia.Report.Biz;
using Bravilia.Report.Biz.Report;

namespace Bravilia.Report.Tests
{
    public partial class Requests
    {
        public DataTable GetReportSiteInfo(bool applyCache)
        {
            NewContext();
            return new ReportWebBiz().GetReportSiteInfo(applyCache);
        }

        public DataTable GetBraviliaReportParm(bool cached, string applySource, string group1)
        {
            NewContext();
            ReportWebBiz biz = new ReportWebBiz();
            // cached picks GetBraviliaReportParmCacheData, otherwise GetBraviliaReportParmInfo;
            // the tests expect both to filter by applySource and group1 and to leave out a row
            // whose Status is 0.
            return cached ? biz.GetBraviliaReportParmCacheData(applySource, group1) : biz.GetBraviliaReportParmInfo(applySource, group1);
        }

        public DataTable GetReportParmInfo(bool applyCache)
        {
            NewContext();
            return new ReportWebBiz().GetReportParmInfo(applyCache);
        }

        public string GetLisParmValue(string dh, string lx, bool applyCache)
        {
            NewContext();
            return new ReportWebBiz().GetLisParmValue(dh, lx, applyCache);
        }

        public string GetReportDownFile(string khdh, string applyType)
        {
            NewContext();
            return new ReportWebBiz().GetReportDownFile(khdh, applyType);
        }

        /// <summary>The version of the organization's area (cached), or of the area given.</summary>
        public string[] GetVersionXmlConfig(string area)
        {
            // NewContext runs as an argument, so the context exists before ReadXml reads; a null
            // area takes the overload without an area, which the tests expect to read the
            // organization's own area.
            return area == null ? (string[])ReadXml.GetVersionXmlConfig(NewContext()) : ReadXml.GetVersionXmlConfig(NewContext(), area);
        }

        /// <summary>Number, abbreviation and release content of the web release version.</summary>
        public string[] VersionInfo()
        {
            NewContext();
            // The singleton is read only after the context is set, and its three fields are
            // returned in this order: number, abbreviation, release content.
            WebReleaseVersion version = DataPermission.Instance.versionInfo;
            return new[] { version.versionNumber, version.versionNumber_abbreviation, version.releaseContent };
        }
    }
}
