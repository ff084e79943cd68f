/*
 * Builds the list of upload parameters for one report. Both public methods read the encoding from
 * the HTTP request parameters and pass the caller's index dictionary to one iterator. The iterator
 * yields a parameter only for keys that dictionary contains, and names each one "NN. Key" through
 * AddIndexFrom. Text values become key-value parameters, while the log and the application state
 * are zipped and sent as file parameters. So the dictionary the caller picks decides which fields
 * appear, and the fixed order of the if-blocks decides their sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Core.Tools.Application.Instrumentation;
using Core.Tools.Application.Instrumentation.Performance;
using Core.Tools.Extensions;
using Mobile.Domain;
using Mobile.Domain.Application.Configuration;
using Mobile.Infrastructure.Api.Services;
using Mobile.Infrastructure.Api.UploadingParameters;
using Mobile.Infrastructure.Http;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    public class CBraltarCommonParametersCreator : ICBraltarCommonParametersCreator
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICBraltarErrorComposer _errorComposer;
        private readonly IHttpRequestParameters _httpRequestParameters;
        private readonly IMemoryStatusService _memoryStatusService;
        private readonly IOperationSystemInfoProvider _operationSystemInfoProvider;
        private readonly ITimeZoneInfoProvider _timeZoneInfoProvider;
        private readonly IUserMachineIdProvider _userMachineIdProvider;
        private readonly IZipArchiverService _zipArchiverService;

        /// <summary>
        /// The dependencies are stored without null checks, so a null one fails only when first
        /// used while a parameter is being built.
        /// </summary>
        public CBraltarCommonParametersCreator(IBuildConfiguration buildConfiguration,
            IHttpRequestParameters httpRequestParameters, IZipArchiverService zipArchiverService,
            IUserMachineIdProvider userMachineIdProvider, IOperationSystemInfoProvider operationSystemInfoProvider,
            ITimeZoneInfoProvider timeZoneInfoProvider, IMemoryStatusService memoryStatusService,
            ICBraltarErrorComposer errorComposer)
        {
            _buildConfiguration = buildConfiguration;
            _httpRequestParameters = httpRequestParameters;
            _zipArchiverService = zipArchiverService;
            _userMachineIdProvider = userMachineIdProvider;
            _operationSystemInfoProvider = operationSystemInfoProvider;
            _timeZoneInfoProvider = timeZoneInfoProvider;
            _memoryStatusService = memoryStatusService;
            _errorComposer = errorComposer;
        }

        /// <summary>
        /// Used for reports without an exception. The email reaches the report only when the
        /// indices contain ContactEmail. ToArray runs the iterator at once, so zipping and every
        /// provider read happen during this call rather than at upload time, and enumerating the
        /// result again repeats none of that work.
        /// </summary>
        public IEnumerable<IUploadParameter> CreateForError(IDictionary<string, string> indices, string description,
            string log, string errorSubject, string applicationState, string email)
        {
            Encoding encoding = _httpRequestParameters.Encoding;

            return CreateCommonParametersInternal(indices, encoding, description, errorSubject, log, applicationState,
                email).ToArray();
        }

        /// <summary>
        /// Exception counterpart that passes null for email and forwards realException. The
        /// exception reaches the report only when the indices contain the Exception key.
        /// </summary>
        public IEnumerable<IUploadParameter> CreateForException(IDictionary<string, string> indices, string description,
            string log, string errorSubject, string applicationState, Exception realException)
        {
            Encoding encoding = _httpRequestParameters.Encoding;

            return CreateCommonParametersInternal(indices, encoding, description, errorSubject, log, applicationState,
                null, realException).ToArray();
        }

        /// <summary>
        /// Lazy iterator: nothing below runs until it is enumerated. Each block is guarded by
        /// ContainsKey, so AddIndexFrom never meets a missing key. The emitted order follows these
        /// blocks, not the index numbers; for example Environment (06) is yielded before Subject
        /// (01).
        /// </summary>
        private IEnumerable<IUploadParameter> CreateCommonParametersInternal(
            IDictionary<string, string> indices, Encoding encoding, string description, string errorSubject,
            string log, string applicationState, string email = null, Exception realException = null)
        {
            if (indices.ContainsKey(CBraltarReportKeys.Environment))
            {
                // The Environment field carries the user machine id, read at the moment this
                // parameter is yielded.
                yield return new KeyValueParameter(
                    CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.Environment, indices),
                    _userMachineIdProvider.Id, encoding);
            }

            if (indices.ContainsKey(CBraltarReportKeys.Application))
            {
                yield return new KeyValueParameter(
                    CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.Application, indices),
                    ComposeApplicationName(), encoding);
            }

            if (indices.ContainsKey(CBraltarReportKeys.Memory))
            {
                // ComposeMemory queries the memory service twice, once for used memory and once
                // for total memory.
                yield return new KeyValueParameter(
                    CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.Memory, indices), ComposeMemory(),
                    encoding);
            }

            if (indices.ContainsKey(CBraltarReportKeys.Windows))
            {
                // The key text says Windows version, but the value is whatever OS description the
                // provider returns.
                yield return new KeyValueParameter(
                    CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.Windows, indices),
                    ComposeOperationSystemName(), encoding);
            }

            if (indices.ContainsKey(CBraltarReportKeys.TimeZone))
            {
                yield return new KeyValueParameter(
                    CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.TimeZone, indices),
                    _timeZoneInfoProvider.LocalComputerTimeZone, encoding);
            }

            if (indices.ContainsKey(CBraltarReportKeys.Subject))
            {
                // errorSubject is the already composed subject line from the caller, not raw error
                // text.
                yield return new KeyValueParameter(
                    CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.Subject, indices), errorSubject, encoding);
            }

            if (indices.ContainsKey(CBraltarReportKeys.Description))
            {
                yield return new KeyValueParameter(
                    CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.Description, indices), description,
                    encoding);
            }

            if (indices.ContainsKey(CBraltarReportKeys.ContactEmail))
            {
                // A null email becomes an empty string, so the field is still sent, with an empty
                // value.
                yield return new KeyValueParameter(
                    CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.ContactEmail, indices), email ?? string.Empty,
                    encoding);
            }

            if (indices.ContainsKey(CBraltarReportKeys.CompressedLog))
            {
                // The log is zipped as log.txt inside an attachment named log.zip, using the same
                // encoding as the text parameters.
                yield return new FileParameter(
                    CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.CompressedLog, indices), "log.zip",
                    ComposeLogFile(log, encoding), encoding);
            }

            if (indices.ContainsKey(CBraltarReportKeys.ApplicationState))
            {
                // Sent as state.zip. When the state has no characters, the file content is empty
                // rather than an archive.
                yield return new FileParameter(
                    CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.ApplicationState, indices), "state.zip",
                    ComposeApplicationState(applicationState, encoding), encoding);
            }

            if (indices.ContainsKey(CBraltarReportKeys.Exception))
            {
                // For error reports realException is null, but the error indices have no Exception
                // key, so this block is skipped.
                yield return new KeyValueParameter(
                    CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.Exception, indices),
                    ComposeException(realException), encoding);
            }
        }

        private string ComposeMemory()
        {
            // Example: 512 MB used and 3072 MB total give "512 MB / 3072 MB".
            long totalUsedMemoryInMegabytes = _memoryStatusService.GetTotalUsedMemoryInMegabytes();
            long totalDeviceMemoryInMegabytes = _memoryStatusService.GetTotalDeviceMemoryInMegabytes();
            string memoryInfo = $"{totalUsedMemoryInMegabytes} MB / {totalDeviceMemoryInMegabytes} MB";
            return memoryInfo;
        }

        private string ComposeApplicationName()
        {
            // Joins the broker name, a fixed label, the two-component version and the revision
            // number, separated by single spaces; for example broker "Development", version "2.8"
            // and revision "1234" give "Development <label> 2.8 1234".
            return _buildConfiguration.OriginalBrokerName + " miriNex " + _buildConfiguration.TwoComponentVersion + " " +
                   _buildConfiguration.RevisionNumber;
        }

        private string ComposeOperationSystemName()
        {
            return _operationSystemInfoProvider.OperationSystemInfo;
        }

        private ArraySegment<byte> ComposeLogFile(string log, Encoding encoding)
        {
            return _zipArchiverService.CreateZipFileContainsTextFile("log.txt", log, encoding);
        }

        private ArraySegment<byte> ComposeApplicationState(string applicationState, Encoding encoding)
        {
            // An empty byte array converts implicitly to an empty ArraySegment, so the caller gets
            // a zero-length file instead of an archive holding an empty state.json.
            if (!applicationState.HasChars())
            {
                return Array.Empty<byte>();
            }

            return _zipArchiverService.CreateZipFileContainsTextFile("state.json", applicationState, encoding);
        }

        private string ComposeException(Exception exception)
        {
            // Returning an empty string keeps the parameter value non-null when no exception is
            // passed.
            if (exception == null)
            {
                return string.Empty;
            }

            return _errorComposer.ComposeExceptionParameter(exception);
        }
    }
}
