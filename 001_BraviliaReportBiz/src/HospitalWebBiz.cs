using System;
using System.Data;
using Bravilia.Report.Model;
using Bravilia.Report.DAL;
namespace Bravilia.Report.Biz
{
    /// <summary>
    /// Passes hospital and notice calls straight through to HospitalDA without validating them.
    /// </summary>
    public class HospitalWebBiz
    {
        public DataTable GetAllHospital()
        {
            return HospitalDA.GetAllHospital();
        }
        /// <summary>
        /// 加载单个医院
        /// </summary>
        /// <param name="logid"></param>
        /// <returns></returns>
        public DataTable GetSingleHospital(string logid)
        {
            return HospitalDA.LoadHospital(logid);
        }
        /// <summary>
        /// 修改医院信息
        /// </summary>
        /// <param name="hos"></param>
        /// <returns></returns>
        public bool UpdateHospital(Hospital hos)
        {
            // Only the first row of the first table is saved, and an empty table throws.
            return HospitalDA.UpdateHospital(hos.Tables[0].Rows[0]);
        }
        /// <summary>
        /// 获取所有通告列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllNoticeList()
        {
            return HospitalDA.GetAllNoticeList();
        }
        /// <summary>
        /// 获取所有资讯类型
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllTypeList()
        {
            return HospitalDA.GetAllTypeList();
        }
        /// <summary>
        /// 修改通告
        /// </summary>
        /// <param name="newsid"></param>
        /// <param name="authorname"></param>
        /// <param name="pubdate"></param>
        /// <param name="title"></param>
        /// <param name="contentfile"></param>
        /// <param name="infotype"></param>
        public void UpdateNotice(Int32 newsid, string authorname, DateTime pubdate, string title, string contentfile, string infotype)
        {
            // Updates the notice whose id is newsid. Every field is passed through unchanged.
            HospitalDA.UpdateNotice(newsid, authorname, pubdate, title, contentfile, infotype);
        }
        /// <summary>
        /// 添加一条通告
        /// </summary>
        /// <param name="AuthorName"></param>
        /// <param name="PubDate"></param>
        /// <param name="Title"></param>
        /// <param name="ContentFile"></param>
        /// <param name="InfoType"></param>
        public void InsertNotice(string AuthorName, DateTime PubDate, string Title, string ContentFile, string InfoType)
        {
            // Adds a new notice. No duplicate check is done at this layer.
            HospitalDA.InsertNotice(AuthorName, PubDate, Title, ContentFile, InfoType);
        }

    }
}
