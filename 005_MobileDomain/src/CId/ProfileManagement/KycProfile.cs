using System;

namespace Mobile.Domain.CId.ProfileManagement
{
    public class KycProfile
    {
    }
}
