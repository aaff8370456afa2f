/*
 * Connects this reader's protocol rules to the generic pre-execution checker. The protocol check
 * and the instrument validation are both handed to the rules object. Restoring after a check
 * always runs the GoIn instrument procedure.
 */
using System.Collections.Generic;

using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;

namespace Brimerel.MIP.Reader.VarioskanFlash.Domain
{
    /// <summary>
    /// Implements the generic interface rules for pre checking.
    /// </summary>
    public class PreExecutionChecker : ReaderPreExecutionChecker<ProtocolRules>
    {
        /// <inheritdoc />
        protected override bool PreCheck(IExecutionEngine engine, Session session, ProtocolRules rules, bool checkPlateBeforeExecution, List<PreExecutionInformation> information)
        {
            // Hands the plate flag and information list straight to the rules. This override adds
            // no checks of its own.
            return rules.PreExecutionProtocolCheck(checkPlateBeforeExecution, information);
        }


        /// <inheritdoc />
        protected override bool Check(IExecutionEngine engine, Session session, ProtocolRules rules, bool checkPlateBeforeExecution, List<PreExecutionInformation> information)
        {
            // Validates against the instrument the engine reports as actual. The generic base
            // checks run only when this passes, so a failure here skips them and returns false.
            var result = rules.PreExecutionValidate(engine.GetActualInstrument(), checkPlateBeforeExecution, information);

            if (result)
            {
                result = base.Check(engine, session, rules, checkPlateBeforeExecution, information);
            }

            return result;
        }


        /// <inheritdoc />
        protected override void Restore(IExecutionEngine engine, Session session, ProtocolRules rules, bool checkPlateBeforeExecution)
        {
            // The rules and the plate flag are ignored here. Restoring always issues the same GoIn
            // procedure through the engine.
            ExecuteInstrumentProcedure(new InstrumentProcedure(InstrumentAsyncProcedures.GoIn), engine);
        }
    }
}
