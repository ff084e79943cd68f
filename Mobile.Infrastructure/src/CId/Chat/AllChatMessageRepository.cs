/*
 * Keeps the chat's message list for the main thread: it first fills it with the latest messages,
 * then extends it page by page on request. The constructor starts a singular async operation that
 * runs TryToSendRequestAsync. Each loader Ready event clears the list, swaps the session token and
 * starts that operation again. StartLoadingMore pages from the first key of the sorted dictionary
 * and drops results that come back after a session change. Pushed messages from AddedOrUpdated are
 * added when their id is new.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Chat;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Dictionary;

namespace Mobile.Infrastructure.CId.Chat
{
    [Export(typeof(IAllChatMessageRepository))]
    public class AllChatMessageRepository : ReadyStatusProviderBase, IDisposable, IAllChatMessageRepository
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AllChatMessageRepository");
        
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IChatMessageLoader _chatMessageLoader;
        /// <summary>
        /// Created sorted by the factory and keyed by message id; every add is filtered against
        /// existing keys, so each id is stored once.
        /// </summary>
        private readonly IRepositoryDomainObjectsDictionary<IChatMessage> _messages;
        private readonly ISingularAsyncOperation _singularAsyncOperation;

        private bool _isLoading;
        /// <summary>
        /// Set when a page request returns null or an empty page, and it blocks StartLoadingMore
        /// until OnLoaderReady clears it for a new session.
        /// </summary>
        private bool _noMoreItems;
        /// <summary>
        /// Marks the current session and is replaced on every loader Ready, so an await that began
        /// earlier can compare its captured copy and see that it is stale.
        /// </summary>
        private IPrivateCancellationToken _sessionCancellationToken;

        public AllChatMessageRepository
        (
            IChatMessageLoader chatMessageLoader,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IRepositoryDomainObjectsDictionaryFactory repositoryDomainObjectsDictionaryFactory,
            IBuildConfiguration buildConfiguration) : base(ThreadKind.Main)
        {
            _chatMessageLoader = chatMessageLoader;
            _buildConfiguration = buildConfiguration;
            _messages = repositoryDomainObjectsDictionaryFactory.CreateSorted<IChatMessage>();
            _singularAsyncOperation = singularAsyncOperationFactory.Create("AllChatMessageRepository", TryToSendRequestAsync);
            _singularAsyncOperation.Start();
            _sessionCancellationToken = privateCancellationTokenFactory.Create();
            
            _chatMessageLoader.NotReady += OnLoaderNotReady;
            _chatMessageLoader.Ready += OnLoaderReady;
            _chatMessageLoader.AddedOrUpdated += OnNewMessageEventReceived;
        }
        
        public IRepositoryItems<IChatMessage> Messages => _messages;

        public bool IsLoading
        {
            get => _isLoading;
            
            private set
            {
                if (_isLoading == value)
                {
                    return;
                }

                _isLoading = value;
                _logger.Info($"IsLoading: {_isLoading}");
                IsLoadingChanged.Raise();
            }
        }
        
        public event Action IsLoadingChanged;
        public event Action LastMessagesLoaded;
        
        /// <summary>
        /// Async void, so callers cannot await it. Nothing is requested while the loader is not
        /// ready, the list is empty, the end was reached or the loader is already loading more.
        /// </summary>
        public async void StartLoadingMore()
        {
            ThreadAssert.IsMain();
            if (_chatMessageLoader.IsNotReady() 
                || _messages.Count == 0
                || _noMoreItems
                || _chatMessageLoader.IsLoadingMore) 
            {
                return;
            }
            
            // The first key in the dictionary's sort order anchors the next page; a zero id is
            // treated as nothing to page from.
            var lastMessageId = _messages.Keys.FirstOrDefault();
            if (lastMessageId == 0) return;
            // Captured before the await so the comparison below can detect a token swapped in by
            // OnLoaderReady.
            var sessionCancellationToken = _sessionCancellationToken;
            IChatMessage[] newMessages = await _chatMessageLoader.LoadMore(lastMessageId, sessionCancellationToken.PublicToken).HandleCancellationForNullable();
            // A result from an earlier session is dropped and leaves the new session's state alone.
            if (sessionCancellationToken != _sessionCancellationToken)
            {
                return;
            }
            // A null result ends paging for this session. An empty array does the same but still
            // falls through to the add, which then adds nothing.
            if (newMessages == null)
            {
                _noMoreItems = true;
                return;
            }

            if (newMessages.Length == 0)
            {
                _noMoreItems = true;
            }
            
            var newMessagesFiltered = newMessages.Where(message => !_messages.ContainsKey(message.Id));
            _messages.AddRange(newMessagesFiltered);
        }

        private void OnLoaderNotReady()
        {
            IsReady = false;
        }

        /// <summary>
        /// Only unknown ids are stored; a message whose id is already present leaves the stored
        /// instance unchanged and only logs.
        /// </summary>
        private void OnNewMessageEventReceived(IChatMessage newMessage)
        {
            if (!_messages.ContainsKey(newMessage.Id))
            {
                _logger.Info($"{nameof(OnNewMessageEventReceived)}: {newMessage.Id}");
                _messages.Add(newMessage);
            }
            else 
            {
                _logger.Info($"{nameof(OnNewMessageEventReceived)}: {newMessage.Id} already exists");
            }
        }
        
        /// <summary>
        /// The list and end flag are reset and the old token is cancelled before a new one is
        /// assigned. A pending StartLoadingMore then sees a different token and discards its page,
        /// and the restarted operation reloads the latest messages.
        /// </summary>
        private void OnLoaderReady()
        {
            _messages.Clear();
            _noMoreItems = false;
            _sessionCancellationToken.TryCancel();
            _sessionCancellationToken = new PrivateCancellationToken();
            _singularAsyncOperation.Start();
        }

        /// <summary>
        /// IsReady becomes true only after the first batch is stored and LastMessagesLoaded is
        /// raised. When the loader is not ready, chat is disabled in the build configuration, or
        /// the load returns null, readiness is left as it was.
        /// </summary>
        private async Task TryToSendRequestAsync(IPublicCancellationToken cancellationToken)
        {
            if (_chatMessageLoader.IsNotReady() ||
                !_buildConfiguration.ChatEnabled)
            {
                return;
            }

            IsLoading = true;
            IChatMessage[] initialMessages = await _chatMessageLoader.LoadLastMessages(cancellationToken);
            IsLoading = false;
            if (initialMessages == null)
            {
                return;
            }

            IEnumerable<IChatMessage> initialMessagesToAdd = initialMessages.Where(message => !_messages.ContainsKey(message.Id));
            _messages.AddRange(initialMessagesToAdd);
            LastMessagesLoaded.Raise();
            IsReady = true;
        }

        public void Dispose()
        {
            _chatMessageLoader.Ready -= OnLoaderReady;
            _chatMessageLoader.AddedOrUpdated -= OnNewMessageEventReceived;
            _chatMessageLoader.NotReady -= OnLoaderNotReady;
            _sessionCancellationToken.Cancel();
            _singularAsyncOperation.Dispose();
        }
    }
}
