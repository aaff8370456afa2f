/*
 * Adds a dispense offset to plate layout data and zeroes it before each base layout
 * initialization.
 */
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
	public class VarioPlateLayoutData : PlateLayoutData
	{
		public uint DispenseOffset { get; set; }

		public override bool InitializeLayoutData(PlateLayout plateLayout)
		{
			DispenseOffset = 0u;
			return base.InitializeLayoutData(plateLayout);
		}
	}
}
