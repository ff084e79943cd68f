using Mobile.Domain.CId.Watchlist;

namespace Mobile.Infrastructure.Server.Connection.CId.HubCloudRequestCreator
{
    /// <summary>
    /// Фабрика создателей сервера PELLARO кэша объектов.
    /// </summary>
    /// <typeparam name="TDomainObject">Тип объекта домена.</typeparam>
    public interface ICIdCloudRequestCreatorFactory<in TDomainObject> where TDomainObject : CIdCloudObject
    {
        /// <summary>
        /// Contravariant in the domain type, so a factory for a base cloud object also serves
        /// derived ones.
        /// </summary>
        ICIdCloudRequestCreator<TDomainObject> Create();
    }
}
