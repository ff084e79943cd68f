/*
 * A singleton holding which method started the current registration; the sign-up page sets
 * EmailAndPassword before sending its request.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId;

namespace Mobile.ViewModels.CId
{
    [Export(InstanceKind.Singleton, typeof(ICurrentRegistrationMethodService))]
    public class CurrentRegistrationMethodService : ICurrentRegistrationMethodService
    {
        public CIdAccountRegistrationMethod RegistrationMethod { get; set; }
    }
}
