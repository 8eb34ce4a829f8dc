/*
 * Builds an empty DataSet named Hospital with one Hospital table of 47 columns, Code and Name
 * through ReportHint, for one hospital's settings; it adds no rows.
 */
using System.Data;

namespace Bravilia.Report.Model
{
    /// <summary>
    /// One hospital's settings as saved by rpt_UpdateHospital.
    /// </summary>
    public class Hospital : DataSet
    {
        public Hospital()
        {
            DataSetName = "Hospital";
            DataTable hospital = Tables.Add("Hospital");
            foreach (string column in new[] { "Code", "Name", "NameAB", "Address", "Doctor", "Phone", "ConfigColumn", "SpecialClaim", "CustomerType", "Status",
                "OperationUser", "SampleUser", "LoginUser", "LoginPass", "LogisticsType", "HeaderType", "UseHospitalDept", "UseHospitalCode", "PrintCopy",
                "CanPrintReport", "Network", "IsAutoFax", "FaxTime", "FaxCode", "FaxPhone", "MergePrint", "MergePrintT", "CodeT", "ReportHeader", "ReportFooter",
                "ReportTitle", "Signature", "UseAuditSignature", "Remark", "REF1", "REF2", "REF3", "REF4", "REF5", "Organization", "TctVer", "BlVer", "ShowHospital", "ShowPzr", "ShowJyys", "ShowShys", "ReportHint" })
            {
                // Columns.Add with only a name makes a string column, so every setting, flags and
                // times included, is held as text.
                hospital.Columns.Add(column);
            }
        }
    }
}
