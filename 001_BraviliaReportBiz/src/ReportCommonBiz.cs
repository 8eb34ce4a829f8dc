/*
 * Adds hospital details to report datasets. HospitalBiz keeps a static DSHospital that is shared
 * by all threads and locked during use. Rows loaded from the database are added to it and kept for
 * later calls. The single-argument overload skips that in-memory store and queries the database on
 * every call.
 */
using System;
using System.Web;
using Bravilia.Report.Biz;
using System.Data;
using Bravilia.Report.Model;
using Bravilia.Report.Configuration;
using Bravilia.Report.DAL;
namespace Bravilia.Report.Biz
{
    public class ReportCommonBiz
    {
        public ReportCommonBiz()
        {
        }
    }

    public class HospitalBiz
    {
        /// <summary>
        /// Shared across all requests. Merged rows are never removed, so the store grows with each
        /// new code and type.
        /// </summary>
        static DSHospital _dsHospital = new DSHospital();//内存中保持已加载的医院信息
        /// <summary>
        /// 方法重载:给报告单加载医院信息
        /// </summary>
        /// <param name="dsSource">报告单数据集</param>
        /// <param name="hospitalCode">医院ID</param>
        /// <returns></returns>
        public static bool LoadReportHospital(DataSet dsSource, string hospitalCode,string reportType)
        {
            lock (_dsHospital)
            {
                // The lookup key is the hospital code plus the first two characters of reportType.
                // For example, "BL01" gives "BL"; a reportType shorter than two characters throws.
                if (_dsHospital.Hospital.FindByCodeReportType(hospitalCode, reportType.Substring(0,2)) == null)
                {
                    // Merges everything the database returns for the code. If that result has no
                    // row for the type, the lookup below still finds nothing.
                    _dsHospital.Merge(HospitalDA.LoadHospital(hospitalCode));//将数据集添加进来
                }
                if (!dsSource.Tables.Contains("Hospital"))
                {
                    // Clone copies only the schema. The found row's values are then copied through
                    // ItemArray, because a DataRow cannot belong to two tables.
                    DataTable _dt = _dsHospital.Hospital.Clone();
                    // If the database has no row for this code and type, no Hospital table is added
                    // and false is returned.
                    DataRow hospital = _dsHospital.Hospital.FindByCodeReportType(hospitalCode, reportType.Substring(0, 2));
                    if (hospital == null)
                        return false;
                    _dt.Rows.Add(hospital.ItemArray);
                    dsSource.Tables.Add(_dt);
                }
            }

            // Also returns true when dsSource already had a Hospital table, which is left as it
            // was.
            return true;
        }

        public static DataTable LoadReportHospital(string hospitalCode)
        {
            // Uses no cache: each call queries the database. BLReport merges this table into its
            // report data.
            DataTable _dt = HospitalDA.LoadHospital(hospitalCode);
            return _dt;
        }
    }
}
