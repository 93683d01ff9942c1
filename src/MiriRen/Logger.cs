/*
 * A single shared logger that passes info and error messages, with an optional exception, to a
 * log4net logger named after this class.
 */
using System;
using log4net;

namespace MiriRen
{
    /// <summary>
    /// 日志，交给log4net记录。
    /// </summary>
    public class Logger
    {
        public static Logger Instance { get; } = new Logger();

        private readonly ILog log = LogManager.GetLogger(typeof(Logger));

        public void Info(string message)
        {
            log.Info(message);
        }

        public void Error(string message, Exception ex = null)
        {
            log.Error(message, ex);
        }
    }
}
