/*
 * Checks the dispensing-speed and shake calculators against fixed values and against each other:
 * one set of motor values for a fast dispense, rejection of inputs the calculator doesn't support,
 * agreement between the speeds offered per force and the forces offered per speed for each tabled
 * well count, and empty answers for a well count with no table.
 */
using System;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Reader.VarioskanFlash.Domain;
using Xunit;

namespace Brimerel.MIP.Reader.VarioskanFlash.Tests
{
    public class CalculatorTests
    {
        [Fact]
        public void DispensingSpeedGivesTheMotorValues()
        {
            DispensingSpeedCalculator.GetSpeed(DispensingSpeedSelection.Fast, 5000, 25, out uint slope, out uint start, out uint top, out uint aspirate, out uint cutoff);

            // Comparing one tuple checks all five outputs together, so a failure shows every value
            // side by side.
            Assert.Equal((20u, 1000u, 317u, 300u, 2700u), (slope, start, top, aspirate, cutoff));
        }

        [Fact]
        public void DispensingSpeedRejectsAnUnknownTipOrSyringe()
        {
            // Assert.Throws<Exception> passes only when exactly System.Exception is thrown, not a
            // subclass such as ArgumentException, so each of these three calls is expected to
            // throw the base type.
            Assert.Throws<Exception>(() => DispensingSpeedCalculator.ConvertSelectionToStepsPerSecond(DispensingSpeedSelection.Slow, 1000, 30));
            Assert.Throws<Exception>(() => DispensingSpeedCalculator.ConvertSelectionToStepsPerSecond(DispensingSpeedSelection.Slow, 2500, 40));
            Assert.Throws<Exception>(() => DispensingSpeedCalculator.GetAspirateSpeed(0));
        }

        [Theory]
        [InlineData(6)]
        [InlineData(12)]
        [InlineData(24)]
        [InlineData(96)]
        public void ShakeSpeedsForAForceAndForcesForASpeedAgree(int wells)
        {
            // A null force yields the speeds allowed under any force; for each one, the per-speed
            // force flags must equal membership in the per-force speed lists, so both lookups must
            // agree on the same table read in opposite directions.
            foreach (int speed in ShakeAmplitudeCalculator.GetAvailableShakeSpeedsRpm(wells, null))
            {
                Assert.True(ShakeAmplitudeCalculator.GetAvailableShakeForceSelections(wells, speed, out bool low, out bool medium, out bool high));
                Assert.Equal(low, ShakeAmplitudeCalculator.GetAvailableShakeSpeedsRpm(wells, ShakingForce.Low).Contains(speed));
                Assert.Equal(medium, ShakeAmplitudeCalculator.GetAvailableShakeSpeedsRpm(wells, ShakingForce.Medium).Contains(speed));
                Assert.Equal(high, ShakeAmplitudeCalculator.GetAvailableShakeSpeedsRpm(wells, ShakingForce.High).Contains(speed));
                // Only the Low flag is also checked against the amplitude lookup: a speed allowed
                // at Low must have an amplitude there, and a speed not allowed at Low must give
                // null.
                Assert.Equal(low, ShakeAmplitudeCalculator.GetShakeAmplitude(wells, speed, ShakingForce.Low).HasValue);
            }
        }

        [Fact]
        public void AWellCountWithNoTableOffersNoShake()
        {
            // 36 is not among the well counts in the theory above, and every lookup for it is
            // expected to give nothing: no speeds, false with all three flags cleared, and no
            // amplitude.
            Assert.Empty(ShakeAmplitudeCalculator.GetAvailableShakeSpeedsRpm(36, null));
            Assert.False(ShakeAmplitudeCalculator.GetAvailableShakeForceSelections(36, 600, out bool low, out bool medium, out bool high));
            Assert.False(low || medium || high);
            Assert.Null(ShakeAmplitudeCalculator.GetShakeAmplitude(36, 600, ShakingForce.Medium));
        }
    }
}
