using System.Data;
using Bravilia.Report.DAL;

namespace Bravilia.Report.Biz
{
    /// <summary>
    /// A thin pass-through to da_ReportConfig for centre and customer report settings. The int
    /// results are returned as the data layer gives them.
    /// </summary>
    public class biz_ReportConfig
    {
        private da_ReportConfig daconfig = new da_ReportConfig();

        #region 体检中心配置
        /// <summary>
        /// 读取数据列表
        /// </summary>
        /// <param name="strid"></param>
        /// <param name="strybid"></param>
        /// <param name="strcnname"></param>
        /// <returns></returns>
        public DataTable Get_CenterReportList(string strid, string strybid, string strcnname)
        {
            DataTable dt1 = daconfig.Get_CenterConfigList(strid, strybid, strcnname);
            return dt1;
        }
        /// <summary>
        /// 新增配置信息
        /// </summary>
        /// <param name="strybid"></param>
        /// <param name="strcnname"></param>
        /// <param name="strenname"></param>
        /// <param name="strlogoimg"></param>
        /// <param name="straddress"></param>
        /// <param name="strpostcode"></param>
        /// <param name="strtel"></param>
        /// <param name="strbltel"></param>
        /// <param name="strfax"></param>
        /// <param name="strwebnet"></param>
        /// <param name="strremark1"></param>
        /// <param name="strremark2"></param>
        /// <returns></returns>
        public int Add_CenterConfig(string strybid, string strcnname,
            string strenname, string strlogoimg, string straddress,
            string strpostcode, string strtel, string strbltel,
            string strfax, string strwebnet, string strremark1, string strremark2)
        {
            return daconfig.Add_CenterConfig(strybid, strcnname, strenname, strlogoimg,
                straddress, strpostcode, strtel, strbltel, strfax, strwebnet, strremark1, strremark2);
        }
        /// <summary>
        /// 编辑体检中心配置
        /// </summary>
        /// <param name="strid"></param>
        /// <param name="strybid"></param>
        /// <param name="strcnname"></param>
        /// <param name="strenname"></param>
        /// <param name="strlogoimg"></param>
        /// <param name="straddress"></param>
        /// <param name="strpostcode"></param>
        /// <param name="strtel"></param>
        /// <param name="strbltel"></param>
        /// <param name="strfax"></param>
        /// <param name="strwebnet"></param>
        /// <param name="strremark1"></param>
        /// <param name="strremark2"></param>
        /// <returns></returns>
        public int Edit_CenterConfig(string strid, string strybid, string strcnname,
            string strenname, string strlogoimg, string straddress, string strpostcode,
            string strtel, string strbltel, string strfax, string strwebnet, string strremark1, string strremark2)
        {
            return daconfig.Edit_CenterConfig(strid, strybid, strcnname, strenname, strlogoimg, straddress,
                strpostcode, strtel, strbltel, strfax, strwebnet, strremark1, strremark2);
        }
        /// <summary>
        /// 删除体检中心配置
        /// </summary>
        /// <param name="strid"></param>
        /// <returns></returns>
        public int Del_CenterConfig(string strid)
        {
            return daconfig.Del_CenterConfig(strid);
        }
        #endregion

        #region 客户配置
        /// <summary>
        /// 获取客户配置列表
        /// </summary>
        /// <param name="strid"></param>
        /// <param name="strcustid"></param>
        /// <param name="strcnname"></param>
        /// <returns></returns>
        public DataTable Get_CustomerList(string strid, string strcustid, string strcnname)
        {
            return daconfig.Get_CustomerList(strid, strcustid, strcnname);
        }
        /// <summary>
        /// 新增客户配置
        /// </summary>
        /// <param name="strcustid"></param>
        /// <param name="strcnname"></param>
        /// <param name="strenname"></param>
        /// <param name="isDisJyz"></param>
        /// <param name="strjyz"></param>
        /// <param name="IsDisShz"></param>
        /// <param name="strShz"></param>
        /// <param name="IsDispzr"></param>
        /// <param name="strpzr"></param>
        /// <param name="IsDisSjdw"></param>
        /// <param name="strSjdw"></param>
        /// <param name="IsDisCenter"></param>
        /// <param name="strCenter"></param>
        /// <param name="strReporttype"></param>
        /// <param name="strReportmode"></param>
        /// <returns></returns>
        public int Add_CustomerConfig(string strcustid, string strcnname,
            string strenname, bool isDisJyz, string strjyz, bool IsDisShz,
            string strShz, bool IsDispzr, string strpzr, bool IsDisSjdw,
            string strSjdw, bool IsDisCenter, string strCenter,string strReporttype,
            string strReportmode)
        {
            return daconfig.Add_CustomerConfig(strcustid, strcnname, strenname, isDisJyz, strjyz,
                IsDisShz, strShz, IsDispzr, strpzr, IsDisSjdw, strSjdw, IsDisCenter, strCenter, strReporttype, strReportmode);
        }
        /// <summary>
        /// 编辑客户配置信息
        /// </summary>
        /// <param name="strcustid"></param>
        /// <param name="strcnname"></param>
        /// <param name="strenname"></param>
        /// <param name="isDisJyz"></param>
        /// <param name="strjyz"></param>
        /// <param name="IsDisShz"></param>
        /// <param name="strShz"></param>
        /// <param name="IsDispzr"></param>
        /// <param name="strpzr"></param>
        /// <param name="IsDisSjdw"></param>
        /// <param name="strSjdw"></param>
        /// <param name="IsDisCenter"></param>
        /// <param name="strCenter"></param>
        /// <returns></returns>
        public int Edit_CustomerConfig(string id, string strcustid, string strcnname,
            string strenname, bool isDisJyz, string strjyz, bool IsDisShz,
            string strShz, bool IsDispzr, string strpzr, bool IsDisSjdw,
            string strSjdw, bool IsDisCenter, string strCenter)
        {
            return daconfig.Edit_CustomerConfig(id, strcustid, strcnname, strenname, isDisJyz, strjyz,
                IsDisShz, strShz, IsDispzr, strpzr, IsDisSjdw, strSjdw, IsDisCenter, strCenter);
        }
        /// <summary>
        /// 删除客户配置
        /// </summary>
        /// <param name="strid"></param>
        /// <returns></returns>
        public int Del_CustomerConfig(string strid)
        {
            return daconfig.Del_CustomerConfig(strid);
        }
        #endregion
    }
}
