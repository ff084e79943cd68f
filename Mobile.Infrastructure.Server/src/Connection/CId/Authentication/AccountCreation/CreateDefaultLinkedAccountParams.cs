namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation
{
    /// <summary>
    /// What an account created on the user's behalf gets; the deposit currency for now.
    /// </summary>
    public sealed class CreateDefaultLinkedAccountParams
    {
        public CreateDefaultLinkedAccountParams(string currency)
        {
            Currency = currency;
        }

        public string Currency { get; }
    }
}
