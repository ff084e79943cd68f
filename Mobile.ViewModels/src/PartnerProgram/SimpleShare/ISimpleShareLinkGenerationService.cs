/*
 * Produces a share link string, with readiness coming from the inherited ready-status contract.
 */
using Mobile.Domain.Application.Ready;

namespace Mobile.ViewModels.PartnerProgram.SimpleShare
{
    public interface ISimpleShareLinkGenerationService : IReadyStatusProvider
    {
        string GetLink();
    }
}
