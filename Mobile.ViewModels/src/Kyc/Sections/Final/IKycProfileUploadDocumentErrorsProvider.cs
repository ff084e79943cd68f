using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    /// <summary>
    /// True while the uploaded documents of one type have errors.
    /// </summary>
    public interface IKycProfileUploadDocumentErrorsProvider : IValueSourcePerDependency<bool>
    {
    }
}
