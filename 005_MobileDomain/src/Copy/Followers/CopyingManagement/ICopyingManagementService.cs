using System;

namespace Mobile.Domain.Copy.Followers.CopyingManagement
{
    public interface ICopyingManagementService
    {
    }
}
