/*
 * Operation and error logging through log4net, with the operation and status kinds as enums.
 */
using System;
using log4net;

namespace Bravilia.Utilities
{
    public enum LogOperationType
    {
        GetAuthor,
        Print,
        PrintVarifyCode,
        DbSelect,
        打印报告,
        其他
    }

    public enum LogOperationTypeStatus
    {
        Failure,
        Success,
        Start,
        执行成功,
        正常
    }

    /// <summary>
    /// Operation log: one line per operation through log4net, under the logger of the type that
    /// did it.
    /// </summary>
    public static class LogHelper
    {
        public static void WriterDbOperationLog(string user, LogOperationType type, LogOperationTypeStatus status, Type source, string message,
            string ybid = "", string file = "", string remark1 = "", string remark2 = "", string remark3 = "")
        {
            // The logger is named after the source type, so log4net's per-logger settings decide
            // where each type's lines go.
            ILog log = LogManager.GetLogger(source);
            // Enums print by name, so unset optional fields leave empty trailing fields:
            // "u1|Print|Success|done||||||".
            string line = string.Join("|", user, type, status, message, ybid, file, remark1, remark2, remark3);
            // Only Failure goes to Warn; every other status, Start included, goes to Info.
            if (status == LogOperationTypeStatus.Failure)
                log.Warn(line);
            else
                log.Info(line);
        }
    }
}
