/*
 * Sends error reports, with or without an exception, plus log text and application state, and
 * submits a contact form whose outcome comes back as a Result task.
 */
using Core.Tools.Tasks;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Instrumentation.IntelligenceLogging
{
    public interface ICBraltarService
    {
        void SendErrorAsync(Exception exception, string description, string log, string applicationState);

        void SendErrorAsync(string description, string log, string applicationState);

        Task<Result> SendContactFormAsync(string email, string message, string logs);
    }
}
