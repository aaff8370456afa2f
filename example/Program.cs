/*
 * Runs the reader's domain classes the way the host would, against one session built in
 * CreateSession: an instrument with two dispensers and one emission filter, and a layout with a
 * single 96-well plate. Main first prints what InstrumentCapability, ProtocolCapabilityKnowledge
 * and the speed and shake calculators report. It then creates a default step of every type in
 * ReaderStepTypes and appends each one to session.Protocol.ProtocolSteps. Later sections find
 * their steps in that list with OfType().First(), which throws when no step of the type exists, so
 * the creation loop has to run first. The multipoint section changes flags on steps in place, so
 * validation, editor limits and the check before a run all see the changed steps through one
 * shared ProtocolRules.
 */
using System;
using System.Collections.Generic;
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
            // The instrument built here has dispenser 1 with a 1000 syringe and dispenser 2 with a
            // 5000 syringe, and the capability queries below read from it.
            Session session = CreateSession();
            var instrument = session.Instrument;
            var capability = new InstrumentCapability(instrument);
            var knowledge = new ProtocolCapabilityKnowledge();

            Console.WriteLine("== Instrument capability");
            Console.WriteLine("Syringe sizes: " + string.Join(", ", capability.GetDispencerSyringeSizes()));
            // Loops over the syringe sizes the capability offers, not the sizes fitted to
            // dispensers 1 and 2. GetDispensingVolumeRangeFromSyringeSize takes the size itself,
            // whereas the base class's GetDispensingVolumeRange first looks up a dispenser's
            // syringe.
            foreach (uint syringe in capability.GetDispencerSyringeSizes())
            {
                capability.GetDispensingVolumeRangeFromSyringeSize((int)syringe, out int min, out int max);
                Console.WriteLine("Syringe {0}: pullback volumes {1} (default {2}), dispensing volume {3}..{4}", syringe,
                    string.Join(", ", capability.GetDispencerPullbackVolumes(syringe)), capability.GetDefaultPullbackVolume(syringe), min, max);
            }
            Console.WriteLine("Filter wavelength {0}..{1} nm, bandwidth {2}..{3} nm", capability.GetFilterWavelengthRange().Min,
                capability.GetFilterWavelengthRange().Max, capability.GetFilterBandwidthRange().Min, capability.GetFilterBandwidthRange().Max);
            // Dispenser numbers 1 and 2 match the two dispensers added in CreateSession.
            Console.WriteLine("Tip positions of dispenser 1: " + string.Join(", ", capability.GetAvailableDispenserPositions(1)));
            Console.WriteLine("Tip positions of dispenser 2: " + string.Join(", ", capability.GetAvailableDispenserPositions(2)));
            Console.WriteLine("Default shake speed {0} rpm, well fill limit {1} %", knowledge.DefaultShakeSpeedRPM, knowledge.WellMaxFillLimit);
            // Error code 10, flagged as an error and not as a warning, with the prefix argument
            // left at its default of true.
            Console.WriteLine("Error 10: " + capability.GetErrorMessage(10, true, false));

            // The inputs are the Medium selection, syringe 1000 and the value the output labels as
            // tip 40; the five speed values come back through out parameters.
            DispensingSpeedCalculator.GetSpeed(DispensingSpeedSelection.Medium, 1000, 40, out uint slope, out uint start, out uint top, out uint aspirate, out uint cutoff);
            Console.WriteLine("Medium speed, syringe 1000, tip 40: slope {0}, start {1}, top {2}, aspirate {3}, cutoff {4}", slope, start, top, aspirate, cutoff);

            // Enum.GetValues yields every defined ShakingForce. The 96 matches the well count of
            // the only plate template in this session.
            foreach (ShakingForce force in Enum.GetValues(typeof(ShakingForce)))
            {
                Console.WriteLine("96-well shake speeds at {0} force: {1}", force, string.Join(", ", ShakeAmplitudeCalculator.GetAvailableShakeSpeedsRpm(96, force)));
            }

            Console.WriteLine();
            Console.WriteLine("== Default steps");
            // The qualified name is needed to reach the reader's own step creator, because several
            // Domain namespaces are imported above.
            var creator = new Domain.DomainStepCreator();
            foreach (StepType type in ReaderStepTypes)
            {
                // Each step gets no well locations. Adding it to the protocol is what lets the
                // sections below find it.
                ProtocolStep step = creator.CreateProtocolStep(type, new WellLocation[0], type + " step");
                session.Protocol.ProtocolSteps.Add(step);
                // The {0,-24} format pads the class name on the right to 24 characters, so the
                // descriptions line up in a column.
                Console.WriteLine("{0,-24} {1}", step.GetType().Name, Describe(step));
            }

            Console.WriteLine();
            Console.WriteLine("== Multipoint results");
            var results = new VarioResultRules(session);
            // The layout holds exactly one plate, so index 0 is always that plate.
            Plate plate = session.PlateLayout.Plates[0];
            var multipoint = session.Protocol.ProtocolSteps.OfType<FluorometricMultiWLMeasurementStep>().First();
            // These flags are set before the query because they decide the point count.
            // Session.GetWellDiameterPointCount returns the default template's
            // WellDiameterPointCount, 5 here, for a multipoint or FluoroSpot-equivalent step, and
            // 1 for any other step. The change stays on the step, so the later sections see a
            // multipoint bottom-reading step.
            multipoint.Reading = ReadingType.Bottom;
            multipoint.IsMultipoint = true;
            results.GetPointCountAndDistance(plate.Id, multipoint.Id, out uint count, out uint distance);
            Console.WriteLine("Multipoint step: {0} points across the well, {1} um apart", count, distance);
            var fluoroSpot = session.Protocol.ProtocolSteps.OfType<FluorometricSpectrumMeasurementStep>().First();
            // CreateSession enables FluoroSpot-equivalent measurement on the plate template, so
            // this flag has a template that allows it.
            fluoroSpot.IsFluoroSpotEquivalentMeasurement = true;
            results.GetPointCountAndDistance(plate.Id, fluoroSpot.Id, out count, out distance);
            Console.WriteLine("FluoroSpot-equivalent step: {0} points across the well, {1} um apart", count, distance);
            // Reuses the count and distance just returned for the FluoroSpot-equivalent step and
            // asks for the coordinates of grid indexes 2 and 1.
            results.GetWellGridPoint(count, distance, 2, 1, out uint x, out uint y);
            Console.WriteLine("Grid point (2, 1) lies at ({0}, {1}) um", x, y);

            var layoutData = new VarioPlateLayoutData { DispenseOffset = 3 };
            // The offset is printed after InitializeLayoutData has run, so the output shows its
            // value as it stands after that call.
            Console.WriteLine("Plate layout data initialised: {0}, dispense offset {1}", layoutData.InitializeLayoutData(session.PlateLayout), layoutData.DispenseOffset);

            // One ProtocolRules over the same session serves all three sections that follow.
            // ShowValidation runs InitializeStep on every step before the other two sections use
            // the rules.
            var rules = new ProtocolRules(session);
            ShowValidation(session, rules);
            ShowEditorLimits(session, rules);
            ShowCheckBeforeRun(session, rules);
        }

        /// <summary>
        /// The check before a run against a ready instrument, then against one with a dispenser not primed; then procedures.
        /// </summary>
        private static void ShowCheckBeforeRun(Session session, ProtocolRules rules)
        {
            Console.WriteLine();
            Console.WriteLine("== Check before a run");
            // Cast<IDispenserParameters>() is needed because a List<DispenserParameters> is not
            // assignable to List<IDispenserParameters>. ToList makes a new list, but it holds the
            // same dispenser objects. PrimedDispensers = { 1, 2 } adds both numbers to the list
            // the property already holds.
            var engine = new ExecutionEngine
            {
                Instrument = new InstrumentState
                {
                    IsPlateIn = true, IsWasteWellsInserted = true, PlateTrayCode = 1,
                    Dispensers = session.Instrument.Dispensers.Cast<IDispenserParameters>().ToList(),
                    PrimedDispensers = { 1, 2 }
                }
            };
            var checker = new PreExecutionChecker();
            // The same information list is passed to both checks and never cleared, so the loop
            // below prints entries from the first run as well as the second.
            var information = new List<PreExecutionInformation>();
            Console.WriteLine("Ready instrument passes: {0}", checker.CheckBeforeRun(engine, session, rules, true, information));
            // ExecutionEngine sets LastRequest only in Answer, so this line shows the request last
            // handed to Answer. If Answer was never called, LastRequest is null and this line
            // throws.
            Console.WriteLine("The request asked for dispenser report {0}, primed dispensers {1}, tray code {2}",
                engine.LastRequest.AskDispenserReport, engine.LastRequest.AskPrimedDispensers, engine.LastRequest.AskTrayCode);

            // List<uint>.Remove removes the value 1, meaning dispenser 1; it does not remove the
            // item at index 1. Dispenser 2 stays primed.
            engine.Instrument.PrimedDispensers.Remove(1);
            Console.WriteLine("Dispenser 1 not primed passes: {0}", checker.CheckBeforeRun(engine, session, rules, true, information));
            foreach (PreExecutionInformation info in information)
            {
                Console.WriteLine("    {0}: {1}", info.Type, info.Message);
            }

            // ExecutionEngine.Execute appends each procedure to ExecutedProcedures. Of all the
            // procedures, it changes instrument state only for GoIn, which sets IsPlateIn.
            engine.Execute(new LuminoModuleCalibrationProcedure("LM-0001"));
            engine.Execute(new WashProcedure(new uint[] { 1, 2 }, 3, 10, InstrumentAsyncProcedures.Wash));
            // Lists the procedure kinds in the order they reached Execute.
            Console.WriteLine("Procedures run: " + string.Join(", ", engine.ExecutedProcedures.Select(p => p.Procedure)));
        }

        /// <summary>
        /// Validates each step and the protocol root, then one step with a harmless mistake.
        /// </summary>
        private static void ShowValidation(Session session, ProtocolRules rules)
        {
            Console.WriteLine();
            Console.WriteLine("== Validation");
            foreach (ProtocolStep step in session.Protocol.ProtocolSteps)
            {
                // The step is initialised before it is validated. Each step gets a fresh error
                // list, so printed errors belong to that step only.
                rules.InitializeStep(step);
                var errors = new List<ValidationError>();
                Console.WriteLine("{0,-24} valid: {1}", step.Type, rules.ValidateStep(step, errors));
                PrintErrors(errors);
            }
            var rootErrors = new List<ValidationError>();
            Console.WriteLine("{0,-24} valid: {1}", "Protocol root", rules.ValidateProtocolRoot(session.Protocol, rootErrors));
            PrintErrors(rootErrors);

            // Both checks below add to this one list, and the list is printed once after both have
            // run.
            var mistake = new List<ValidationError>();
            Guid fluorometric = session.Protocol.ProtocolSteps.OfType<FluorometricMultiWLMeasurementStep>().First().Id;
            Console.WriteLine("Emission 450 nm below excitation 485 nm, valid: {0}", rules.AreFluorometricMultiWLWavelengthsValid(fluorometric, 485, 450, mistake));
            Console.WriteLine("Sampling time 105 ms, valid: {0}", rules.IsSamplingTimeValid(TimeSpan.FromMilliseconds(105), fluorometric, mistake));
            PrintErrors(mistake);
        }

        /// <summary>
        /// The limits and options the editor shows.
        /// </summary>
        private static void ShowEditorLimits(Session session, ProtocolRules rules)
        {
            Console.WriteLine();
            Console.WriteLine("== Editor limits for the fluorometric step");
            // This is the same step the multipoint section switched to bottom reading and
            // multipoint, so the limits reflect those settings.
            Guid id = session.Protocol.ProtocolSteps.OfType<FluorometricMultiWLMeasurementStep>().First().Id;
            // The same min, max and zero variables are overwritten by each call below. The zero
            // flag is printed only for lag and sampling time, and applicable is shared the same
            // way.
            rules.GetLagTimeLimits(out TimeSpan min, out TimeSpan max, out bool zero, id);
            Console.WriteLine("Lag time {0} .. {1}, zero allowed {2}", min, max, zero);
            rules.GetSamplingTimeLimits(out min, out max, out zero, id);
            Console.WriteLine("Sampling time {0} .. {1}, zero allowed {2}", min, max, zero);
            rules.GetSamplingTimeUILimits(out min, out max, id);
            Console.WriteLine("Sampling time in the editor {0} .. {1}", min, max);
            rules.GetFilterIntervalLimits(out min, out max, out zero, out bool applicable, id);
            Console.WriteLine("Filter interval {0} .. {1}, applicable {2}", min, max, applicable);
            rules.GetWellIntervalLimits(out min, out max, out zero, out applicable, id);
            Console.WriteLine("Well interval {0} .. {1}, applicable {2}", min, max, applicable);
            rules.GetKineticIntervalLimits(out min, out max, out zero, out applicable, id);
            Console.WriteLine("Kinetic interval {0} .. {1}, applicable {2}", min, max, applicable);
            rules.GetGroupIntervalLimits(out min, out max, out zero, out applicable, id);
            Console.WriteLine("Group interval {0} .. {1}, applicable {2}", min, max, applicable);
            rules.GetWaveLengthLimits(id, out int exMin, out int exMax, out int emMin, out int emMax, out int stepMin, out int stepMax);
            Console.WriteLine("Excitation {0}..{1} nm, emission {2}..{3} nm, step {4}..{5} nm", exMin, exMax, emMin, emMax, stepMin, stepMax);

            Console.WriteLine("Step types for the plate: " + string.Join(", ", rules.GetAvailableStepTypes()));
            // The cast is needed because GetAvailableShakeSpeedsRpm takes the force as an int.
            Console.WriteLine("Shake speeds at medium force: " + string.Join(", ", rules.GetAvailableShakeSpeedsRpm((int)ShakingForce.Medium)));
            rules.GetAvailableShakeForceSelections(1200, out bool low, out bool medium, out bool high);
            Console.WriteLine("Forces at 1200 rpm: low {0}, medium {1}, high {2}", low, medium, high);
            // Dispenser 1 is the one with the 1000 syringe.
            rules.GetDispenseVolumeLimits(1, out uint volumeMin, out uint volumeMax);
            Console.WriteLine("Dispenser 1 volume {0} .. {1}", volumeMin, volumeMax);
        }

        /// <summary>
        /// An empty list prints nothing.
        /// </summary>
        private static void PrintErrors(List<ValidationError> errors)
        {
            foreach (ValidationError error in errors)
            {
                Console.WriteLine("    {0} {1}: {2}", error.Severity, error.Property, error.Message);
            }
        }

        /// <summary>
        /// The session as the host builds it: an instrument with a plate adapter, a layout of one 96-well plate, an empty protocol.
        /// </summary>
        private static Session CreateSession()
        {
            // One template object is shared by the plate adapter, the layout's default template
            // and its single plate, so all three refer to the same Id. Its lengths are in
            // millimetres, and WellDiameterPointCount 5 is the point count for multipoint reads.
            var template = new PlateTemplate
            {
                Type = PlateTemplateType.Standard, WellCount = 96, WellVolume = 300, WellDiameterPointCount = 5,
                PhysicalSizeZ = 14.4m, WellDepth = 10.9m, WellBottomDiameter = 6.4m, IsFluoroSpotEquivalentMeasurementEnabled = true,
                SupportsDispensing = true
            };
            // The measurement methods are flags combined with |. The only filter is an emission
            // filter in the filter wheel at position 2, which is what GetFilters(Emission,
            // FilterWheel) returns.
            var instrument = new Instrument
            {
                Name = "Reader", SerialNumber = "SN-0001", IsInstalledLuminoModules = true, LuminoModuleCalibrated = true,
                MeasurementMethods = MeasurementMethods.Photometry | MeasurementMethods.Fluorometry | MeasurementMethods.Luminometry | MeasurementMethods.Bottom,
                MeasurementTechnologyTypes = MeasurementTechnologyTypes.TimeResolved,
                Dispensers =
                {
                    new DispenserParameters { Dispenser = 1, SyringeSize = 1000, TipPosition = DispenserTipPosition.Left1 },
                    new DispenserParameters { Dispenser = 2, SyringeSize = 5000, TipPosition = DispenserTipPosition.Central }
                },
                Filters = { new Filter { Module = InstrumentModuleType.Emission, Container = FilterContainerType.FilterWheel, Position = 2, Wavelength = 535, Bandwidth = 25, Name = "535/25" } },
                PlateAdapter = new PlateAdapter { SupportsDispensing = true, TrayZHeight = 12m, PlateTemplates = new[] { template } }
            };
            return new Session
            {
                Instrument = instrument,
                PlateLayout = new PlateLayout { DefaultPlateTemplate = template, Plates = { new Plate { PlateTemplate = template } } },
                Protocol = new Protocol()
            };
        }

        /// <summary>
        /// A case matches the named type or any type derived from it, and cases are tried in order.
        /// Any step that is not a measurement, shake, loop or dispense step falls through to its
        /// Name.
        /// </summary>
        private static string Describe(ProtocolStep step)
        {
            switch (step)
            {
                case MeasurementStep measurement:
                    // A null SamplingTime prints as an empty value. "single point" prints the
                    // negation of IsMultipoint.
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
