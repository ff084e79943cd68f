namespace Mobile.Domain.Connection
{
    /// <summary>
    /// The user canceled the request (for example closed a third-party sign-in); no error is shown for it.
    /// </summary>
    public class RequestCanceledError : Error
    {
        public RequestCanceledError() : base(string.Empty)
        {
        }
    }
}
