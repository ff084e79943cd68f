/*
 * Sends an email with a recipient, subject and body asynchronously, and a token can cancel it.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.Domain.Services.Email
{
    public interface ISendEmailService
    {
        Task SendEmailAsync(string recipient, string subject, string body, IPublicCancellationToken publicCancellationToken);
    }
}
