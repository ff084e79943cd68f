/*
 * Stores charts as JSON files at <settings directory>/charts/<name>.json. Loading returns null
 * when the file is missing or cannot be read or deserialized, and logs the error. Saves and
 * deletes are run one after another: each call puts its own TaskCompletionSource into
 * _lastOperation and waits for the previous one before touching the disk. Loads do not join this
 * chain.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.FileManagement;
using Mobile.Domain.Application;
using Mobile.Domain.Chart.JsonObjects;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Chart
{
    [Export(typeof(IChartsPersistenceService))]
    public class ChartsPersistenceService : IChartsPersistenceService
    {
        public const string ChartsFolderName = "charts";

        private readonly IApplicationSettingsFolderPathService _applicationSettingsFolderPathService;
        private readonly IChartSerializationService _chartSerializationService;
        private readonly IFileService _fileService;
        /// <summary>
        /// Tail of the save/delete chain; null until the first save or delete.
        /// </summary>
        private TaskCompletionSource<bool> _lastOperation;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ChartsPersistenceService");

        public ChartsPersistenceService(IFileService fileService, IApplicationSettingsFolderPathService applicationSettingsFolderPathService,
            IChartSerializationService chartSerializationService)
        {
            _fileService = fileService;
            _applicationSettingsFolderPathService = applicationSettingsFolderPathService;
            _chartSerializationService = chartSerializationService;
        }

        /// <summary>
        /// Null covers both a missing file and a failed read or parse, so callers cannot tell them
        /// apart.
        /// </summary>
        public async Task<ChartJson> LoadChart(string name)
        {
            string fileName = GetFullFileName(name);

            if (!_fileService.FileExists(fileName))
                return null;

            try
            {
                string text = await _fileService.ReadAllTextAsync(fileName, CancellationToken.None);
                return _chartSerializationService.Deserialize(text);
            }
            catch (Exception ex)
            {
                _logger.InfoException(ex, "Failed to load chart " + name);
                return null;
            }
        }

        public async Task SaveChart(string name, ChartJson chartJson)
        {
            await SaveChart(name, _chartSerializationService.Serialize(chartJson));
        }

        /// <summary>
        /// newOperation must be completed on every path, failures included, or every later save and
        /// delete would wait forever.
        /// </summary>
        public async Task SaveChart(string name, string jsonText)
        {
            TaskCompletionSource<bool> newOperation = new TaskCompletionSource<bool>();

            await WaitForLastOperationToComplete(newOperation);

            string fileName = GetFullFileName(name);

            // The charts folder is created on demand; if that fails the operation completes with
            // false and nothing is written.
            if (!_fileService.CreateDirectoryIfNeeded(Path.GetDirectoryName(fileName).NotNull()))
            {
                _logger.Warn("Failed to create directory for chart " + name);
                newOperation.SetResult(false);
                return;
            }

            try
            {
                await _fileService.WriteAllTextAsync(fileName, jsonText, CancellationToken.None);
            }
            catch (Exception ex)
            {
                _logger.InfoException(ex, "Failed to save chart " + name);
                newOperation.SetResult(false);
                return;
            }

            newOperation.SetResult(true);
        }

        public async Task DeleteChart(string name)
        {
            TaskCompletionSource<bool> newOperation = new TaskCompletionSource<bool>();

            await WaitForLastOperationToComplete(newOperation);

            string fileName = GetFullFileName(name);

            // The file is deleted through TryDeleteFile and the operation always completes with
            // true.
            _fileService.TryDeleteFile(fileName);

            newOperation.SetResult(true);
        }

        private string GetFullFileName(string name)
        {
            string folder = _applicationSettingsFolderPathService.GetSettingsDirectory();

            // For example, the name "abc" gives <settings directory>/charts/abc.json.
            return Path.Combine(folder, ChartsFolderName, name + ".json");
        }

        private async Task WaitForLastOperationToComplete(TaskCompletionSource<bool> newOperation)
        {
            // The read and the swap happen with no await in between, so a later call queues behind
            // this one even while this one is still waiting.
            TaskCompletionSource<bool> lastOperation = _lastOperation;

            _lastOperation = newOperation;

            if (lastOperation != null)
                await lastOperation.Task;
        }
    }
}
