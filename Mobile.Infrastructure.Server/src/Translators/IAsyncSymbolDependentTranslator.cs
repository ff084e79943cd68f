using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// Translates a server message whose domain form needs its symbol, which may have to be
    /// loaded first; a symbol that cannot be loaded gives an Error result.
    /// </summary>
    public interface IAsyncSymbolDependentTranslator<in TProto, TDomain>
    {
        Task<Result<TDomain>> TranslateAsync(TProto proto, IPublicCancellationToken cancellationToken);
    }
}
