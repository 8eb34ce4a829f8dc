/*
 * Logs an exception's message and stack at Error, under one shared logger.
 */
using System;
using log4net;

namespace Bravilia.Utilities
{
    public static class UILogger
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(UILogger));

        public static void Trace(Exception ex)
        {
            log.Error(ex.Message, ex);
        }
    }
}
