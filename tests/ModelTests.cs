/*
 * Exercises the reader's model: the step creator's defaults for each step type, the multipoint
 * point count and spacing that VarioResultRules derives from a session's plate and adapter, its
 * fallbacks and failures, the fluoro-spot-equivalent grid, and the reset of the layout data. Each
 * session comes from TestSession.Create, which receives the step types the test later reads back
 * from the protocol in the same order. The tests then change steps, the template or the adapter in
 * place and query the rules again.
 */
using System;
using Brimerel.MIP.Platform.Common;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Reader.VarioskanFlash.Domain;
using Xunit;

namespace Brimerel.MIP.Reader.VarioskanFlash.Tests
{
    public class ModelTests
    {
        [Fact]
        public void CreatesEachStepWithItsDefaults()
        {
            // The namespace is qualified because the host's Brimerel.MIP.Reader.Domain is imported
            // above; from this namespace, Domain resolves to
            // Brimerel.MIP.Reader.VarioskanFlash.Domain, so this is the reader's creator.
            var creator = new Domain.DomainStepCreator();
            var none = new WellLocation[0];

            var shake = Assert.IsType<ShakeStep>(creator.CreateProtocolStep(StepType.Shake, none, "shake"));
            Assert.Equal((600, ShakingForce.Medium, "shake"), (shake.Frequency.Value, shake.Force.Value, shake.Name));
            Assert.NotEqual(Guid.Empty, shake.Id);
            // The kinetic loop's default of 10 rounds matters to the cumulative dispense rule,
            // which multiplies the volume of a dispense inside such a loop by its LoopCount.
            Assert.Equal(10, Assert.IsType<KineticLoopStep>(creator.CreateProtocolStep(StepType.KineticLoop, none)).LoopCount);
            Assert.Equal(1, Assert.IsType<WellLoopStep>(creator.CreateProtocolStep(StepType.WellLoop, none)).WellCount);
            // The fourth argument, 8, is expected to end up as the step's MeasureGroupSize.
            var fluorometric = Assert.IsType<FluorometricMultiWLMeasurementStep>(creator.CreateProtocolStep(StepType.FluorometricMultiWL, none, null, 8));
            Assert.Equal((485, 520, 8), (fluorometric.Wavelengths[0].ExcitationWavelength, fluorometric.Wavelengths[0].EmissionWavelength, fluorometric.MeasureGroupSize.Value));
            Assert.Equal(WavelengthType.EXCITATION, Assert.IsType<FluorometricSpectrumMeasurementStep>(creator.CreateProtocolStep(StepType.FluorometricSpectrum, none)).FixedWavelengthType);
            Assert.True(Assert.IsType<LuminometricMeasurementStep>(creator.CreateProtocolStep(StepType.LuminometricWithFilters, none)).Normal);
            Assert.Equal(670, Assert.IsType<LuminometricSpectrumMeasurementStep>(creator.CreateProtocolStep(StepType.LuminometricSpectrum, none)).EndWavelength);
            Assert.Equal(260, Assert.IsType<PhotometricMultiWavelengthMeasurementStep>(creator.CreateProtocolStep(StepType.Photometric, none)).Wavelengths[0].Wavelength);
            Assert.Equal(800, Assert.IsType<PhotometricSpectrumMeasurementStep>(creator.CreateProtocolStep(StepType.PhotometricSpectrum, none)).EndWavelength);
            Assert.Equal(1000, Assert.IsType<TRFMultiWLMeasurementStep>(creator.CreateProtocolStep(StepType.TRFMultiWL, none)).Wavelengths[0].Integration);
            var trfSpectrum = Assert.IsType<TRFSpectrumMeasurementStep>(creator.CreateProtocolStep(StepType.TRFSpectrum, none));
            Assert.Equal((200, 1, 1), (trfSpectrum.Delay.Value, trfSpectrum.WellPoints.Count, trfSpectrum.WellPointsXDimension));
            var dispense = Assert.IsType<DispenseStep>(creator.CreateProtocolStep(StepType.Dispense, none));
            Assert.Equal((1, 50, DispenserTipPosition.Left1), (dispense.Dispenser, dispense.Volume, dispense.Position));

            // Pause is one of the types the host's base creator builds, and the name passed in is
            // expected on the step, as with the other types.
            Assert.Equal("pause", Assert.IsType<PauseStep>(creator.CreateProtocolStep(StepType.Pause, none, "pause")).Name);
        }

        [Fact]
        public void MultipointDistanceComesFromThePlateAndTheAdapter()
        {
            Session session = TestSession.Create(StepType.FluorometricMultiWL);
            var step = (MeasurementStep)session.Protocol.ProtocolSteps[0];
            step.IsMultipoint = true;
            Plate plate = session.PlateLayout.Plates[0];
            var rules = new VarioResultRules(session);

            Assert.True(rules.GetPointCountAndDistance(plate.Id, step.Id, out uint count, out uint distance));
            // The expected spacing is computed with the shown calculator from the figures the
            // rules should read. In millimetre terms, the bottom lies 14.4 + 12 - 10.9 = 15.5 from
            // the optics, inside 14.4 to 29.2, so the span shrinks by 6.4 x 1.1 / 29.6 (about
            // 0.24) to about 6.16, and each of the 4 gaps is about 1.54.
            uint expected = MultipointDistanceCalculator.GetPointDistance(5, 12m.ConvertMmToInstrumentUnits(), 14.4m.ConvertMmToInstrumentUnits(),
                10.9m.ConvertMmToInstrumentUnits(), 6.4m.ConvertMmToInstrumentUnits(), 14.4m.ConvertMmToInstrumentUnits(), 29.2m.ConvertMmToInstrumentUnits());
            Assert.Equal((5u, expected), (count, distance));

            session.Instrument.PlateAdapter.TrayZHeight = 20m;
            // A tray height of 20 moves the bottom to 14.4 + 20 - 10.9 = 23.5 in the same formula,
            // which cuts the span by 6.4 x 9.1 / 29.6 (about 1.97) to about 4.43, so each gap
            // falls to about 1.11.
            rules.GetPointCountAndDistance(plate.Id, step.Id, out count, out uint fartherDistance);
            Assert.True(fartherDistance < distance);
        }

        [Fact]
        public void MultipointFallsBackToOnePointOrThrows()
        {
            Session session = TestSession.Create(StepType.FluorometricMultiWL, StepType.Photometric);
            var fluorometric = (MeasurementStep)session.Protocol.ProtocolSteps[0];
            var photometric = (MeasurementStep)session.Protocol.ProtocolSteps[1];
            Guid plateId = session.PlateLayout.Plates[0].Id;
            var rules = new VarioResultRules(session);

            Assert.False(rules.GetPointCountAndDistance(plateId, Guid.NewGuid(), out uint count, out uint distance));
            // An unknown step id gives false, with a count and distance of 1 as the single-point
            // fallback.
            Assert.Equal((1u, 1u), (count, distance));
            fluorometric.IsMultipoint = true;
            session.PlateLayout.DefaultPlateTemplate.WellDiameterPointCount = 2;
            // A count of two points across the diameter is expected to fall back in the same way.
            Assert.False(rules.GetPointCountAndDistance(plateId, fluorometric.Id, out count, out distance));
            Assert.Equal((1u, 1u), (count, distance));

            session.PlateLayout.DefaultPlateTemplate.WellDiameterPointCount = 5;
            session.Instrument.PlateAdapter = null;
            // Without a plate adapter, a plain Exception is expected; setting the
            // fluoro-spot-equivalent flag on the photometric step is expected to throw as well.
            Assert.Throws<Exception>(() => rules.GetPointCountAndDistance(plateId, fluorometric.Id, out count, out distance));
            photometric.IsFluoroSpotEquivalentMeasurement = true;
            Assert.Throws<Exception>(() => rules.GetPointCountAndDistance(plateId, photometric.Id, out count, out distance));
        }

        [Fact]
        public void FluoroSpotEquivalentPointsShareTheBottomDiameter()
        {
            Session session = TestSession.Create(StepType.FluorometricSpectrum);
            var step = (MeasurementStep)session.Protocol.ProtocolSteps[0];
            step.IsFluoroSpotEquivalentMeasurement = true;
            var rules = new VarioResultRules(session);

            Assert.True(rules.GetPointCountAndDistance(session.PlateLayout.Plates[0].Id, step.Id, out uint count, out uint distance));
            // The expected distance follows CalculatePointDistanceFluorospotEquivalentMeasurement:
            // a bottom diameter of 6400 over 5 points gives 1280 for each point.
            Assert.Equal((5u, 6400u / 5), (count, distance));
            Assert.True(rules.GetWellGridPoint(count, distance, 2, 1, out uint x, out uint y));
            // Point (2, 1) gives 2 x 1280 = 2560 and 1280, the non-inverted form of
            // TransformCoordinates; with invertY, y would be (5 - 1 - 1) x 1280 = 3840.
            Assert.Equal((2 * distance, distance), (x, y));
        }

        [Fact]
        public void AReusedLayoutDataStartsWithNoDispenseOffset()
        {
            // The offset starts nonzero so the test can show that initializing for a new layout
            // clears it.
            var data = new VarioPlateLayoutData { DispenseOffset = 40 };

            Assert.True(data.InitializeLayoutData(TestSession.Create().PlateLayout));
            Assert.Equal(0u, data.DispenseOffset);
        }
    }
}
