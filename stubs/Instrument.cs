// Stand-in for the host platform (Brimerel.MIP.Platform.Domain), which can't be had: the instrument model and its capability base.
using System;
using System.Collections.Generic;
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

    /// <summary>
    /// The instrument as the host knows it.
    /// </summary>
    public class Instrument
    {
        public string Name { get; set; }

        public string SerialNumber { get; set; }

        public bool IsInstalledLuminoModules { get; set; }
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
