/*
 * Keeps a local copy of the broker configuration JSON in brokerConfigurationCache.json inside the
 * broker configuration folder. StoreAsync writes the raw JSON as UTF-8. LoadFromFileAsync reads it
 * back and translates it, returning the configurations together with a list of error messages.
 * Callers recognize success by an empty error list. A missing file or any exception yields empty
 * configurations plus a message, instead of throwing.
 */
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.FileManagement;
using Mobile.Domain.Application;
using Mobile.Domain.Application.Configuration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Application.Configuration
{
	[Export(typeof(IBrokerConfigurationFileService))]
	public sealed class BrokerConfigurationFileService : IBrokerConfigurationFileService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("BrokerConfigurationFileService");
		private readonly IApplicationSettingsFolderPathService _applicationSettingsFolderPathService;

		private readonly IBuildConfiguration _buildConfiguration;

		private readonly IDeserializeAndTranslateBrokerConfigurationJsonService _deserializeAndTranslateBrokerConfigurationJsonService;

		private readonly IFileService _fileService;

		/// <summary>
		/// A shared one-message error list, returned when the folder or the file is absent.
		/// </summary>
		private static readonly string[] _fileNotExistsError = new string[1]
		{
			"File does not exist"
		};

		public BrokerConfigurationFileService(IApplicationSettingsFolderPathService applicationSettingsFolderPathService, IDeserializeAndTranslateBrokerConfigurationJsonService deserializeAndTranslateBrokerConfigurationJsonService, IFileService fileService, IBuildConfiguration buildConfiguration)
		{
			_applicationSettingsFolderPathService = applicationSettingsFolderPathService;
			_deserializeAndTranslateBrokerConfigurationJsonService = deserializeAndTranslateBrokerConfigurationJsonService;
			_fileService = fileService;
			_buildConfiguration = buildConfiguration;
		}

		public async Task<(IReadOnlyCollection<IBrokerConfiguration>, IReadOnlyCollection<string>)> LoadFromFileAsync(IPublicCancellationToken publicCancellationToken)
		{
			try
			{
				string filePath = GetFilePath();
				if (filePath == null || !_fileService.FileExists(filePath))
				{
					return (ArraySegment<IBrokerConfiguration>.Empty, _fileNotExistsError);
				}
				string text = await _fileService.ReadAllTextAsync(filePath, publicCancellationToken.SystemThreadingToken);
				// The second argument is true only for Android build configurations. The provider
				// passes the same flag when translating downloaded JSON, so cached and fresh data
				// are translated alike.
				var (c, collection) = _deserializeAndTranslateBrokerConfigurationJsonService.Translate(text, _buildConfiguration is IDroidBuildConfiguration);
				return (c, collection);
			}
			catch (Exception ex)
			{
				// Read, translation and cancellation exceptions are reduced to their message, so
				// the caller treats them like any other load error.
				_logger.InfoException(ex, "Error handled");
				_logger.DevError("Please recheck, possibly everything is ok and we can remove this report");
				return (ArraySegment<IBrokerConfiguration>.Empty, new List<string>
				{
					ex.Message
				});
			}
		}

		public Task StoreAsync(string json)
		{
			string filePath = GetFilePath();
			// Without a folder nothing is written. The returned task is already complete, so
			// awaiting it neither waits nor fails.
			if (filePath == null)
			{
				_logger.Warn("Failed to get file path when storing broker configuration.");
				return Task.CompletedTask;
			}
			return _fileService.WriteAllBytesAsync(filePath, Encoding.UTF8.GetBytes(json));
		}

		private string GetFilePath()
		{
			// Both loading and storing depend on this folder lookup; a null folder means neither
			// touches the disk.
			string text = _applicationSettingsFolderPathService.GetOrCreateBrokerConfigurationFolder();
			if (text == null)
			{
				return null;
			}
			return Path.Combine(text, "brokerConfigurationCache.json");
		}
	}
}
