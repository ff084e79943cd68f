/*
 * Fetches the caller's GeoIP country from the CId server and publishes it with a change event. The
 * constructor subscribes to the response message, to connection Ready and NotReady, and to
 * completion of the unauthenticated session data request, then makes a first attempt. Each trigger
 * goes through UpdateIfRequired. It sends a request only when nothing is loaded or pending, the
 * connection is ready, and the unauthenticated session data response has arrived for the current
 * session. The response handler marks the data loaded and sets the property, and Dispose removes
 * every subscription.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Geo;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Countries;
using System;

namespace Mobile.Infrastructure.Server.Connection.CId.Geo
{
    [Export(InstanceKind.PerApplicationSinglton, typeof(IGeoIpCountryRepository))]
    public sealed class GeoIpCountryRepository : IGeoIpCountryRepository
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("GeoIpCountryRepository");
        private readonly ICIdCommunicator _cIdMainConnectionManager;
        private readonly IGeoIpCountryTranslator _geoIpCountryTranslator;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ISessionDataRequestManager _sessionDataRequestManager;
        /// <summary>
        /// Last translated response; null until a response arrives, and set back to null if the
        /// response object itself is null.
        /// </summary>
        private GeoIpCountry _geoIpCountry;
        /// <summary>
        /// Only ever set to true here, so once any response has arrived no further request is sent,
        /// even after a reconnect.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// True from sending a request until its response or a disconnect; it keeps repeated
        /// triggers from sending duplicate requests while one is pending.
        /// </summary>
        private bool _loading;

        public GeoIpCountryRepository(IGeoIpCountryTranslator geoIpCountryTranslator,
            ICIdCommunicator cIdMainConnectionManager,
            ISessionDataRequestManager sessionDataRequestManager,
            IPrivateCancellationTokenFactory cancellationTokenFactory)
        {
            ThreadAssert.IsMain();
            _geoIpCountryTranslator = geoIpCountryTranslator;
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _sessionDataRequestManager = sessionDataRequestManager;
            _privateCancellationToken = cancellationTokenFactory.Create();
            _cIdMainConnectionManager.RegisterCallback<ProtoCHGeoIpCountryRes>(OnProtoCHGeoIpCountryRes);
            _cIdMainConnectionManager.Ready += UpdateIfRequired;
            _cIdMainConnectionManager.NotReady += OnDisconnected;
            _sessionDataRequestManager.UnauthSessionDataRequestCompleted += OnUnauthSessionDataRequestCompleted;
            // Covers the case where the connection is already ready and the session data already
            // received at construction, so none of the subscribed events would fire for this
            // state.
            UpdateIfRequired();
        }

        #region IGeoIpCountryRepository Members

        public GeoIpCountry GeoIpCountry
        {
            get { return _geoIpCountry; }
            private set
            {
                // Assigning the current value raises nothing, so GeoIpCountryChanged listeners run
                // only when the stored value changes.
                if (_geoIpCountry == value)
                {
                    return;
                }
                _geoIpCountry = value;
                GeoIpCountryChanged.Raise();
            }
        }

        public event Action GeoIpCountryChanged;

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            _sessionDataRequestManager.UnauthSessionDataRequestCompleted -= OnUnauthSessionDataRequestCompleted;
            _privateCancellationToken.TryCancel();
            _cIdMainConnectionManager.Ready -= UpdateIfRequired;
            _cIdMainConnectionManager.NotReady -= OnDisconnected;
            _cIdMainConnectionManager.UnregisterCallback<ProtoCHGeoIpCountryRes>(OnProtoCHGeoIpCountryRes);
        }

        #endregion

        private void OnUnauthSessionDataRequestCompleted()
        {
            UpdateIfRequired();
        }

        private void UpdateIfRequired()
        {
            // Checked first, so for example a Ready event arriving while a request is in flight
            // sends nothing.
            if (_loaded || _loading)
            {
                return;
            }
            if (!_cIdMainConnectionManager.IsReady)
            {
                return;
            }
            // With a ready connection but no unauthenticated session data yet, this returns, and
            // OnUnauthSessionDataRequestCompleted retries once that response arrives.
            if (!_sessionDataRequestManager.IsUnauthRequestResponseGotForCurrentCidSession)
            {
                return;
            }
            _loading = true;
            SendRequest();
        }

        private void OnDisconnected()
        {
            // Clearing only the pending flag lets the next Ready event resend a request lost with
            // the connection; the loaded flag and any country already received stay as they were.
            _loading = false;
        }

        private void OnProtoCHGeoIpCountryRes(ProtoCHGeoIpCountryRes protoCHGeoIpCountryRes, string a)
        {
            // Marked loaded even for a null response, which leaves GeoIpCountry null and still
            // stops further requests.
            _loaded = true;
            _loading = false;
            GeoIpCountry = protoCHGeoIpCountryRes != null ? _geoIpCountryTranslator.ToDomain(protoCHGeoIpCountryRes) : null;
            _logger.Info("GeoIpCountry = `" + GeoIpCountry.ToStringOrNullValue() + "`");
        }

        private void SendRequest()
        {
            _cIdMainConnectionManager.SendRequest(new ProtoCHGeoIpCountryReq());
        }
    }
}
