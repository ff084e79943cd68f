namespace Mobile.Domain.Connection
{
    public enum OperationResult
    {
        Success,
        NetworkError,
        ConnectionError,
        Disconnected,
        TimeoutError,
        UnknownError
    }

    /// <summary>
    /// How a server request ended, with the received message when it succeeded.
    /// </summary>
    public class OperationResultArgs : IResultWithResponse
    {
        public OperationResultArgs(OperationResult operationResult, object response = null)
        {
            OperationResult = operationResult;
            Response = response;
        }

        public OperationResult OperationResult { get; }

        public object Response { get; }

        public bool Succeed => OperationResult == OperationResult.Success;
    }
}
