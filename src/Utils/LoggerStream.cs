/*
 * Collects log messages in memory for the whole application and writes them on request to log.txt
 * under the application's base directory. One instance is created lazily and shared, and a single
 * lock guards creation, appending, flushing and clearing. Messages stay in memory until
 * WriteToFile, which overwrites the file with everything logged since the last Reset.
 */
using System;
using System.IO;
using System.Text;

namespace FlexQTLDataPrepper.Utils
{
    public sealed class LoggerStream
    {
        private static volatile LoggerStream instance = null;
        private static readonly object padlock = new object();


        private static string _baseDir = null;
        private static string _logFilename = null;

        private static StringBuilder _stringBuilder;

        private LoggerStream()
        {
            _baseDir = AppDomain.CurrentDomain.BaseDirectory + AppDomain.CurrentDomain.RelativeSearchPath;
            _logFilename = "log.txt";
            // The buffer is static but only created here, so it exists once the first instance is
            // made.
            _stringBuilder = new StringBuilder();
        }

        public static LoggerStream GetInstance()
        {
            lock (padlock)
            {
                if (instance == null)
                {
                    instance = new LoggerStream();
                }
                return instance;
            }
        }

        public void WriteLog(string message)
        {
            lock (padlock)
            {
                try
                {
                    _stringBuilder.AppendLine(message);
                }
                catch (Exception)
                {
                }
            }
        }

        public void WriteToFile()
        {
            lock (padlock)
            {
                try
                {
                    // Passing false overwrites rather than appends, so the file holds only the
                    // current buffer contents.
                    using (var streamWriter = new StreamWriter(_baseDir + _logFilename, false))
                    {
                        streamWriter.Write(_stringBuilder.ToString());
                        streamWriter.Close();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public string GetLogContents()
        {
            return _stringBuilder.ToString();
        }

        public void Reset()
        {
            lock (padlock)
            {
                _stringBuilder.Clear();
            }
        }
    }
}
