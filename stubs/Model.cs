// Stand-in for the host platform (Brimerel.MIP.Platform.Domain), which can't be had: the protocol model.
using System;
using System.Collections.Generic;

namespace Brimerel.MIP.Platform.Domain
{
    public enum PrecisionMeasurementModeType
    {
        None
    }

    /// <summary>
    /// The protocol options and limits a reader offers to the editor.
    /// </summary>
    public interface IProtocolCapabilityKnowledge
    {
        PrecisionMeasurementModeType PrecisionMeasurementModeType { get; }
        bool IsExecutionOrderAdjustable { get; }
        bool IsSettleDelaySelectable { get; }
        bool IsWellIntervalAdjustable { get; }
        bool IsShakeEndTimeModifyVisible { get; }
        int WellIntervalMsMin { get; }
        int WellIntervalMsMax { get; }
        int WellIntervalMsDefault { get; }
        int WellIntervalMsStep { get; }
        bool IsSamplingTimeAdjustable { get; }
        bool IsDynamicRangeAdjustable { get; }
        bool IsMeasurementIntervalAdjustable { get; }
        bool IsLagTimeAdjustable { get; }
        bool IsGasAtmosphereCheckSelectable { get; }
        bool AreShakeSpeedPresetsAvailable { get; }
        bool IsShakeFrequencySelectable { get; }
        int DefaultShakeSpeedRPM { get; }
        bool IsShakingForceSelectable { get; }
        int DefaultShakingForce { get; }
        bool IsMeasurementGroupSizeSelectable { get; }
        bool IsSmallerApertureSelectable { get; }
        uint WellMaxFillLimit { get; }
        bool IsFilterPairs { get; }
        bool IsPathLengthCorrectionSelectable(IProtocolStep step);
    }

    public enum StepType
    {
        Photometric,
        PhotometricSpectrum,
        FluorometricMultiWL,
        FluorometricSpectrum,
        TRFMultiWL,
        TRFSpectrum,
        LuminometricWithFilters,
        LuminometricSpectrum,
        AlphaScreen,
        CellLocationAssay,
        Shake,
        KineticLoop,
        WellLoop,
        Dispense,
        AreaDefinition,
        Pause,
        PlateIn,
        PlateOut,
        Container
    }

    public interface IProtocolStep
    {
        Guid Id { get; }

        StepType Type { get; }
    }

    public enum PlateTemplateType
    {
        Standard,
        Hole,
        Rackplate,
        Slotplate,
        ReducedFillVolume,
        MicroDrop
    }

    /// <summary>
    /// A plate type: its geometry in millimetres, its well volume and what it allows.
    /// </summary>
    public class PlateTemplate
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public PlateTemplateType Type { get; set; }

        public int WellCount { get; set; }

        public decimal WellVolume { get; set; }

        public int WellDiameterPointCount { get; set; }

        public decimal PhysicalSizeZ { get; set; }

        public decimal WellDepth { get; set; }

        public decimal WellBottomDiameter { get; set; }

        public bool? IsFluoroSpotEquivalentMeasurementEnabled { get; set; }

        public bool SupportsDispensing { get; set; }

        public TimeSpan SettleDelay { get; set; }

        /// <summary>
        /// Plate acceleration by instrument product id.
        /// </summary>
        public Dictionary<int, uint> PlateAccelerations { get; } = new Dictionary<int, uint>();

        public int GetWellCount()
        {
            return WellCount;
        }

        public bool CanDispense()
        {
            return SupportsDispensing;
        }

        public TimeSpan GetSettleDelay()
        {
            return SettleDelay;
        }

        public uint GetPlateAcceleration(int productId)
        {
            return PlateAccelerations.TryGetValue(productId, out uint acceleration) ? acceleration : 0u;
        }
    }
}
