using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.MIP.Platform.Common;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
    /// <summary>
    /// Describes the instrument's limits and defaults that the platform queries when building and
    /// validating protocols.
    /// </summary>
    public class InstrumentCapability : InstrumentCapabilityBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="instrument">instrument</param>
        public InstrumentCapability(Instrument instrument) : base(instrument)
        {
        }

        /// <summary>
        /// Returns true if the instrument supports filter measurement,
        /// which requires installed lumino modules.
        /// </summary>
        public override bool IsFilterMeasurementCapability
        {
            get
            {
                // Filter measurement depends on the installed lumino modules and can change with
                // the instrument; multipoint is always supported.
                return Instrument.IsInstalledLuminoModules;
            }
        }

        /// <summary>
        /// Returns true if the insturment supports multipoint measurement.
        /// </summary>
        public override bool IsMultipointMeasurementCapability
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Get the min, max and the current incubator temperature.
        /// </summary>
        /// <param name="defaultValue">The default temperature.</param>
        /// <param name="min">The minimally supported temperature.</param>
        /// <param name="max">The maximally supported temperature.</param>
        public override bool GetMonitoringTemperatureCentiCelsiusLimits(out int defaultValue, out int min, out int max)
        {
            // Values are in hundredths of a degree: default 200 is 2.00 C, range 1.00 to 4.50 C as
            // returned.
            defaultValue = CommonConst.DEFAULT_MONITORING_TEMPERATURE_CENTICELSIUS;
            min = CommonConst.MINIMUM_MONITORING_TEMPERATURE_CENTICELSIUS;
            max = CommonConst.MAXIMUM_MONITORING_TEMPERATURE_CENTICELSIUS;
            return true;
        }

        /// <summary>
        /// Gets the syringe sizes.
        /// </summary>
        /// <returns>List of units. Not null</returns>
        public override IList<uint> GetDispencerSyringeSizes()
        {
            // These two sizes are the only ones the pullback, volume range and speed methods
            // accept.
            return new List<uint>{CommonConst.SYRINGE_1000, CommonConst.SYRINGE_5000};
        }

        /// <summary>
        /// Gets the pullback volumes.
        /// </summary>
        /// <param name="syringeSize">Size of the syringe.</param>
        /// <returns>List of units</returns>
        public override IList<uint> GetDispencerPullbackVolumes(uint syringeSize)
        {
            switch (syringeSize)
            {
                case CommonConst.SYRINGE_1000:
                    // Pullback for the 1000 syringe goes 0 to 10 in steps of 1, and the 5000
                    // syringe gives 0, 5 and 10; the defaults below (2 and 5) are members of these
                    // lists.
                    return new List<uint> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
                case CommonConst.SYRINGE_5000:
                    return new List<uint> { 0, 5, 10 };
                default:
                    // Unlike GetDispensingVolumeRangeFromSyringeSize, an unknown size here throws
                    // instead of returning false.
                    throw new Exception("Device doesn't support syringe size " + syringeSize);
            }
        }

        /// <summary>
        /// Gets the default value for pullback volume.
        /// </summary>
        /// <param name="syringeSize">Size of the syringe.</param>
        /// <returns>The default value for the syringe size. Not null</returns>
        public override uint GetDefaultPullbackVolume(uint syringeSize)
        {
            switch (syringeSize)
            {
                case CommonConst.SYRINGE_1000:
                    return 2;
                case CommonConst.SYRINGE_5000:
                    return 5;
                default:
                    throw new Exception("Device doesn't support syringe size " + syringeSize);
            }
        }

        /// <summary>
        /// Gets the dispenser priming volume range.
        /// </summary>
        /// <param name="min">The minimal value.</param>
        /// <param name="max">The maximal value.</param>
        /// <param name="stepSize">Size of the step.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="prime">True if priming, false if serial number reading</param>
        public override bool GetDispenserPrimingVolumeRange(out uint min, out uint max, out uint stepSize,
            out uint defaultValue, bool prime)
        {
            min = CommonConst.PRIMING_VOLUME_MIN_MICROLITER;
            max = CommonConst.PRIMING_VOLUME_MAX_MICROLITER;
            // Priming defaults to 1500 and serial number reading to 800; both lie within 100 to
            // 5000 and are multiples of the 100 step.
            defaultValue = prime ? CommonConst.PRIMING_VOLUME_DEFAULT_MICROLITER : CommonConst.EMPTY_VOLUME_DEFAULT_MICROLITER;
            stepSize = CommonConst.PRIMING_VOLUME_INCREMENT;

            return true;
        }

        /// <summary>
        /// Gets dispensing volume range from syringe sizes.
        /// </summary>
        /// <param name="syringeSize">Size of the syringe.</param>
        /// <param name="min">Minimum dispensing volume. Must not be null</param>
        /// <param name="max">Maximum dispensing volume. Must not be null</param>
        /// <returns>True if syringe size is supported. False if not</returns>
        public override bool GetDispensingVolumeRangeFromSyringeSize(int syringeSize, out int min, out int max)
        {
            bool ret = false;

            switch (syringeSize)
            {
                case 1000:
                    // The volume range scales with the syringe: 1000 gives 2 to 5000 and 5000
                    // gives 5 to 25000, a factor of 5 at both ends.
                    min = 2;
                    max = 5000;
                    ret = true;
                    break;
                case 5000:
                    min = 5;
                    max = 25000;
                    ret = true;
                    break;
                default:
                    // Unknown sizes report an empty 0 to 0 range together with false instead of
                    // throwing.
                    min = max = 0;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Returns the list of the supported report types.
        /// </summary>
        /// <returns>List of report types. Not null.</returns>
        public override IList<ReportType> GetSupportedReportTypes()
        {
            return new List<ReportType>
            {
                ReportType.HTML, 
                ReportType.LumiControlPDF, 
                ReportType.TemperatureVerificationPDF,
                ReportType.TemperatureMonitoringPDF, 
                ReportType.RawDataPDF, 
                ReportType.RawData, 
                ReportType.RawDataXML
            };
        }

        /// <summary>
        /// Returns the default bandwidth for bandwidth filters in nm.
        /// </summary>
        /// <returns>The bandwidth or null if bandwidth is not defined for devices.</returns>
        public override int? GetFilterDefaultBandwidth()
        {
            return 10;
        }

        /// <summary>
        /// Returns the default wavelength for filters in nm.
        /// </summary>
        /// <returns>The wavelength or null if wavelengths is not defined for devices.</returns>
        public override int GetFilterDefaultWavelength()
        {
            return 500;
        }

        /// <summary>
        /// Returns a range object holding the minimum and maximum values allowed for filter bandwidth.
        /// Bandwidth is defined in nm.
        /// </summary>
        /// <returns>The range or null if min/max values are not defined for devices.</returns>
        public override Range<int> GetFilterBandwidthRange()
        {
            // Bandwidth is accepted from 1 to 999 nm with a default of 10; the default wavelength
            // 500 lies within the 360 to 670 nm range.
            return new Range<int>(1, 999);
        }

        /// <summary>
        /// Returns a range object holding the minimum and maximum values allowed for filter wavelength.
        /// Wavelength is defined in nm.
        /// </summary>
        /// <returns>The range or null if min/max values are not defined for devices.</returns>
        public override Range<int> GetFilterWavelengthRange()
        {
            return new Range<int>(360, 670);
        }

        /// <summary>
        /// Get the supported filter technologies.
        /// </summary>
        /// <returns>List of filter technologies. Not null.</returns>
        public override IEnumerable<FilterTechnologyTypes> GetFilterTechnologies()
        {
            return new List<FilterTechnologyTypes>
            {
                FilterTechnologyTypes.BANDWIDTH
            };
        }

        /// <summary>
        /// Gets the default filter technology.
        /// </summary>
        /// <returns>The technology. null if not defined for device.</returns>
        public override FilterTechnologyTypes GetDefaultFilterTechnology()
        {
            return FilterTechnologyTypes.BANDWIDTH;
        }

        /// <summary>
        /// Returns the maximum length of a custom filter name.
        /// </summary>
        /// <returns>Maximum name length. Zero represent no maximum.</returns>
        public override int GetFilterNameMaximumLength() 
        {
            // Counted in characters without a terminating zero.
            return 313; //in characters no ending zero 
        }

        /// <summary>
        /// Gets a regular expression string for validating instrument strings 
        /// such as instrument name, filter names etc.
        /// All documentation about the regular expression is available at
        /// http://msdn.microsoft.com/en-us/library/system.text.regularexpressions.regex(v=vs.110).aspx.
        /// </summary>
        public override string GetInstrumentStringValidationRegexp()
        {
            // Accepts one or more printable ASCII characters from space to tilde except 0x26, the
            // ampersand; an empty string does not match.
            return CommonConst.INSTRUMENT_STRING_VALIDATION_REGEXP;
        }

        /// <summary>
        /// Gets default measurement order.
        /// </summary>
        /// <returns>
        /// Integer value presenting the default measurement order. 
        /// </returns>
        public override int? GetDefaultMeasurementOrder()
        {
            return 3;
        }

        /// <summary>
        /// Gets dispencer tip position labels.
        /// </summary>
        /// <param name="f1">Label of the first dispenser close to the loading position.</param>
        /// <param name="l1">Label of the first tip of the last dispenser close to the micro plate.</param>
        /// <param name="l2">Label of the second tip of the last dispenser close to the micro plate.</param>
        public override bool GetDispenserPositionLabels(out string f1, out string l1, out string l2)
        {
            f1 = "F1";
            l1 = "L1";
            l2 = "L2";
                
            return true;
        }

        /// <summary>
        /// Gets available dispenser tip positions depending on the dispenser.
        /// </summary>
        /// <param name="dispenser">The dispenser.</param>
        /// <returns>List of tip positions. Not null.</returns>
        public override IList<DispenserTipPosition> GetAvailableDispenserPositions(int dispenser)
        {
            // Dispenser 2 has only the central tip; every other number, including invalid ones,
            // gets the two left tips.
            if (dispenser == 2)
                return new List<DispenserTipPosition> { DispenserTipPosition.Central };

            return new List<DispenserTipPosition> { DispenserTipPosition.Left1, DispenserTipPosition.Left2 };
        }
        
        /// <summary>
        /// Gets the shake timing maximum values for duration, on time and off time 
        /// </summary>
        /// <param name="durationMax">Maximum duration</param>
        /// <param name="onTimeMax">Maximum on time</param>
        /// <param name="offTimeMax">Maximum off time</param>
        public override bool GetShakeTimingMaximumValues(out TimeSpan durationMax, out TimeSpan onTimeMax, out TimeSpan offTimeMax)
        {
            durationMax = CommonConst.SHAKE_DURATION_MAX;
            onTimeMax = CommonConst.SHAKE_ON_TIME_MAX;
            offTimeMax = CommonConst.SHAKE_OFF_TIME_MAX;
            return true;
        }

        /// <summary>
        /// Gets an error or a warning message from an error code.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="isError">True if error.</param>
        /// <param name="isWarning">True if warning.</param>
        /// <param name="prefix">True if prefix shall be included.</param>
        /// <returns>Error message string. Not null</returns>
        public override string GetErrorMessage(int errorCode, bool isError, bool isWarning, bool prefix = true)
        {
            // A new provider is created on each call; messages are built with this instrument's
            // name and serial number and an empty final argument.
            var provider = new ErrorProvider();
            return provider.GetErrorMessage(errorCode, isError, isWarning, Instrument.Name, Instrument.SerialNumber, prefix, "");
        }
    }
}
