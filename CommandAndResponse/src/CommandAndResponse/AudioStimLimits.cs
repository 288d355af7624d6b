/*
 * Holds fixed bounds for audio stimulus settings as constants. The click comments show that
 * durations are in seconds.
 */
using VersionedSerialization;

namespace CommandAndResponse
{
    #region Audio Stim

    public class AudioStimLimits
    {
        public const double MaxBoneVibratorStimIntensityDb = 130.0;
        public const double MaxClickDuration = .005;    // five ms
        public const double MaxEarInsertsStimIntensityDb = 128;
        public const double MaxMaskingIntensityDb = 100;
        public const double MaxPlateauTime = 2.0;
        public const double MaxRiseOrFallTime = .16;
        /// <summary>
        /// 10 * 1e-3 is 0.01, or ten milliseconds, against a minimum of 10 * 1E-6, or ten
        /// microseconds.
        /// </summary>
        public const double MaxSenseStartDelay = 10 * 1e-3;
        public const double MaxStimIntensityDb = 140.0;
        public const double MaxToneFrequency = 8000;

        public const double MinClickDuration = .00005; // 50 us
        public const double MinMaskingIntensityDb = .1;
        public const double MinSenseStartDelay = 10 * 1E-6;
        public const double MinStimIntensityDb = .1;
        public const double MinToneFrequency = 250;

    }    

    #endregion
}
