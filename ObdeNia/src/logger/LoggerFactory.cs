using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace ObdeNia.logger {
    /// <summary>
    /// Factory que crea instancias de los logger configurados.
    /// </summary>
    public class LoggerFactory {

        /// <summary>
        /// Instancia única de la classe.
        /// </summary>
        private static readonly Lazy<LoggerFactory> INSTANCE = new Lazy<LoggerFactory>(() => new LoggerFactory());

        /// <summary>
        /// Sufifo de los archivos donde se indica que la propiedad hace referencia a la ruta donde se generarán los archivos.
        /// </summary>
        private static readonly string FILE_POSTFIX = "_file";

        /// <summary>
        /// Sufijo de la propiedad donde se indica que el propiedad tiene el logger level.
        /// </summary>
        private static readonly string LOGGER_LEVEL_POSTFIX = "_level";

        /// <summary>
        /// Propiedad donde se indica el archivo por defecto.
        /// </summary>
        private static readonly string FILE_KEY = "default_file";

        /// <summary>
        /// Propiedad donde se indica el logge lever por defecto.
        /// </summary>
        private static readonly string LOGGER_LEVEL_KEY = "default_level";

        /// <summary>
        /// Propiedades.
        /// </summary>
        private Dictionary<string, string> properties;

        /// <summary>
        /// Archivos de log.
        /// </summary>
        private Dictionary<string, StreamWriter> logFiles;

        /// <summary>
        /// Constructor privado.
        /// </summary>
        private LoggerFactory() {

        }
        /// <summary>
        /// Instancia única de la classe.
        /// </summary>
        public static LoggerFactory Instance {
            get {
                return INSTANCE.Value;
            }
        }

        /// <summary>
        /// Archivos de log.
        /// </summary>
        public Dictionary<string, StreamWriter> LogFiles {
            get {
                return logFiles;
            }
            set {
                logFiles = value;
            }
        }

        /// <summary>
        /// Propiedades.
        /// </summary>
        private Dictionary<string, string> Properties {
            get {
                return properties;
            }
            set {
                properties = value;
            }
        }

        /// <summary>
        /// Configura el Factory según las propiedades pasadas.
        /// </summary>
        /// <param name="properties">Propiedades de configuración.</param>
        public void Configure(Dictionary<string, string> properties) {
            // Each call discards earlier settings and the table of open writers; writers opened
            // before remain referenced by existing loggers but are no longer reused.
            Properties = new Dictionary<string, string>();
            LogFiles = new Dictionary<string, StreamWriter>();
            // Entries are copied so later changes to the caller's dictionary do not affect this
            // factory.
            foreach (string key in properties.Keys) {
                Properties[key] = properties[key];
            }
        }

        /// <summary>
        /// Crea una instancia del logger para la clase pasada por parámetro.
        /// </summary>
        /// <param name="clazz">Clase por la que se desea loggear.</param>
        /// <returns>Logger configurado para esa clase.</returns>
        public Logger GetLogger(Type clazz) {
            // Configure must run before this; otherwise Properties is null and the lookup throws.
            string logFileBaseName = clazz.FullName + FILE_POSTFIX;
            string loggerLevelBaseName = clazz.FullName + LOGGER_LEVEL_POSTFIX;
            // Without a class-specific entry the default_file property is required; if it too is
            // missing the indexer throws KeyNotFoundException.
            string logFileName = Properties.ContainsKey(logFileBaseName) ? Properties[logFileBaseName] : Properties[FILE_KEY];
            // Level names are upper-cased so "debug" in settings matches DEBUG.
            string loggerLevelName = (Properties.ContainsKey(loggerLevelBaseName) ? Properties[loggerLevelBaseName] : Properties[LOGGER_LEVEL_KEY]).ToUpper();
            LoggerLevel loggerLevel;
            // An unrecognised level name leaves loggerLevel at 0, which is OFF, so logging is
            // silently disabled.
            Enum.TryParse(loggerLevelName, out loggerLevel);
            // Expansion lets paths such as "%TEMP%\app.log" be used; the expanded path is the key
            // that shares writers.
            logFileName = Environment.ExpandEnvironmentVariables(logFileName);
            if (!LogFiles.ContainsKey(logFileName)) {
                // The file is opened in append mode with UTF-8 and stays open for the factory's
                // lifetime; two different spellings of one path would open it twice.
                LogFiles[logFileName] = new StreamWriter(logFileName, true, Encoding.UTF8);
            }
            return new Logger(LogFiles[logFileName], loggerLevel, clazz);
        }

    }

}
