// Stand-in for the host platform (Brimerel.MIP.Platform.Domain), which can't be had: the instrument model and its capability base.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Brimerel.MIP.Platform.Common;

namespace Brimerel.MIP.Platform.Domain
{
    public enum DispenserTipPosition
    {
        /// <summary>
        /// No position chosen: any position the dispenser offers.
        /// </summary>
        Default,
        Left1,
        Left2,
        Central
    }

    public enum DispensingSpeedSelection
    {
        VerySlow,
        Slow,
        Medium,
        Fast,
        VeryFast
    }

    public enum ReportType
    {
        HTML,
        LumiControlPDF,
        TemperatureVerificationPDF,
        TemperatureMonitoringPDF,
        RawDataPDF,
        RawData,
        RawDataXML
    }

    public enum FilterTechnologyTypes
    {
        BANDWIDTH
    }

    [Flags]
    public enum MeasurementMethods
    {
        None = 0,
        Photometry = 1,
        Fluorometry = 2,
        Luminometry = 4,
        Bottom = 8
    }

    [Flags]
    public enum MeasurementTechnologyTypes
    {
        None = 0,
        TimeResolved = 1
    }

    public static class MeasurementMethodsExtensions
    {
        public static bool IsMeasurementMethodIncluded(this MeasurementMethods available, MeasurementMethods method)
        {
            return (available & method) == method;
        }
    }

    public static class DispenserTipPositionExtensions
    {
        /// <summary>
        /// True when the position is the instrument's tip position, or the default position where that is accepted.
        /// </summary>
        public static bool IsValid(this DispenserTipPosition position, DispenserTipPosition instrumentTipPosition, bool acceptDefaultPositions = true)
        {
            return position == instrumentTipPosition || (acceptDefaultPositions && position == DispenserTipPosition.Default);
        }
    }

    public interface IDispenserParameters
    {
        uint Dispenser { get; }

        DispenserTipPosition TipPosition { get; }

        uint SyringeSize { get; }
    }

    public class DispenserParameters : IDispenserParameters
    {
        public uint Dispenser { get; set; }

        public DispenserTipPosition TipPosition { get; set; }

        public uint SyringeSize { get; set; }
    }

    public enum InstrumentModuleType
    {
        Emission
    }

    public enum FilterContainerType
    {
        FilterWheel
    }

    public class Filter
    {
        public InstrumentModuleType Module { get; set; }

        public FilterContainerType Container { get; set; }

        public int Position { get; set; }

        public int Wavelength { get; set; }

        public int? Bandwidth { get; set; }

        public string Name { get; set; }
    }

    public class InstrumentType
    {
        public int ProductId { get; set; }
    }

    /// <summary>
    /// The plate carrier's adapter: the plate templates it takes, in millimetres.
    /// </summary>
    public class PlateAdapter
    {
        public bool SupportsDispensing { get; set; }

        public IEnumerable<PlateTemplate> PlateTemplates { get; set; } = new List<PlateTemplate>();

        public decimal TrayZHeight { get; set; }
    }

    /// <summary>
    /// The instrument as the host knows it.
    /// </summary>
    public class Instrument
    {
        public string Name { get; set; }

        public string SerialNumber { get; set; }

        public bool IsSimulator { get; set; }

        public bool IsInstalledLuminoModules { get; set; }

        public InstrumentType InstrumentType { get; set; } = new InstrumentType();

        public PlateAdapter PlateAdapter { get; set; }

        public MeasurementMethods MeasurementMethods { get; set; }

        public MeasurementTechnologyTypes MeasurementTechnologyTypes { get; set; }

        public bool LuminoModuleCalibrated { get; set; }

        public List<Filter> LuminoFilters { get; set; } = new List<Filter>();

        public List<Filter> Filters { get; set; } = new List<Filter>();

        public List<DispenserParameters> Dispensers { get; set; } = new List<DispenserParameters>();

        public PlateAdapter GetPlateAdapter()
        {
            return PlateAdapter;
        }

        public bool IsLuminoModuleCalibrated()
        {
            return LuminoModuleCalibrated;
        }

        public MeasurementMethods GetMeasurementMethods()
        {
            return MeasurementMethods;
        }

        public MeasurementTechnologyTypes GetMeasurementTechnologyTypes()
        {
            return MeasurementTechnologyTypes;
        }

        public IEnumerable<Filter> GetLuminoFilters()
        {
            return LuminoFilters;
        }

        public IList<Filter> GetFilters(InstrumentModuleType module, FilterContainerType container)
        {
            return Filters.Where(f => f.Module == module && f.Container == container).ToList();
        }
    }

    /// <summary>
    /// Base of a reader's description of its instrument.
    /// </summary>
    public abstract class InstrumentCapabilityBase
    {
        protected InstrumentCapabilityBase(Instrument instrument)
        {
            Instrument = instrument;
        }

        public Instrument Instrument { get; }

        public MeasurementMethods AvailableMeasurementMethods => Instrument.GetMeasurementMethods();

        public IDispenserParameters GetDispenserParameters(uint dispenser)
        {
            return Instrument.Dispensers.FirstOrDefault(d => d.Dispenser == dispenser);
        }

        /// <summary>
        /// The volume range of the dispenser's syringe; false with 0..0 for an unknown dispenser.
        /// </summary>
        public bool GetDispensingVolumeRange(int dispenser, out int min, out int max)
        {
            IDispenserParameters parameters = GetDispenserParameters((uint)dispenser);
            if (parameters == null)
            {
                min = max = 0;
                return false;
            }
            return GetDispensingVolumeRangeFromSyringeSize((int)parameters.SyringeSize, out min, out max);
        }

        public IEnumerable<Filter> GetFilters(InstrumentModuleType module, FilterContainerType container)
        {
            return Instrument.GetFilters(module, container);
        }

        public abstract bool IsFilterMeasurementCapability { get; }

        public abstract bool IsMultipointMeasurementCapability { get; }

        public abstract bool GetMonitoringTemperatureCentiCelsiusLimits(out int defaultValue, out int min, out int max);

        public abstract IList<uint> GetDispencerSyringeSizes();

        public abstract IList<uint> GetDispencerPullbackVolumes(uint syringeSize);

        public abstract uint GetDefaultPullbackVolume(uint syringeSize);

        public abstract bool GetDispenserPrimingVolumeRange(out uint min, out uint max, out uint stepSize, out uint defaultValue, bool prime);

        public abstract bool GetDispensingVolumeRangeFromSyringeSize(int syringeSize, out int min, out int max);

        public abstract IList<ReportType> GetSupportedReportTypes();

        public abstract int? GetFilterDefaultBandwidth();

        public abstract int GetFilterDefaultWavelength();

        public abstract Range<int> GetFilterBandwidthRange();

        public abstract Range<int> GetFilterWavelengthRange();

        public abstract IEnumerable<FilterTechnologyTypes> GetFilterTechnologies();

        public abstract FilterTechnologyTypes GetDefaultFilterTechnology();

        public abstract int GetFilterNameMaximumLength();

        public abstract string GetInstrumentStringValidationRegexp();

        public abstract int? GetDefaultMeasurementOrder();

        public abstract bool GetDispenserPositionLabels(out string f1, out string l1, out string l2);

        public abstract IList<DispenserTipPosition> GetAvailableDispenserPositions(int dispenser);

        public abstract bool GetShakeTimingMaximumValues(out TimeSpan durationMax, out TimeSpan onTimeMax, out TimeSpan offTimeMax);

        public abstract string GetErrorMessage(int errorCode, bool isError, bool isWarning, bool prefix = true);
    }

    /// <summary>
    /// Builds instrument error messages from the texts REP_ErrorLogDescriptionCode_&lt;code&gt; of a reader's resources.
    /// </summary>
    public abstract class ErrorProviderBase
    {
        private readonly ResourceManager resourceManager;

        protected ErrorProviderBase(ResourceManager resourceManager)
        {
            this.resourceManager = resourceManager;
        }

        public string GetErrorMessage(int errorCode, bool isError, bool isWarning, string instrumentName, string serialNumber, bool prefix, string extra)
        {
            string message = resourceManager.GetString("REP_ErrorLogDescriptionCode_" + errorCode) ?? "Unknown error code";
            if (!string.IsNullOrEmpty(extra))
            {
                message += " " + extra;
            }
            if (prefix)
            {
                string kind = isError ? "Error" : isWarning ? "Warning" : "Code";
                message = string.Format("{0} ({1}) {2} {3}: {4}", instrumentName, serialNumber, kind, errorCode, message);
            }
            return message;
        }
    }
}
