/*
 * Static pass-throughs to LogDA for reading and writing print logs. The queries forward their
 * arguments unchanged and return LogDA's DataSet, while AddPrintLog first builds a code and
 * ignores any exception from the write.
 */
using System;
using System.Data;
using Bravilia.Report.DAL;
using Bravilia.Utilities;

namespace Bravilia.Report.Biz
{
    public class LogBiz
    {

        public static DataSet GetPrintLogByHId(string Hid, DateTime dt1, DateTime dt2, string pageSize, string pageIndex)
        {
            return LogDA.GetPrintLogByHId(Hid, dt1, dt2, pageSize, pageIndex);

        }

        public static void AddPrintLog(string ids, string logid, string ip, string printType)
        {
            try
            {
                // The generated code gets a leading "P" and goes to LogDA as the last argument. A
                // failure here or in the insert is caught and dropped, so the caller always
                // returns normally.
                string ybid = "P" + CommonConverHelper.CreateNo();
                LogDA.AddPrintLog(ids, logid, ip, printType, ybid);
            }
            catch (Exception)
            {

            }
        }

        public static DataSet PrintListLog(DateTime printbeginDate, DateTime printendDate, string CustomerCode)
        {
            return LogDA.PrintListLog(printbeginDate, printendDate, CustomerCode);

        }
    }
}
