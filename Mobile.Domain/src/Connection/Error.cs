namespace Mobile.Domain.Connection
{
    /// <summary>
    /// An error reported by the server or the client: a code callers match on and a description shown to the user.
    /// </summary>
    public class Error
    {
        public Error(string description) : this(string.Empty, description)
        {
        }

        public Error(string errorCode, string description)
        {
            ErrorCode = errorCode;
            Description = description;
        }

        public string ErrorCode { get; }

        public string Description { get; }

        public override string ToString()
        {
            return "Error code: " + ErrorCode + "; description: " + Description;
        }
    }
}
