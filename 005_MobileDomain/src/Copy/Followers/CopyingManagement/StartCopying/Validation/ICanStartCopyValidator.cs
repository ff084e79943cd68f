using System;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation
{
    public interface ICanStartCopyValidator
    {
    }
}
