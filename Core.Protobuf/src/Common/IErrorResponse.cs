namespace Core.Protobuf.Common
{
    /// <summary>
    /// An answer that tells of a failed request by a code and a readable description.
    /// </summary>
    public interface IErrorResponse
    {
        string ErrorCode { get; }

        string Description { get; }
    }
}
