/*
 * Looks up the Elronex info block in the build configuration for a given page and hands it to the
 * templates picker, which decides the frame and token variant.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    [Export(typeof(IElronexUrlTemplatesProvider))]
    public sealed class ElronexUrlTemplatesProvider : IElronexUrlTemplatesProvider
    {
        private readonly IBuildConfiguration _elronexBuildConfiguration;
        private readonly IElronexUrlTemplatesPicker _urlTemplatesPicker;

        public ElronexUrlTemplatesProvider(IBuildConfiguration elronexBuildConfiguration, IElronexUrlTemplatesPicker urlTemplatesPicker)
        {
            _elronexBuildConfiguration = elronexBuildConfiguration;
            _urlTemplatesPicker = urlTemplatesPicker;
        }
        
        /// <summary>
        /// Any EnvironmentType other than Demo gets the live account info.
        /// </summary>
        public string GetCreateAccountUrlTemplate(EnvironmentType environmentType, bool withToken)
        {
            var openAccountInfo =  environmentType == EnvironmentType.Demo
                ? _elronexBuildConfiguration.ElronexBrokerInfo.OpenDemoAccountInfo
                : _elronexBuildConfiguration.ElronexBrokerInfo.OpenLiveAccountInfo;
            // withToken passes through unchanged; this class makes no frame decision of its own.
            return _urlTemplatesPicker.PickUrlTemplate(openAccountInfo, withToken);
        }
        
        /// <summary>
        /// My Elronex and quick deposit have no tokenless template choice, so no flag is passed for
        /// them.
        /// </summary>
        public string GetMyELRONEXUrlTemplate()
        {
            var myElronexInfo = _elronexBuildConfiguration.ElronexBrokerInfo.MyElronexInfo;
            return _urlTemplatesPicker.PickUrlTemplate(myElronexInfo);
        }

        public string GetQuickDepositUrlTemplate()
        {
            var depositInfo = _elronexBuildConfiguration.ElronexBrokerInfo.DepositInfo;
            return _urlTemplatesPicker.PickUrlTemplate(depositInfo);
        }
    }
}
