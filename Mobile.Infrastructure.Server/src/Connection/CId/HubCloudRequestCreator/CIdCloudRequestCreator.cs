/*
 * Turns domain cloud objects into hub cloud request messages for the single object type given at
 * construction. Get-all and search requests carry only that type, plus the filters for search.
 * Create, update and remove requests carry the object's key, and update and remove also carry its
 * version. Create and update also carry the translator's proto form of the object, serialized to
 * bytes with protobuf-net.
 */
using System.Collections.Generic;
using System.IO;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Watchlist;
using Mobile.Infrastructure.Server.Connection.CId.Translators;
using ProtoBuf;

namespace Mobile.Infrastructure.Server.Connection.CId.HubCloudRequestCreator
{
    /// <summary>
    /// Builds the hub cloud requests for one object type; an object travels as its serialized
    /// proto message in the request's data.
    /// </summary>
    public sealed class CIdCloudRequestCreator<TDomainObject> : ICIdCloudRequestCreator<TDomainObject>
        where TDomainObject : CIdCloudObject
    {
        private readonly ProtoHubCloudObjectType _type;
        private readonly ICIdCloudDomainToProtoTranslator<TDomainObject> _translator;

        public CIdCloudRequestCreator(ProtoHubCloudObjectType type, ICIdCloudDomainToProtoTranslator<TDomainObject> translator)
        {
            _type = type;
            _translator = translator;
        }

        public ProtoHubCloudGetAllReq GetAll()
        {
            return new ProtoHubCloudGetAllReq { Type = _type };
        }

        public ProtoHubCloudSearchReq Search(IEnumerable<ProtoHubCloudFilter> filter)
        {
            var request = new ProtoHubCloudSearchReq { Type = _type };
            // Filters are appended in the order given.
            request.Filter.AddRange(filter);
            return request;
        }

        public ProtoHubCloudCreateReq Create(TDomainObject domainObject)
        {
            return new ProtoHubCloudCreateReq { Type = _type, Key = domainObject.Key, Data = Serialize(domainObject) };
        }

        public ProtoHubCloudUpdateReq Update(TDomainObject domainObject)
        {
            return new ProtoHubCloudUpdateReq { Type = _type, Key = domainObject.Key, Version = domainObject.Version, Data = Serialize(domainObject) };
        }

        /// <summary>
        /// Takes the base cloud object type, so any object's key and version can be sent under this
        /// creator's type; a remove request carries no data.
        /// </summary>
        public ProtoHubCloudRemoveReq Remove(CIdCloudObject domainObject)
        {
            return new ProtoHubCloudRemoveReq { Type = _type, Key = domainObject.Key, Version = domainObject.Version };
        }

        private byte[] Serialize(TDomainObject domainObject)
        {
            using (var stream = new MemoryStream())
            {
                // The non-generic serializer writes the translated proto by its runtime type;
                // ToArray then returns exactly the bytes written.
                Serializer.NonGeneric.Serialize(stream, _translator.ToProto(domainObject));
                return stream.ToArray();
            }
        }
    }
}
