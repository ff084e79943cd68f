// Stand-in server (stubs/Server): the hub's Google and Facebook sign-in. The token is the one the stand-in sign-in
// services of stubs/Android hand the app ("google:<e-mail>", "facebook:<e-mail>"): it signs that e-mail's user in, or
// up (with no password) when the e-mail is new.
using System;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Common;

namespace Server.Identity
{
    public sealed class SocialSignInModule : IServerModule
    {
        private readonly ServerState _state;

        public SocialSignInModule(ServerState state)
        {
            _state = state;
        }

        public void Register(Dispatcher dispatcher)
        {
            dispatcher.On<ProtoCHSocialAuthPellaroReq>(SignIn);
        }

        private void SignIn(Connection connection, ProtoCHSocialAuthPellaroReq request, string id)
        {
            var prefix = request.Provider + ":";
            var email = request.AccessToken?.StartsWith(prefix, StringComparison.Ordinal) == true ? request.AccessToken.Substring(prefix.Length) : "";
            if (request.Provider != "google" && request.Provider != "facebook" || !email.Contains('@'))
            {
                connection.SendError(id, IdentityModule.AuthFailure, "The sign-in token is not valid");
                return;
            }
            var user = _state.FindUser(email);
            var isNew = user == null;
            user = user ?? IdentityModule.NewUser(_state, email, null, request.PreferredLanguage);
            user.AuthToken = user.AuthToken ?? IdentityModule.NewToken();
            _state.Save();
            connection.User = user;
            var profile = IdentityModule.Profile(user, request.KeepLoggedIn);
            IHasPayloadType response = request.Provider == "google"
                ? isNew ? new ProtoCHCreatePellaroGoogleRes { PellaroProfile = profile } : new ProtoCHAuthPellaroGoogleRes { PellaroProfile = profile }
                : isNew ? new ProtoCHCreatePellaroFacebookRes { PellaroProfile = profile } : new ProtoCHAuthPellaroFacebookRes { PellaroProfile = profile };
            connection.Send(response, id);
        }
    }
}
