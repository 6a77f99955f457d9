using EvroLor.Components.RequestWizard.Error;
using ObdeNia.enums;

namespace EvroLor.Components.RequestWizard
{
    /// <summary>
    /// Steps of the request wizard, each with the page that shows it. The first four follow one another, one
    /// apart: Previous goes back by subtracting one.
    /// </summary>
    public enum RequestWizardSteps
    {
        [ClassValue(typeof(RequestIDContent))]
        INPUT_REQUEST_ID,
        [ClassValue(typeof(ReviewDataContent))]
        REVIEW_DATA,
        [ClassValue(typeof(InstallCAContent))]
        INSTALL_CA,
        [ClassValue(typeof(GenKeysContent))]
        GEN_KEY,
        [ClassValue(typeof(SuccessContent))]
        SUCCESS,
        [ClassValue(typeof(ErrorTimeOutContent))]
        ERROR_TIMEOUT,
        [ClassValue(typeof(AlreadyInstalledContent))]
        ALREADY_ISNTALLED,
        [ClassValue(typeof(PrivateKeyNotExistContent))]
        PRIVATE_KEY_NOT_EXIST,
        [ClassValue(typeof(AlreadyGeneratedKeysContent))]
        ALREADY_GENERATED_KEYS,
        [ClassValue(typeof(FirstExecutionComponent))]
        FIRST_EXECUTION_NO_CONNECTED
    }

    /// <summary>
    /// The wizard's control buttons.
    /// </summary>
    public enum RequestWizardControlButtonType
    {
        NEXT,
        PREVIOUS
    }
}
