/*
 * Declares CreateDefaultLinkedLiveAccountPromise, a class with no members.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation
{
    public class CreateDefaultLinkedLiveAccountPromise : ICreateDefaultLinkedLiveAccountPromise
    {
    }
}
