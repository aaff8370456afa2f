// Stand-in for the host platform (Brimerel.MIP.Platform.Domain), which can't be had: the protocol model.
using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.MIP.Reader.Domain;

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

    public enum Severity
    {
        Error,
        Warning
    }

    public enum ValidationErrorCategory
    {
        BusinessLogic,
        Rules,
        General,
        Step,
        Conditional,
        Validity,
        Logic,
        GeneralKineticLoop,
        GeneralWellLoop,
        GeneralDispense,
        GeneralPause,
        Unknown,
        Input
    }

    public class ValidationError
    {
        public ValidationErrorCategory Category { get; set; }

        public Severity Severity { get; set; }

        public string Property { get; set; }

        public string Message { get; set; }

        public Guid StepId { get; set; }
    }

    public static class ValidationErrorExtensions
    {
        /// <summary>
        /// Sorts the list itself, errors before warnings, keeping the order within each severity, and returns it.
        /// </summary>
        public static List<ValidationError> SortBySeverity(this List<ValidationError> errors)
        {
            var sorted = errors.OrderBy(e => e.Severity).ToList();
            errors.Clear();
            errors.AddRange(sorted);
            return errors;
        }
    }

    public static class StepTypeExtensions
    {
        public static bool IsMeasurementStepType(this StepType type)
        {
            return type <= StepType.CellLocationAssay;
        }
    }

    /// <summary>
    /// A step of the protocol's step tree. The protocol lists every step; a step inside a loop or area names it as its parent.
    /// </summary>
    public abstract class Step
    {
        public abstract StepType Type { get; }
    }

    public abstract class ProtocolStep : Step, IProtocolStep
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public ProtocolStep Parent { get; set; }

        public bool IsMeasurementStep()
        {
            return Type.IsMeasurementStepType();
        }

        public bool IsInsideKineticLoop()
        {
            return GetAncestor(StepType.KineticLoop, true) != null;
        }

        public bool IsInsideWellLoop()
        {
            return GetAncestor(StepType.WellLoop, true) != null;
        }

        /// <summary>
        /// The nearest ancestor of the type: only the parent, or any ancestor when recursive.
        /// </summary>
        public ProtocolStep GetAncestor(StepType type, bool recursive)
        {
            for (ProtocolStep step = Parent; step != null; step = recursive ? step.Parent : null)
            {
                if (step.Type == type)
                {
                    return step;
                }
            }
            return null;
        }
    }

    public class WellLocation
    {
        public Plate Plate { get; set; }
    }

    public class AreaDefinitionStep : ProtocolStep
    {
        public override StepType Type => StepType.AreaDefinition;

        public List<WellLocation> WellLocations { get; set; } = new List<WellLocation>();
    }

    public class PauseStep : ProtocolStep
    {
        public override StepType Type => StepType.Pause;

        public TimeSpan? PauseTime { get; set; }
    }

    public class PlateInStep : ProtocolStep
    {
        public override StepType Type => StepType.PlateIn;
    }

    public class PlateOutStep : ProtocolStep
    {
        public override StepType Type => StepType.PlateOut;
    }

    public class Protocol
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public List<ProtocolStep> ProtocolSteps { get; set; } = new List<ProtocolStep>();

        public TimeSpan? WellInterval { get; set; }

        public bool UseSettleDelay { get; set; }

        public ProtocolStep GetStep(Guid stepId)
        {
            return ProtocolSteps.FirstOrDefault(s => s.Id == stepId);
        }

        /// <summary>
        /// Adds the parent's children to the list: their own children too when recursive, steps that hold
        /// children only when includeContainers, and the parent itself first when includeParent.
        /// </summary>
        public void GetChildren(ProtocolStep parent, List<Step> children, bool recursive, bool includeContainers, bool includeParent)
        {
            if (includeParent)
            {
                children.Add(parent);
            }
            foreach (ProtocolStep child in ProtocolSteps.Where(s => s.Parent == parent))
            {
                bool isContainer = ProtocolSteps.Any(s => s.Parent == child);
                if (includeContainers || !isContainer)
                {
                    children.Add(child);
                }
                if (recursive)
                {
                    GetChildren(child, children, true, includeContainers, false);
                }
            }
        }
    }

    public class Plate
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public PlateTemplate PlateTemplate { get; set; }

        public int BlankWellCount { get; set; }
    }

    public class PlateLayout
    {
        public PlateTemplate DefaultPlateTemplate { get; set; }

        public List<Plate> Plates { get; set; } = new List<Plate>();

        public bool HasBlankInAnyPlate()
        {
            return Plates.Any(p => p.BlankWellCount > 0);
        }

        /// <summary>
        /// The most wells of any one plate.
        /// </summary>
        public int GetMaximumNumberOfWellsToMeasure()
        {
            return Plates.Select(p => p.PlateTemplate.GetWellCount()).DefaultIfEmpty(0).Max();
        }
    }

    public class Session
    {
        public Protocol Protocol { get; set; }

        public PlateLayout PlateLayout { get; set; }

        public Instrument Instrument { get; set; }

        public ProtocolStep GetProtocolStep(Guid stepId)
        {
            return Protocol?.GetStep(stepId);
        }

        /// <summary>
        /// A multipoint or FluoroSpot-equivalent measurement reads the default plate template's diameter points; others read one point.
        /// </summary>
        public int GetWellDiameterPointCount(ProtocolStep step)
        {
            var measurement = step as MeasurementStep;
            if (measurement != null && (measurement.IsMultipoint || measurement.IsFluoroSpotEquivalentMeasurement == true))
            {
                return PlateLayout.DefaultPlateTemplate.WellDiameterPointCount;
            }
            return 1;
        }
    }

    public enum PreExecutionInformationType
    {
        Error
    }

    public class PreExecutionInformation
    {
        public PreExecutionInformation(PreExecutionInformationType type)
        {
            Type = type;
        }

        public PreExecutionInformationType Type { get; }

        public string Message { get; set; }
    }

    /// <summary>
    /// What the host asks the instrument before a run.
    /// </summary>
    public class PreExecutionCheckRequest
    {
        public bool AskMeasurementMethods { get; set; }

        public bool CheckPlateSensing { get; set; }

        public bool SetPlateMoveParameters { get; set; }

        public uint PlateAcceleration { get; set; }

        public uint SettleDelay { get; set; }

        public bool AskTrayCode { get; set; }

        public bool AskDispenserReport { get; set; }

        public bool AskPrimedDispensers { get; set; }

        public bool AskLuminoFilters { get; set; }

        public bool AskLuminoModuleReport { get; set; }
    }
}
