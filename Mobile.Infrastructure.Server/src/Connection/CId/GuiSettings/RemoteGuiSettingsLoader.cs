/*
 * Asks the CId server for a broker's built-in GUI settings version and for the zipped built-in
 * settings, wrapping each answer in a Result. Both methods return Error without sending when the
 * communicator is not ready. A sent request that does not succeed also returns Error. Successful
 * settings responses are turned into the domain model by IGuiSettingsTranslator, which also gets
 * the broker name.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Tasks;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;
using Mobile.Infrastructure.Server.GuiSettings;

namespace Mobile.Infrastructure.Server.Connection.CId.GuiSettings
{
    [Export(InstanceKind.PerApplicationSinglton, typeof(IRemoteGuiSettingsLoader))]
    public sealed class RemoteGuiSettingsLoader : IRemoteGuiSettingsLoader
    {
        private readonly IGuiSettingsTranslator _guiSettingsTranslator;

        public RemoteGuiSettingsLoader(IGuiSettingsTranslator guiSettingsTranslator)
        {
            ThreadAssert.IsMain();
            _guiSettingsTranslator = guiSettingsTranslator;
        }

        #region IRemoteGuiSettingsLoader Members

        public async Task<Result<string>> GetVersionAsync(ICIdCommunicator cIdCommunicator, string immutableSimplifiedName, IPublicCancellationToken cancellationToken)
        {
            var request = new ProtoCIDGuiSettingsVersionReq
            {
                BrokerName = immutableSimplifiedName,
                SettingsType = ProtoCIDGuiSettingsType.CidGuiSettingsTypeBUILTIN
            };
            if (cIdCommunicator.IsNotReady())
            {
                return new Error<string>();
            }
            RequestResult<ProtoCIDGuiSettingsVersionRes> result = await cIdCommunicator.SendRequestAsTask<ProtoCIDGuiSettingsVersionRes>(request, cancellationToken);
            if (result.Succeed)
            {
                // The version string is passed on unchanged; GuiSettingsLoader compares it for
                // equality with the local and embedded versions.
                return new Ok<string>(result.Response.CurrentVersion);
            }
            GuiSettingsLoadingFailed.Raise();
            return new Error<string>();
        }

        public async Task<Result<Core.GuiSettings.Model.GUISettings>> GetSettingsAsync(ICIdCommunicator cIdCommunicator, string immutableSimplifiedName, IPublicCancellationToken cancellationToken)
        {
            var request = new ProtoCIDGetGuiSettingsReq
            {
                BrokerName = immutableSimplifiedName,
                SettingsType = ProtoCIDGuiSettingsType.CidGuiSettingsTypeBUILTIN,
                IsZipped = true
            };
            if (cIdCommunicator.IsNotReady())
            {
                return new Error<Core.GuiSettings.Model.GUISettings>();
            }
            RequestResult<ProtoCIDGetGuiSettingsRes> result = await cIdCommunicator.SendRequestAsTask<ProtoCIDGetGuiSettingsRes>(request, cancellationToken);
            if (result.Succeed)
            {
                var response = result.Response.CastTo<ProtoCIDGetGuiSettingsRes>();
                return new Ok<Core.GuiSettings.Model.GUISettings>(_guiSettingsTranslator.ToDomain(response, immutableSimplifiedName));
            }
            GuiSettingsLoadingFailed.Raise();
            return new Error<Core.GuiSettings.Model.GUISettings>();
        }

        /// <summary>
        /// Raised only after a sent request fails, never for the early not-ready return, so
        /// listeners are not told about requests that were never sent.
        /// </summary>
        public event Action GuiSettingsLoadingFailed;

        #endregion
    }
}
