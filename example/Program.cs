using System;
using System.Linq;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Reader.VarioskanFlash.Domain;

namespace Brimerel.MIP.Reader.VarioskanFlash.Example
{
    /// <summary>
    /// The start: plays the host platform's part with the stand-in of stubs/.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var instrument = new Instrument { Name = "Reader", SerialNumber = "SN-0001", IsInstalledLuminoModules = true };
            var capability = new InstrumentCapability(instrument);
            var knowledge = new ProtocolCapabilityKnowledge();

            Console.WriteLine("== Instrument capability");
            Console.WriteLine("Syringe sizes: " + string.Join(", ", capability.GetDispencerSyringeSizes()));
            foreach (uint syringe in capability.GetDispencerSyringeSizes())
            {
                capability.GetDispensingVolumeRangeFromSyringeSize((int)syringe, out int min, out int max);
                Console.WriteLine("Syringe {0}: pullback volumes {1} (default {2}), dispensing volume {3}..{4}", syringe,
                    string.Join(", ", capability.GetDispencerPullbackVolumes(syringe)), capability.GetDefaultPullbackVolume(syringe), min, max);
            }
            Console.WriteLine("Filter wavelength {0}..{1} nm, bandwidth {2}..{3} nm", capability.GetFilterWavelengthRange().Min,
                capability.GetFilterWavelengthRange().Max, capability.GetFilterBandwidthRange().Min, capability.GetFilterBandwidthRange().Max);
            Console.WriteLine("Tip positions of dispenser 1: " + string.Join(", ", capability.GetAvailableDispenserPositions(1)));
            Console.WriteLine("Tip positions of dispenser 2: " + string.Join(", ", capability.GetAvailableDispenserPositions(2)));
            Console.WriteLine("Default shake speed {0} rpm, well fill limit {1} %", knowledge.DefaultShakeSpeedRPM, knowledge.WellMaxFillLimit);
            Console.WriteLine("Error 10: " + capability.GetErrorMessage(10, true, false));

            DispensingSpeedCalculator.GetSpeed(DispensingSpeedSelection.Medium, 1000, 40, out uint slope, out uint start, out uint top, out uint aspirate, out uint cutoff);
            Console.WriteLine("Medium speed, syringe 1000, tip 40: slope {0}, start {1}, top {2}, aspirate {3}, cutoff {4}", slope, start, top, aspirate, cutoff);

            foreach (ShakingForce force in Enum.GetValues(typeof(ShakingForce)))
            {
                Console.WriteLine("96-well shake speeds at {0} force: {1}", force, string.Join(", ", ShakeAmplitudeCalculator.GetAvailableShakeSpeedsRpm(96, force)));
            }
        }
    }
}
