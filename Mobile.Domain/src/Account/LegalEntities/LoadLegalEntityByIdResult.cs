/*
 * Promise result for a legal-entity lookup. The constructor is private, so instances come only
 * from CreateSuccess and CreateFailure. A success may still carry a null entity, while a failure
 * always carries null, so callers check both Succeed and LegalEntity.
 */
using Mobile.Domain.Promises;

namespace Mobile.Domain.Account.LegalEntities
{
    public class LoadLegalEntityByIdResult : PromiseResult
    {
        private LoadLegalEntityByIdResult(bool succeed, ILegalEntity? legalEntity) : base(succeed)
        {
            LegalEntity = legalEntity;
        }

        public ILegalEntity? LegalEntity { get; }
        
        public static LoadLegalEntityByIdResult CreateSuccess(ILegalEntity? legalEntity)
        {
            return new LoadLegalEntityByIdResult(true, legalEntity);
        }
        
        public static LoadLegalEntityByIdResult CreateFailure()
        {
            return new LoadLegalEntityByIdResult(false, null);
        }
    }
}
