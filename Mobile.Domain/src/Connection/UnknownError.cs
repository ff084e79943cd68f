namespace Mobile.Domain.Connection
{
    /// <summary>
    /// An error whose code the client does not know; shown with a fixed technical-error text.
    /// </summary>
    public class UnknownError : Error
    {
        public UnknownError() : base(string.Empty)
        {
        }
    }
}
