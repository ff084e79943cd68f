/*
 * Bridges partial filter requests to the repository's whole-filter update. The translator merges
 * the request into the filter the repository holds at call time, and the merged filter is sent
 * with the caller's token.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Blotter.Filter.Update
{
    /// <summary>
    /// Applies a partial request on top of the stored filter and sends the result. Ready while the
    /// filter repository is.
    /// </summary>
    [Export(typeof(IBlotterFilterPartialUpdateService))]
    public class BlotterFilterPartialUpdateService : ReadyStatusWrapper, IBlotterFilterPartialUpdateService
    {
        private readonly IBlotterFilterRepository _blotterFilterRepository;
        private readonly IPartialUpdateRequestToBlotterFilterTranslator _translator;

        public BlotterFilterPartialUpdateService(IBlotterFilterRepository blotterFilterRepository,
            IPartialUpdateRequestToBlotterFilterTranslator translator)
            : base(blotterFilterRepository)
        {
            _blotterFilterRepository = blotterFilterRepository;
            _translator = translator;
        }

        public Task<bool> UpdateFilterAsync(IPartialUpdateFilterRequest request, IPublicCancellationToken cancellationToken)
        {
            // Request properties left null keep the stored filter's values.
            var filter = _translator.Translate(_blotterFilterRepository.Filter, request);
            // The repository's task is returned as is, so its accepted flag and any cancellation
            // reach the caller unchanged.
            return _blotterFilterRepository.UpdateFilterAsync(filter, cancellationToken);
        }
    }
}
