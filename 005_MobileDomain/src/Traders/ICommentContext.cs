using System;

namespace Mobile.Domain.Traders
{
    public interface ICommentContext
    {
    }
}
