/*
 * A single shared tracer that filters each message by level and appends each kept one as a line to
 * a log file. The line starts with a sortable local timestamp and the level's name. The error
 * method puts the exception's text on the lines after the message.
 */
using System;
using System.IO;

namespace MetaVideoEditorEvolved.Helper
{
    /// <summary>
    /// Appends messages to FileName.log in the engine's data folder, when Level allows them.
    /// </summary>
    public class Tracer
    {
        private static readonly Tracer tracerInstance = new Tracer();

        public static Tracer TracerInstance
        {
            get { return tracerInstance; }
        }

        public TracerLevel Level { get; set; } = TracerLevel.Error;

        public string FileName { get; set; } = "Application";

        public void TraceInformation(string message)
        {
            Write(TracerLevel.Information, message);
        }

        public void TraceError(string message, Exception exception)
        {
            Write(TracerLevel.Error, message + Environment.NewLine + exception);
        }

        private void Write(TracerLevel level, string text)
        {
            // Levels are ordered Off, Error, Information. With Level at Error, an Information
            // message (2 > 1) is dropped, and Off drops everything.
            if (Level < level)
            {
                return;
            }
            lock (this)
            {
                Directory.CreateDirectory(mveEngine.ApplicationPaths.AppDataPath);
                File.AppendAllText(Path.Combine(mveEngine.ApplicationPaths.AppDataPath, FileName + ".log"),
                    DateTime.Now.ToString("s") + " " + level + " " + text + Environment.NewLine);
            }
        }
    }
}
