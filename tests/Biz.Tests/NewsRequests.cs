/*
 * These wrappers give the tests the news calls of CMInfo and the notice calls of HospitalWebBiz.
 * Each one prepares a fresh context, builds a new business object and passes its arguments
 * straight through. Every CMInfo call and both notice lists use NewServerContext, while
 * InsertNotice and UpdateNotice use NewContext. Keep that pairing when adding or changing a call.
 */
using System;
using System.Data;
using Bravilia.Report.Biz;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// News and notice calls.
    /// </summary>
    public partial class Requests
    {
        public DataTable GetALLPubNewsQuery()
        {
            NewServerContext();
            return new CMInfo().GetALLPubNewsQuery();
        }

        public DataTable GetPubNewsQueryByType(string loginId, string starttime, string endtime, string newsType, string infoType)
        {
            NewServerContext();
            return new CMInfo().GetPubNewsQueryByType(loginId, starttime, endtime, newsType, infoType);
        }

        public DataTable GetReportDefaultNewsData(string loginId, string starttime, string endtime, string newsType, string infoType)
        {
            NewServerContext();
            return new CMInfo().GetReportDefaultNewsData(loginId, starttime, endtime, newsType, infoType);
        }

        public DataTable GetDefaultPubNewsInfo(string loginId, string starttime, string endtime, string newsType, string infoType)
        {
            NewServerContext();
            return new CMInfo().GetDefaultPubNewsInfo(loginId, starttime, endtime, newsType, infoType);
        }

        public DataTable GetInfoType(string type)
        {
            NewServerContext();
            return new CMInfo().GetInfoType(type);
        }

        public void DeleteInfo(int newsId)
        {
            NewServerContext();
            new CMInfo().DeleteInfo(newsId);
        }

        public void SaveInfo(DataTable info)
        {
            NewServerContext();
            // Only the table's first row reaches CMInfo, so the caller builds a one-row table
            // whose column names are the fields to save. The news tests leave NewsID empty to add
            // an item and set it to the saved id to change that item.
            new CMInfo().SaveInfo(info.Rows[0]);
        }

        public DataTable GetInfo(int newsId)
        {
            NewServerContext();
            return new CMInfo().GetInfo(newsId);
        }

        public DataTable GetAllNoticeList()
        {
            NewServerContext();
            return new HospitalWebBiz().GetAllNoticeList();
        }

        public DataTable GetAllTypeList()
        {
            NewServerContext();
            return new HospitalWebBiz().GetAllTypeList();
        }

        public void InsertNotice(string authorName, DateTime pubDate, string title, string contentFile, string infoType)
        {
            // Notice writes use NewContext, unlike the notice lists above, which use
            // NewServerContext.
            NewContext();
            new HospitalWebBiz().InsertNotice(authorName, pubDate, title, contentFile, infoType);
        }

        public void UpdateNotice(int newsid, string authorname, DateTime pubdate, string title, string contentfile, string infotype)
        {
            NewContext();
            new HospitalWebBiz().UpdateNotice(newsid, authorname, pubdate, title, contentfile, infotype);
        }
    }
}
