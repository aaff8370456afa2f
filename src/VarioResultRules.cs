/*
 * Works out the multipoint grid for a measurement step: how many points span a well's diameter,
 * and their spacing in instrument units. It also maps grid indices to well positions. Callers get
 * false with a one-point grid of distance 1 when the step is missing, or has fewer than three
 * diameter points. The same result follows when the step is neither multipoint nor a
 * fluorospot-equivalent measurement.
 */
using System;
using System.Linq;
using Brimerel.MIP.Platform.Common;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
	public class VarioResultRules : ReaderResultRules
	{
		public VarioResultRules(Session session)
			: base(session)
		{
		}

		public override bool GetPointCountAndDistance(Guid plateId, Guid stepId, out uint wellDiameterPointCount, out uint pointDistance)
		{
			MeasurementStep measurementStep = base.CurrentSession.Protocol.ProtocolSteps.FirstOrDefault(x => x.Id == stepId) as MeasurementStep;
			if (measurementStep == null)
			{
				wellDiameterPointCount = 1u;
				pointDistance = 1u;
				return false;
			}
			wellDiameterPointCount = (uint)base.CurrentSession.GetWellDiameterPointCount(measurementStep);
			// Counts of 0, 1 or 2 fall back to a single point; for example, 2 becomes 1 with
			// distance 1.
			if (wellDiameterPointCount < 3)
			{
				wellDiameterPointCount = 1u;
				pointDistance = 1u;
				return false;
			}
			if (measurementStep.IsMultipoint)
			{
				PlateAdapter plateAdapter = base.CurrentSession.Instrument.GetPlateAdapter();
				if (plateAdapter != null)
				{
					// Single throws if no plate, or more than one, has this id; every millimetre
					// value, including the bottom-optics distance limits, is converted to
					// instrument units before the calculation.
					PlateTemplate plateTemplate = base.CurrentSession.PlateLayout.Plates.Single(p => p.Id == plateId).PlateTemplate;
					pointDistance = MultipointDistanceCalculator.GetPointDistance((uint)plateTemplate.WellDiameterPointCount, plateAdapter.TrayZHeight.ConvertMmToInstrumentUnits(), plateTemplate.PhysicalSizeZ.ConvertMmToInstrumentUnits(), plateTemplate.WellDepth.ConvertMmToInstrumentUnits(), plateTemplate.WellBottomDiameter.ConvertMmToInstrumentUnits(), CommonConst.MINIMUM_DISTANCE_TO_BOTTOM_OPTICS_MM.ConvertMmToInstrumentUnits(), CommonConst.MAXIMUM_DISTANCE_TO_BOTTOM_OPTICS_MM.ConvertMmToInstrumentUnits());
					return true;
				}
				// A multipoint step without a plate adapter throws instead of returning false.
				throw new Exception("Either plate adapter is not supported or not present.");
			}
			if (measurementStep.IsFluoroSpotEquivalentMeasurement == true)
			{
				if (measurementStep is FluorometricMeasurementStep)
				{
					PlateTemplate plateTemplate = base.CurrentSession.PlateLayout.Plates.Single(p => p.Id == plateId).PlateTemplate;
					// The spacing here depends only on the well bottom diameter and the
					// session-derived point count.
					pointDistance = MultipointDistanceCalculator.CalculatePointDistanceFluorospotEquivalentMeasurement(plateTemplate.WellBottomDiameter.ConvertMmToInstrumentUnits(), wellDiameterPointCount);
					return true;
				}
				throw new Exception("This should be fluorospot euivalent measurement, but it is not any kind of fluorometric step.");
			}
			wellDiameterPointCount = 1u;
			pointDistance = 1u;
			return false;
		}

		public override bool GetWellGridPoint(uint wellDiameterPointCount, uint pointDistance, int x, int y, out uint wpX, out uint wpY)
		{
			// Delegates the index-to-position mapping, passing false as the last argument.
			return MultipointDistanceCalculator.TransformCoordinates(wellDiameterPointCount, pointDistance, x, y, out wpX, out wpY, false);
		}
	}
}
