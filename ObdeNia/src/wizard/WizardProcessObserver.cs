namespace ObdeNia.wizard {
    /// <summary>
    /// Un paso del wizard.
    /// </summary>
    public interface WizardProcessObserver {

        /// <summary>
        /// Validar el formulario.
        /// </summary>
        /// <returns>Boller.</returns>
        bool Validate();

        /// <summary>
        /// Llamada al finalizar el formulario.
        /// </summary>
        void Process();
    }

}
