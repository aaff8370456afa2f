// Stand-in for the host platform (Brimerel.MIP.Reader.Domain), which can't be had: the bases a reader's rules build on, and their calculators.
using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Reader.Domain
{
    /// <summary>
    /// The host's step creator: the plain steps every reader shares.
    /// </summary>
    public class DomainStepCreator
    {
        public virtual ProtocolStep CreateProtocolStep(StepType protocolStepType, IEnumerable<WellLocation> defaultAreaSelection, string name = null, int measureGroupSize = 1)
        {
            ProtocolStep step;
            switch (protocolStepType)
            {
                case StepType.Pause:
                    step = new PauseStep();
                    break;
                case StepType.PlateIn:
                    step = new PlateInStep();
                    break;
                case StepType.PlateOut:
                    step = new PlateOutStep();
                    break;
                case StepType.AreaDefinition:
                    step = new AreaDefinitionStep { WellLocations = new List<WellLocation>(defaultAreaSelection ?? new WellLocation[0]) };
                    break;
                default:
                    throw new NotSupportedException("No step creator for " + protocolStepType);
            }
            step.Id = Guid.NewGuid();
            step.Name = name;
            return step;
        }
    }

    /// <summary>
    /// The host's data of a plate layout.
    /// </summary>
    public class PlateLayoutData
    {
        public PlateLayout PlateLayout { get; private set; }

        public virtual bool InitializeLayoutData(PlateLayout plateLayout)
        {
            PlateLayout = plateLayout;
            return plateLayout != null;
        }
    }

    /// <summary>
    /// Base of a reader's rules for measurement results.
    /// </summary>
    public abstract class ReaderResultRules
    {
        protected ReaderResultRules(Session session)
        {
            CurrentSession = session;
        }

        public Session CurrentSession { get; }

        public abstract bool GetPointCountAndDistance(Guid plateId, Guid stepId, out uint wellDiameterPointCount, out uint pointDistance);

        public abstract bool GetWellGridPoint(uint wellDiameterPointCount, uint pointDistance, int x, int y, out uint wpX, out uint wpY);
    }

    /// <summary>
    /// Spacing of the points of a multipoint measurement, in instrument units.
    /// </summary>
    public static class MultipointDistanceCalculator
    {
        /// <summary>
        /// The well bottom lies plateSizeZ + trayZHeight - wellDepth from the bottom optics, held within the optics' range.
        /// The points span the whole bottom diameter at the near distance and half of it at the far distance, where the beam
        /// is widest; the span is split into equal gaps between the points.
        /// </summary>
        public static uint GetPointDistance(uint wellDiameterPointCount, uint trayZHeight, uint plateSizeZ, uint wellDepth, uint wellBottomDiameter, uint minOpticsDistance, uint maxOpticsDistance)
        {
            if (wellDiameterPointCount < 2 || maxOpticsDistance <= minOpticsDistance)
            {
                return 0;
            }
            long distance = Math.Clamp((long)plateSizeZ + trayZHeight - wellDepth, minOpticsDistance, maxOpticsDistance);
            long span = wellBottomDiameter - wellBottomDiameter * (distance - minOpticsDistance) / (2L * (maxOpticsDistance - minOpticsDistance));
            return (uint)(span / (wellDiameterPointCount - 1));
        }

        /// <summary>
        /// Each point has an equal share of the bottom diameter.
        /// </summary>
        public static uint CalculatePointDistanceFluorospotEquivalentMeasurement(uint wellBottomDiameter, uint wellDiameterPointCount)
        {
            return wellDiameterPointCount == 0 ? 0 : wellBottomDiameter / wellDiameterPointCount;
        }

        /// <summary>
        /// Grid point (x, y) to its offset from the grid's first point; false outside the grid. When invertY is set, y counts from the far edge.
        /// </summary>
        public static bool TransformCoordinates(uint wellDiameterPointCount, uint pointDistance, int x, int y, out uint wpX, out uint wpY, bool invertY)
        {
            if (x < 0 || y < 0 || x >= wellDiameterPointCount || y >= wellDiameterPointCount)
            {
                wpX = wpY = 0;
                return false;
            }
            wpX = (uint)x * pointDistance;
            wpY = (uint)(invertY ? wellDiameterPointCount - 1 - y : y) * pointDistance;
            return true;
        }
    }

    /// <summary>
    /// What a protocol holds, read from its steps.
    /// </summary>
    public static class ReaderProtocolExtensions
    {
        public static bool HasDispenseSteps(this Protocol protocol)
        {
            return protocol.GetDispenseSteps().Any();
        }

        public static IEnumerable<DispenseStep> GetDispenseSteps(this Protocol protocol)
        {
            return protocol.ProtocolSteps.OfType<DispenseStep>();
        }

        /// <summary>
        /// True when a kinetic or well loop holds more than one dispense step.
        /// </summary>
        public static bool IsLoopWithMultipleDispenses(this Protocol protocol)
        {
            return protocol.ProtocolSteps.Where(s => s.Type == StepType.KineticLoop || s.Type == StepType.WellLoop).Any(loop =>
            {
                var children = new List<Step>();
                protocol.GetChildren(loop, children, true, true, false);
                return children.Count(c => c.Type == StepType.Dispense) > 1;
            });
        }

        /// <summary>
        /// True when the protocol has a luminometric measurement; it reads through the lumino module when a step reads
        /// without filters, and through filters when a step has them.
        /// </summary>
        public static bool HasLuminometricMeasurement(this Protocol protocol, out bool hasLuminoModuleMeasurement, out bool hasFilterMeasurement)
        {
            var filterSteps = protocol.ProtocolSteps.OfType<LuminometricMeasurementStep>().Where(s => !s.Normal && s.Filters.Count > 0).ToList();
            int luminometricSteps = protocol.ProtocolSteps.Count(s => s is LuminometricMeasurementStep || s is LuminometricSpectrumMeasurementStep);
            hasFilterMeasurement = filterSteps.Count > 0;
            hasLuminoModuleMeasurement = luminometricSteps > filterSteps.Count;
            return luminometricSteps > 0;
        }

        public static IEnumerable<LuminometricFilter> GetLuminoFilters(this Protocol protocol)
        {
            return protocol.ProtocolSteps.OfType<LuminometricMeasurementStep>().Where(s => !s.Normal).SelectMany(s => s.Filters);
        }

        public static bool HasBottomOpticsMeasurement(this Protocol protocol)
        {
            return protocol.ProtocolSteps.OfType<MeasurementStep>().Any(s => s.IsBottomReading());
        }
    }

    /// <summary>
    /// Volumes dispensed into a well against its fill limit: WellVolume x the fill limit %. A dispense step inside a kinetic
    /// loop counted by rounds dispenses once a round.
    /// </summary>
    public static class CumulativeDispenseCalculator
    {
        public static uint GetFreeVolume(Session session, uint wellMaxFillLimitPercent, DispenseStep step)
        {
            long used = session.Protocol.GetDispenseSteps().Where(s => s != step).Sum(s => GetDispensedVolume(s));
            return (uint)Math.Max(0, GetFillLimit(session, wellMaxFillLimitPercent) - used);
        }

        public static bool IsOverflow(Session session, uint wellMaxFillLimitPercent)
        {
            return session.Protocol.GetDispenseSteps().Sum(s => GetDispensedVolume(s)) > GetFillLimit(session, wellMaxFillLimitPercent);
        }

        private static long GetFillLimit(Session session, uint wellMaxFillLimitPercent)
        {
            return (long)(session.PlateLayout.DefaultPlateTemplate.WellVolume * wellMaxFillLimitPercent / 100);
        }

        private static long GetDispensedVolume(DispenseStep step)
        {
            var loop = step.GetAncestor(StepType.KineticLoop, true) as KineticLoopStep;
            return (long)step.Volume * (loop?.LoopCount ?? 1);
        }
    }

    /// <summary>
    /// The host's check before a run, for a reader's rules.
    /// </summary>
    public abstract class ReaderPreExecutionChecker<T>
        where T : ReaderProtocolRules
    {
        /// <summary>
        /// The host's check flow: the protocol check, the rules' request answered by the engine, the check against the
        /// actual instrument, then the restore, whatever the outcome.
        /// </summary>
        public bool CheckBeforeRun(IExecutionEngine engine, Session session, T rules, bool checkPlateBeforeExecution, List<PreExecutionInformation> information)
        {
            try
            {
                if (!PreCheck(engine, session, rules, checkPlateBeforeExecution, information))
                {
                    return false;
                }
                engine.Answer(rules.GetPreExecutionCheckRequest(checkPlateBeforeExecution));
                return Check(engine, session, rules, checkPlateBeforeExecution, information);
            }
            finally
            {
                Restore(engine, session, rules, checkPlateBeforeExecution);
            }
        }

        protected abstract bool PreCheck(IExecutionEngine engine, Session session, T rules, bool checkPlateBeforeExecution, List<PreExecutionInformation> information);

        // The host's generic checks, which the reader only chains to: they pass here.
        protected virtual bool Check(IExecutionEngine engine, Session session, T rules, bool checkPlateBeforeExecution, List<PreExecutionInformation> information) => true;

        protected abstract void Restore(IExecutionEngine engine, Session session, T rules, bool checkPlateBeforeExecution);

        protected void ExecuteInstrumentProcedure(IInstrumentProcedure procedure, IExecutionEngine engine)
        {
            engine.Execute(procedure);
        }
    }
}
