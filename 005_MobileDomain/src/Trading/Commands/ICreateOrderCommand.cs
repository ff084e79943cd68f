using System;

namespace Mobile.Domain.Trading.Commands
{
    public interface ICreateOrderCommand
    {
    }
}
