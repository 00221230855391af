using MyPhone.Enums;

namespace AssistantClient.Web
{
    /// <summary>Error codes sent with a DomainException; the values are those of MyPhone.Enums.CustomRIAErrCodes.</summary>
    public enum DemoDomainErrorCodes
    {
        ServerErr = CustomRIAErrCodes.ServiceRecycle,
        UserNotAvailableErr = CustomRIAErrCodes.NoExtDataAvailable,
        InvalidObjectForSaveErr = CustomRIAErrCodes.InvalidObjectForSave,
        UserUnauthenticatedErr = CustomRIAErrCodes.UserUnauthenticated,
    }
}
