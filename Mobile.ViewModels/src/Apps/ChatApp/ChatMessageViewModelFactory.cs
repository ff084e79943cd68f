/*
 * Item factory for the chat message list. ChatAppViewModel passes this Create method to its sorted
 * collection, so each repository message becomes a view model chosen by its sender. Trader
 * messages get the time offset service and the attachment factory. Broker messages also receive
 * the broker configuration repository and the troubleshooting click command factory.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Chat;
using Mobile.Domain.Parameters;
using Mobile.Domain.User;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.TestTools.TroubleshootingClickCommand;

namespace Mobile.ViewModels.Apps.ChatApp
{
	[Export(typeof(IChatMessageViewModelFactory))]
	public class ChatMessageViewModelFactory : IChatMessageViewModelFactory
	{
		private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
		private readonly IFactory<IChatMessageAttachment, IChatMessageAttachmentViewModel> _chatMessageAttachmentViewModelFactory;
		private readonly IFactory<ITroubleshootingClickCommand> _troubleshootingClickCommandFactory;
		private readonly IUserTimeOffsetService _userTimeOffsetService;

		public ChatMessageViewModelFactory(IUserTimeOffsetService userTimeOffsetService,
			IBrokerConfigurationRepository brokerConfigurationRepository,
			IFactory<ITroubleshootingClickCommand> troubleshootingClickCommandFactory,
			IFactory<IChatMessageAttachment, IChatMessageAttachmentViewModel> chatMessageAttachmentViewModelFactory)
		{
			_userTimeOffsetService = userTimeOffsetService;
			_troubleshootingClickCommandFactory = troubleshootingClickCommandFactory;
			_brokerConfigurationRepository = brokerConfigurationRepository;
			_chatMessageAttachmentViewModelFactory = chatMessageAttachmentViewModelFactory;
		}

		public IChatMessageViewModel Create(IChatMessage chatMessage)
		{
			// Any sender other than Trader or Broker throws ArgumentOutOfRangeException, so a new
			// sender value needs its own case here.
			return chatMessage.Sender switch
			{
				ChatMessageSender.Trader 	=> new TraderChatMessageViewModel(chatMessage, _userTimeOffsetService, _chatMessageAttachmentViewModelFactory),
				ChatMessageSender.Broker 	=> new BrokerChatMessageViewModel(chatMessage, _userTimeOffsetService,
					 _brokerConfigurationRepository,
					_troubleshootingClickCommandFactory, _chatMessageAttachmentViewModelFactory),
				_ => throw new ArgumentOutOfRangeException()
			};
		}
	}
}
