namespace Mobile.Infrastructure.Server.Trading.Protection
{
    /// <summary>
    /// Registered for comparing protections; no caller uses it.
    /// </summary>
    public interface ICompareProtectionService
    {
    }
}
