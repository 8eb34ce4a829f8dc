/*
 * Wraps stored procedures that list, add, edit and delete center and customer report
 * configuration. One Database is created in a field initializer when an instance is constructed,
 * using the Connection setting, and every method on that instance builds its command on it, so the
 * settings factory has to be initialized before the instance is created. List methods load the
 * procedure's result into a new DataSet and return its first table, and add, edit and delete
 * methods return the row count from ExecuteNonQuery. Identifiers are passed as strings throughout.
 */
using Bravilia.Framework.Data;
using System.Data;
using System.Data.Common;

namespace Bravilia.Report.DAL
{
    public class da_ReportConfig
    {
        /// <summary>
        /// Runs before the constructor body, so the connection setting is read once, at
        /// construction, and shared by every call on this instance.
        /// </summary>
        Database db = Database.CreateDatabase(Configuration.ApplicationSettingsFactory.GetApplicationSettings().Connection);

        public da_ReportConfig() { }

        /// <summary>
        /// Passes id, ybid and cnname to proc_getcenterlist as string filters; how null or empty
        /// values narrow the list is decided by the procedure. Rows come back in a table named
        /// tab_centerlist.
        /// </summary>
        public DataTable Get_CenterConfigList(string strid, string strybid, string strcnname)
        {
            string sqlCommand = "proc_getcenterlist";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddInParameter(dbCommand, "@id", DbType.String, strid);
            db.AddInParameter(dbCommand, "@ybid", DbType.String, strybid);
            db.AddInParameter(dbCommand, "@cnname", DbType.String, strcnname);
            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, new string[] { "tab_centerlist" });
            return dataSet.Tables[0];
        }
        /// <summary>
        /// Inserts through proc_CenterConfig_Add with twelve string fields and returns the affected
        /// row count. No id is passed in and none is returned, so a caller that needs the new id
        /// must list the centers again.
        /// </summary>
        public int Add_CenterConfig(string strybid, string strcnname, string strenname, string strlogoimg, string straddress, string strpostcode, string strtel, string strbltel, string strfax, string strwebnet, string strremark1, string strremark2)
        {
            string sqlCommand = "proc_CenterConfig_Add";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddInParameter(dbCommand, "@ybid", DbType.String, strybid);
            db.AddInParameter(dbCommand, "@cnname", DbType.String, strcnname);
            db.AddInParameter(dbCommand, "@enname", DbType.String, strenname);
            db.AddInParameter(dbCommand, "@logoimg", DbType.String, strlogoimg);
            db.AddInParameter(dbCommand, "@address", DbType.String, straddress);
            db.AddInParameter(dbCommand, "@postcode", DbType.String, strpostcode);
            db.AddInParameter(dbCommand, "@tel", DbType.String, strtel);
            db.AddInParameter(dbCommand, "@bltel", DbType.String, strbltel);
            db.AddInParameter(dbCommand, "@fax", DbType.String, strfax);
            db.AddInParameter(dbCommand, "@webnet", DbType.String, strwebnet);
            db.AddInParameter(dbCommand, "@remark1", DbType.String, strremark1);
            db.AddInParameter(dbCommand, "@remark2", DbType.String, strremark2);

            return db.ExecuteNonQuery(dbCommand);
        }
        public int Edit_CenterConfig(string strid,string strybid, string strcnname, string strenname, string strlogoimg, string straddress, string strpostcode, string strtel, string strbltel, string strfax, string strwebnet, string strremark1, string strremark2)
        {
            string sqlCommand = "proc_CenterConfig_Edit";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddInParameter(dbCommand, "@id", DbType.String, strid);
            db.AddInParameter(dbCommand, "@ybid", DbType.String, strybid);
            db.AddInParameter(dbCommand, "@cnname", DbType.String, strcnname);
            db.AddInParameter(dbCommand, "@enname", DbType.String, strenname);
            db.AddInParameter(dbCommand, "@logoimg", DbType.String, strlogoimg);
            db.AddInParameter(dbCommand, "@address", DbType.String, straddress);
            db.AddInParameter(dbCommand, "@postcode", DbType.String, strpostcode);
            db.AddInParameter(dbCommand, "@tel", DbType.String, strtel);
            db.AddInParameter(dbCommand, "@bltel", DbType.String, strbltel);
            db.AddInParameter(dbCommand, "@fax", DbType.String, strfax);
            db.AddInParameter(dbCommand, "@webnet", DbType.String, strwebnet);
            db.AddInParameter(dbCommand, "@remark1", DbType.String, strremark1);
            db.AddInParameter(dbCommand, "@remark2", DbType.String, strremark2);

            return db.ExecuteNonQuery(dbCommand);
        }
        /// <summary>
        /// Deletes by id through proc_CenterConfig_Del and returns the reported count, so a caller
        /// can tell a missing id from a deletion by checking for 0.
        /// </summary>
        public int Del_CenterConfig(string strid)
        {
            string sqlCommand = "proc_CenterConfig_Del";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddInParameter(dbCommand, "@id", DbType.String, strid);
            return db.ExecuteNonQuery(dbCommand);
        }
        /// <summary>
        /// Filters customers by id, CustomerID and CHName, the last two bound from strcustid and
        /// strcnname, and returns the rows in a table named tab_customerlist.
        /// </summary>
        public DataTable Get_CustomerList(string strid, string strcustid, string strcnname)
        {
            string sqlCommand = "proc_Get_Customerlist";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddInParameter(dbCommand, "@id", DbType.String, strid);
            db.AddInParameter(dbCommand, "@CustomerID", DbType.String, strcustid);
            db.AddInParameter(dbCommand, "@CHName", DbType.String, strcnname);
            DataSet dataSet = new DataSet();
            db.LoadDataSet(dbCommand, dataSet, new string[] { "tab_customerlist" });
            return dataSet.Tables[0];
        }
        /// <summary>
        /// Each display flag is sent as a Boolean next to its string value, in the pairs jyz, shz,
        /// pzr, sjdw and center, and reporttype and reportmode come last. Returns the affected row
        /// count.
        /// </summary>
        public int Add_CustomerConfig(string strcustid, string strcnname, string strenname, bool isDisJyz, string strjyz, bool IsDisShz, string strShz, bool IsDispzr, string strpzr, bool IsDisSjdw, string strSjdw, bool IsDisCenter, string strCenter,string strReporttype,string strReportmode)
        {
            string sqlCommand = "proc_CustomerConfig_Add";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddInParameter(dbCommand, "@custid", DbType.String, strcustid);
            db.AddInParameter(dbCommand, "@cnname", DbType.String, strcnname);
            db.AddInParameter(dbCommand, "@enname", DbType.String, strenname);

            db.AddInParameter(dbCommand, "@isDisjyz", DbType.Boolean, isDisJyz);
            db.AddInParameter(dbCommand, "@jyz", DbType.String, strjyz);
            db.AddInParameter(dbCommand, "@isDisshz", DbType.Boolean, IsDisShz);
            db.AddInParameter(dbCommand, "@shz", DbType.String, strShz);
            db.AddInParameter(dbCommand, "@isDispzr", DbType.Boolean, IsDispzr);
            db.AddInParameter(dbCommand, "@pzr", DbType.String, strpzr);
            db.AddInParameter(dbCommand, "@isDissjdw", DbType.Boolean, IsDisSjdw);
            db.AddInParameter(dbCommand, "@sjdw", DbType.String, strSjdw);
            db.AddInParameter(dbCommand, "@isDiscenter", DbType.Boolean, IsDisCenter);
            db.AddInParameter(dbCommand, "@center", DbType.String, strCenter); 
            db.AddInParameter(dbCommand, "@reporttype", DbType.String, strReporttype);
            db.AddInParameter(dbCommand, "@reportmode", DbType.String, strReportmode);

            return db.ExecuteNonQuery(dbCommand);
        }

        public int Edit_CustomerConfig(string id, string strcustid, string strcnname, string strenname, bool isDisJyz, string strjyz, bool IsDisShz, string strShz, bool IsDispzr, string strpzr, bool IsDisSjdw, string strSjdw, bool IsDisCenter, string strCenter)
        {
            string sqlCommand = "proc_CustomerConfig_Edit";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddInParameter(dbCommand, "@id", DbType.String, id);
            db.AddInParameter(dbCommand, "@custid", DbType.String, strcustid);
            db.AddInParameter(dbCommand, "@cnname", DbType.String, strcnname);
            db.AddInParameter(dbCommand, "@enname", DbType.String, strenname);

            db.AddInParameter(dbCommand, "@isDisjyz", DbType.Boolean, isDisJyz);
            db.AddInParameter(dbCommand, "@jyz", DbType.String, strjyz);
            db.AddInParameter(dbCommand, "@isDisshz", DbType.Boolean, IsDisShz);
            db.AddInParameter(dbCommand, "@shz", DbType.String, strShz);
            db.AddInParameter(dbCommand, "@isDispzr", DbType.Boolean, IsDispzr);
            db.AddInParameter(dbCommand, "@pzr", DbType.String, strpzr);
            db.AddInParameter(dbCommand, "@isDissjdw", DbType.Boolean, IsDisSjdw);
            db.AddInParameter(dbCommand, "@sjdw", DbType.String, strSjdw);
            db.AddInParameter(dbCommand, "@isDiscenter", DbType.Boolean, IsDisCenter);
            db.AddInParameter(dbCommand, "@center", DbType.String, strCenter);
            return db.ExecuteNonQuery(dbCommand);
        }
        /// <summary>
        /// Deletes by id through proc_CustomerConfig_Del and returns the reported row count.
        /// </summary>
        public int Del_CustomerConfig(string strid)
        {
            string sqlCommand = "proc_CustomerConfig_Del";
            DbCommand dbCommand = db.GetStoredProcCommand(sqlCommand);
            db.AddInParameter(dbCommand, "@id", DbType.String, strid);
            return db.ExecuteNonQuery(dbCommand);
        }
    }
}
