using System;
using System.Collections.Concurrent;
using System.Diagnostics;

using CloudStorage.Common.Diagnostics;
using Xunit;

namespace CloudStorage.Tests
{
    public class LoggerTests
    {
        private class RecordingLogger : ILogger
        {
            public ConcurrentQueue<string> Messages = new ConcurrentQueue<string>();

            public void Trace(string sMessage)
            {
                Messages.Enqueue(sMessage);
            }
        }

        private class ThrowingLogger : ILogger
        {
            public void Trace(string sMessage)
            {
                throw new InvalidOperationException(sMessage);
            }
        }

        [Fact]
        public void EveryLoggerGetsTheMessageAndAFailingOneDoesNotReachTheCaller()
        {
            ConcurrentBag<ILogger> cSaved = Logger.Loggers;
            RecordingLogger oFirst = new RecordingLogger();
            RecordingLogger oLast = new RecordingLogger();
            try
            {
                Logger.Loggers = new ConcurrentBag<ILogger>();
                Logger.Loggers.Add(oFirst);
                Logger.Loggers.Add(new ThrowingLogger());
                Logger.Loggers.Add(oLast);

                Logger.Trace("fan-out");
            }
            finally
            {
                Logger.Loggers = cSaved;
            }

            Assert.Contains("fan-out", oFirst.Messages);
            Assert.Contains("fan-out", oLast.Messages);
        }

        [Fact]
        public void TraceOutputReachesTheListenersLogger()
        {
            RecordingLogger oLogger = new RecordingLogger();
            LoggerTraceListener oListener = new LoggerTraceListener(oLogger);
            try
            {
                Trace.WriteLine("traced");
            }
            finally
            {
                Trace.Listeners.Remove(oListener);
            }

            Assert.Contains("traced" + Environment.NewLine, oLogger.Messages);
        }
    }
}
