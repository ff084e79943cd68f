namespace Mobile.Domain.AgreementConfirmation
{
    /// <summary>
    /// Single member, so the default value is MiriNexEula.
    /// </summary>
    public enum AgreementType
    {
        MiriNexEula,
        // One agreement under the names its callers use (the server's only kind is Term).
        Eula = MiriNexEula,
        Terms = MiriNexEula,
        NotificationNeeded,
    }
}
