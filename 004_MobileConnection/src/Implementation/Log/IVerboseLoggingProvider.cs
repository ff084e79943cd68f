namespace Mobile.Connection.Implementation.Log
{
    public interface IVerboseLoggingProvider
    {
        bool IsFullLogEnabled { get; }
    }
}
