using System.Collections.Generic;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
	/// <summary>
	/// Base class for specific lumino module asynchronous procedures.
	/// </summary>
	public class LuminoModuleProcedureBase
	{
		/// <summary>        
		/// Constructor.
		/// </summary>
		/// <param name="serial">Lumino module serial number. Must not be null.</param>
		public LuminoModuleProcedureBase(string serial)
		{
			// The serial is stored as given; the constructor does not check it for null.
			LuminoSerialNumber = serial;
        }
		
		/// <summary>
		/// Gets lumino module serial number.
		/// </summary>
		public string LuminoSerialNumber { get; private set; }
	}

	/// <summary>
	/// Lumino module calibration procedure.
	/// </summary>
	public class LuminoModuleCalibrationProcedure : LuminoModuleProcedureBase, IInstrumentProcedure
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="luminoModuleSerialNumber">Lumino module serial number. Must not be null.</param>
		public LuminoModuleCalibrationProcedure(string luminoModuleSerialNumber) : base(luminoModuleSerialNumber)
		{
			// Each procedure class fixes its own Procedure value in the constructor, so the type
			// alone selects the asynchronous operation.
			Procedure = InstrumentAsyncProcedures.LuminoModuleCalibration;
		}

		public InstrumentAsyncProcedures Procedure { get; private set; }
	}

	/// <summary>
	/// Lumino module align procedure.
	/// </summary>
	public class LuminoModuleAlignProcedure : LuminoModuleProcedureBase, IInstrumentProcedure
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="luminoModuleSerial">Lumino module serial number. Must not be null.</param>
		/// <param name="plate">Plate template.</param>
		public LuminoModuleAlignProcedure(string luminoModuleSerial, PlateTemplate plate) :
			base(luminoModuleSerial)
		{
			Procedure = InstrumentAsyncProcedures.LuminoModuleAlign;
			// The plate template is stored as given, without a null check.
			PlateTemplate = plate;
		}

		public InstrumentAsyncProcedures Procedure { get; private set; }
		public PlateTemplate PlateTemplate { get; private set; }

	}

	/// <summary>
	/// Lumino module scaling factor procedure.
	/// </summary>
	public class LuminoModuleScalingFactor : LuminoModuleProcedureBase, IInstrumentProcedure
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="luminoModuleSerialNumber">Lumino module serial number. Must not be null.</param>
		/// <param name="scalingFactor">The scaling factor.</param>
		public LuminoModuleScalingFactor(string luminoModuleSerialNumber, float scalingFactor) : base(luminoModuleSerialNumber)
		{
			Procedure = InstrumentAsyncProcedures.LuminoModuleSetScalingFactor;
			// The scaling factor is passed through unchecked; any float, including zero or
			// negative, is accepted here.
			ScalingFactor = scalingFactor;
		}

		public InstrumentAsyncProcedures Procedure { get; private set; }
		public float ScalingFactor { get; private set; }
	}

	/// <summary>
	/// Lumino procedure to abort running asynchronous procedures.
	/// </summary>
	public class InstrumentAbortProcedure : IInstrumentProcedure
	{
		/// <summary>
		/// Constructor.
		/// </summary>		
		public InstrumentAbortProcedure()
		{
			// Takes no serial number because it aborts whatever asynchronous procedure is running,
			// not one module's procedure.
			Procedure = InstrumentAsyncProcedures.InstrumentAbort;
		}

		public InstrumentAsyncProcedures Procedure { get; private set; }
    }

	/// <summary>
	/// Wash procedure.
	/// </summary>
	public class WashProcedure : IInstrumentProcedure
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dispensers">Dispenser.</param>
		/// <param name="cycles">Number of cycles.</param>
		/// <param name="soakTime">Soaktime in seconds.</param>
		/// <param name="procedure">Wash procedure.</param>
		public WashProcedure(IEnumerable<uint> dispensers, uint cycles, uint soakTime, InstrumentAsyncProcedures procedure)
        {
			// Unlike the other procedures, the caller chooses the procedure value, so one class
			// serves several wash variants.
			Procedure = procedure;
			// Copies the dispenser numbers so later changes to the caller's collection do not
			// affect this procedure; a null argument throws here.
			Dispensers = new List<uint>(dispensers);
			Cycles = cycles;
			// Soak time is in seconds.
			SoakTime = soakTime;
		}

		public InstrumentAsyncProcedures Procedure { get; private set; }
		public IList<uint> Dispensers { get; private set; }
		public uint Cycles { get; private set; }
		public uint SoakTime { get; private set; }
	}
}
