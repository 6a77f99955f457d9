using System;

namespace ObdeNia.enums {
    /// <summary>
    /// Clase que extiende a los Enum.
    /// </summary>
    public static class EnumExtensions {

        /// <summary>
        /// Lee el atributo de un determinado tipo de un Enum.
        /// </summary>
        /// <typeparam name="T">Tipo del atributo a leer.</typeparam>
        /// <param name="value">Enum al que quieres obtener el atributo.</param>
        /// <returns>Atributo buscado.</returns>
        public static T GetAttribute<T>(this Enum value) where T : Attribute {
            // Throws IndexOutOfRange when the enum member lacks attribute T, and for values that
            // are not a single named member such as combined flags.
            return (T)value.GetType().GetMember(value.ToString())[0].GetCustomAttributes(typeof(T), false)[0];
        }

    }

}
