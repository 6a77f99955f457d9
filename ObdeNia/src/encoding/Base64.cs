using System;
using System.Text;

namespace ObdeNia.encoding {
    /// <summary>
    /// Clase que permite codificar y decodificar strings utilizando el método base64.
    /// </summary>
    public static class Base64 {

        /// <summary>
        /// Codifica una determinada Code page en Base64.
        /// </summary>
        /// <param name="encoding">Codificación</param>
        /// <param name="text">String a decodificar.</param>
        /// <returns>String.</returns>
        public static string EncodeBase64(this Encoding encoding, string text) {
            // Null passes through as null instead of throwing, unlike the decode methods.
            if (text == null) {
                return null;
            }
            // The same encoding must be used to decode, or the recovered text will differ.
            return System.Convert.ToBase64String(encoding.GetBytes(text));
        }

        /// <summary>
        /// Decodifica un string en Base64 en una determinada Code page.
        /// </summary>
        /// <param name="encoding">Codificación</param>
        /// <param name="encodedText">String a decodificar.</param>
        /// <param name="decodedText">String decodificado.</param>
        /// <exception cref="Base64EncodingException">Base64EncodingException.</exception>
        public static void DecodeBase64(this Encoding encoding, string encodedText, out string decodedText) {
            // Null input is reported with the same exception as malformed input, with decodedText
            // set to null before throwing.
            if (encodedText == null) {
                decodedText = null;
                throw new Base64EncodingException();
            }
            try {
                // Any failure, malformed Base64 or a decoding error, is wrapped in
                // Base64EncodingException and the original exception is dropped.
                byte[] encodeDataAsBytes = System.Convert.FromBase64String(encodedText);
                decodedText = encoding.GetString(encodeDataAsBytes);
            } catch (Exception) {
                decodedText = null;
                throw new Base64EncodingException();
            }
        }

        /// <summary>
        /// Decodifica un string en Base64 en bytes.
        /// </summary>
        /// <param name="encoding">Codificación</param>
        /// <param name="encodedText">Texto a decodificar.</param>
        /// <param name="decodedData">Array de bytes decodificado.</param>
        /// <exception cref="Base64EncodingException">Base64EncodingException.</exception>
        public static void DecodeBase64(this Encoding encoding, string encodedText, out byte[] decodedData) {
            if (encodedText == null) {
                decodedData = null;
                throw new Base64EncodingException();
            }
            try {
                // The encoding parameter is not used here; it only lets this be called as an
                // extension on an Encoding.
                decodedData = System.Convert.FromBase64String(encodedText);
            } catch (Exception) {
                decodedData = null;
                throw new Base64EncodingException();
            }
        }

    }

}
