namespace Mobile.Domain.Connection
{
    /// <summary>
    /// Whether signing in to the CId server worked and, when it did not, why.
    /// </summary>
    public class CIdAuthenticationResult
    {
        public CIdAuthenticationResult(bool succeed, Error error)
        {
            Succeed = succeed;
            Error = error;
        }

        public bool Succeed { get; }

        public Error Error { get; }
    }
}
