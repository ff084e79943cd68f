/*
 * Two creation reasons, with long-name aliases: ManuallyByUser equals Manual (0) and
 * AutomaticallyByCIdUserProvisioning equals Auto (1).
 */
namespace Mobile.Domain.Account
{
    public enum AccountCreationReason
    {
        Manual,
        Auto,
        AutomaticallyByCIdUserProvisioning = Auto,
        ManuallyByUser = Manual,
    }
}
