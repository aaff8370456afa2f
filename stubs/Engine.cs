// Stand-in for the host platform (Brimerel.MIP.Platform.Domain) and the instrument, which can't be had: instrument procedures.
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
}
