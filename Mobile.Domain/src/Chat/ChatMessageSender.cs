/*
 * Roles that can author a chat message: trader, broker, manager or client.
 */
using System;

namespace Mobile.Domain.Chat
{
    public enum ChatMessageSender
    {
        Trader,
        Broker,
        Manager,
        Client,
    }
}
