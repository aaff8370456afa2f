// Stand-in for the host platform (Brimerel.MIP.Platform.Domain) and the instrument, which can't be had: instrument procedures,
// the instrument's state and the execution engine that runs procedures on it.
using System.Collections.Generic;

namespace Brimerel.MIP.Platform.Domain
{
    public enum InstrumentAsyncProcedures
    {
        GoIn,
        LuminoModuleCalibration,
        LuminoModuleAlign,
        LuminoModuleSetScalingFactor,
        InstrumentAbort,
        Wash
    }

    /// <summary>
    /// A procedure the execution engine runs on the instrument.
    /// </summary>
    public interface IInstrumentProcedure
    {
        InstrumentAsyncProcedures Procedure { get; }
    }

    /// <summary>
    /// The instrument as it stands when asked before a run.
    /// </summary>
    public interface IInstrument
    {
        bool IsPlateIn { get; }

        bool IsWasteWellsInserted { get; }

        uint PlateTrayCode { get; }

        IEnumerable<IDispenserParameters> GetDispenserParameters();

        IEnumerable<uint> GetPrimedDispensers();
    }

    public class InstrumentProcedure : IInstrumentProcedure
    {
        public InstrumentProcedure(InstrumentAsyncProcedures procedure)
        {
            Procedure = procedure;
        }

        public InstrumentAsyncProcedures Procedure { get; }
    }

    /// <summary>
    /// Stand-in for the instrument: its state as the caller sets it.
    /// </summary>
    public class InstrumentState : IInstrument
    {
        public bool IsPlateIn { get; set; }

        public bool IsWasteWellsInserted { get; set; }

        public uint PlateTrayCode { get; set; }

        public List<IDispenserParameters> Dispensers { get; set; } = new List<IDispenserParameters>();

        public List<uint> PrimedDispensers { get; set; } = new List<uint>();

        public IEnumerable<IDispenserParameters> GetDispenserParameters()
        {
            return Dispensers;
        }

        public IEnumerable<uint> GetPrimedDispensers()
        {
            return PrimedDispensers;
        }
    }

    public interface IExecutionEngine
    {
        IInstrument GetActualInstrument();

        void Execute(IInstrumentProcedure procedure);

        void Answer(PreExecutionCheckRequest request);
    }

    /// <summary>
    /// Stand-in for the execution engine: runs the procedures it is handed on the instrument's state and records them.
    /// </summary>
    public class ExecutionEngine : IExecutionEngine
    {
        public InstrumentState Instrument { get; set; } = new InstrumentState();

        public List<IInstrumentProcedure> ExecutedProcedures { get; } = new List<IInstrumentProcedure>();

        public PreExecutionCheckRequest LastRequest { get; private set; }

        public IInstrument GetActualInstrument()
        {
            return Instrument;
        }

        public void Execute(IInstrumentProcedure procedure)
        {
            if (procedure.Procedure == InstrumentAsyncProcedures.GoIn)
            {
                Instrument.IsPlateIn = true;
            }
            ExecutedProcedures.Add(procedure);
        }

        public void Answer(PreExecutionCheckRequest request)
        {
            LastRequest = request;
        }
    }
}
