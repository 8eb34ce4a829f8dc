/*
 * Every public method forwards its arguments unchanged to the same-purpose method on daMei and
 * returns that DataSet as is. The detail call takes three strings, the print call takes three
 * arrays, and the export call takes nine string filters, all in the order received. Nothing is
 * checked here, so null or empty arguments reach the data layer untouched.
 */
using System;
using System.Data;
using Bravilia.Report.Model.Common;
using Bravilia.Report.DAL;
using Bravilia.Report.Model;

namespace Bravilia.Report.Biz
{
    /// <summary>
    /// Passes health-check sample queries straight to DA_VelraRex_YbQuery, one instance per object.
    /// </summary>
    public class Biz_VelraRex_YbQuery
    {
        /// <summary>
        /// A single data-access object per instance, used by all four methods.
        /// </summary>
        DA_VelraRex_YbQuery daMei = new DA_VelraRex_YbQuery();

        public System.Data.DataSet GetVelraRexYbList(Bravilia.Report.Model.ReportQueryHelper query)
        {
            DataSet velraRexQueryList = daMei.GetVelraRexYbList(query);
            return velraRexQueryList;
        }

        public System.Data.DataSet GetVelraRexYbDetailList(string strYqdh, string strCdrq, string strYbbh)
        {
            DataSet velraRexDetail = daMei.GetVelraRexYbDetailList(strYqdh, strCdrq, strYbbh);
            return velraRexDetail;
        }

        public System.Data.DataSet GetVelraRexYbPrintDetail(String[] arryqdh, String[] arrcdrq, String[] arrybbh)
        {
            DataSet VelraRexPrintDetail = daMei.GetVelraRexPrintYbDetailList(arryqdh, arrcdrq, arrybbh);
            return VelraRexPrintDetail;
        }

        public System.Data.DataSet GetVelraRexExportList(String strBbgrq, String strEbgrq, String strBcdrq, String strEcdrq, String strTxm, String strXm, String strLczd, String strYbzt, String strlogid)
        {
            DataSet VelraRexPrintDetail = daMei.GetVelraRexExport(strBbgrq, strEbgrq, strBcdrq, strEcdrq, strTxm, strXm, strLczd, strYbzt, strlogid);

            return VelraRexPrintDetail;
        }


    }
}
