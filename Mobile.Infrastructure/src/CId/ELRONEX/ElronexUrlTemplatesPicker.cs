/*
 * Chooses which configured Elronex URL template to use, switching between frame and non-frame
 * variants by the broker's UseFramesInMobile setting.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Configuration.Elronex;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    [Export(typeof(IElronexUrlTemplatesPicker))]
    public sealed class ElronexUrlTemplatesPicker : IElronexUrlTemplatesPicker
    {
        private readonly IBuildConfiguration _elronexBuildConfiguration;

        public ElronexUrlTemplatesPicker(IBuildConfiguration elronexBuildConfiguration)
        {
            _elronexBuildConfiguration = elronexBuildConfiguration;
        }
        
        /// <summary>
        /// Only account opening has a tokenless choice. With withToken false the result is FrameUrl
        /// or Url, otherwise FrameUrlWithToken or UrlWithToken. The frame setting is read from the
        /// configuration on each call.
        /// </summary>
        public string PickUrlTemplate(IOpenAccountInfo openAccountInfo, bool withToken)
        {
            if (withToken)
            {
                return _elronexBuildConfiguration.ElronexBrokerInfo.UseFramesInMobile ? 
                    openAccountInfo.FrameUrlWithToken : 
                    openAccountInfo.UrlWithToken;
            }

            return _elronexBuildConfiguration.ElronexBrokerInfo.UseFramesInMobile ? 
                openAccountInfo.FrameUrl : 
                openAccountInfo.Url;
        }

        /// <summary>
        /// This overload and the next always return a token variant, chosen by the frame setting
        /// alone.
        /// </summary>
        public string PickUrlTemplate(IMyElronexInfo myElronexInfo)
        {
            return _elronexBuildConfiguration.ElronexBrokerInfo.UseFramesInMobile ? myElronexInfo.FrameUrlWithToken : myElronexInfo.UrlWithToken;
        }

        public string PickUrlTemplate(IDepositInfo openAccountInfo)
        {
            return _elronexBuildConfiguration.ElronexBrokerInfo.UseFramesInMobile ? 
                openAccountInfo.FrameUrlWithToken : 
                openAccountInfo.UrlWithToken;
        }
    }
}
