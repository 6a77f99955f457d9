using System;
using System.IO;
using System.Diagnostics;

namespace ObdeNia.logger {
    /// <summary>
    /// Logger que implementa la interface de Java.
    /// </summary>
    public class Logger {

        /// <summary>
        /// Lock.
        /// </summary>
        private static readonly object SYNC_LOCK = new object();

        /// <summary>
        /// Formato del mensaje.
        /// </summary>
        private static readonly string FORMAT = "[{1}] {0} [{6}] [{3}] {5}";

        /// <summary>
        /// Formato del mensaje en modo debug.
        /// </summary>
        private static readonly string FORMAT_DEBUG = "[{1}] {0} [{2}:{4}] {5}";

        /// <summary>
        /// Nivel activo del logger.
        /// </summary>
        private LoggerLevel activeLevel;

        /// <summary>
        /// Archivo de log.
        /// </summary>
        private StreamWriter file;

        /// <summary>
        /// Clase a la que pertenece el logger.
        /// </summary>
        private Type type;

        /// <summary>
        /// Indica se es modo debug o info.
        /// </summary>
        private bool isDebugMode;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="logFile">Archivo de logeo.</param>
        /// <param name="loggerLevel">Nivel de logeo.</param>
        /// <param name="type">Clase a la que pertenece.</param>
        internal Logger(StreamWriter logFile, LoggerLevel loggerLevel, Type type) {
            File = logFile;
            ActiveLevel = loggerLevel;
            Type = type;
        }

        /// <summary>
        /// Nivel activo del logger.
        /// </summary>
        private LoggerLevel ActiveLevel {
            get {
                return activeLevel;
            }
            set {
                activeLevel = value;
            }
        }

        /// <summary>
        /// Archivo de logeo.
        /// </summary>
        private StreamWriter File {
            get {
                return file;
            }
            set {
                file = value;
            }
        }

        /// <summary>
        /// Clase a la que pertenece.
        /// </summary>
        private Type Type {
            get {
                return type;
            }
            set {
                type = value;
            }
        }
        
        /// <summary>
        /// Indica se es modo debug o info.
        /// </summary>
        private bool IsDebugMode {
            get {
                return isDebugMode;
            }
            set {
                isDebugMode = value;
            }
        }

        /// <summary>
        /// Imprime el log con el mensaje pasado por el archivo de configuración.
        /// </summary>
        /// <param name="level">Nivel del log.</param>
        /// <param name="message">Mensaje a Loggear.</param>
        /// <param name="fileName">Clase donde se genera el log.</param>
        /// <param name="methodName">Método donde se genera el log.</param>
        /// <param name="lineNumber">Línea donde se genera el log.</param>
        /// <param name="exception">En caso de que sea un error excepción raised.</param>
        private void PrintLog(LoggerLevel level, string message, string fileName, string methodName, int lineNumber, Exception exception = null) {
            // The lock is static because several Logger instances may write to the same
            // StreamWriter; it keeps a line and its stack trace together.
            lock (SYNC_LOCK) {
                DateTime now = DateTime.Now;
                // IsDebugMode is never assigned in this class, so the non-debug format is what is
                // written.
                string format = IsDebugMode ? FORMAT_DEBUG : FORMAT;
                // Arguments are passed in the fixed order the two format strings index into;
                // reordering them changes every log line.
                File.WriteLine(format, level, now, Path.GetFileName(fileName), methodName, lineNumber, message, Type.FullName);
                if (exception != null) {
                    // Only the stack trace is written, not the exception message or type, so put
                    // those details in the message.
                    File.WriteLine(exception.StackTrace);
                }
                // Flushing on every entry makes lines visible immediately and keeps them if the
                // process ends without closing the writer.
                File.Flush();
            }
        }

        /// <summary>
        /// Generar un log.
        /// </summary>
        /// <param name="level">Nivel del log.</param>
        /// <param name="message">Mensaje a Loggear.</param>
        /// <param name="exception">En caso de que sea un error excepción raised.</param>
        public void Log(LoggerLevel level, string message, Exception exception = null) {
            // Frame 1 is the caller of this method; the stack is inspected before the level check,
            // so disabled calls still pay for it.
            StackFrame frame = new StackTrace(true).GetFrame(1);
            // File name and line number are only available when debug symbols are present;
            // otherwise they come back null and 0.
            var fileName = frame.GetFileName();
            var methodName = frame.GetMethod().ToString();
            var lineNumber = frame.GetFileLineNumber();
            // Passing OFF as the level always passes this check, since OFF is 0 and lower than any
            // active level.
            if (Enable(level)) {
                PrintLog(level, message, fileName, methodName, lineNumber, exception);
            }
        }

        /// <summary>
        /// Generar un log error.
        /// </summary>
        /// <param name="message">Mensaje a Loggear.</param>
        /// <param name="exception">En caso de que sea un error excepción raised.</param>
        public void Error(string message, Exception exception = null) {
            StackFrame frame = new StackTrace(true).GetFrame(1);
            var fileName = frame.GetFileName();
            var methodName = frame.GetMethod().ToString();
            var lineNumber = frame.GetFileLineNumber();
            if (IsErrorEnable()) {
                PrintLog(LoggerLevel.ERROR, message, fileName, methodName, lineNumber, exception);
            }
        }

        /// <summary>
        /// Generar un log warm.
        /// </summary>
        /// <param name="message">Mensaje a Loggear.</param>
        /// <param name="exception">En caso de que sea un error excepción raised.</param>
        public void Warn(string message, Exception exception = null) {
            StackFrame frame = new StackTrace(true).GetFrame(1);
            var fileName = frame.GetFileName();
            var methodName = frame.GetMethod().ToString();
            var lineNumber = frame.GetFileLineNumber();
            if (IsWarnEnable()) {
                PrintLog(LoggerLevel.WARN, message, fileName, methodName, lineNumber, exception);
            }
        }

        /// <summary>
        /// Generar un log info.
        /// </summary>
        /// <param name="message">Mensaje a Loggear.</param>
        /// <param name="exception">En caso de que sea un error excepción raised.</param>
        public void Info(string message, Exception exception = null) {
            StackFrame frame = new StackTrace(true).GetFrame(1);
            var fileName = frame.GetFileName();
            var methodName = frame.GetMethod().ToString();
            var lineNumber = frame.GetFileLineNumber();
            if (IsInfoEnable()) {
                PrintLog(LoggerLevel.INFO, message, fileName, methodName, lineNumber, exception);
            }
        }

        /// <summary>
        /// Generar un log debug.
        /// </summary>
        /// <param name="message">Mensaje a Loggear.</param>
        /// <param name="exception">En caso de que sea un error excepción raised.</param>
        public void Debug(string message, Exception exception = null) {
            StackFrame frame = new StackTrace(true).GetFrame(1);
            var fileName = frame.GetFileName();
            var methodName = frame.GetMethod().ToString();
            var lineNumber = frame.GetFileLineNumber();
            if (IsDebugEnable()) {
                PrintLog(LoggerLevel.DEBUG, message, fileName, methodName, lineNumber, exception);
            }
        }

        /// <summary>
        /// Comprueba si el nivel pasado por parámetro está activo o no.
        /// </summary>
        /// <param name="level">Nivel a comprobar.</param>
        /// <returns>Nivel activo.</returns>
        public bool Enable(LoggerLevel level) {
            // Levels are ordered by number, so an active level of INFO (30) enables ERROR, WARN
            // and INFO but not DEBUG (40).
            return level <= ActiveLevel;
        }

        /// <summary>
        /// Comprueba si el nivel de error está activo.
        /// </summary>
        /// <returns>Error activo.</returns>
        public bool IsErrorEnable() {
            // False only when the active level is OFF.
            return Enable(LoggerLevel.ERROR);
        }

        /// <summary>
        /// Comprueba si el nivel de warming está activo.
        /// </summary>
        /// <returns>Warming activo.</returns>
        public bool IsWarnEnable() {
            return Enable(LoggerLevel.WARN);
        }

        /// <summary>
        /// Comprueba si el nivel de información está activo.
        /// </summary>
        /// <returns>Información activo.</returns>
        public bool IsInfoEnable() {
            return Enable(LoggerLevel.INFO);
        }

        /// <summary>
        /// Comprueba si el nivel de debug está activo.
        /// </summary>
        /// <returns>Debug activo.</returns>
        public bool IsDebugEnable() {
            // True only when the active level is DEBUG.
            return Enable(LoggerLevel.DEBUG);
        }
    }

}
