/*
 * Contract for the chat message repository. Messages exposes the loaded items, StartLoadingMore
 * requests further ones and returns nothing to await, and LastMessagesLoaded is an event listeners
 * can subscribe to. The loading status comes from ILoadingStatusProvider.
 */
using Mobile.Domain.Repositories;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Dictionary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Domain.Chat
{
    public interface IAllChatMessageRepository : ILoadingStatusProvider
    {
        event Action LastMessagesLoaded;
        void StartLoadingMore();
        IRepositoryItems<IChatMessage> Messages { get; }
    }
}
