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
        /// <summary>
        /// The step types this reader's creator makes, and those it hands on to the host's creator.
        /// </summary>
        private static readonly StepType[] ReaderStepTypes =
        {
            StepType.Photometric, StepType.PhotometricSpectrum, StepType.FluorometricMultiWL, StepType.FluorometricSpectrum,
            StepType.TRFMultiWL, StepType.TRFSpectrum, StepType.LuminometricWithFilters, StepType.LuminometricSpectrum,
            StepType.Shake, StepType.KineticLoop, StepType.WellLoop, StepType.Dispense,
            StepType.AreaDefinition, StepType.Pause, StepType.PlateIn, StepType.PlateOut
        };

        public static void Main()
        {
            Session session = CreateSession();
            var instrument = session.Instrument;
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

            Console.WriteLine();
            Console.WriteLine("== Default steps");
            var creator = new Domain.DomainStepCreator();
            foreach (StepType type in ReaderStepTypes)
            {
                ProtocolStep step = creator.CreateProtocolStep(type, new WellLocation[0], type + " step");
                session.Protocol.ProtocolSteps.Add(step);
                Console.WriteLine("{0,-24} {1}", step.GetType().Name, Describe(step));
            }

            Console.WriteLine();
            Console.WriteLine("== Multipoint results");
            var results = new VarioResultRules(session);
            Plate plate = session.PlateLayout.Plates[0];
            var multipoint = session.Protocol.ProtocolSteps.OfType<FluorometricMultiWLMeasurementStep>().First();
            multipoint.Reading = ReadingType.Bottom;
            multipoint.IsMultipoint = true;
            results.GetPointCountAndDistance(plate.Id, multipoint.Id, out uint count, out uint distance);
            Console.WriteLine("Multipoint step: {0} points across the well, {1} um apart", count, distance);
            var fluoroSpot = session.Protocol.ProtocolSteps.OfType<FluorometricSpectrumMeasurementStep>().First();
            fluoroSpot.IsFluoroSpotEquivalentMeasurement = true;
            results.GetPointCountAndDistance(plate.Id, fluoroSpot.Id, out count, out distance);
            Console.WriteLine("FluoroSpot-equivalent step: {0} points across the well, {1} um apart", count, distance);
            results.GetWellGridPoint(count, distance, 2, 1, out uint x, out uint y);
            Console.WriteLine("Grid point (2, 1) lies at ({0}, {1}) um", x, y);

            var layoutData = new VarioPlateLayoutData { DispenseOffset = 3 };
            Console.WriteLine("Plate layout data initialised: {0}, dispense offset {1}", layoutData.InitializeLayoutData(session.PlateLayout), layoutData.DispenseOffset);
        }

        /// <summary>
        /// The session as the host builds it: an instrument with a plate adapter, a layout of one 96-well plate, an empty protocol.
        /// </summary>
        private static Session CreateSession()
        {
            var template = new PlateTemplate
            {
                Type = PlateTemplateType.Standard, WellCount = 96, WellVolume = 300, WellDiameterPointCount = 5,
                PhysicalSizeZ = 14.4m, WellDepth = 10.9m, WellBottomDiameter = 6.4m, IsFluoroSpotEquivalentMeasurementEnabled = true,
                SupportsDispensing = true
            };
            var instrument = new Instrument
            {
                Name = "Reader", SerialNumber = "SN-0001", IsInstalledLuminoModules = true,
                PlateAdapter = new PlateAdapter { SupportsDispensing = true, TrayZHeight = 12m, PlateTemplates = new[] { template } }
            };
            return new Session
            {
                Instrument = instrument,
                PlateLayout = new PlateLayout { DefaultPlateTemplate = template, Plates = { new Plate { PlateTemplate = template } } },
                Protocol = new Protocol()
            };
        }

        private static string Describe(ProtocolStep step)
        {
            switch (step)
            {
                case MeasurementStep measurement:
                    return string.Format("sampling {0} ms, kinetic count {1}, group size {2}, {3} wavelength(s), single point {4}",
                        measurement.SamplingTime?.TotalMilliseconds, measurement.KineticCount, measurement.MeasureGroupSize,
                        measurement.GetNumberOfWavelengths(), !measurement.IsMultipoint);
                case ShakeStep shake:
                    return string.Format("{0} rpm, {1} force, {2}", shake.Frequency, shake.Force, shake.ShakeType);
                case KineticLoopStep loop:
                    return string.Format("{0} rounds every {1}", loop.LoopCount, loop.IterationInterval);
                case WellLoopStep wells:
                    return string.Format("{0} well(s)", wells.WellCount);
                case DispenseStep dispense:
                    return string.Format("dispenser {0}, volume {1} at {2}, {3} speed", dispense.Dispenser, dispense.Volume, dispense.Position, dispense.SelectedSpeed);
                default:
                    return step.Name;
            }
        }
    }
}
