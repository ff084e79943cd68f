/*
 * Maps the message visibility enum to the domain Visibility enum, one member to one member.
 */
using System;
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.StrategyProviders;
using JMVisibility = Mobile.Domain.Copy.StrategyProviders.Visibility;

namespace Mobile.Infrastructure.Translators
{
    public static class ProtoJMVisibilityExtensions
    {
        public static JMVisibility ToDomain(this ProtoJMVisibility self)
        {
	        switch (self)
	        {
		        case ProtoJMVisibility.PUBLIC:
			        return JMVisibility.Public;
		        case ProtoJMVisibility.HIDDEN:
			        return JMVisibility.Hidden;
		        case ProtoJMVisibility.SPECIAL:
			        return JMVisibility.Special;
	        }

	        // Any value other than the three handled ones throws, and the exception carries the
	        // value.
	        throw new ArgumentOutOfRangeException(nameof(self), self, null);
        }
    }
}
