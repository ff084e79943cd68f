namespace Mobile.AlgoModel.Dispatchers
{
    /// <summary>
    /// Registered in the container; no code resolves it or calls a member of it.
    /// </summary>
    public interface IBigDomainMessageDispatcherFactory
    {
    }

    public sealed class MobileBigDomainMessageDispatcherFactory : IBigDomainMessageDispatcherFactory
    {
    }
}
