namespace Mobile.Infrastructure.Server.Connection.CId.ProfileManagement
{
    /// <summary>
    /// The request that saves a changed profile; without changes there is nothing to send.
    /// </summary>
    public sealed class UpdateKycRequestCalculationResult
    {
        public UpdateKycRequestCalculationResult(object request)
        {
            Request = request;
        }

        public object Request { get; }

        public bool HasChanges => Request != null;
    }
}
