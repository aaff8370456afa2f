/*
 * Builds sessions for the tests: a standard 96-well template shared by the plate adapter, the
 * default template and the single plate, an instrument with two dispensers and photometric,
 * fluorometric, luminometric, bottom and time-resolved methods, and a protocol made of the
 * requested steps. Step returns the first step of a given type, and Nest puts one step under
 * another. Tests change the returned session freely, and because the template object is shared, a
 * change made through one path appears through the others.
 */
using System.Linq;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.VarioskanFlash.Domain;

namespace Brimerel.MIP.Reader.VarioskanFlash.Tests
{
    /// <summary>
    /// A session as the host builds it: a 96-well plate on an adapter that fits it, and a protocol of the given steps.
    /// </summary>
    public static class TestSession
    {
        public static Session Create(params StepType[] stepTypes)
        {
            // One instance serves adapter, default template and plate, so tests that edit it
            // through any of these see the change everywhere.
            var template = new PlateTemplate
            {
                Type = PlateTemplateType.Standard, WellCount = 96, WellVolume = 300, WellDiameterPointCount = 5,
                PhysicalSizeZ = 14.4m, WellDepth = 10.9m, WellBottomDiameter = 6.4m, SupportsDispensing = true
            };
            var session = new Session
            {
                Instrument = new Instrument
                {
                    Name = "Reader", SerialNumber = "SN-7", LuminoModuleCalibrated = true,
                    MeasurementMethods = MeasurementMethods.Photometry | MeasurementMethods.Fluorometry | MeasurementMethods.Luminometry | MeasurementMethods.Bottom,
                    MeasurementTechnologyTypes = MeasurementTechnologyTypes.TimeResolved,
                    Dispensers =
                    {
                        new DispenserParameters { Dispenser = 1, SyringeSize = 1000, TipPosition = DispenserTipPosition.Left1 },
                        new DispenserParameters { Dispenser = 2, SyringeSize = 5000, TipPosition = DispenserTipPosition.Central }
                    },
                    PlateAdapter = new PlateAdapter { SupportsDispensing = true, TrayZHeight = 12m, PlateTemplates = new[] { template } }
                },
                PlateLayout = new PlateLayout { DefaultPlateTemplate = template, Plates = { new Plate { PlateTemplate = template } } },
                Protocol = new Protocol()
            };
            var creator = new DomainStepCreator();
            // Each step is made by the domain creator with no well locations and its type name as
            // its name, in the order the types were given.
            session.Protocol.ProtocolSteps.AddRange(stepTypes.Select(t => creator.CreateProtocolStep(t, new WellLocation[0], t.ToString())));
            return session;
        }

        public static T Step<T>(this Session session)
            where T : ProtocolStep
        {
            // First throws InvalidOperationException when no step of that type exists; with
            // duplicates, as in the dispense tests, the earliest one is returned.
            return session.Protocol.ProtocolSteps.OfType<T>().First();
        }

        /// <summary>
        /// Puts the child inside the parent step, a loop or an area.
        /// </summary>
        public static void Nest(this ProtocolStep child, ProtocolStep parent)
        {
            // Only the Parent link is set; the child keeps its place in the protocol's step list.
            child.Parent = parent;
        }
    }
}
