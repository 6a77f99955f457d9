/*
 * Holds one certificate request as GetCertificateRequest returns it, with no validation and no
 * derived values. Each public property has a getter and setter over a private field of the same
 * name in camel case. Public read-write properties and the implicit parameterless constructor are
 * what XML deserialization of the SOAP response needs to fill the object.
 */
namespace EvroLorWSProxy.dataType {
    /// <summary>
    /// Solicitud de certificado. Los campos privados se leen por su nombre al revisar los datos.
    /// </summary>
    public class CertificateRequest {
        /// <summary>
        /// The identifier is 64-bit and stays 0 when the response omits it.
        /// </summary>
        private long id;
        /// <summary>
        /// Every string field stays null when its element is absent from the response, so readers
        /// must expect null rather than an empty string.
        /// </summary>
        private string subject;
        private string documentType;
        private string documentId;
        private string firstName;
        private string middleName;
        private string primaryLastName;
        private string secondLastName;
        private string email;
        private string organization;
        private string organizationalUnit;
        private string address;
        private string phone;
        private string city;
        private string province;
        private string country;
        private string companyName;
        private string rut;
        private string domain;

        /// <summary>
        /// Because the fields are read by name, renaming a field or its property on only one side
        /// breaks that match. The two names must change together.
        /// </summary>
        public long Id { get => id; set => id = value; }
        public string Subject { get => subject; set => subject = value; }
        public string DocumentType { get => documentType; set => documentType = value; }
        public string DocumentId { get => documentId; set => documentId = value; }
        public string FirstName { get => firstName; set => firstName = value; }
        public string MiddleName { get => middleName; set => middleName = value; }
        public string PrimaryLastName { get => primaryLastName; set => primaryLastName = value; }
        public string SecondLastName { get => secondLastName; set => secondLastName = value; }
        public string Email { get => email; set => email = value; }
        public string Organization { get => organization; set => organization = value; }
        public string OrganizationalUnit { get => organizationalUnit; set => organizationalUnit = value; }
        public string Address { get => address; set => address = value; }
        public string Phone { get => phone; set => phone = value; }
        public string City { get => city; set => city = value; }
        public string Province { get => province; set => province = value; }
        public string Country { get => country; set => country = value; }
        public string CompanyName { get => companyName; set => companyName = value; }
        /// <summary>
        /// This is passed through exactly as the service sends it.
        /// </summary>
        public string Rut { get => rut; set => rut = value; }
        public string Domain { get => domain; set => domain = value; }
    }
}
