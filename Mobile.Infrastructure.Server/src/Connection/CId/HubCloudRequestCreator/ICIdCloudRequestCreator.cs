/*
 * Builds cloud request messages for objects of one domain type: get-all, filtered search, create,
 * update and remove. TDomainObject is contravariant, and Remove takes the base cloud object, so it
 * accepts any type.
 */
using System.Collections.Generic;
using Mobile.Domain.CId.Watchlist;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.HubCloudRequestCreator
{
    /// <summary>
    /// Создателе сервера PELLARO кэша объектов.
    /// </summary>
    /// <typeparam name="TDomainObject">Тип объекта домена.</typeparam>
    public interface ICIdCloudRequestCreator<in TDomainObject>
    {
        ProtoHubCloudGetAllReq GetAll();
        ProtoHubCloudSearchReq Search(IEnumerable<ProtoHubCloudFilter> filter);
        ProtoHubCloudCreateReq Create(TDomainObject domainObject);
        ProtoHubCloudUpdateReq Update(TDomainObject domainObject);
        ProtoHubCloudRemoveReq Remove(CIdCloudObject domainObject);
    }
}
