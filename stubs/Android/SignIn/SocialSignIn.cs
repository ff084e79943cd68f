// Stand-in for the Google sign-in (Google Play services) and Facebook login SDKs, which need Google's services and the
// Facebook app: neither runs on this host. A sign-in gets the account that the host's user picks for it
// (SignInAccount, the runner's `account` command) and a token naming it ("google:<e-mail>", "facebook:<e-mail>"), which
// the stand-in server's hub reads; with none picked it ends as cancelled (no token).
using System.Threading;
using System.Threading.Tasks;

namespace SocialSignIn
{
    /// <summary>The account (e-mail) the host's user picks in the next Google or Facebook sign-in; each sign-in takes it once.</summary>
    public static class SignInAccount
    {
        private static string _next;

        public static void PickNext(string email) => _next = email;

        /// <summary>That provider's token naming the picked account, or null (as when the user cancels) when none is picked.</summary>
        internal static Task<string> Take(string provider)
        {
            var email = Interlocked.Exchange(ref _next, null);
            return Task.FromResult(email == null ? null : provider + ":" + email);
        }
    }

    public static class GoogleSignIn
    {
        public static Task<string> SignInAsync() => SignInAccount.Take("google");
    }

    public static class FacebookLogin
    {
        public static Task<string> LogInAsync() => SignInAccount.Take("facebook");
    }
}
