// Stand-in for AEDO.Logging, a logging library of another product that can't be had:
// Log writes through System.Diagnostics trace listeners, DailyLogTraceListener writes one file a day.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace AEDO.Logging
{
    public static class Log
    {
        static readonly TraceSource Source = new TraceSource("AEDO", SourceLevels.All);

        static Log() { Source.Listeners.Clear(); }

        public static void AddListener(TraceListener listener) { AddListener(listener, TraceOptions.None); }

        public static void AddListener(TraceListener listener, TraceOptions options)
        {
            listener.TraceOutputOptions = options;
            lock (Source) Source.Listeners.Add(listener);
        }

        public static void Information(string format, params object[] args) { Write(TraceEventType.Information, format, args); }
        public static void Error(string format, params object[] args) { Write(TraceEventType.Error, format, args); }
        public static void Error(Exception exception) { Write(TraceEventType.Error, "{0}", new object[] { exception }); }
        public static void Verbose(string format, params object[] args) { Write(TraceEventType.Verbose, format, args); }

        static void Write(TraceEventType type, string format, object[] args)
        {
            string message = args == null || args.Length == 0 ? format : string.Format(format, args);
            lock (Source)
            {
                Source.TraceEvent(type, 0, message);
                Source.Flush();
            }
        }
    }

    /// <summary>Writes the log into the file yyyy-MM-dd.log of a directory, a new file each day.</summary>
    public class DailyLogTraceListener : TraceListener
    {
        readonly string _directory;
        readonly Encoding _encoding;

        public DailyLogTraceListener(string directory, Encoding encoding)
        {
            _directory = directory;
            _encoding = encoding;
            Directory.CreateDirectory(directory);
        }

        string FilePath { get { return Path.Combine(_directory, DateTime.Now.ToString("yyyy-MM-dd") + ".log"); } }

        public override void Write(string message) { File.AppendAllText(FilePath, message, _encoding); }

        public override void WriteLine(string message) { Write(message + Environment.NewLine); }
    }
}
