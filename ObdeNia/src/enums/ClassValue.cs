using System;

namespace ObdeNia.enums {
    /// <summary>
    /// Atributo que permite relacionar un Enum con una clase.
    /// </summary>
    public class ClassValue : Attribute {

        /// <summary>
        /// Clase relacionada.
        /// </summary>
        public Type Value {
            // Setter is protected so only the constructor or a subclass can change the type after
            // the attribute is built.
            get;
            protected set;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">Clase relacionada.</param>
        public ClassValue(Type value) {
            Value = value;
        }

    }

}
