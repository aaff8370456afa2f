/*
 * Maps a dispensing speed choice, syringe size and tip type to the motion values a dispenser
 * needs. GetSpeed fills all five outputs. Slope, start speed and cutoff speed are fixed constants.
 * Top speed comes from a lookup in ConvertSelectionToStepsPerSecond over two syringe sizes, two
 * tip types and five speed levels, and aspirate speed depends on syringe size alone through
 * GetAspirateSpeed. The class holds no state, and any combination outside these tables ends in a
 * plain System.Exception rather than a default value, so callers must be ready to catch that base
 * type.
 */
using System;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
    /// <summary>
    /// Helper to calculate dispensing speed values
    /// </summary>
    public static class DispensingSpeedCalculator
    {
        /// <summary>
        /// Get dispensing speed values
        /// </summary>
        /// <param name="speed">selected speed</param>
        /// <param name="syringeSize">syringe size</param>
        /// <param name="tipType">tip</param>
        /// <param name="slope">slope (acceleration)</param>
        /// <param name="startSpeed">start speed</param>
        /// <param name="topSpeed">top speed</param>
        /// <param name="aspirateSpeed">aspirate speed</param>
        /// <param name="cutoffSpeed">cutoff speed</param>
        public static void GetSpeed(DispensingSpeedSelection speed, uint syringeSize, uint tipType, 
            out uint slope, out uint startSpeed, out uint topSpeed, out uint aspirateSpeed, out uint cutoffSpeed)
        {
            // Slope, start speed and cutoff speed do not vary with the selection, syringe or tip;
            // only top speed and aspirate speed are chosen per call.
            slope = CommonConst.DISPENSER_SLOPE;
            startSpeed = CommonConst.DISPENSER_START_SPEED;
            // Top speed is computed before aspirate speed, so an unsupported syringe or tip is
            // reported by the lookup's message, which also names the tip type.
            topSpeed = ConvertSelectionToStepsPerSecond(speed, syringeSize, tipType);
            aspirateSpeed = GetAspirateSpeed(syringeSize);            
            cutoffSpeed = CommonConst.CUTOFF_SPEED;
        }

        /// <summary>
        /// Get aspirate speed depending on the syringe size
        /// </summary>
        /// <param name="syringeSize">syringe size</param>
        /// <returns>aspirate speed</returns>
        public static uint GetAspirateSpeed(uint syringeSize)
        {
            // Only the two syringe constants are accepted; for example the 5000 size returns
            // ASPIRATE_SPEED_SYRINGE_5000 whatever the tip or speed.
            if (syringeSize == CommonConst.SYRINGE_1000)
                return CommonConst.ASPIRATE_SPEED_SYRINGE_1000;
            if (syringeSize == CommonConst.SYRINGE_5000)
                return CommonConst.ASPIRATE_SPEED_SYRINGE_5000;
            // Any other size falls through to this exception instead of returning a default speed.
            throw new Exception(string.Format("Invalid syringe size {0}", syringeSize));
        }

        /// <summary>
        /// Convert selection attributes to step count software needs to calculate
        /// </summary>
        /// <param name="speed">selected speed</param>
        /// <param name="syringeSize">syringe size. If zero represent syringe wizard step is executing</param>
        /// <param name="tipType">tip type. If zero represent syringe wizard step is executing</param>
        /// <returns>speed steps</returns>
        public static uint ConvertSelectionToStepsPerSecond(DispensingSpeedSelection speed, uint syringeSize, uint tipType)
        {
            // Zero means no table entry was found, and the check after the branches turns it into
            // an exception.
            uint steps = 0; 
            // Syringe size is tested first, then tip type, then speed, so an invalid syringe is
            // reported even when the tip is invalid too.
            if (syringeSize == CommonConst.SYRINGE_1000)
            {
                if (tipType == CommonConst.TIP_40)
                {
                    // Example: syringe 1000, tip 40 and Fast select
                    // DISPENSING_SPEED_SYRINGE_1000_TIP_40_MEDIUM_HIGH; the five levels map one to
                    // one onto LOW, MEDIUM_LOW, MEDIUM, MEDIUM_HIGH and HIGH.
                    switch (speed)
                    {
                        case DispensingSpeedSelection.VerySlow: steps = CommonConst.DISPENSING_SPEED_SYRINGE_1000_TIP_40_LOW; break;
                        case DispensingSpeedSelection.Slow: steps = CommonConst.DISPENSING_SPEED_SYRINGE_1000_TIP_40_MEDIUM_LOW; break;
                        case DispensingSpeedSelection.Medium: steps = CommonConst.DISPENSING_SPEED_SYRINGE_1000_TIP_40_MEDIUM; break;
                        case DispensingSpeedSelection.Fast: steps = CommonConst.DISPENSING_SPEED_SYRINGE_1000_TIP_40_MEDIUM_HIGH; break;
                        case DispensingSpeedSelection.VeryFast: steps = CommonConst.DISPENSING_SPEED_SYRINGE_1000_TIP_40_HIGH; break;
                    }
                }
                else if (tipType == CommonConst.TIP_25)
                {
                    // Same five-level mapping as for the 40 tip, read from the 25 tip constants.
                    switch (speed)
                    {
                        case DispensingSpeedSelection.VerySlow: steps = CommonConst.DISPENSING_SPEED_SYRINGE_1000_TIP_25_LOW; break;
                        case DispensingSpeedSelection.Slow: steps = CommonConst.DISPENSING_SPEED_SYRINGE_1000_TIP_25_MEDIUM_LOW; break;
                        case DispensingSpeedSelection.Medium: steps = CommonConst.DISPENSING_SPEED_SYRINGE_1000_TIP_25_MEDIUM; break;
                        case DispensingSpeedSelection.Fast: steps = CommonConst.DISPENSING_SPEED_SYRINGE_1000_TIP_25_MEDIUM_HIGH; break;
                        case DispensingSpeedSelection.VeryFast: steps = CommonConst.DISPENSING_SPEED_SYRINGE_1000_TIP_25_HIGH; break;
                    }
                }
                else
                {
                    // A supported syringe with an unknown tip stops here before the speed is
                    // looked at.
                    throw new Exception(string.Format("Invalid tip type {0}", tipType));
                }
            }
            else if (syringeSize == CommonConst.SYRINGE_5000)
            {
                // The 5000 syringe repeats the 1000 layout with its own set of constants.
                if (tipType == CommonConst.TIP_40)
                {
                    switch (speed)
                    {
                        case DispensingSpeedSelection.VerySlow: steps = CommonConst.DISPENSING_SPEED_SYRINGE_5000_TIP_40_LOW; break;
                        case DispensingSpeedSelection.Slow: steps = CommonConst.DISPENSING_SPEED_SYRINGE_5000_TIP_40_MEDIUM_LOW; break;
                        case DispensingSpeedSelection.Medium: steps = CommonConst.DISPENSING_SPEED_SYRINGE_5000_TIP_40_MEDIUM; break;
                        case DispensingSpeedSelection.Fast: steps = CommonConst.DISPENSING_SPEED_SYRINGE_5000_TIP_40_MEDIUM_HIGH; break;
                        case DispensingSpeedSelection.VeryFast: steps = CommonConst.DISPENSING_SPEED_SYRINGE_5000_TIP_40_HIGH; break;
                    }
                }
                else if (tipType == CommonConst.TIP_25)
                {
                    switch (speed)
                    {
                        case DispensingSpeedSelection.VerySlow: steps = CommonConst.DISPENSING_SPEED_SYRINGE_5000_TIP_25_LOW; break;
                        case DispensingSpeedSelection.Slow: steps = CommonConst.DISPENSING_SPEED_SYRINGE_5000_TIP_25_MEDIUM_LOW; break;
                        case DispensingSpeedSelection.Medium: steps = CommonConst.DISPENSING_SPEED_SYRINGE_5000_TIP_25_MEDIUM; break;
                        case DispensingSpeedSelection.Fast: steps = CommonConst.DISPENSING_SPEED_SYRINGE_5000_TIP_25_MEDIUM_HIGH; break;
                        case DispensingSpeedSelection.VeryFast: steps = CommonConst.DISPENSING_SPEED_SYRINGE_5000_TIP_25_HIGH; break;
                    }
                }
                else
                {
                    throw new Exception(string.Format("Invalid tip type {0}", tipType));
                }
            }
            else
            {
                throw new Exception(string.Format("Invalid syringe size {0}", syringeSize));
            }

            // Catches a speed value that matches none of the five cases, for example one cast from
            // an out-of-range integer; a table constant equal to zero would be rejected the same
            // way.
            if (steps == 0)
            {
                throw new Exception(string.Format("Invalid speed {0} syringe size {1} tip type {2} combination",
                    speed.ToString(), syringeSize, tipType));
            }

            // In GetSpeed this value becomes topSpeed.
            return steps;
        }

    }
}
