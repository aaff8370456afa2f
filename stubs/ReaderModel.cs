// Stand-in for the host platform (Brimerel.MIP.Reader.Domain), which can't be had: the reader step model.
using System;
using System.Collections.Generic;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Reader.Domain
{
    /// <summary>
    /// Models a reader's protocol steps. It has enums for movement, bandwidth, reading side,
    /// shaking and dynamic range, and an abstract measurement step that holds nullable timings,
    /// reports them in centiseconds (0 when unset) and checks its type against the instrument's
    /// measurement methods. Each photometric, fluorometric, time-resolved, luminometric, shake,
    /// kinetic loop, well loop and dispense step subclass fixes its StepType. Measurement
    /// subclasses count wavelengths from their list, or from a spectrum's start, end and step size.
    /// </summary>
    public enum MovementType
    {
        ROWS_LEFT_TO_RIGHT
    }

    public enum BandwidthSelection
    {
        NARROW,
        WIDE
    }

    public enum ReadingType
    {
        OnTop,
        Bottom
    }

    public enum WavelengthType
    {
        EXCITATION,
        EMISSION
    }

    public enum AutoPrimeVolume
    {
        SMALL
    }

    public enum ShakingForce
    {
        Low = 1,
        Medium = 2,
        High = 3
    }

    public enum ShakeType
    {
        CONTINUES,
        Pulse
    }

    public enum ShakeEndType
    {
        ALWAYS_STOP_AFTER_END_LOOP
    }

    public enum DynamicRangeType
    {
        REGULAR
    }

    /// <summary>
    /// A point of a well that a measurement reads.
    /// </summary>
    public class WellPoint
    {
    }

    /// <summary>
    /// A measurement step: its timing settings, its wells and its well points.
    /// </summary>
    public abstract class MeasurementStep : ProtocolStep
    {
        public int? MeasureGroupSize { get; set; }

        public int? KineticCount { get; set; }

        public TimeSpan? SamplingTime { get; set; }

        public TimeSpan? LagTime { get; set; }

        public TimeSpan? FilterInterval { get; set; }

        public TimeSpan? KineticInterval { get; set; }

        public TimeSpan? GroupInterval { get; set; }

        public TimeSpan? Duration { get; set; }

        public bool IsMultipoint { get; set; }

        public bool? IsFluoroSpotEquivalentMeasurement { get; set; }

        public int WellPointsXDimension { get; set; }

        public int WellPointsYDimension { get; set; }

        public int WellPointsZDimension { get; set; }

        public IList<WellPoint> WellPoints { get; set; } = new List<WellPoint>();

        public abstract int GetNumberOfWavelengths();

        public virtual bool IsBottomReading()
        {
            return false;
        }

        /// <summary>
        /// True when the instrument has the step's measurement method (bottom optics for a bottom reading) and technology.
        /// </summary>
        public bool Validate(MeasurementMethods methods, MeasurementTechnologyTypes technologyTypes)
        {
            MeasurementMethods method;
            switch (Type)
            {
                case StepType.Photometric:
                case StepType.PhotometricSpectrum:
                    method = MeasurementMethods.Photometry;
                    break;
                case StepType.LuminometricWithFilters:
                case StepType.LuminometricSpectrum:
                    method = MeasurementMethods.Luminometry;
                    break;
                default:
                    method = MeasurementMethods.Fluorometry;
                    break;
            }
            if (IsBottomReading())
            {
                method |= MeasurementMethods.Bottom;
            }
            MeasurementTechnologyTypes technology = MeasurementTechnologyTypes.None;
            if (Type == StepType.TRFMultiWL || Type == StepType.TRFSpectrum)
            {
                technology = MeasurementTechnologyTypes.TimeResolved;
            }
            return (methods & method) == method && (technologyTypes & technology) == technology;
        }

        public bool IsKineticMeasurement()
        {
            return KineticCount > 1;
        }

        public bool IsMultiWavelength()
        {
            return GetNumberOfWavelengths() > 1;
        }

        public bool IsGroupSingleWell()
        {
            return MeasureGroupSize == 1;
        }

        public int GetSamplingTimeCentiseconds()
        {
            return ToCentiseconds(SamplingTime);
        }

        public int GetLagTimeCentiseconds()
        {
            return ToCentiseconds(LagTime);
        }

        public int GetFilterIntervalCentiseconds()
        {
            return ToCentiseconds(FilterInterval);
        }

        public int GetKineticIntervalCentiseconds()
        {
            return ToCentiseconds(KineticInterval);
        }

        public int GetGroupIntervalCentiseconds()
        {
            return ToCentiseconds(GroupInterval);
        }

        public int GetDurationCentiseconds()
        {
            return ToCentiseconds(Duration);
        }

        /// <summary>
        /// An interval of zero is not set, and any sampling time fits it.
        /// </summary>
        public bool IsInsideFilterInterval(int samplingTimeCs)
        {
            return GetFilterIntervalCentiseconds() == 0 || samplingTimeCs <= GetFilterIntervalCentiseconds();
        }

        public bool IsInsideKineticInterval(int samplingTimeCs)
        {
            return GetKineticIntervalCentiseconds() == 0 || samplingTimeCs <= GetKineticIntervalCentiseconds();
        }

        public bool IsInsideGroupInterval(int samplingTimeCs)
        {
            return GetGroupIntervalCentiseconds() == 0 || samplingTimeCs <= GetGroupIntervalCentiseconds();
        }

        public void SetSinglePointMeasurement()
        {
            IsMultipoint = false;
            WellPointsXDimension = 1;
            WellPointsYDimension = 1;
            WellPointsZDimension = 1;
            WellPoints = new List<WellPoint> { new WellPoint() };
        }

        private static int ToCentiseconds(TimeSpan? span)
        {
            return span.HasValue ? (int)(span.Value.TotalMilliseconds / 10) : 0;
        }

        protected static int GetSpectrumPointCount(int? start, int? end, int? stepSize)
        {
            return start.HasValue && end.HasValue && stepSize > 0 ? Math.Abs(end.Value - start.Value) / stepSize.Value + 1 : 1;
        }
    }

    public class PhotometricWavelength
    {
        public Guid Id { get; set; }

        public int Wavelength { get; set; }
    }

    public abstract class PhotometricMeasurementStep : MeasurementStep
    {
        public bool PathLenghtCorrection { get; set; }
    }

    public class PhotometricMultiWavelengthMeasurementStep : PhotometricMeasurementStep
    {
        public override StepType Type => StepType.Photometric;

        public List<PhotometricWavelength> Wavelengths { get; set; } = new List<PhotometricWavelength>();

        public override int GetNumberOfWavelengths()
        {
            return Wavelengths.Count;
        }
    }

    public class PhotometricSpectrumMeasurementStep : PhotometricMeasurementStep
    {
        public override StepType Type => StepType.PhotometricSpectrum;

        public int? StartWavelength { get; set; }

        public int? EndWavelength { get; set; }

        public int? StepSize { get; set; }

        public override int GetNumberOfWavelengths()
        {
            return GetSpectrumPointCount(StartWavelength, EndWavelength, StepSize);
        }
    }

    public abstract class FluorometricMeasurementStep : MeasurementStep
    {
        public ReadingType Reading { get; set; }

        public BandwidthSelection ExcitationBandwidth { get; set; }

        public DynamicRangeType DynamicRange { get; set; }

        public override bool IsBottomReading()
        {
            return Reading == ReadingType.Bottom;
        }
    }

    public class FluorometricWavelengthPair
    {
        public Guid Id { get; set; }

        public int ExcitationWavelength { get; set; }

        public int EmissionWavelength { get; set; }
    }

    public class FluorometricMultiWLMeasurementStep : FluorometricMeasurementStep
    {
        public override StepType Type => StepType.FluorometricMultiWL;

        public List<FluorometricWavelengthPair> Wavelengths { get; set; } = new List<FluorometricWavelengthPair>();

        public override int GetNumberOfWavelengths()
        {
            return Wavelengths.Count;
        }
    }

    public class FluorometricSpectrumMeasurementStep : FluorometricMeasurementStep
    {
        public override StepType Type => StepType.FluorometricSpectrum;

        public WavelengthType? FixedWavelengthType { get; set; }

        public int? FixedWavelength { get; set; }

        public int? StartWavelength { get; set; }

        public int? EndWavelength { get; set; }

        public int? StepSize { get; set; }

        public override int GetNumberOfWavelengths()
        {
            return GetSpectrumPointCount(StartWavelength, EndWavelength, StepSize);
        }
    }

    public abstract class TRFMeasurementStep : FluorometricMeasurementStep
    {
    }

    public class TRFWavelengthPair
    {
        public Guid Id { get; set; }

        public int ExcitationWavelength { get; set; }

        public int EmissionWavelength { get; set; }

        public int Delay { get; set; }

        public int Integration { get; set; }
    }

    public class TRFMultiWLMeasurementStep : TRFMeasurementStep
    {
        public override StepType Type => StepType.TRFMultiWL;

        public List<TRFWavelengthPair> Wavelengths { get; set; } = new List<TRFWavelengthPair>();

        public override int GetNumberOfWavelengths()
        {
            return Wavelengths.Count;
        }
    }

    public class TRFSpectrumMeasurementStep : TRFMeasurementStep
    {
        public override StepType Type => StepType.TRFSpectrum;

        public WavelengthType? FixedWavelengthType { get; set; }

        public int? FixedWavelength { get; set; }

        public int? StartWavelength { get; set; }

        public int? EndWavelength { get; set; }

        public int? StepSize { get; set; }

        public int? Delay { get; set; }

        public int? Integration { get; set; }

        public override int GetNumberOfWavelengths()
        {
            return GetSpectrumPointCount(StartWavelength, EndWavelength, StepSize);
        }
    }

    public class LuminometricFilter
    {
        public Guid Id { get; set; }

        public int FilterPosition { get; set; }

        public int Wavelength { get; set; }

        public int Bandwidth { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// True when the instrument's filter sits at this position with this wavelength and bandwidth.
        /// </summary>
        public bool IsCorresponding(Filter instrumentFilter)
        {
            return instrumentFilter.Position == FilterPosition && instrumentFilter.Wavelength == Wavelength && (instrumentFilter.Bandwidth ?? 0) == Bandwidth;
        }
    }

    public class LuminometricWavelength
    {
        public int Wavelength { get; set; }
    }

    public class LuminometricMeasurementStep : MeasurementStep
    {
        public override StepType Type => StepType.LuminometricWithFilters;

        public bool Normal { get; set; }

        public List<LuminometricFilter> Filters { get; set; } = new List<LuminometricFilter>();

        public List<LuminometricWavelength> Wavelengths { get; set; } = new List<LuminometricWavelength>();

        public override int GetNumberOfWavelengths()
        {
            return Normal ? 1 : Math.Max(1, Filters.Count > 0 ? Filters.Count : Wavelengths.Count);
        }
    }

    public class LuminometricSpectrumMeasurementStep : MeasurementStep
    {
        public override StepType Type => StepType.LuminometricSpectrum;

        public int StartWavelength { get; set; }

        public int EndWavelength { get; set; }

        public int StepSize { get; set; }

        public override int GetNumberOfWavelengths()
        {
            return GetSpectrumPointCount(StartWavelength, EndWavelength, StepSize);
        }
    }

    public class ShakeStep : ProtocolStep
    {
        public override StepType Type => StepType.Shake;

        public TimeSpan? ShakeDuration { get; set; }

        public ShakeType ShakeType { get; set; }

        public ShakeEndType ShakeEnd { get; set; }

        public TimeSpan? OnTime { get; set; }

        public TimeSpan? OffTime { get; set; }

        public int? Frequency { get; set; }

        public ShakingForce? Force { get; set; }

        public int GetShakeSpeedRpm()
        {
            return Frequency ?? 0;
        }
    }

    public class KineticLoopStep : ProtocolStep
    {
        public override StepType Type => StepType.KineticLoop;

        public int? LoopCount { get; set; }

        public TimeSpan? IterationInterval { get; set; }

        public TimeSpan? TotalDuration { get; set; }

        public bool? BackGroundShake { get; set; }

        public int? ShakeFrequency { get; set; }

        public ShakingForce? ShakeForce { get; set; }

        public TimeSpan? ShakeOnTime { get; set; }

        public TimeSpan? ShakeOffTime { get; set; }

        public int GetShakeSpeedRpm()
        {
            return ShakeFrequency ?? 0;
        }

        public int GetTotalDurationCentiseconds()
        {
            return TotalDuration.HasValue ? (int)(TotalDuration.Value.TotalMilliseconds / 10) : 0;
        }
    }

    public class WellLoopStep : ProtocolStep
    {
        public override StepType Type => StepType.WellLoop;

        public int? WellCount { get; set; }

        public TimeSpan? BlockInterval { get; set; }
    }

    public class DispenseStep : ProtocolStep
    {
        public override StepType Type => StepType.Dispense;

        public int Dispenser { get; set; }

        public int Volume { get; set; }

        public bool PrimeTip { get; set; }

        public int MeasurementIteration { get; set; }

        public DispenserTipPosition Position { get; set; }

        public DispensingSpeedSelection SelectedSpeed { get; set; }
    }
}
