/*
 * Turns a chosen file into an algorithm id on the social service. It waits for the AES key
 * provider, reads and validates the file, looks up an existing algorithm whose title matches the
 * file name, and then sends either a create or an update request. Each read failure is shown to
 * the user as a warning dialog and yields null. Cancellation checks between the awaited steps and
 * a failed create or update request also yield null.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.Social;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.Extensions;
using Mobile.Domain.Services.Files;
using Mobile.Infrastructure.Automate.AlgoFileProcessing;
using Mobile.Infrastructure.Automate.AlgoFileProcessing.HashSumCalculation;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Automate
{
	[Export(typeof(IAlgoFileService))]
	public class AlgoFileService : IAlgoFileService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AlgoFileService));

		private readonly IAesKeyProvider _aesKeyProvider;
		private readonly IAlgoCrudRequester _algoCrudRequester;
		private readonly IAlgoFileDelayDialogIfNeededService _algoFileDelayDialogIfNeededService;
		private readonly IAlgoFileReader _algoFileReader;
		private readonly IAlgoFinder _algoFinder;

		public AlgoFileService(IAlgoFinder algoFinder, IAlgoFileReader algoFileReader, IAlgoCrudRequester algoCrudRequester
			, IAlgoFileDelayDialogIfNeededService algoFileDelayDialogIfNeededService, IAesKeyProvider aesKeyProvider)
		{
			_algoFinder = algoFinder;
			_algoFileReader = algoFileReader;
			_algoCrudRequester = algoCrudRequester;
			_algoFileDelayDialogIfNeededService = algoFileDelayDialogIfNeededService;
			_aesKeyProvider = aesKeyProvider;
		}

		public bool CheckIfAlgoFile(IFile algoFile)
		{
			return _algoFileReader.CheckIfAlgoFile(algoFile);
		}

		public async Task<long?> RequestAlgorithmId(IFile file, IPublicCancellationToken cancellationToken)
		{
			// Exits before any await, so a cancelled call shows no dialog and sends no request.
			if (cancellationToken.IsCanceled)
				return null;
			// Awaited before Read, so the reader runs only after the key provider reports ready.
			await _aesKeyProvider.ReadyAsync(cancellationToken);

			AlgoFile algoFile;
			try
			{
				algoFile = _algoFileReader.Read(file);
			}
			catch (UnsupportedAlgoFileException e)
			{
				await _algoFileDelayDialogIfNeededService.ShowMessageBoxAsync(MobileStrings.Warning, e.Message, MobileStrings.OK, cancellationToken);
				return null;
			}
			catch (AlgoFileHashSumException)
			{
				await _algoFileDelayDialogIfNeededService.ShowMessageBoxAsync(MobileStrings.Warning, MobileStrings.AlgoFileCannotBeOpenedContactProvider, MobileStrings.OK, cancellationToken);
				return null;
			}
			catch (AlgoFileReaderException e)
			{
				_logger.Warn("Failed to read algo file. Reason: " + e.Message);
				await _algoFileDelayDialogIfNeededService.ShowMessageBoxAsync(MobileStrings.Warning, MobileStrings.AlgoFileCannotBeOpenedContactProvider, MobileStrings.OK, cancellationToken);
				return null;
			}

			_logger.Info($"Algo file {file.Name} was read successfully");

			if (cancellationToken.IsCanceled)
				return null;

			// The title is the file name with ".algo" removed, e.g. "Trend.algo" becomes "Trend".
			// Replace removes every occurrence, so "My.algo.algo" becomes "My".
			var algoInfo = await _algoFinder.FindMatchingAlgorithmOnSocialOrReturnDefaultAsync(file.Name.Replace(".algo", ""), cancellationToken);
			if (cancellationToken.IsCanceled)
				return null;
			// A null from the finder leads to a create request, and the finder returns null for no
			// match, a failed lookup or cancellation. A found record leads to an update that
			// carries its id and type.
			var sendingAlgoCrudRequestResult = algoInfo == null
				? await _algoCrudRequester.SendCreateRequestAsync(algoFile, cancellationToken)
				: await _algoCrudRequester.SendUpdateRequestAsync(algoFile, algoInfo.AlgorithmId, algoInfo.Type, cancellationToken);
			if (!sendingAlgoCrudRequestResult.Succeed)
			{
				_logger.Info($"Failed to send crud request for algo file {file.Name}. Reason: {sendingAlgoCrudRequestResult.Error}");
				return null;
			}

			// On success the id is taken from the response, whether a create or an update was
			// sent.
			return sendingAlgoCrudRequestResult.Response.AlgorithmId;
		}
	}
}
