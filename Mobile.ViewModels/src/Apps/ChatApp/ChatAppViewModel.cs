/*
 * Drives the live chat page. It mirrors the message repository into a collection sorted newest
 * first, keeps the draft text and at most one pending attachment, sends them through the send
 * service, and decides whether the bottom menus are hidden. The last-attachment service owns the
 * pending attachment, and this class rebuilds its draft attachment view model whenever that
 * service reports a change. Derived flags such as attach-button visibility, scroll target and menu
 * hiding are calculated fields, refreshed from event handlers. Every event subscribed in the
 * constructor is removed again in Dispose.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using JetBrains.Annotations;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Chat;
using Mobile.Domain.Extensions;
using Mobile.Domain.Parameters;
using Mobile.Domain.Repositories;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Apps.ChatApp.Attachments.AttachmentHandler;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Files;
using Mobile.ViewModels.Services.Files.AttachmentHandlers;
using Mobile.ViewModels.Services.Files.Compressors;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.ChatApp
{
	[Export(InstanceKind.Transient, typeof(IChatAppViewModel), typeof(ChatAppViewModel))]
	public sealed class ChatAppViewModel : PageViewModel<ChatAppViewModelParameters>,
		IChatAppViewModel, IAppViewModelWithDynamicMenus
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ChatAppViewModel));

		private readonly IAnalyticService _analyticService;
		private readonly IFactory<IFile, IChatDraftAttachmentViewModel> _attachmentViewModelFactory;
		private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
		private readonly IFactory<IFileAdapter, IFileCompressor, IChatAttachmentHandler> _chatAttachmentHandlerFactory;
		private readonly IChatMessageLoader _chatMessageLoader;
		/// <summary>
		/// Draft text. Its change callback re-evaluates send availability and attach-button
		/// visibility, because both depend on whether the text is empty.
		/// </summary>
		private readonly IMobileThreadSafeField<string> _draftMessage;
		private readonly IDummyFileCompressor _dummyFileCompressor;
		private readonly IEnabledAppsValueSource _enabledAppsValueSource;
		private readonly IHideKeyboardUIThreadService _hideKeyboardService;
		private readonly ICalculatedField<bool> _hideMenusField;
		/// <summary>
		/// Null while there are no messages, otherwise 0. Index 0 is the newest message because the
		/// list is sorted by descending id.
		/// </summary>
		private readonly ICalculatedField<int?> _indexToScroll;
		private readonly ICalculatedField<bool> _isAttachFileVisible;
		private readonly ICalculatedField<bool> _isAttachmentProcessing;
		private readonly IMobileThreadSafeField<bool> _isSendingMessage;
		private readonly ILastChatAttachmentService _lastAttachmentService;
		/// <summary>
		/// Index of the last item the view reports as shown. It starts at -1, and each change runs
		/// the load-more check.
		/// </summary>
		private readonly IMobileThreadSafeField<int> _lastShownItemIndexMutable;
		private readonly IChatMarkMessagesAsReadMonitor _markMessagesAsReadMonitor;
		private readonly IAllChatMessageRepository _messageRepository;
		private readonly ISortedViewModelCollection<IChatMessageViewModel> _messages;
		private readonly IMultiAppNavigationService _multiAppNavigationService;
		private readonly INavigationService _navigationService;
		private readonly ISendChatMessageService _sendChatMessageService;
		private readonly IFactory<string, ISharedFileAdapter> _sharedFileAdapterFactory;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;
		/// <summary>
		/// Backing field for AttachmentViewModel. It is rebuilt from the last-attachment service
		/// and is never set from outside.
		/// </summary>
		private IChatDraftAttachmentViewModel _attachmentViewModel;

		public ChatAppViewModel(
			IBrokerConfigurationRepository brokerConfigurationRepository,
			IEnabledAppsValueSource enabledAppsValueSource,
			IAllChatMessageRepository messageRepository,
			IChatMessageLoader chatMessageLoader,
			IViewModelCollectionFactory viewModelCollectionFactory,
			IChatMessageViewModelFactory chatMessageViewModelFactory,
			ISendChatMessageService sendChatMessageService,
			IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
			IFactory<IChatMarkMessagesAsReadMonitor> chatWithBrokerMarkMessagesAsReadServiceFactory,
			IAsyncMobileRelayCommandWithBusyFactory asyncMobileRelayCommandWithBusyFactory,
			INavigationService navigationService,
			IMultiAppNavigationService multiAppNavigationService,
			IAnalyticService analyticService,
			ILastChatAttachmentService lastAttachmentService,
			IFactory<IFile, IChatDraftAttachmentViewModel> attachmentViewModelFactory,
			IFactory<IChatShowAttachmentSourcePickerCommand> chatShowAttachmentSourcePickerCommandFactory,
			IFactory<string, ISharedFileAdapter> sharedFileAdapterFactory,
			IDummyFileCompressor dummyFileCompressor,
			IFactory<IFileAdapter, IFileCompressor, IChatAttachmentHandler> chatAttachmentHandlerFactory,
			IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IHideKeyboardUIThreadService hideKeyboardService,
			IUIThreadDispatcher uiThreadDispatcher,
			IValidationAdapterFactory validationAdapterFactory)
			: base(mainThreadDispatcher, privateCancellationTokenFactory,validationAdapterFactory)
		{
			_navigationService = navigationService;
			_multiAppNavigationService = multiAppNavigationService;
			_brokerConfigurationRepository = brokerConfigurationRepository;
			_enabledAppsValueSource = enabledAppsValueSource;
			_messageRepository = messageRepository;
			_chatMessageLoader = chatMessageLoader;
			_sendChatMessageService = sendChatMessageService;
			_analyticService = analyticService;
			_lastAttachmentService = lastAttachmentService;
			_attachmentViewModelFactory = attachmentViewModelFactory;
			_sharedFileAdapterFactory = sharedFileAdapterFactory;
			_dummyFileCompressor = dummyFileCompressor;
			_chatAttachmentHandlerFactory = chatAttachmentHandlerFactory;
			_hideKeyboardService = hideKeyboardService;
			_uiThreadDispatcher = uiThreadDispatcher;

			LoadingStatusViewModel = loadingStatusViewModelFactory.Create(_messageRepository);

			// Sorts by descending message id, so index 0 holds the newest message.
			IItemsComparer<IChatMessageViewModel> messagesComparer
				= new ItemsRelayComparer<IChatMessageViewModel>(CompareMessageViewModels);
			_messages = viewModelCollectionFactory.CreateSorted(_messageRepository.Messages,
				chatMessageViewModelFactory.Create,
				messagesComparer);
			Messages = _messages.AsUIThreadCollection();

			_markMessagesAsReadMonitor = chatWithBrokerMarkMessagesAsReadServiceFactory.Create();

			SendMessageCommand = asyncMobileRelayCommandWithBusyFactory.Create(SendMessage, CanSendMessage);

			_isSendingMessage = MobileThreadSafeFields.CreateMutable<bool>(this, false);

			_draftMessage = MobileThreadSafeFields.CreateMutable<string>(this, OnDraftMessageChanged);

			_analyticService.Track(new ChatOpenedEvent());

			_isAttachmentProcessing = CalculatedFields.CreateCalculatedField(this, nameof(IsAttachmentProcessing),
				() => _lastAttachmentService.IsProcessing);
			_isAttachFileVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsAttachFileVisible),
				() => AttachmentViewModel == null && DraftMessage.IsNullOrEmpty() && !IsAttachmentProcessing);
			_indexToScroll = CalculatedFields.CreateCalculatedField(this, nameof(IndexToScroll),
				() => _messages.IsEmpty() ? (int?)null : 0);

			// Must run after SendMessageCommand and _isAttachFileVisible exist, because the
			// AttachmentViewModel setter refreshes the field and raises CanExecuteChanged on the
			// command. Calling it earlier would dereference null.
			ApplyLastAttachment();
			ShowAttachmentSourcePickerCommand = chatShowAttachmentSourcePickerCommandFactory.Create();
			// Only clears the service's attachment. AttachmentViewModel itself is cleared when the
			// service's Changed event reaches ApplyLastAttachment.
			DiscardAttachmentCommand = new MobileRelayCommand(() => _lastAttachmentService.LastAttachment = null);
			HideKeyboardCommand = new MobileRelayCommand(HideKeyboardAsync);

			_lastShownItemIndexMutable = MobileThreadSafeFields.CreateMutable(this, -1, OnLastShownItemIndexChanged);

			_sendChatMessageService.IsReadyChanged += SendChatMessageServiceReadyChanged;
			_lastAttachmentService.Changed += ApplyLastAttachment;
			_lastAttachmentService.IsProcessingChanged += OnAttachmentIsProcessingChanged;

			_chatMessageLoader.AddedOrUpdated += OnMessageAdded;
			_messageRepository.LastMessagesLoaded += OnLastMessagesLoaded;

			// Menus are hidden when the broker disables the bottom menu, or when Chat sits at
			// index 5 or later in the enabled apps list. For example, index 6 hides them and index
			// 3 does not. The last delegate raises HideMenusChanged.
			_hideMenusField = CalculatedFields.CreateCalculatedField(this, nameof(HideMenus),
				() => !_brokerConfigurationRepository.CurrentBrokerConfiguration.IsBottomMenuEnabled
					|| !(_enabledAppsValueSource.Value.IndexOf(AppKind.Chat) < 5),
				() => HideMenusChanged.Raise());

			_brokerConfigurationRepository.CurrentBrokerConfigurationChanged += RefreshMainMenuVisibility;
			_enabledAppsValueSource.Invalidated += RefreshMainMenuVisibility;
			// Initial evaluation after subscribing, so HideMenus reflects the current
			// configuration from the start.
			RefreshMainMenuVisibility();
		}

		public override bool IsSecondInitializationAllowed => true;

		public IMobileCommand HideKeyboardCommand { get; }

		public int? IndexToScroll => _indexToScroll.Value;

		/// <summary>
		/// Set by the view binding. A new value can start loading older messages through
		/// OnLastShownItemIndexChanged.
		/// </summary>
		public int LastShownItemIndex
		{
			get => _lastShownItemIndexMutable.Get();
			[UsedImplicitly]
			set => _lastShownItemIndexMutable.Set(value, nameof(LastShownItemIndex));
		}

		public bool IsAttachmentProcessing => _isAttachmentProcessing.Value;

		public UIThreadCollection<IChatMessageViewModel> Messages { get; }

		public ILoadingStatusViewModel LoadingStatusViewModel { get; }

		public bool IsAttachFileVisible => _isAttachFileVisible.Value;

		public IChatDraftAttachmentViewModel AttachmentViewModel
		{
			get => _attachmentViewModel;
			// Besides notifying, the setter refreshes attach-button visibility and send
			// availability, since both depend on whether an attachment is pending.
			private set
			{
				SetProperty(ref _attachmentViewModel, value);
				_isAttachFileVisible.Refresh();
				SendMessageCommand.RaiseCanExecuteChanged();
			}
		}

		public bool IsSendingMessage
		{
			get => _isSendingMessage.Get();
			private set => _isSendingMessage.Set(value, nameof(IsSendingMessage));
		}

		public IMobileCommand SendMessageCommand { get; }

		public IMobileCommand ShowAttachmentSourcePickerCommand { get; }

		public IMobileCommand DiscardAttachmentCommand { get; }

		public string DraftMessage
		{
			get => _draftMessage.Get();
			set => _draftMessage.Set(value, nameof(DraftMessage));
		}

		public override string AnalyticScreenId => "LiveChat";

		public override string Title => LocalizedStrings.MobileStrings.LiveChat;

		/// <summary>
		/// Closes the chat page only when menus are hidden and closing would not end the app.
		/// Otherwise it switches to the menu app.
		/// </summary>
		public void HandleBackPressed()
		{
			if (HideMenus && _navigationService.CanCloseWithoutKillApp())
			{
				_navigationService.TryDisposeAndClose(this);
				return;
			}

			_multiAppNavigationService.NavigateTo(AppKind.Menu, null, PublicCancellationToken.None);
		}

		public bool HideMenus => _hideMenusField.Value;

		public event Action HideMenusChanged;

		private void RefreshMainMenuVisibility() => _hideMenusField.Refresh();

		private void OnAttachmentIsProcessingChanged()
		{
			// IsAttachmentProcessing is refreshed first because both the attach-visibility formula
			// and CanSendMessage read it.
			_isAttachmentProcessing.Refresh();
			_isAttachFileVisible.Refresh();
			SendMessageCommand.RaiseCanExecuteChanged();
		}

		protected override async Task InitializeAsync(ChatAppViewModelParameters chatAppViewModelParameters,
			IPublicCancellationToken cancellationToken)
		{
			// A null InitialMessage leaves any existing draft untouched.
			if (chatAppViewModelParameters.InitialMessage != null)
				DraftMessage = chatAppViewModelParameters.InitialMessage;

			await InitializeAttachment(chatAppViewModelParameters, cancellationToken)
				.HandleCancellation();
		}

		/// <summary>
		/// Reads the shared file at the given URI through a shared-file adapter with the dummy
		/// compressor and passes it to a chat attachment handler. The handler is disposed once
		/// GetAndHandleAsync finishes. With no URI, nothing happens.
		/// </summary>
		private async Task InitializeAttachment(ChatAppViewModelParameters chatAppViewModelParameters,
			IPublicCancellationToken publicCancellationToken)
		{
			string attachmentUri = chatAppViewModelParameters.AttachmentUri;
			_logger.Info($"Attachment Uri: {attachmentUri}");
			if (attachmentUri == null)
			{
				return;
			}

			var adapter = _sharedFileAdapterFactory.Create(attachmentUri);

			using var chatAttachmentHandler = _chatAttachmentHandlerFactory.Create(adapter, _dummyFileCompressor);
			await chatAttachmentHandler.GetAndHandleAsync(publicCancellationToken);
		}

		/// <summary>
		/// Loaded messages can change whether the list is empty, so the scroll target is
		/// recalculated and IndexToScroll is announced explicitly.
		/// </summary>
		private void OnLastMessagesLoaded()
		{
			_logger.Info("Last messages loaded");
			_indexToScroll.Refresh();
			RaisePropertyChanged(nameof(IndexToScroll));
		}

		/// <summary>
		/// Same refresh as for loaded messages. An added or updated message may turn an empty list
		/// into a non-empty one.
		/// </summary>
		private void OnMessageAdded(IChatMessage chatMessage)
		{
			_indexToScroll.Refresh();
			RaisePropertyChanged(nameof(IndexToScroll));
		}

		private void ApplyLastAttachment()
		{
			AttachmentViewModel = _lastAttachmentService.LastAttachment == null
				? null
				: _attachmentViewModelFactory.Create(_lastAttachmentService.LastAttachment);
		}

		private static int CompareMessageViewModels(IChatMessageViewModel firstViewModel,
			IChatMessageViewModel secondViewModel)
		{
			// Negating the id comparison reverses the order. For ids 5 and 9, 5.CompareTo(9) is
			// -1, and times -1 gives 1, so 9 sorts before 5.
			return firstViewModel.Message.Id.CompareTo(secondViewModel.Message.Id) * -1;
		}

		private void OnDraftMessageChanged()
		{
			SendMessageCommand.RaiseCanExecuteChanged();
			_isAttachFileVisible.Refresh();
		}

		private void SendChatMessageServiceReadyChanged() => SendMessageCommand.RaiseCanExecuteChanged();

		/// <summary>
		/// Sending needs a ready service, no attachment still processing, and either non-whitespace
		/// text or a pending attachment. A draft of only spaces with no attachment cannot be sent.
		/// </summary>
		private bool CanSendMessage()
			=> _sendChatMessageService.IsReady
				&& !IsAttachmentProcessing
				&& (!string.IsNullOrWhiteSpace(DraftMessage) || _attachmentViewModel != null);

		/// <summary>
		/// Both sends use PublicCancellationToken.None, so the send is not tied to any page
		/// cancellation token.
		/// </summary>
		private async Task SendMessage()
		{
			IsSendingMessage = true;
			_logger.Info("Sending message");
			bool sent;
			if (AttachmentViewModel == null)
				sent = await _sendChatMessageService.SendAsync(DraftMessage, PublicCancellationToken.None);
			else
				sent = await _sendChatMessageService.SendWithAttachmentAsync(DraftMessage, AttachmentViewModel.Attachment, PublicCancellationToken.None);

			// Only a successful send clears the draft and the pending attachment. On failure both
			// stay, so the user can try again.
			if (sent)
			{
				_logger.Info("Message was sent");
				HideKeyboardAsync();
				DraftMessage = string.Empty;
				_lastAttachmentService.LastAttachment = null;
			}
			else
			{
				_logger.Error("Message was not sent");
			}

			// Runs after either outcome, so the busy flag clears and the sent event is tracked
			// whether or not sending succeeded.
			IsSendingMessage = false;
			_analyticService.Track(new ChatMessageSentEvent());
		}

		/// <summary>
		/// Queues HideKeyboard on the UI thread without awaiting it, so callers continue at once.
		/// </summary>
		private void HideKeyboardAsync()
		{
			_uiThreadDispatcher.ExecuteAsync(() => _hideKeyboardService.HideKeyboard(),
				DispatcherPriority.Normal, PublicCancellationToken.None);
		}

		private void OnLastShownItemIndexChanged(int lastShownItemIndex)
		{
			StartLoadingMoreItemsIfNeeded(lastShownItemIndex);
		}

		private void StartLoadingMoreItemsIfNeeded(int lastShownItemIndex)
		{
			const int loadNextItemsCountIfNeeded = 2;
			// Starts loading older messages once the shown index is within the last three items.
			// With 20 messages, 20 - 1 - 2 = 17, so index 17 or higher calls StartLoadingMore.
			if (lastShownItemIndex >= _messages.Count - 1 - loadNextItemsCountIfNeeded)
			{
				_messageRepository.StartLoadingMore();
			}
		}

		public override void Dispose()
		{
			// Unsubscribes every handler added in the constructor so the services stop calling
			// into this instance. It then disposes the owned fields, commands, collection and
			// loading status, and the base class last.
			_messageRepository.LastMessagesLoaded -= OnLastMessagesLoaded;
			_chatMessageLoader.AddedOrUpdated -= OnMessageAdded;

			_sendChatMessageService.IsReadyChanged -= SendChatMessageServiceReadyChanged;
			_lastAttachmentService.Changed -= ApplyLastAttachment;
			_lastAttachmentService.IsProcessingChanged -= OnAttachmentIsProcessingChanged;
			_brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= RefreshMainMenuVisibility;
			_enabledAppsValueSource.Invalidated -= RefreshMainMenuVisibility;
			_markMessagesAsReadMonitor.Dispose();
			_isSendingMessage.Dispose();
			_draftMessage.Dispose();
			_lastShownItemIndexMutable.Dispose();
			((IDisposable)DiscardAttachmentCommand).Dispose();
			((IDisposable)ShowAttachmentSourcePickerCommand).Dispose();
			((IDisposable)SendMessageCommand).Dispose();
			Messages.Dispose();
			LoadingStatusViewModel.Dispose();
			((IDisposable)HideKeyboardCommand).Dispose();
			base.Dispose();
		}
	}
}
