using System.Collections.Generic;

namespace Core.Protobuf.Common
{
    /// <summary>
    /// One page of a list answer; HasMore tells that older items remain.
    /// </summary>
    public interface IChunkyListResponse<TItem>
    {
        IList<TItem> GetItems();
        bool HasMore { get; }
    }
}
