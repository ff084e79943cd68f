using System;

namespace Mobile.Domain.Application
{
    public interface IPartnerInfo
    {
    }
}
