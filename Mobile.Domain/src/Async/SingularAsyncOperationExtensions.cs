namespace Mobile.Domain.Async
{
    public static class SingularAsyncOperationExtensions
    {
        /// <summary>Starts the operation with no state and no completion callback.</summary>
        public static void StartWithoutArguments(this ISingularAsyncOperation operation)
        {
            operation.Start();
        }
    }
}
