// Stand-in server (stubs/Server): hub requests the app sends after sign-in, answered from what the server holds: the
// agreements the user has still to confirm (the terms, until confirmed), the notifications list (the server keeps
// none yet) and the GUI settings version (the server keeps no GUI settings: refused, so the app keeps its built-in set).
using System.Collections.Generic;
using Core.Protobuf.CId.Messages;

namespace Server
{
    public sealed partial class User
    {
        public List<ProtoCIDAgreementType> ConfirmedAgreements { get; set; } = new List<ProtoCIDAgreementType>();
    }
}

namespace Server.Identity
{
    public sealed class AfterSignInHubModule : IServerModule
    {
        private readonly ServerState _state;

        public AfterSignInHubModule(ServerState state)
        {
            _state = state;
        }

        public void Register(Dispatcher dispatcher)
        {
            dispatcher.On<ProtoCIDAgreementConfirmationListReq>((connection, request, id) =>
            {
                var user = connection.RequireUser(id);
                if (user != null)
                {
                    var response = new ProtoCIDAgreementConfirmationListRes();
                    if (!user.ConfirmedAgreements.Contains(ProtoCIDAgreementType.Term))
                    {
                        response.AgreementType.Add(ProtoCIDAgreementType.Term);
                    }
                    connection.Send(response, id);
                }
            });
            dispatcher.On<ProtoCIDSetAgreementConfirmationReq>((connection, request, id) =>
            {
                var user = connection.RequireUser(id);
                if (user != null)
                {
                    if (!user.ConfirmedAgreements.Contains(request.AgreementType))
                    {
                        user.ConfirmedAgreements.Add(request.AgreementType);
                        _state.Save();
                    }
                    connection.Send(new ProtoCIDSetAgreementConfirmationRes(), id);
                }
            });
            dispatcher.On<ProtoCHNotificationsListReq>((connection, request, id) =>
            {
                if (connection.RequireUser(id) != null)
                {
                    connection.Send(new ProtoCHNotificationsListRes(), id);
                }
            });
            dispatcher.On<ProtoCIDGuiSettingsVersionReq>((connection, request, id) =>
                connection.SendError(id, "CID_GUI_SETTINGS_NOT_FOUND", "The stand-in server keeps no GUI settings"));
        }
    }
}
