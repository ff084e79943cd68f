using System;

namespace Mobile.Domain.Services.Email
{
    public interface ISendEmailService
    {
    }
}
