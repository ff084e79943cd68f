namespace Mobile.Infrastructure.Server.Services
{
    /// <summary>Folder where bonus transactions are cached.</summary>
    public interface IBonusTransactionFolderPathService
    {
        string GetBonusTransactionFolder();
    }
}
