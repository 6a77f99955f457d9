namespace ObdeNia.ui {
    /// <summary>
    /// Item a rellenar en los JComboBox
    /// </summary>
    public class ComboBoxItem {

        /// <summary>
        /// Nombre del JComboBox
        /// </summary>
        private string name;

        /// <summary>
        /// Objeto del JComboBox
        /// </summary>
        private object value;

        /// <summary>
        /// Nombre del JComboBox
        /// </summary>
        public string Name {
            get {
                // Returns whatever was last assigned; null until set, so callers displaying this
                // item must handle a missing name.
                return name;
            }
            set {
                name = value;
            }
        }

        /// <summary>
        /// Objeto del JComboBox
        /// </summary>
        public object Value {
            get {
                return value;
            }
            set {
                // The field is qualified with this because the setter's implicit parameter is also
                // named value and would otherwise shadow it.
                this.value = value;
            }
        }

    }
}
