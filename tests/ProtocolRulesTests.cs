/*
 * Exercises ProtocolRules against sessions built by TestSession, checking step validation, the
 * limits the editor offers and which controls and step types it allows. Each test creates a
 * session with chosen step types, wraps it in ProtocolRules, then changes steps, plates or the
 * instrument and checks results and the ValidationError list. Several tests change the session
 * after the rules object exists and expect different answers, so the rules are expected to read
 * the session when called rather than at construction. Validation calls append to a list the
 * caller supplies, and the tests read Property, StepId, Message, Severity and Category from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Reader.VarioskanFlash.Domain;
using Xunit;

namespace Brimerel.MIP.Reader.VarioskanFlash.Tests
{
    public class ProtocolRulesTests
    {
        /// <summary>
        /// One instance of each of the sixteen listed step types, so the default-step test runs
        /// every default through validation in one protocol.
        /// </summary>
        private static readonly StepType[] AllSteps =
        {
            StepType.Photometric, StepType.PhotometricSpectrum, StepType.FluorometricMultiWL, StepType.FluorometricSpectrum,
            StepType.TRFMultiWL, StepType.TRFSpectrum, StepType.LuminometricWithFilters, StepType.LuminometricSpectrum,
            StepType.Shake, StepType.KineticLoop, StepType.WellLoop, StepType.Dispense,
            StepType.AreaDefinition, StepType.Pause, StepType.PlateIn, StepType.PlateOut
        };

        [Fact]
        public void DefaultStepsAreValidAndAMistakeIsNot()
        {
            Session session = TestSession.Create(AllSteps);
            var rules = new ProtocolRules(session);

            foreach (ProtocolStep step in session.Protocol.ProtocolSteps)
            {
                var errors = new List<ValidationError>();
                // Putting the step type and the joined messages into the failure text shows which
                // default step failed and why, since the loop otherwise reports only a bare false.
                Assert.True(rules.ValidateStep(step, errors), step.Type + ": " + string.Join("; ", errors.Select(e => e.Message)));
                // Warnings are tolerated for defaults; only Error severity entries count as a
                // failure here.
                Assert.DoesNotContain(errors, e => e.Severity == Severity.Error);
            }

            // A pause of 25 hours is expected to produce exactly one error, naming PauseTime,
            // which Single checks.
            session.Step<PauseStep>().PauseTime = TimeSpan.FromHours(25);
            var pauseErrors = new List<ValidationError>();
            Assert.False(rules.ValidateStep(session.Step<PauseStep>(), pauseErrors));
            Assert.Equal("PauseTime", pauseErrors.Single().Property);
        }

        [Fact]
        public void ValidationSortsErrorsBeforeWarnings()
        {
            Session session = TestSession.Create(StepType.Shake);
            // The list already holds a warning before validation, so the order check shows that
            // ValidateStep reorders the whole list it is given, not just the entries it adds.
            var errors = new List<ValidationError> { new ValidationError { Severity = Severity.Warning, Message = "earlier warning" } };
            // 601 is expected to yield exactly one error, so the list ends with two entries: the
            // new error first, then the earlier warning.
            session.Step<ShakeStep>().Frequency = 601;

            Assert.False(new ProtocolRules(session).ValidateStep(session.Step<ShakeStep>(), errors));
            Assert.Equal(new[] { Severity.Error, Severity.Warning }, errors.Select(e => e.Severity));
        }

        [Fact]
        public void ShakeForceIsValidWhereTheTableOffersIt()
        {
            Session session = TestSession.Create(StepType.Shake, StepType.KineticLoop);
            var rules = new ProtocolRules(session);
            var shake = session.Step<ShakeStep>();
            shake.Frequency = 1200;

            // At 1200 rpm the table is expected to offer only the low force, giving the tuple
            // (true, false, false).
            rules.GetAvailableShakeForceSelections(1200, out bool low, out bool medium, out bool high);
            Assert.Equal((true, false, false), (low, medium, high));
            // The speed lists per force must agree with the force selections: 1200 is listed for
            // Low and missing for High.
            Assert.Contains(1200, rules.GetAvailableShakeSpeedsRpm((int)ShakingForce.Low));
            Assert.DoesNotContain(1200, rules.GetAvailableShakeSpeedsRpm((int)ShakingForce.High));
            shake.Force = ShakingForce.Low;
            Assert.True(rules.ValidateStep(shake, new List<ValidationError>()));
            shake.Force = ShakingForce.High;
            // The same speed with a force the table does not offer fails validation, so the force
            // and the frequency are checked together.
            Assert.False(rules.ValidateStep(shake, new List<ValidationError>()));

            var loop = session.Step<KineticLoopStep>();
            // With background shaking on, the kinetic loop's frequency and force are expected to
            // pass the same table check as a shake step.
            loop.BackGroundShake = true;
            loop.ShakeFrequency = 1200;
            loop.ShakeForce = ShakingForce.Low;
            Assert.True(rules.ValidateStep(loop, new List<ValidationError>()));
            loop.ShakeForce = ShakingForce.Medium;
            Assert.False(rules.ValidateStep(loop, new List<ValidationError>()));
        }

        [Fact]
        public void ShakeTimesOverTheInstrumentMaximumAreRejected()
        {
            Session session = TestSession.Create(StepType.Shake);
            // One second over the constant is the smallest overshoot that shows the maximum itself
            // is inclusive of nothing beyond it.
            session.Step<ShakeStep>().ShakeDuration = CommonConst.SHAKE_DURATION_MAX + TimeSpan.FromSeconds(1);
            var errors = new List<ValidationError>();

            Assert.False(new ProtocolRules(session).ValidateStep(session.Step<ShakeStep>(), errors));
            Assert.Contains(errors, e => e.Property == "ShakeDuration");
        }

        [Fact]
        public void ProtocolWellIntervalMustMatchOneWellBlockIntervals()
        {
            Session session = TestSession.Create(StepType.Photometric, StepType.WellLoop);
            var rules = new ProtocolRules(session);
            session.Protocol.WellInterval = TimeSpan.FromSeconds(2);
            session.Step<WellLoopStep>().BlockInterval = TimeSpan.FromSeconds(2);
            // A protocol well interval of 2 s matches a well-loop block interval of 2 s, so the
            // root is valid.
            Assert.True(rules.ValidateProtocolRoot(session.Protocol, new List<ValidationError>()));

            session.Step<WellLoopStep>().BlockInterval = TimeSpan.FromSeconds(3);
            var errors = new List<ValidationError>();
            Assert.False(rules.ValidateProtocolRoot(session.Protocol, errors));
            // A mismatch is reported against the protocol's own Id rather than the well-loop
            // step's Id.
            Assert.Equal(session.Protocol.Id, errors.Single().StepId);

            session.Protocol.WellInterval = TimeSpan.FromMilliseconds(50);
            errors.Clear();
            // With 50 ms and a block interval of 3 s still differing, only one error comes back,
            // on WellInterval.
            Assert.False(rules.ValidateProtocolRoot(session.Protocol, errors));
            Assert.Equal("WellInterval", errors.Single().Property);
        }

        [Fact]
        public void TimingLimitsAndChecks()
        {
            Session session = TestSession.Create(StepType.Photometric);
            var rules = new ProtocolRules(session);
            Guid id = session.Step<PhotometricMultiWavelengthMeasurementStep>().Id;

            // A photometric step's sampling time has its own constants as limits and does not
            // allow zero.
            Assert.True(rules.GetSamplingTimeLimits(out TimeSpan min, out TimeSpan max, out bool zeroAllowed, id));
            Assert.Equal((CommonConst.PHOTOMETRIC_MULTIWL_SAMPLING_TIME_MIN, CommonConst.PHOTOMETRIC_MULTIWL_SAMPLING_TIME_MAX, false), (min, max, zeroAllowed));
            Assert.True(rules.GetLagTimeLimits(out min, out max, out zeroAllowed, id));
            // The lag time runs from zero up to the general step maximum.
            Assert.Equal((TimeSpan.Zero, CommonConst.GENERAL_STEP_MAXIMUM_DURATION), (min, max));
            Assert.True(rules.IsSamplingTimeValid(TimeSpan.FromMilliseconds(200), id, new List<ValidationError>()));

            var errors = new List<ValidationError>();
            // 105 ms is not a whole number of centiseconds, while 200 ms is, so this error names
            // the centisecond rule.
            Assert.False(rules.IsSamplingTimeValid(TimeSpan.FromMilliseconds(105), id, errors));
            Assert.Contains(errors, e => e.Message == Domain.Resources.VarioskanFlash_Domain.RulesErrorTimeNotInFullCentiseconds);
            errors.Clear();
            // 1005 ms also breaks the centisecond rule, and the lag-time check reports it as one
            // error on LagTime.
            Assert.False(rules.IsLagTimeValid(TimeSpan.FromMilliseconds(1005), id, errors));
            Assert.Equal("LagTime", errors.Single().Property);
            errors.Clear();
            // 2 s is a whole number of centiseconds, so its rejection comes from a check other
            // than the centisecond one.
            Assert.False(rules.IsSamplingTimeValid(TimeSpan.FromSeconds(2), id, errors));
            Assert.Contains(errors, e => e.Property == "SamplingTime");
        }

        [Fact]
        public void FilterAndWellIntervalsStartAtOneSampleAndOneWell()
        {
            Session session = TestSession.Create(StepType.Photometric);
            var rules = new ProtocolRules(session);
            var step = session.Step<PhotometricMultiWavelengthMeasurementStep>();

            // With the default single wavelength and group size, neither the filter interval nor
            // the well interval applies.
            rules.GetFilterIntervalLimits(out TimeSpan min, out TimeSpan max, out bool zeroAllowed, out bool applicable, step.Id);
            Assert.False(applicable);
            rules.GetWellIntervalLimits(out min, out max, out zeroAllowed, out applicable, step.Id);
            Assert.False(applicable);

            // Adding a second wavelength and a group of eight wells makes both intervals apply.
            step.Wavelengths.Add(new PhotometricWavelength { Wavelength = 450 });
            step.MeasureGroupSize = 8;
            Assert.True(rules.GetFilterIntervalLimits(out min, out max, out zeroAllowed, out applicable, step.Id));
            // The shortest filter interval is one sampling time.
            Assert.Equal((true, step.SamplingTime.Value), (applicable, min));
            Assert.False(rules.IsFilterIntervalValid(min - TimeSpan.FromMilliseconds(10), step.Id, new List<ValidationError>()));
            Assert.True(rules.GetWellIntervalLimits(out TimeSpan wellMin, out max, out zeroAllowed, out applicable, step.Id));
            // The shortest well interval is at least twice the filter minimum, as two wavelengths
            // are read per well.
            Assert.True(applicable && wellMin >= 2 * min);
            Assert.True(rules.IsWellIntervalValid(wellMin, step.Id, new List<ValidationError>()));
            // 10 ms under the minimum, one centisecond, is rejected, so the minimum is the exact
            // boundary.
            Assert.False(rules.IsWellIntervalValid(wellMin - TimeSpan.FromMilliseconds(10), step.Id, new List<ValidationError>()));
        }

        [Fact]
        public void KineticAndGroupIntervalsApplyOnlyWhereTheyExist()
        {
            Session session = TestSession.Create(StepType.Photometric);
            var rules = new ProtocolRules(session);
            var step = session.Step<PhotometricMultiWavelengthMeasurementStep>();

            // A default photometric step has no kinetic interval but does have a group interval.
            rules.GetKineticIntervalLimits(out TimeSpan min, out TimeSpan max, out bool zeroAllowed, out bool applicable, step.Id);
            Assert.False(applicable);
            rules.GetGroupIntervalLimits(out min, out max, out zeroAllowed, out applicable, step.Id);
            Assert.True(applicable);

            // A group of 96 wells with five kinetic rounds switches that around: the group
            // interval no longer applies and the kinetic interval does.
            step.MeasureGroupSize = 96;
            step.KineticCount = 5;
            rules.GetGroupIntervalLimits(out min, out max, out zeroAllowed, out applicable, step.Id);
            Assert.False(applicable);
            Assert.True(rules.GetKineticIntervalLimits(out min, out max, out zeroAllowed, out applicable, step.Id));
            Assert.True(applicable && min > TimeSpan.Zero && min < max);
            Assert.True(rules.IsKineticIntervalValid(min, step.Id, new List<ValidationError>()));
            // As with the well interval, one centisecond below the kinetic minimum is rejected.
            Assert.False(rules.IsKineticIntervalValid(min - TimeSpan.FromMilliseconds(10), step.Id, new List<ValidationError>()));

            // A 1 s step duration is expected to leave no room for five rounds, so computing the
            // limits itself fails and reports one error on KineticInterval.
            step.Duration = TimeSpan.FromSeconds(1);
            var errors = new List<ValidationError>();
            Assert.False(rules.GetKineticIntervalLimits(out min, out max, out zeroAllowed, out applicable, step.Id, errors));
            Assert.Equal("KineticInterval", errors.Single().Property);
        }

        [Fact]
        public void WavelengthLimitsAndChecks()
        {
            Session session = TestSession.Create(StepType.Photometric, StepType.FluorometricMultiWL, StepType.TRFMultiWL);
            var rules = new ProtocolRules(session);
            Guid photometric = session.Step<PhotometricMultiWavelengthMeasurementStep>().Id;
            Guid fluorometric = session.Step<FluorometricMultiWLMeasurementStep>().Id;
            Guid trf = session.Step<TRFMultiWLMeasurementStep>().Id;

            // The fluorometric excitation and emission ranges must be non-empty, each minimum
            // below its maximum.
            rules.GetWaveLengthLimits(fluorometric, out int exMin, out int exMax, out int emMin, out int emMax, out int stepMin, out int stepMax);
            Assert.True(exMin < exMax && emMin < emMax);
            Assert.True(rules.AreFluorometricMultiWLWavelengthsValid(fluorometric, 485, 535, new List<ValidationError>()));
            var errors = new List<ValidationError>();
            // An emission of 450 below an excitation of 485 gives the message that emission must
            // be longer than excitation.
            rules.AreFluorometricMultiWLWavelengthsValid(fluorometric, 485, 450, errors);
            Assert.Contains(errors, e => e.Message == Domain.Resources.VarioskanFlash_Domain.EmissionWlShouldBeLongerThanExcitation);
            Assert.False(rules.IsPhotometricMultiWLWavelengthValid(photometric, 100, new List<ValidationError>()));
            Assert.True(rules.AreTRFMultiWLWavelengthsValid(trf, 340, 615, new List<ValidationError>()));

            rules.GetDelayIntegrationLimits(trf, out int delayMin, out int delayMax, out int integrationMin, out int integrationMax);
            // The TRF step's delay and integration limits are expected to be exactly these four
            // values.
            Assert.Equal((0, 1400, 10, 2200), (delayMin, delayMax, integrationMin, integrationMax));
            Assert.True(rules.AreDelayAndIntegrationValid(trf, 1400, 1000, new List<ValidationError>()));
            errors.Clear();
            // At a delay of 1400, an integration of 1000 passes but 1001 fails with one error,
            // though both are inside the integration range alone, so the pair is checked together.
            Assert.False(rules.AreDelayAndIntegrationValid(trf, 1400, 1001, errors));
            Assert.Single(errors);

            // Passing the Id of a step of the wrong kind throws ArgumentException instead of
            // adding a validation error.
            Assert.Throws<ArgumentException>(() => rules.AreDelayAndIntegrationValid(fluorometric, 0, 10, new List<ValidationError>()));
            Assert.Throws<ArgumentException>(() => rules.IsPhotometricMultiWLWavelengthValid(trf, 340, new List<ValidationError>()));
        }

        [Fact]
        public void EditorOptionsFollowThePlateAndTheInstrument()
        {
            Session session = TestSession.Create(StepType.FluorometricMultiWL, StepType.LuminometricWithFilters);
            // The filter at position 3 is added before the one at position 1, so the later check
            // shows that added order does not decide the choice.
            session.Instrument.Filters.Add(new Filter { Module = InstrumentModuleType.Emission, Container = FilterContainerType.FilterWheel, Position = 3, Wavelength = 620, Bandwidth = 10 });
            session.Instrument.Filters.Add(new Filter { Module = InstrumentModuleType.Emission, Container = FilterContainerType.FilterWheel, Position = 1, Wavelength = 535, Bandwidth = 25 });
            var rules = new ProtocolRules(session);
            var fluorometric = session.Step<FluorometricMultiWLMeasurementStep>();

            Assert.Contains(StepType.Shake, rules.GetAvailableStepTypes());
            Assert.True(rules.IsOpticsSelectable());
            Assert.True(rules.IsTRFBottomReadingSelectionVisible);
            // The fluorometric step reads from the top by default, so no bottom-optics measurement
            // exists yet.
            Assert.False(rules.IsBottomOpticsMeasurementsInCurrentProtocol());
            Assert.False(rules.GetMultiPointControlVisibility(fluorometric.Id));
            fluorometric.Reading = ReadingType.Bottom;
            Assert.True(rules.IsBottomOpticsMeasurementsInCurrentProtocol());
            // Switching to bottom reading makes the multipoint control visible for that step.
            Assert.True(rules.GetMultiPointControlVisibility(fluorometric.Id));
            Assert.False(rules.GetFluoroSpotEquivalentMeasurementControlVisibility(fluorometric.Id));
            session.PlateLayout.DefaultPlateTemplate.IsFluoroSpotEquivalentMeasurementEnabled = true;
            // The plate template's FluoroSpot flag alone is not enough while the step reads from
            // the bottom.
            Assert.False(rules.GetFluoroSpotEquivalentMeasurementControlVisibility(fluorometric.Id));
            fluorometric.Reading = ReadingType.OnTop;
            // With the flag set and top reading, the FluoroSpot control shows.
            Assert.True(rules.GetFluoroSpotEquivalentMeasurementControlVisibility(fluorometric.Id));
            rules.GetMeasureGroupSizeLimits(out int min, out int max);
            Assert.Equal((1, 96), (min, max));
            rules.GetWellCountLimits(out min, out max);
            Assert.Equal((1, 96), (min, max));
            rules.GetKineticLoopLimits(out min, out max);
            Assert.Equal((2, 1000), (min, max));
            // Only row-wise movement from left to right is offered for this plate.
            Assert.Equal(new[] { (int)MovementType.ROWS_LEFT_TO_RIGHT }, rules.GetValidMovements());

            var luminometric = session.Step<LuminometricMeasurementStep>();
            rules.InitializeStep(luminometric);
            // InitializeStep gives the luminometric step one filter, the one at position 1 with
            // 535 nm, not the first filter added.
            Assert.Equal((1, 535), (luminometric.Filters.Single().FilterPosition, luminometric.Filters.Single().Wavelength));

            session.PlateLayout.DefaultPlateTemplate.WellCount = 1536;
            // Setting the template to 1536 wells turns off optics selection; because the plate,
            // the adapter and the default share this template, the change reaches them all.
            Assert.False(rules.IsOpticsSelectable());
        }

        [Fact]
        public void PlateTemplatesFilterTheStepTypes()
        {
            Session session = TestSession.Create(StepType.Dispense, StepType.TRFMultiWL);
            var rules = new ProtocolRules(session);
            Assert.Contains(StepType.Dispense, rules.GetAvailableStepTypes());

            // The only plate loses dispensing support, which removes Dispense from the offered
            // step types.
            session.PlateLayout.Plates[0].PlateTemplate.SupportsDispensing = false;
            Assert.DoesNotContain(StepType.Dispense, rules.GetAvailableStepTypes());
            Assert.Contains(StepType.TRFMultiWL, rules.GetAvailableStepTypes());
            var errors = new List<ValidationError>();
            Assert.False(rules.ValidateStep(session.Step<DispenseStep>(), errors));
            // An existing dispense step then fails validation, and its first error has the Unknown
            // category.
            Assert.Equal(ValidationErrorCategory.Unknown, errors[0].Category);

            // Adding a second plate of the reduced-fill type removes TRF from the offered types
            // while photometric stays, so every plate's template counts.
            session.PlateLayout.Plates.Add(new Plate { PlateTemplate = new PlateTemplate { Type = PlateTemplateType.ReducedFillVolume, WellCount = 96 } });
            Assert.DoesNotContain(StepType.TRFMultiWL, rules.GetAvailableStepTypes());
            Assert.Contains(StepType.Photometric, rules.GetAvailableStepTypes());
        }

        [Fact]
        public void DispenseVolumeIsLimitedByTheDispenserAndTheWell()
        {
            Session session = TestSession.Create(StepType.Dispense, StepType.Dispense);
            var rules = new ProtocolRules(session);
            DispenseStep first = session.Protocol.ProtocolSteps.OfType<DispenseStep>().First();
            // The first dispense fills 200 of the well's 240 dispensable units.
            first.Volume = 200;

            Assert.Equal(240u, rules.GetMaximumDispenseVolumeFromWell());
            Assert.True(rules.GetAbsoluteDispenseVolumeLimits(2, out uint min, out uint max));
            // Dispenser 2 on its own allows 5 to 25000.
            Assert.Equal((5u, 25000u), (min, max));
            Assert.True(rules.GetDispenseVolumeLimits(1, out min, out max));
            // Dispenser 1 limited by the well gives 2 to 240 with no step given.
            Assert.Equal((2u, 240u), (min, max));
            Assert.True(rules.GetDispenseVolumeLimits(1, out min, out max, session.Protocol.ProtocolSteps[1].Id));
            // For the second dispense step the maximum is 240 − 200 = 40, what the first dispense
            // leaves in the well.
            Assert.Equal((2u, 40u), (min, max));

            Assert.False(rules.GetAbsoluteDispenseVolumeLimits(9, out min, out max));
            // An unknown dispenser number returns false and the fallback range 0 to int.MaxValue.
            Assert.Equal((0u, (uint)int.MaxValue), (min, max));
            Assert.False(rules.ValidateStep(first, new List<ValidationError>()));
        }

        [Fact]
        public void DispenseTipPositionAndIterations()
        {
            Session session = TestSession.Create(StepType.KineticLoop, StepType.Dispense, StepType.Photometric);
            var rules = new ProtocolRules(session);
            var dispense = session.Step<DispenseStep>();

            // Dispenser 1 is expected at tip position 1 and not at 2, and any step other than a
            // dispense throws.
            Assert.True(rules.IsValidTipPosition(1, dispense));
            Assert.False(rules.IsValidTipPosition(2, dispense));
            Assert.Throws<ArgumentException>(() => rules.IsValidTipPosition(1, session.Step<KineticLoopStep>()));
            // Outside a kinetic loop a dispense step cannot have a measurement iteration.
            Assert.False(rules.CanDispenseStepHaveMeasurementIteration(dispense.Id));

            dispense.Nest(session.Step<KineticLoopStep>());
            Assert.True(rules.CanDispenseStepHaveMeasurementIteration(dispense.Id));
            // Inside the loop it can, but not when the extra flag is set while no measurement
            // shares the loop.
            Assert.False(rules.CanDispenseStepHaveMeasurementIteration(dispense.Id, true));
            session.Step<PhotometricMultiWavelengthMeasurementStep>().Nest(session.Step<KineticLoopStep>());
            Assert.True(rules.GetDispenseStepMeasurementIterationLimits(dispense.Id, out uint min, out uint max, true));
            // Once the photometric step is nested as well, the limits with the flag set are 1 to
            // 10.
            Assert.Equal((1u, 10u), (min, max));

            // 11 is one above that maximum, so validation reports MeasurementIteration.
            dispense.MeasurementIteration = 11;
            var errors = new List<ValidationError>();
            Assert.False(rules.ValidateStep(dispense, errors));
            Assert.Contains(errors, e => e.Property == "MeasurementIteration");
        }
    }
}
