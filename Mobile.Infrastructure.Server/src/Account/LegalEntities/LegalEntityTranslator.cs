/*
 * Maps a protobuf legal entity to the domain LegalEntity, keeping only its entity id and reporting
 * name. The interface and its single-instance implementation share this file.
 */
using Mobile.Domain.Account.LegalEntities;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;

namespace Mobile.Infrastructure.Server.Account.LegalEntities
{
    public interface ILegalEntityTranslator
    {
        ILegalEntity Translate(ProtoLegalEntity protoLegalEntity);
    }

    [Export(InstanceKind.SingleInstance, typeof(ILegalEntityTranslator))]
    public class LegalEntityTranslator : ILegalEntityTranslator
    {
        public ILegalEntity Translate(ProtoLegalEntity protoLegalEntity)
        {
            return new LegalEntity(protoLegalEntity.EntityId, protoLegalEntity.ReportingName);
        }
    }
}
