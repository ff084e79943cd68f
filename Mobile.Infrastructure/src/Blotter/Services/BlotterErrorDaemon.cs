using System;
using Core.Container.Attributes;
using Core.Protobuf.Blotter;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.Blotter;

namespace Mobile.Infrastructure.Blotter.Services
{
    /// <summary>
    /// Asks the blotter service for the user's filter whenever CId becomes ready. A failed answer
    /// sets the error code shown by the blotter (the server's numeric code, or 0 when it gives
    /// none); a successful one clears it.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IBlotterErrorDaemon))]
    public class BlotterErrorDaemon : IBlotterErrorDaemon, IDisposable
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly VariableValueSource<int?> _errorCodeValueSource = new VariableValueSource<int?>(null);

        public BlotterErrorDaemon(ICIdCommunicator cIdCommunicator)
        {
            _cIdCommunicator = cIdCommunicator;
            _cIdCommunicator.IsReadyChanged += CheckBlotterAvailability;
            CheckBlotterAvailability();
        }

        public IValueSource<int?> ErrorCodeValueSource => _errorCodeValueSource;

        public void Dispose()
        {
            _cIdCommunicator.IsReadyChanged -= CheckBlotterAvailability;
        }

        private async void CheckBlotterAvailability()
        {
            if (!_cIdCommunicator.IsReady)
                return;

            var result = await _cIdCommunicator.SendRequestAsTask<ProtoBlotterFilterGetRes>(new ProtoBlotterFilterGetReq(), PublicCancellationToken.None);
            _errorCodeValueSource.SetValue(result?.Succeed == true ? (int?)null : GetErrorCode(result?.Error));
        }

        private static int GetErrorCode(Error error)
        {
            return int.TryParse(error?.ErrorCode, out var code) ? code : 0;
        }
    }
}
