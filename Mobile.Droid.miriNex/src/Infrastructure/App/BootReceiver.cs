/*
 * Declares a receiver for the boot-completed system broadcast. On receipt it only writes a log
 * entry and ignores both the context and the intent.
 */
using Android.Content;
using Android.App;
using Android.OS;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
        
        /// <summary>
        /// With Exported = false, other apps cannot target this receiver directly, while system
        /// broadcasts such as BOOT_COMPLETED still reach it.
        /// </summary>
        [BroadcastReceiver(Exported = false)]
        [IntentFilter(new[] {"android.intent.action.BOOT_COMPLETED"})]
        public class BootReceiver : BroadcastReceiver
        {

            private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BootReceiver));
            
            public override void OnReceive(Context? context, Intent? intent)
            {
                _logger.Info("OnReceive");
            }
        }
}
