using ObdeNia.enums;

namespace ObdeNia.logger {
    /// <summary>
    /// ENUM que representa los posibles niveles de logeo.
    /// </summary>
    public enum LoggerLevel {

        /// <summary>
        /// Off.
        /// </summary>
        [StringValue("OFF")]
        OFF = 0,

        /// <summary>
        /// Error.
        /// </summary>
        [StringValue("ERROR")]
        ERROR = 10,

        /// <summary>
        /// Warm.
        /// </summary>
        [StringValue("WARN")]
        WARN = 20,

        /// <summary>
        /// Information.
        /// </summary>
        [StringValue("INFO")]
        INFO = 30,

        /// <summary>
        /// Debug.
        /// </summary>
        [StringValue("DEBUG")]
        DEBUG = 40
    }

}
