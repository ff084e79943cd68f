namespace Mobile.Domain.AgreementConfirmation
{
    /// <summary>
    /// Single member, so the default value is MiriNexEula.
    /// </summary>
    public enum AgreementType
    {
        MiriNexEula
    }
}
