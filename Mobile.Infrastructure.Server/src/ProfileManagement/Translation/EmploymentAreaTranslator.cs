/*
 * Translates the employment-area answer between its proto enum and the EmploymentArea wrapper,
 * using ProtoEnumTranslation in both directions. ToProto passes on a null Value when the wrapper
 * is null.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(IEmploymentAreaTranslator) })]
	public class EmploymentAreaTranslator : IEmploymentAreaTranslator
	{
		public IEmploymentArea ToDomain(ProtoCIDPellaroEmploymentArea proto)
		{
			var value = ProtoEnumTranslation.ToDomain<ProtoCIDPellaroEmploymentArea, Enums.EmploymentArea>(proto);
			// The second argument is true exactly when the translation produced no domain value.
			return new EmploymentArea(value, value == null);
		}

		public ProtoCIDPellaroEmploymentArea ToProto(IEmploymentArea domain)
		{
			return ProtoEnumTranslation.ToProto<ProtoCIDPellaroEmploymentArea, Enums.EmploymentArea>(domain?.Value);
		}
	}
}
