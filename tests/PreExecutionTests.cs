/*
 * Runs the reader's pre-execution check against a recording execution engine and a session holding
 * a fluorometric step and a dispense step. Each test changes one thing in the session or in the
 * simulated instrument state, runs either CheckBeforeRun or the protocol check alone, and expects
 * false with exactly one message naming the change. The passing case also checks the request sent
 * to the engine and the single procedure that runs. The base flow runs the pre-check, answers the
 * rules' request, checks the instrument and calls Restore in a finally block, whatever the result.
 */
using System.Collections.Generic;
using System.Linq;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Reader.VarioskanFlash.Domain;
using Xunit;
using Texts = Brimerel.MIP.Reader.VarioskanFlash.Domain.Resources.VarioskanFlash_Domain;

namespace Brimerel.MIP.Reader.VarioskanFlash.Tests
{
    public class PreExecutionTests
    {
        private readonly Session session = TestSession.Create(StepType.FluorometricMultiWL, StepType.Dispense);
        private readonly List<PreExecutionInformation> information = new List<PreExecutionInformation>();
        /// <summary>
        /// This is assigned in the constructor because its dispensers come from the session field,
        /// and field initializers run before the constructor body.
        /// </summary>
        private readonly ExecutionEngine engine;

        public PreExecutionTests()
        {
            // The simulated instrument starts out ready: plate in, waste wells inserted, a tray
            // code set, both dispensers primed, and the session's own dispenser parameters listed.
            engine = new ExecutionEngine
            {
                Instrument = new InstrumentState
                {
                    IsPlateIn = true, IsWasteWellsInserted = true, PlateTrayCode = 1, PrimedDispensers = { 1, 2 },
                    Dispensers = session.Instrument.Dispensers.Cast<IDispenserParameters>().ToList()
                }
            };
        }

        private bool CheckBeforeRun()
        {
            // A new checker and new rules are created on each call, so only the session and the
            // engine's instrument state carry over between runs.
            return new PreExecutionChecker().CheckBeforeRun(engine, session, new ProtocolRules(session), true, information);
        }

        private string Error()
        {
            // Single throws unless exactly one message was added, so each use also asserts that
            // the check stopped at its first problem.
            return information.Single().Message;
        }

        [Fact]
        public void AReadyInstrumentPassesAndThePlateCarrierGoesBackIn()
        {
            session.Protocol.UseSettleDelay = true;
            // With UseSettleDelay on, the template's 500 ms delay is expected in the request as
            // 50.
            session.PlateLayout.DefaultPlateTemplate.SettleDelay = System.TimeSpan.FromMilliseconds(500);

            Assert.True(CheckBeforeRun());
            Assert.Empty(information);
            // Exactly one procedure, GoIn, is expected to run.
            Assert.Equal(InstrumentAsyncProcedures.GoIn, engine.ExecutedProcedures.Single().Procedure);
            PreExecutionCheckRequest request = engine.LastRequest;
            Assert.True(request.AskDispenserReport && request.AskPrimedDispensers && request.CheckPlateSensing && request.SetPlateMoveParameters);
            Assert.Equal(50u, request.SettleDelay);
            // The protocol has no luminometric step, so neither lumino filters nor a lumino module
            // report is requested.
            Assert.False(request.AskLuminoFilters || request.AskLuminoModuleReport);
        }

        [Fact]
        public void TheFirstFailingInstrumentCheckStopsTheRest()
        {
            // Two problems are set at once, and only the plate's is expected to be reported.
            engine.Instrument.IsPlateIn = false;
            engine.Instrument.PrimedDispensers.Clear();

            Assert.False(CheckBeforeRun());
            Assert.Equal(Texts.RulesErrorPlateNotIn, Error());
            // The failed run is expected to leave the plate in, so the rerun below passes the
            // plate check and stops at the unprimed dispensers.
            Assert.True(engine.Instrument.IsPlateIn);

            information.Clear();
            Assert.False(CheckBeforeRun());
            Assert.Equal(Texts.RulesErrorDispenserNotPrimed, Error());
        }

        [Fact]
        public void DispenseTipPositionsMustBeOneADispenserAndNotShared()
        {
            // A null area selection is accepted, and the new step takes the creator's dispense
            // defaults, dispenser 1 at Left1, the same as the first step.
            session.Protocol.ProtocolSteps.Add(new Domain.DomainStepCreator().CreateProtocolStep(StepType.Dispense, null));
            var second = session.Protocol.ProtocolSteps.OfType<DispenseStep>().Last();
            second.Position = DispenserTipPosition.Left2;
            var rules = new ProtocolRules(session);

            Assert.False(rules.PreExecutionProtocolCheck(true, information));
            // One dispenser placed at two positions is reported as ambiguous.
            Assert.Equal(Texts.RulesErrorTipPositionAmbiguous, Error());

            information.Clear();
            second.Dispenser = 2;
            second.Position = DispenserTipPosition.Left1;
            Assert.False(rules.PreExecutionProtocolCheck(true, information));
            // Two dispensers at one position are reported as sharing it.
            Assert.Equal(Texts.RulesErrorTipsInSamePosition, Error());

            information.Clear();
            second.Position = DispenserTipPosition.Central;
            // Dispenser 2 at Central passes, matching the positions InstrumentCapabilityTests
            // expects for dispenser 2; the same protocol then fails only because the plate check
            // flag is off.
            Assert.True(rules.PreExecutionProtocolCheck(true, information));
            Assert.False(rules.PreExecutionProtocolCheck(false, information));
            Assert.Equal(Texts.RulesErrorPlateCheckNotSet, Error());
        }

        [Fact]
        public void ThePlateMustFitTheAdapterAndTheBottomOptics()
        {
            // An adapter with no templates can't accept the session's plate.
            session.Instrument.PlateAdapter.PlateTemplates = new PlateTemplate[0];
            Assert.False(CheckBeforeRun());
            Assert.Equal(Texts.RulesErrorAdapterNotCompatibleWithPlate, Error());

            session.Instrument.PlateAdapter.PlateTemplates = new[] { session.PlateLayout.DefaultPlateTemplate };
            session.Step<FluorometricMultiWLMeasurementStep>().Reading = ReadingType.Bottom;
            // Using the calculator's formula with the figures from ModelTests, a tray height of 10
            // puts the bottom at 14.4 + 10 - 10.9 = 13.5, below 14.4, and 26 puts it at 29.5,
            // above 29.2.
            session.Instrument.PlateAdapter.TrayZHeight = 10m;
            information.Clear();
            Assert.False(CheckBeforeRun());
            Assert.Equal(Texts.RulesErrorTooCloseBottomOptics, Error());

            session.Instrument.PlateAdapter.TrayZHeight = 26m;
            information.Clear();
            Assert.False(CheckBeforeRun());
            Assert.Equal(Texts.RulesErrorTooFarFromBottomOptics, Error());
        }

        [Fact]
        public void DispenseVolumesMustFitTheDispenserAndTheWell()
        {
            var dispense = session.Step<DispenseStep>();
            // 5001 is expected to exceed the absolute dispense maximum; 241 passes that check but
            // is expected to exceed the cumulative fill limit of this plate's wells.
            dispense.Volume = 5001;
            Assert.False(CheckBeforeRun());
            Assert.Equal(Texts.RulesErrorDispenseVolumeOverAbsoluteMax, Error());

            dispense.Volume = 241;
            information.Clear();
            Assert.False(CheckBeforeRun());
            Assert.Equal(Texts.RulesErrorCumulativeDispenseVolume, Error());
        }

        [Fact]
        public void ProceduresAreHandedToTheEngine()
        {
            // These calls go straight to the engine, not through the checker, and the engine is
            // expected to record each procedure's kind in call order.
            engine.Execute(new LuminoModuleCalibrationProcedure("LM-1"));
            engine.Execute(new LuminoModuleAlignProcedure("LM-1", session.PlateLayout.DefaultPlateTemplate));
            engine.Execute(new LuminoModuleScalingFactor("LM-1", 1.5f));
            engine.Execute(new InstrumentAbortProcedure());
            engine.Execute(new WashProcedure(new uint[] { 1, 2 }, 3, 10, InstrumentAsyncProcedures.Wash));

            Assert.Equal(new[]
            {
                InstrumentAsyncProcedures.LuminoModuleCalibration, InstrumentAsyncProcedures.LuminoModuleAlign,
                InstrumentAsyncProcedures.LuminoModuleSetScalingFactor, InstrumentAsyncProcedures.InstrumentAbort, InstrumentAsyncProcedures.Wash
            }, engine.ExecutedProcedures.Select(p => p.Procedure));
        }
    }
}
