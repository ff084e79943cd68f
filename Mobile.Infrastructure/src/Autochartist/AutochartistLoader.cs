/*
 * Requests autochartist patterns for one symbol and broker over the CId connection and hands them
 * back through a promise. LoadAsync checks readiness, builds a request holding a single symbol and
 * sends it. On success OnServerDataLoadCompleted casts and translates the response. On failure the
 * error is logged and an unsuccessful, empty result is raised instead. Both paths complete the
 * promise with RaiseCompleted, so the caller sees a result object rather than a failed promise.
 */
using System.Linq;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Autochartist;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Infrastructure.Translators;
using Core.Tools.Utils;
using Core.Tools.Cancellation;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Autochartist;

[Export(InstanceKind.Singleton, typeof(IAutochartistLoader))]
public class AutochartistLoader : ReadyStatusWrapper, IAutochartistLoader
{
	private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof (AutochartistLoader));
	private readonly IAutochartistTranslator _autochartistTranslator;
	private readonly ICIdCommunicator _cIdCommunicator;

	public AutochartistLoader(ICIdCommunicator cIdCommunicator, IAutochartistTranslator autochartistTranslator)
		: base(cIdCommunicator)
	{
		_cIdCommunicator = cIdCommunicator;
		_autochartistTranslator = autochartistTranslator;
	}

	public Promise<LoadingAutochartistResult> LoadAsync(string symbolAlias, string brokerName, IPublicCancellationToken cancellationToken)
	{
		// Throws when this loader's ready status is false, before any request object is built or
		// sent.
		this.ThrowInvalidOperationExceptionIfNotReady(nameof(AutochartistLoader));
		ProtoCIDGetAutochartistReq protoCIDGetAutochartistReq = new()
		{
			BrokerName = brokerName
		};
		protoCIDGetAutochartistReq.Symbol.Add(symbolAlias);
		// The promise is created before sending so that both callbacks below can complete it.
		Promise<LoadingAutochartistResult> promise = new Promise<LoadingAutochartistResult>(cancellationToken);
		_cIdCommunicator.SendRequestAsPromise(protoCIDGetAutochartistReq, cancellationToken.SystemThreadingToken).OnSuccess(delegate(PromiseResultWithResponse response)
		{
			OnServerDataLoadCompleted(promise, response);
		}).OnFailure(delegate(PromiseResultWithResponse response)
		{
			// The failed response is read as a ServerResult only to log its Error. The caller gets
			// a false flag with an empty array, not an exception.
			_logger.Info($"Could not load autochartists. Error: {((ServerResult)response).Error}");
			promise.RaiseCompleted(new LoadingAutochartistResult(false, new IAutochartist[0]));
		});
		return promise;
	}

	private void OnServerDataLoadCompleted(Promise<LoadingAutochartistResult> promise, IResultWithResponse result)
	{
		// The cast assumes a successful reply always carries a ProtoCIDGetAutochartistRes.
		ProtoCIDGetAutochartistRes protoCIDGetAutochartistRes = (ProtoCIDGetAutochartistRes)result.Response;
		// Two filters apply. Patterns without a serialized interval or type are dropped before
		// translation, and translated items with a null Url are dropped after it. For example,
		// three patterns where one lacks Type and one translates without a Url yield an array of
		// one.
		promise.RaiseCompleted(new LoadingAutochartistResult(true, (from autochartist in (from autochartist in protoCIDGetAutochartistRes.Pattern
			where autochartist.ShouldSerializeInterval() && autochartist.ShouldSerializeType()
			select autochartist).Select(delegate(ProtoCIDAutochartist autochartist)
			{
				return _autochartistTranslator.ToDomain(autochartist);
			})
			where autochartist.Url != null
			select autochartist).ToArray()));
	}
}
