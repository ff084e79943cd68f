// Stand-in server (stubs/Server/Hub): the agreements a user has to confirm (6058/6059: the licence, until the user
// confirms it with 6056/6057), the GUI settings version (6054: none kept) and the profile settings the settings
// screen saves (ProtoCIDChangePellaroProfileReq: the preferred language and the time-zone shift).
using System.Linq;
using Core.Protobuf.CId.Messages;

namespace Server
{
    public sealed class SettingsModule : IServerModule
    {
        private static readonly ProtoCIDAgreementType[] Agreements = { ProtoCIDAgreementType.Term };

        private readonly ServerState _state;

        public SettingsModule(ServerState state)
        {
            _state = state;
        }

        public void Register(Dispatcher dispatcher)
        {
            dispatcher.On<ProtoCIDAgreementConfirmationListReq>((connection, request, id) => CloudModule.Signed(connection, id, user =>
            {
                var response = new ProtoCIDAgreementConfirmationListRes();
                response.AgreementType.AddRange(Agreements.Where(type => !user.ConfirmedAgreements.Contains(type)));
                connection.Send(response, id);
            }));
            dispatcher.On<ProtoCIDSetAgreementConfirmationReq>((connection, request, id) => CloudModule.Signed(connection, id, user =>
            {
                if (!user.ConfirmedAgreements.Contains(request.AgreementType))
                {
                    user.ConfirmedAgreements.Add(request.AgreementType);
                    _state.Save();
                }
                connection.Send(new ProtoCIDSetAgreementConfirmationRes(), id);
            }));
            // The server keeps no GUI settings of its own: the version is refused, so the app keeps its built-in set
            // (and the popular markets come from the symbols the trading side enables).
            dispatcher.On<ProtoCIDGuiSettingsVersionReq>((connection, request, id) =>
                connection.SendError(id, "CID_GUI_SETTINGS_NOT_FOUND", "The stand-in server keeps no GUI settings"));
            dispatcher.On<ProtoCIDChangePellaroProfileReq>((connection, request, id) => CloudModule.Signed(connection, id, user =>
            {
                // The app sends the language and the time-zone shift in separate requests.
                if (!string.IsNullOrEmpty(request.PreferredLanguage))
                {
                    user.PreferredLanguage = request.PreferredLanguage;
                }
                else
                {
                    user.Hub.TimezoneShiftMinutes = request.TimezoneShift;
                }
                _state.Save();
                connection.Send(new ProtoCIDChangePellaroProfileRes(), id);
            }));
        }
    }
}
