/*
 * Fixes what InstrumentCapability reports for one instrument that has lumino modules installed:
 * dispenser syringe, pullback, priming and volume ranges, report types, filter wavelength limits,
 * the validation pattern for instrument strings, tip positions per dispenser, shake limits and
 * error texts. An unsupported syringe size is expected either to throw or to return false with
 * zeroed outputs. Error messages are expected to carry the instrument's name and serial number,
 * and to give only the code's text when the last flag is false.
 */
using System;
using System.Text.RegularExpressions;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.VarioskanFlash.Domain;
using Xunit;

namespace Brimerel.MIP.Reader.VarioskanFlash.Tests
{
    public class InstrumentCapabilityTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets its own capability
        /// and none of them sees another's state.
        /// </summary>
        private readonly InstrumentCapability capability = new InstrumentCapability(
            new Instrument { Name = "Reader", SerialNumber = "SN-7", IsInstalledLuminoModules = true });

        [Fact]
        public void DescribesTheInstrument()
        {
            Assert.Equal(new uint[] { 1000, 5000 }, capability.GetDispencerSyringeSizes());
            Assert.Equal(new uint[] { 0, 5, 10 }, capability.GetDispencerPullbackVolumes(5000));
            Assert.Equal(2u, capability.GetDefaultPullbackVolume(1000));
            Assert.True(capability.GetDispenserPrimingVolumeRange(out uint min, out uint max, out uint step, out uint serialDefault, false));
            Assert.Equal((100u, 5000u, 100u, 800u), (min, max, step, serialDefault));
            Assert.True(capability.GetDispensingVolumeRangeFromSyringeSize(5000, out int volumeMin, out int volumeMax));
            // For the 5000 size, the expected range runs from 5 to 25000, which is five times the
            // syringe size at the top.
            Assert.Equal((5, 25000), (volumeMin, volumeMax));
            Assert.Contains(ReportType.RawDataXML, capability.GetSupportedReportTypes());
            Assert.Equal((360, 670), (capability.GetFilterWavelengthRange().Min, capability.GetFilterWavelengthRange().Max));
            Assert.Equal(10, capability.GetFilterDefaultBandwidth());
            Assert.Matches(capability.GetInstrumentStringValidationRegexp(), "Filter 485/20");
            Assert.DoesNotMatch(capability.GetInstrumentStringValidationRegexp(), "A&B");
            // Dispenser 2 is expected to offer only the central position and dispenser 1 both left
            // positions; PreExecutionTests depends on this split when it places a second tip.
            Assert.Equal(new[] { DispenserTipPosition.Central }, capability.GetAvailableDispenserPositions(2));
            Assert.Equal(new[] { DispenserTipPosition.Left1, DispenserTipPosition.Left2 }, capability.GetAvailableDispenserPositions(1));
            Assert.True(capability.GetShakeTimingMaximumValues(out TimeSpan duration, out TimeSpan onTime, out TimeSpan offTime));
            Assert.Equal(CommonConst.SHAKE_DURATION_MAX, duration);
            Assert.True(capability.IsFilterMeasurementCapability);
        }

        [Fact]
        public void RejectsAnUnsupportedSyringeSize()
        {
            Assert.Throws<Exception>(() => capability.GetDispencerPullbackVolumes(2500));
            Assert.Throws<Exception>(() => capability.GetDefaultPullbackVolume(2500));
            // Unlike the two calls above, the range lookup reports the unsupported size by
            // returning false and setting both outputs to zero.
            Assert.False(capability.GetDispensingVolumeRangeFromSyringeSize(2500, out int min, out int max));
            Assert.Equal((0, 0), (min, max));
        }

        [Fact]
        public void ErrorMessageNamesTheInstrumentAndTheCodeText()
        {
            string message = capability.GetErrorMessage(10, true, false);

            Assert.Contains("Reader", message);
            Assert.Contains("SN-7", message);
            Assert.Contains("Instrument not initialized. Home instrument.", message);
            // With the fourth argument false, code 1 is expected to give the code's text alone,
            // without the instrument's name or serial number.
            Assert.Equal("Instrument busy or moving.", capability.GetErrorMessage(1, true, false, false));
        }
    }
}
