/*
 * Turns a server request's Complete event into a promise result. The constructor must run on the
 * main thread and subscribes to that event. When the event fires, the handler unsubscribes, picks
 * an error and completes the promise with the success flag, the response and that error.
 */
using System;
using System.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using Mobile.Connection.Connection;

namespace Mobile.Connection.Promises
{
	public class SendRequestPromise : Promise<PromiseResultWithResponse>
	{
        private readonly IServerRequest _request;

		private readonly IResponseErrorTranslator _errorTranslator;

		private readonly Func<ConnectionError> _connectionErrorFactory;

		public SendRequestPromise(IServerRequest request, IResponseErrorTranslator errorTranslator, Func<ConnectionError> connectionErrorFactory, CancellationToken? cancellationToken = null)
			: base(cancellationToken)
        {
            ThreadAssert.IsMain();
            _request = request;

            _errorTranslator = errorTranslator;
			_connectionErrorFactory = connectionErrorFactory;
            _request.Complete += OnRequestComplete;
        }

		private void OnRequestComplete(OperationResultArgs operationResultArgs)
        {
            // Unsubscribing first means a later Complete raise cannot complete this promise a
            // second time.
            _request.Complete -= OnRequestComplete;

			// On a disconnect the error comes from the factory and the translator is not asked.
			Error error = operationResultArgs.OperationResult == OperationResult.Disconnected
				? _connectionErrorFactory()
				: _errorTranslator.Translate(operationResultArgs);

			RaiseCompleted(new PromiseResultWithResponse(operationResultArgs.Succeed, operationResultArgs.Response, error));
        }
	}
}
