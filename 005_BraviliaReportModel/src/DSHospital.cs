/*
 * Holds hospital header rows in a single table keyed on the pair of Code and ReportType, so a
 * lookup needs both values.
 */
using System.Data;

namespace Bravilia.Report.Model
{
    /// <summary>
    /// Hospital header rows (report database table Hospital), keyed by code and report type.
    /// </summary>
    public class DSHospital : DataSet
    {
        public DSHospital()
        {
            DataSetName = "DSHospital";
            Tables.Add(new HospitalDataTable());
        }

        public HospitalDataTable Hospital
        {
            get { return (HospitalDataTable)Tables["Hospital"]; }
        }

        public class HospitalDataTable : DataTable
        {
            public HospitalDataTable()
            {
                TableName = "Hospital";
                PrimaryKey = new[] { Columns.Add("Code"), Columns.Add("ReportType") };
            }

            public DataRow FindByCodeReportType(string code, string reportType)
            {
                // Key values go in PrimaryKey order, code before reportType; Rows.Find returns
                // null when no row has that pair.
                return Rows.Find(new object[] { code, reportType });
            }
        }
    }
}
