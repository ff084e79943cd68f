/*
 * Supplies the user time offset postfix and appends it to text or to a DateTime, formatted or not.
 * Changes are announced both through PostfixChanged and to the listeners of PostfixChangedEvent.
 */
using Mobile.Domain.Application.Events;
using System;

namespace Mobile.ViewModels.Services.UserTimeOffset
{
	public interface IUserOffsetPostfixService
    {
		string OffsetPostfix { get; }
		IEvent<IUserOffsetPostfixChangedEventListener> PostfixChangedEvent { get; } 
		string AddOffsetPostfix(string text);
		string AddOffsetPostfix(DateTime dateTime, string format);
		string AddOffsetPostfix(DateTime dateTime);

		event Action PostfixChanged;
	}
}
