namespace Mobile.Infrastructure.AgreementConfirm
{
    public interface IEulaConfirmationService
    {
        void Dispose();
    }
}
