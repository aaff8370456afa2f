/*
 * Describes the fixed set of capabilities this reader offers when protocols are edited: which
 * settings can be adjusted or selected, and the well-interval range, step and default. Every
 * member returns a constant, so instances hold no state and all of them answer alike.
 */
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
    public class ProtocolCapabilityKnowledge : IProtocolCapabilityKnowledge
    {
         /// <summary>
         /// Precision measurement mode is reported as None.
         /// </summary>
         public PrecisionMeasurementModeType PrecisionMeasurementModeType => PrecisionMeasurementModeType.None;

        public bool IsExecutionOrderAdjustable => true;

        public bool IsSettleDelaySelectable => true;

        public bool IsWellIntervalAdjustable => true;

        public bool IsShakeEndTimeModifyVisible => true;

        /// <summary>
        /// The bounds, default and step for the well interval all come from shared CommonConst
        /// values, in milliseconds.
        /// </summary>
        public int WellIntervalMsMin => CommonConst.MINIMUM_WELL_INTERVAL_MILLISECONDS;

        public int WellIntervalMsMax => CommonConst.MAXIMUM_WELL_INTERVAL_MILLISECONDS;

        public int WellIntervalMsDefault => CommonConst.DEFAULT_WELL_INTERVAL_MILLISECONDS;

        public int WellIntervalMsStep => CommonConst.WELL_INTERVAL_STEP_MILLISECONDS;

        public bool IsSamplingTimeAdjustable => true;

        public bool IsDynamicRangeAdjustable => true;

        public bool IsMeasurementIntervalAdjustable => true;

        public bool IsLagTimeAdjustable => true;

        /// <summary>
        /// Gas atmosphere check, shake speed presets, the smaller aperture and filter pairs are all
        /// reported as unavailable.
        /// </summary>
        public bool IsGasAtmosphereCheckSelectable => false;

        public bool AreShakeSpeedPresetsAvailable => false;

        public bool IsShakeFrequencySelectable => true;

        public int DefaultShakeSpeedRPM => CommonConst.DEFAULT_SHAKING_FREQUENCY_RPM;

        public bool IsShakingForceSelectable => true;

        /// <summary>
        /// Unlike the other defaults, the shaking force is a literal value and not a CommonConst
        /// value.
        /// </summary>
        public int DefaultShakingForce => 2;

        public bool IsMeasurementGroupSizeSelectable => true;

        public bool IsSmallerApertureSelectable => false;

        public uint WellMaxFillLimit => CommonConst.DISPENSING_WELL_VOLUME_LIMIT_PERCENT;

        public bool IsFilterPairs => false;


        /// <summary>
        /// Returns true for any step, including null, because the step is never read.
        /// </summary>
        public bool IsPathLengthCorrectionSelectable(IProtocolStep step)
        {
            return true;
        }
    }
}
