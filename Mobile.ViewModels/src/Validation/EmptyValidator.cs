/*
 * A validator with no rules, shared through one static instance.
 */
namespace Mobile.ViewModels.Validation
{
    public class EmptyValidator:MobileValidatorBase<object>
    {
        private EmptyValidator()
        { }

        public static readonly EmptyValidator Instance = new EmptyValidator();


    }
}
