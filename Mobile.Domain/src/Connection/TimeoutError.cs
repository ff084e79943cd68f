using Mobile.LocalizedStrings;

namespace Mobile.Domain.Connection
{
    /// <summary>
    /// The server did not answer in time.
    /// </summary>
    public class TimeoutError : Error
    {
        public TimeoutError() : base(MobileStrings.ConnectionError)
        {
        }
    }
}
