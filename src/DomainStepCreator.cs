/*
 * Builds new protocol steps with this instrument's default settings, choosing the concrete step
 * class from the requested step type. Each branch gives the step a fresh Guid and the caller's
 * name, and the measurement branches also copy the measurement group size and start with a kinetic
 * count of 1. Step types not handled here go to the inherited factory, the only place where the
 * default area selection is used. After the switch, any result that is a MeasurementStep,
 * whichever branch built it, is set to single-point measurement before it is returned. The base
 * class is written with its namespace because its name is the same as this class.
 */
using System;
using System.Collections.Generic;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
    /// <summary>
    /// Step creator
    /// </summary>
    public class DomainStepCreator : Reader.Domain.DomainStepCreator
    {
        /// <summary>
        /// Creates a new instrument specific domain step.
        /// </summary>
        /// <param name="protocolStepType">The domain step type.</param>
        /// <param name="defaultAreaSelection">The default area selection.</param>
        /// <param name="name">The name of the step.</param>
        /// <param name="measureGroupSize">The size of the measurement group the step is part of</param>
        /// <returns>ProtocolStep created based on the predefined types in the <see cref="StepType"/> externsion</returns>
        public override ProtocolStep CreateProtocolStep(StepType protocolStepType, IEnumerable<WellLocation> defaultAreaSelection, string name = null, int measureGroupSize = 1)
        {
            // Every case assigns this, so its null start only matters if the base factory itself
            // returns null.
            ProtocolStep newStep = null;

            switch (protocolStepType)
            {
                // Shake settings use the same frequency, on-time and off-time constants and the
                // same Medium force as the shake fields of a new kinetic loop, so both kinds of
                // step start alike.
                case StepType.Shake:
                    newStep = new ShakeStep
                    {
                        Id = Guid.NewGuid(),
                        Name = name,
                        ShakeDuration = CommonConst.SHAKE_DURATION_DEFAULT,
                        ShakeType = ShakeType.CONTINUES,
                        ShakeEnd = ShakeEndType.ALWAYS_STOP_AFTER_END_LOOP,
                        OnTime = CommonConst.SHAKE_ON_TIME_DEFAULT,
                        OffTime = CommonConst.SHAKE_OFF_TIME_DEFAULT,
                        Frequency = CommonConst.DEFAULT_SHAKING_FREQUENCY_RPM,
                        Force = ShakingForce.Medium
                    };
                    break;
                // Loop count, interval and total duration come from separate constants; nothing
                // here derives one from another or checks that they agree.
                case StepType.KineticLoop:
                    newStep = new KineticLoopStep
                    {
                        Id = Guid.NewGuid(),
                        Name = name,
                        LoopCount = CommonConst.DEFAULT_KINETIC_LOOP_COUNT,
                        IterationInterval = CommonConst.DEFAULT_KINETIC_INTERVAL,
                        TotalDuration = CommonConst.GENERAL_STEP_DEFAULT_DURATION,
                        ShakeFrequency = CommonConst.DEFAULT_SHAKING_FREQUENCY_RPM,
                        ShakeForce = ShakingForce.Medium,
                        ShakeOnTime = CommonConst.SHAKE_ON_TIME_DEFAULT,
                        ShakeOffTime = CommonConst.SHAKE_OFF_TIME_DEFAULT
                    };
                    break;
                // A new well loop covers a single well.
                case StepType.WellLoop:
                    newStep = new WellLoopStep
                    {
                        Id = Guid.NewGuid(),
                        Name = name,
                        WellCount = 1
                    };
                    break;
                // A multi-wavelength fluorometric step starts with narrow excitation bandwidth,
                // top reading and one excitation/emission pair. The pair is added after
                // construction, so the step's Wavelengths collection must already be non-null at
                // that point.
                case StepType.FluorometricMultiWL:
                    newStep = new FluorometricMultiWLMeasurementStep
                    {
                        Id = Guid.NewGuid(),
                        Name = name,
                        MeasureGroupSize = measureGroupSize,
                        KineticCount = 1,
                        SamplingTime = CommonConst.FLUOROMETRIC_MULTIWL_SAMPLING_TIME_DEFAULT,
                        Reading = ReadingType.OnTop,
                        ExcitationBandwidth = BandwidthSelection.NARROW,
                        DynamicRange = DynamicRangeType.REGULAR
                    };

                    ((FluorometricMultiWLMeasurementStep)newStep).Wavelengths.Add(new FluorometricWavelengthPair { Id = Guid.NewGuid(), ExcitationWavelength = CommonConst.FLUOROMETRIC_MULTIWL_EXCITATION_DEFAULT_NM_UI, EmissionWavelength = CommonConst.FLUOROMETRIC_MULTIWL_EMISSION_DEFAULT_NM_UI });
                    break;
                // The spectrum variant fixes the excitation side at FixedWavelength and sets a
                // start, end and step-size range. Unlike the multi-wavelength steps, it uses WIDE
                // excitation bandwidth and adds no wavelength list.
                case StepType.FluorometricSpectrum:
                    newStep = new FluorometricSpectrumMeasurementStep
                    {
                        Id = Guid.NewGuid(),
                        Name = name,
                        MeasureGroupSize = measureGroupSize,
                        KineticCount = 1,
                        SamplingTime = CommonConst.FLUOROMETRIC_SPECTRUM_SAMPLING_TIME_DEFAULT,
                        FixedWavelengthType = WavelengthType.EXCITATION,
                        FixedWavelength = CommonConst.FLUOROMETRIC_SPECTRUM_DEFAULT_FIXED_WAVELENGTH_NM,
                        StartWavelength = CommonConst.FLUOROMETRIC_SPECTRUM_WAVELENGTH_DEFAULT_START_MIN_NM,
                        EndWavelength = CommonConst.FLUOROMETRIC_SPECTRUM_WAVELENGTH_DEFAULT_END_MIN_NM,
                        StepSize = CommonConst.FLUOROMETRIC_SPECTRUM_WAVELENGTH_STEP_DEFAULT_NM,
                        ExcitationBandwidth = BandwidthSelection.WIDE,
                        DynamicRange = DynamicRangeType.REGULAR,
                        Reading = ReadingType.OnTop
                    };

                    break;
                // Filter luminometry sets only Normal and a sampling time; unlike the fluorometric
                // and TRF steps it sets no reading side, bandwidth or dynamic range.
                case StepType.LuminometricWithFilters:
                    newStep = new LuminometricMeasurementStep
                    {
                        Id = Guid.NewGuid(),
                        Name = name,
                        MeasureGroupSize = measureGroupSize,
                        KineticCount = 1,
                        Normal = true,
                        SamplingTime = CommonConst.LUMINOMETRIC_NORMAL_SAMPLING_TIME_DEFAULT
                    };
                    break;
                // Luminometric spectrum gets an emission start, end and step size but no fixed
                // wavelength.
                case StepType.LuminometricSpectrum:
                    newStep = new LuminometricSpectrumMeasurementStep
                    {
                        Id = Guid.NewGuid(),
                        Name = name,
                        MeasureGroupSize = measureGroupSize,
                        KineticCount = 1,
                        StartWavelength = CommonConst.LUMINOMETRIC_SPECTRUM_EMISSION_START_DEFAULT_NM,
                        EndWavelength = CommonConst.LUMINOMETRIC_SPECTRUM_EMISSION_END_DEFAULT_NM,
                        StepSize = CommonConst.LUMINOMETRIC_SPECTRUM_EMISSION_STEP_DEFAULT_NM,
                        SamplingTime = CommonConst.LUMINOMETRIC_SPECTRUM_SAMPLING_TIME_DEFAULT
                    };
                    break;
                // Photometric starts with one wavelength taken from the excitation default, added
                // after construction like the fluorometric pair.
                case StepType.Photometric:
                    newStep = new PhotometricMultiWavelengthMeasurementStep
                    {
                        Id = Guid.NewGuid(),
                        Name = name,
                        MeasureGroupSize = measureGroupSize,
                        KineticCount = 1,
                        SamplingTime = CommonConst.PHOTOMETRIC_MULTIWL_SAMPLING_TIME_DEFAULT
                    };

                    ((PhotometricMultiWavelengthMeasurementStep)newStep).Wavelengths.Add(new PhotometricWavelength { Id = Guid.NewGuid(), Wavelength = CommonConst.PHOTOMETRIC_MULTIWL_EXCITATION_DEFAULT_NM_UI });
                    break;
                // Photometric spectrum defines its range on the excitation side.
                case StepType.PhotometricSpectrum:
                    newStep = new PhotometricSpectrumMeasurementStep
                    {
                        Id = Guid.NewGuid(),
                        Name = name,
                        MeasureGroupSize = measureGroupSize,
                        KineticCount = 1,
                        StartWavelength = CommonConst.PHOTOMETRIC_SPECTRUM_EXCITATION_START_DEFAULT_NM,
                        EndWavelength = CommonConst.PHOTOMETRIC_SPECTRUM_EXCITATION_END_DEFAULT_NM,
                        StepSize = CommonConst.PHOTOMETRIC_SPECTRUM_EXCITATION_STEP_DEFAULT_NM,
                        SamplingTime = CommonConst.PHOTOMETRIC_SPECTRUM_SAMPLING_TIME_DEFAULT
                    };
                    break;

                // Each TRF pair carries its own delay and integration times in microseconds beside
                // its two wavelengths, so a default pair needs all four values.
                case StepType.TRFMultiWL:
                    newStep = new TRFMultiWLMeasurementStep
                    {
                        Id = Guid.NewGuid(),
                        Name = name,
                        MeasureGroupSize = measureGroupSize,
                        KineticCount = 1,
                        SamplingTime = CommonConst.TRF_MULTIWL_SAMPLING_TIME_DEFAULT,
                        Reading = ReadingType.OnTop,
                        DynamicRange = DynamicRangeType.REGULAR,
                        ExcitationBandwidth = BandwidthSelection.NARROW,
                    };

                    ((TRFMultiWLMeasurementStep)newStep).Wavelengths.Add(new TRFWavelengthPair { Id = Guid.NewGuid(), ExcitationWavelength = CommonConst.TRF_MULTIWL_EXCITATION_DEFAULT_NM, EmissionWavelength = CommonConst.TRF_MULTIWL_EMISSION_DEFAULT_NM, Delay = CommonConst.TRF_MULTIWL_DELAY_TIME_DEFAULT_MICROSECONDS, Integration = CommonConst.TRF_MULTIWL_INTEGRATION_TIME_DEFAULT_MICROSECONDS });
                    break;
                // TRF spectrum keeps delay and integration on the step itself and adds no pair
                // list.
                case StepType.TRFSpectrum:
                    newStep = new TRFSpectrumMeasurementStep
                    {
                        Id = Guid.NewGuid(),
                        Name = name,
                        MeasureGroupSize = measureGroupSize,
                        KineticCount = 1,
                        SamplingTime = CommonConst.TRF_SPECTRUM_SAMPLING_TIME_DEFAULT,
                        Reading = ReadingType.OnTop,
                        FixedWavelengthType = WavelengthType.EXCITATION,
                        FixedWavelength = CommonConst.TRF_SPECTRUM_DEFAULT_FIXED_WAVELENGTH_NM,
                        StartWavelength = CommonConst.TRF_SPECTRUM_WAVELENGTH_DEFAULT_START_NM,
                        EndWavelength = CommonConst.TRF_SPECTRUM_WAVELENGTH_DEFAULT_END_NM,
                        StepSize = CommonConst.TRF_SPECTRUM_WAVELENGTH_STEP_DEFAULT_NM,
                        Delay = CommonConst.TRF_SPECTRUM_DELAY_TIME_DEFAULT_MICROSECONDS,
                        Integration = CommonConst.TRF_SPECTRUM_INTEGRATION_TIME_DEFAULT_MICROSECONDS,
                        DynamicRange = DynamicRangeType.REGULAR,
                        ExcitationBandwidth = BandwidthSelection.NARROW,
                    };
                    break;
                // Dispense defaults are literals rather than constants. Dispenser 1 uses tip
                // Left1, which InstrumentCapability.GetAvailableDispenserPositions offers for any
                // dispenser except 2. The volume of 50 lies inside both ranges from
                // GetDispensingVolumeRangeFromSyringeSize (2 to 5000 and 5 to 25000). Medium speed
                // has an entry in DispensingSpeedCalculator for each supported syringe and tip.
                case StepType.Dispense:
                    newStep = new DispenseStep
                    {
                        Id = Guid.NewGuid(),
                        Name = name,
                        Dispenser = 1,
                        Volume = 50,
                        PrimeTip = false,
                        MeasurementIteration = 1,
                        Position = DispenserTipPosition.Left1,
                        SelectedSpeed = DispensingSpeedSelection.Medium
                    };
                    break;
                // Any other step type goes to the base factory with all four arguments unchanged.
                default:
                    newStep = base.CreateProtocolStep(protocolStepType, defaultAreaSelection, name, measureGroupSize);
                    break;
            }

            // The as cast yields null for a step that is not a measurement step and for a null
            // result, so those are returned unchanged.
            var measureStep = newStep as MeasurementStep;
            if (measureStep != null)
            {
                // This runs last so it reaches steps built by the base factory as well as those
                // built above, including the ones whose KineticCount was set to 1 here.
                measureStep.SetSinglePointMeasurement();
            }

            return newStep;
        }
    }
}
