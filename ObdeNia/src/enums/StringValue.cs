using System;

namespace ObdeNia.enums {
    /// <summary>
    /// Atributo que permite relacionar un Enum con un String.
    /// </summary>
    public class StringValue : Attribute {

        /// <summary>
        /// String relacionado.
        /// </summary>
        public string Value {
            // Setter is protected so the text is fixed at construction unless a subclass changes
            // it.
            get;
            protected set;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">String relacionado.</param>
        public StringValue(string value) {
            Value = value;
        }

    }

}
