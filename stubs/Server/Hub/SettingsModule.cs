// Stand-in server (stubs/Server/Hub): the agreements a user has to confirm (6058/6059: the licence, until the user
// confirms it with 6056/6057), the Geo-IP country (1174) and the
// profile settings the settings screen saves (ProtoCIDChangePellaroProfileReq: the preferred language and the time-zone shift).
// The GUI settings (6052-6055) are served by Social/ProfileModule.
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
            // The app's address is a loopback one, where a Geo-IP lookup finds no country: the reply names none.
            dispatcher.On<ProtoCHGeoIpCountryReq>((connection, request, id) => connection.Send(new ProtoCHGeoIpCountryRes(), id));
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
