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
}
