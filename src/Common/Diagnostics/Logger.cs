/*
 * Broadcasts each trace message to every ILogger in a shared static bag that callers fill or
 * replace through Loggers.
 */
using System;
using System.Collections.Concurrent;

namespace CloudStorage.Common.Diagnostics
{
    public class Logger
    {
        protected static ConcurrentBag<ILogger> c_oLogger = new ConcurrentBag<ILogger>();

        public static ConcurrentBag<ILogger> Loggers
        {
            get { return c_oLogger; }
            set { c_oLogger = value; }
        }
        public static void Trace(String sMessage)
        {
            if (c_oLogger != null)
            {
                foreach (ILogger logger in Loggers)
                {
                    // A throwing sink is ignored, so the rest still run and the caller never sees
                    // the failure.
                    try
                    {
                        logger.Trace(sMessage);
                    }
                    catch (Exception) { }
                }
            }
        }
    }
}
