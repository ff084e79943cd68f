/*
 * Gives short haptic feedback when the device can vibrate and the ringer allows it. Both public
 * calls go through VibrateIfNeeded. It resolves the audio manager and vibrator lazily from the
 * application context, logs the request with the caller's name, and vibrates only in normal or
 * vibrate ringer mode.
 */
using System;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Media;
using Android.OS;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.ViewModels.Services.Vibration;

namespace Mobile.Droid.miriNex.Services.Vibration;

public class DroidVibrationService : IVibrationService
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidVibrationService));

    private const int ShortVibrationMilliseconds = 200;
    private const int ShortestVibrationMilliseconds = 100;

    private AudioManager _audioManager;
    /// <summary>
    /// Cached after the first non-null lookup; a null result is looked up again on the next call.
    /// </summary>
    private AudioManager AudioManager => _audioManager ??= AudioManager.FromContext(Application.Context);

    private Vibrator _vibrator;
    private Vibrator Vibrator => _vibrator ??= Vibrator.FromContext(Application.Context);

    public void ShortVibrate()
    {
        VibrateIfNeeded(ShortVibrationMilliseconds);
    }

    public void ShortestVibrate()
    {
        VibrateIfNeeded(ShortestVibrationMilliseconds);
    }

    private void VibrateIfNeeded(int milliseconds, [CallerMemberName] string caller = null)
    {
        if (AudioManager == null || Vibrator == null)
        {
            return;
        }

        _logger.Info($"{caller} requested. Phone's ringer mode: {AudioManager.RingerMode}; Device has vibrator: {Vibrator.HasVibrator}");

        if (!Vibrator.HasVibrator)
        {
            return;
        }

        // Silent mode skips vibration; any ringer mode outside the three handled ones throws
        // ArgumentOutOfRangeException.
        switch (AudioManager.RingerMode)
        {
            case RingerMode.Vibrate:
            case RingerMode.Normal:
                Vibrate(milliseconds);
                break;

            case RingerMode.Silent:
                // Silent mode, nothing
                break;

            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    private void Vibrate(int milliseconds)
    {
        if (Vibrator == null)
        {
            return;
        }

        // Android 8.0 (O) and later take a one-shot VibrationEffect at default amplitude; older
        // versions use the millisecond overload.
        if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
        {
            Vibrator.Vibrate(VibrationEffect.CreateOneShot(milliseconds, VibrationEffect.DefaultAmplitude));
        }
        else
        {
            Vibrator.Vibrate(milliseconds);
        }
    }
}
