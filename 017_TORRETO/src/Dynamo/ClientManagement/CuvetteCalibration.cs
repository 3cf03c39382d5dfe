/*
 * Runs the client-facing side of a cuvette calibration. startCalibration checks that the selected
 * instrument has a laser wavelength, SLS constants and a cuvette whose name matches the request.
 * It reports the first failing check to the client through the dispatch function, and otherwise
 * passes the wavelength and cuvette pair to awp. While calibration runs, CalibrationMsgHandler
 * turns each CalibrationMsg into a client state update and carries an optional CalibrationResult
 * forward by rebuilding itself; on completion it passes that result to awj or awk. The closure
 * classes thread Args, the cuvette, a Cancel pub-sub system, a logger, an index and a dispatcher
 * into handleActorMsg for the actor's message loop.
 */
namespace TORRETO.Dynamo.ClientManagement
{
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    internal static partial class CuvetteCalibration
    {
        /// <summary>
        /// Maps a core calibration failure onto the error code the web client understands. Several
        /// core tags collapse onto one client code: tags 1, 2 and 10 all become StateSetError, and
        /// tags 8 and 9 both become CalculationFailed, so the client cannot tell those failures
        /// apart. Every tag without its own arm, including 0, becomes Cancelled.
        /// </summary>
        internal static global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError translateCuvetteCalibrationError(global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationError failure)
        {
            // The switch is on numeric union tags, which F# assigns in declaration order, so
            // reordering the cases of the core CalibrationError union silently changes this
            // mapping.
            switch (failure.Tag)
            {
                // Tags 1 and 2 share this arm, and tag 10 further down returns the same
                // StateSetError through a separate arm.
                case 1:
                case 2:
                {
                    return global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError.StateSetError;
                }
                case 3:
                {
                    return global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError.NonCalibratableCuvette;
                }
                case 4:
                {
                    return global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError.DoorOpen;
                }
                case 5:
                {
                    return global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError.SlsMissing;
                }
                case 6:
                {
                    return global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError.LockoutFailed;
                }
                case 7:
                {
                    return global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError.CalculationError;
                }
                // Tags 8 and 9 share one client code.
                case 8:
                case 9:
                {
                    return global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError.CalculationFailed;
                }
                case 10:
                {
                    return global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError.StateSetError;
                }
                // The default arm catches tag 0 and any tag above 10, so such a failure reaches
                // the client as Cancelled rather than as one of the specific errors above.
                default:
                {
                    return global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError.Cancelled;
                }
            }
        }

        /// <summary>
        /// Orders two doubles for the structural comparisons of CalibrationResult. The three direct
        /// tests settle every pair of ordinary numbers: (1.5, 2.0) returns -1, (2.0, 1.5) returns 1
        /// and (2.0, 2.0) returns 0. Only when at least one side is NaN do all three tests fail.
        /// The decision then goes to the F# generic comparison with the given comparer, so NaN
        /// ordering follows that comparer's rules.
        /// </summary>
        internal static int compareDoubles(global::System.Collections.IComparer comp, double x, double y)
        {
            // Plain IEEE comparisons come first. -0.0 and 0.0 fail both ordering tests and compare
            // as 0 at the equality test.
            if (x < y)
            {
                return -1;
            }
            if (x > y)
            {
                return 1;
            }
            if (x == y)
            {
                return 0;
            }
            // Reached only when x or y is NaN, because every ordered or equality comparison
            // involving NaN is false.
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
        }

        /// <summary>
        /// Equality used by equalsCalibrationResults. It differs from plain == in one respect: two
        /// NaN values count as equal. Tracing (NaN, NaN): x == y is false and x != x is true, so it
        /// returns y != y, which is true. (NaN, 1.0) returns false the same way, and (0.0, -0.0)
        /// returns true at the first test.
        /// </summary>
        internal static bool equalsDoubles(double x, double y)
        {
            if (x == y)
            {
                return true;
            }
            // x != x holds only for NaN, the one double not equal to itself.
            if (x != x)
            {
                return y != y;
            }
            return false;
        }

        /// <summary>
        /// Compares two results that the caller has already found to be the same union case. Only
        /// self's case is tested and obj is cast to match, so a mixed pair would throw
        /// InvalidCastException here; CompareTo checks the tags before calling. Constants compare
        /// by their single value. Solvent offsets compare by offset first and by temperature only
        /// when the offsets tie. Offset 0.5 at 20.0 against offset 0.5 at 25.0 ties on offset and
        /// returns -1 from the temperature step.
        /// </summary>
        internal static int compareCalibrationResults(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult self, global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult obj, global::Microsoft.FSharp.Core.Unit unitVar)
        {
            global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult calibrationResult = self;
            global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult calibrationResult2 = obj;
            if (calibrationResult is global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant)
            {
                // In this path the F# GenericComparer is the comparer handed to compareDoubles, so
                // it decides only the NaN cases.
                return global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.compareDoubles(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, ((global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant)calibrationResult).item, ((global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant)calibrationResult2).item);
            }
            global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset solventOffset = (global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset)calibrationResult;
            global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset solventOffset2 = (global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset)calibrationResult2;
            // Offset is the primary key. A non-zero result here ends the comparison without
            // reading temperature.
            int num = global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.compareDoubles(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, solventOffset._offset, solventOffset2._offset);
            if (num != 0)
            {
                return num;
            }
            return global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.compareDoubles(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, solventOffset._temperature, solventOffset2._temperature);
        }

        /// <summary>
        /// Gives the same ordering as compareCalibrationResults and has the same precondition that
        /// both values are the same case. Every double comparison goes through the comparer that
        /// IStructuralComparable.CompareTo passes in, so the choice of comparer matters only when
        /// an operand is NaN.
        /// </summary>
        internal static int compareCalibrationResultsWith(global::System.Collections.IComparer comp, global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult self, global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult objTemp, global::Microsoft.FSharp.Core.Unit unitVar)
        {
            global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult calibrationResult = self;
            global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult calibrationResult2 = objTemp;
            if (calibrationResult is global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant)
            {
                return global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.compareDoubles(comp, ((global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant)calibrationResult).item, ((global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant)calibrationResult2).item);
            }
            global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset solventOffset = (global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset)calibrationResult;
            global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset solventOffset2 = (global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset)calibrationResult2;
            int num = global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.compareDoubles(comp, solventOffset._offset, solventOffset2._offset);
            if (num != 0)
            {
                return num;
            }
            return global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.compareDoubles(comp, solventOffset._temperature, solventOffset2._temperature);
        }

        /// <summary>
        /// Structural equality behind IEquatable.Equals. Unlike the compare helpers, it checks the
        /// case itself: num and num2 are 1 for SolventOffset and 0 otherwise, and differing cases
        /// return false before any cast. Within a case it uses equalsDoubles, so a constant holding
        /// NaN equals another constant holding NaN. Two solvent offsets are equal only when both
        /// offset and temperature match.
        /// </summary>
        internal static bool equalsCalibrationResults(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult self, global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult obj, global::Microsoft.FSharp.Core.Unit unitVar)
        {
            int num = (self is global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset) ? 1 : 0;
            int num2 = (obj is global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset) ? 1 : 0;
            if (num == num2)
            {
                global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult calibrationResult = self;
                global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult calibrationResult2 = obj;
                if (calibrationResult is global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant)
                {
                    double item = ((global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant)calibrationResult).item;
                    double item2 = ((global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant)calibrationResult2).item;
                    return global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.equalsDoubles(item, item2);
                }
                global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset solventOffset = (global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset)self;
                global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset solventOffset2 = (global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset)obj;
                // Offset is tested first and temperature only when offset matches; either mismatch
                // gives false.
                if (global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.equalsDoubles(solventOffset._offset, solventOffset2._offset))
                {
                    return global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.equalsDoubles(solventOffset._temperature, solventOffset2._temperature);
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Builds the message handler for one step of the calibration conversation. The handler
        /// carries the result gathered so far. Each message that yields a result returns
        /// ContinueWith a fresh handler made here with the updated option. State is therefore kept
        /// by replacing the handler rather than by changing one. A null result is the F# None and
        /// means no result has been recorded yet.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg, global::WAkka.Simple.Actions.HandleMessagesResult<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg, global::Microsoft.FSharp.Core.Unit>> handleCalibrationMsg(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.Args args, global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.FablePoc.WebGateway.Shared.ClientMsg, global::Microsoft.FSharp.Core.Unit> dispatch, global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette cuvette, global::NLog.Logger logger, global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult> result)
        {
            return new global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationMsgHandler(args, dispatch, cuvette, logger, result);
        }

        /// <summary>
        /// Looks up the requested cuvette by name in args._cuvettes and pairs it with the
        /// wavelength on success. The list is scanned in order and the first match wins, so
        /// duplicate names resolve to the earliest entry. A miss yields Error carrying the message
        /// "Attempt to calibrate unknown cuvette" followed by the requested name, together with
        /// UnknownCuvette.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpResult<global::System.Tuple<double, global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette>, global::System.Tuple<string, global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError>> findCuvette(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.Args args, double wavelength, global::TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants slsConstants)
        {
            // CuvetteNameMatch compares with string.Equals, which is ordinal and case-sensitive,
            // so "CellA" and "cella" are different cuvettes. An empty list gives None.
            global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette> found = global::Microsoft.FSharp.Collections.ListModule.TryFind<global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette>(new global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CuvetteNameMatch(args), args._cuvettes);
            // The error tuple, including its formatted message, is built before requireSome
            // inspects found, so the string is formatted on every call, match or not.
            global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette, global::System.Tuple<string, global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError>> cuvetteResult = global::FsToolkit.ErrorHandling.Result.requireSome<global::System.Tuple<string, global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError>, global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette>(new global::System.Tuple<string, global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError>(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, string>("Attempt to calibrate unknown cuvette %P()", new object[]
            {
                args._cuvetteName
            }, null)), global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError.UnknownCuvette), found);
            // Tag 1 of FSharpResult is Error. The error tuple is rewrapped because the Ok type
            // widens from Cuvette to the wavelength and cuvette tuple.
            if (cuvetteResult.Tag == 1)
            {
                return global::Microsoft.FSharp.Core.FSharpResult<global::System.Tuple<double, global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette>, global::System.Tuple<string, global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError>>.NewError(cuvetteResult.ErrorValue);
            }
            global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette item = cuvetteResult.ResultValue;
            return global::Microsoft.FSharp.Core.FSharpResult<global::System.Tuple<double, global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette>, global::System.Tuple<string, global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError>>.NewOk(new global::System.Tuple<double, global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette>(wavelength, item));
        }

        /// <summary>
        /// Runs the second and third checks of startCalibration, in that order. The selected
        /// instrument must have SLS constants; if the option is None the result is SlsMissing with
        /// "Attempt to calibrate cuvette with no SLS". Only then is the cuvette looked up. A
        /// missing SLS therefore masks an unknown cuvette name, and the client sees only the first
        /// failure.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpResult<global::System.Tuple<double, global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette>, global::System.Tuple<string, global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError>> requireSlsAndCuvette(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.Args args, double wavelength)
        {
            // The SLS constants are an F# option read from the selected instrument's info.
            // requireSome turns None into Error with the given tuple and Some into Ok with the
            // contained value.
            global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants, global::System.Tuple<string, global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError>> slsResult = global::FsToolkit.ErrorHandling.Result.requireSome<global::System.Tuple<string, global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError>, global::TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants>(new global::System.Tuple<string, global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError>("Attempt to calibrate cuvette with no SLS", global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError.SlsMissing), args._instrument.selected.info.constants.slsConstants);
            if (slsResult.Tag == 1)
            {
                return global::Microsoft.FSharp.Core.FSharpResult<global::System.Tuple<double, global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette>, global::System.Tuple<string, global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError>>.NewError(slsResult.ErrorValue);
            }
            return global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.findCuvette(args, wavelength, slsResult.ResultValue);
        }

        /// <summary>
        /// Creates the message function for the calibration actor at a given index and dispatcher.
        /// It first wraps args, cuvette, pub-sub system and logger in an ActorMsgHandlerTypeFunc,
        /// which can rebuild this same kind of handler for any message type with a new index and
        /// dispatcher. It then returns an ActorMsgHandler holding the captured values plus that
        /// rebuilder as handle. Each call allocates a new pair of objects.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpFunc<object, global::WAkka.Simple.Actions.HandleMessagesResult<TMsg, global::Microsoft.FSharp.Core.Unit>> handleActorMsg<TMsg>(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.Args args, global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette cuvette, global::TORRETO.AkkaUtilities.PubSub.PubSubSystem<global::TORRETO.DynamoCore.Collection.Workflow.Cancel> ps, global::WAkka.Common.Logger logger, int index, global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg> curDispatcher)
        {
            global::Microsoft.FSharp.Core.FSharpTypeFunc handle = new global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.ActorMsgHandlerTypeFunc(args, cuvette, ps, logger);
            return new global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.ActorMsgHandler<TMsg>(args, cuvette, ps, logger, index, curDispatcher, handle);
        }

        /// <summary>
        /// Entry point that validates a calibration request and either reports the failure or hands
        /// over. The checks run in a fixed order: laser wavelength, then SLS constants, then
        /// cuvette name, and the first failure skips the rest. On failure the client receives a
        /// CuvetteCalibrationState carrying the CalibrationError, and the caller gets Error with
        /// the text message. On success the wavelength and cuvette pair goes to awp, whose result
        /// is returned unchanged.
        /// </summary>
        internal static global::Microsoft.FSharp.Core.FSharpResult<global::Akkling.ActorRefs.IActorRef<global::TORRETO.Dynamo.ClientManagement.Types.WorkflowMsg>, string> startCalibration(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.Args args)
        {
            // The laser is an F# option in which null means None. It is mapped to Some of its
            // wavelength, so a missing laser becomes NoWavelength with "Attempt to calibrate
            // cuvette with no wavelength".
            global::Microsoft.FSharp.Core.FSharpResult<double, global::System.Tuple<string, global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError>> wavelengthResult = global::FsToolkit.ErrorHandling.Result.requireSome<global::System.Tuple<string, global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError>, double>(new global::System.Tuple<string, global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError>("Attempt to calibrate cuvette with no wavelength", global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError.NoWavelength), (args._instrument.selected.info.constants.laser == null) ? null : global::Microsoft.FSharp.Core.FSharpOption<double>.Some(args._instrument.selected.info.constants.laser.Value.wavelength));
            // Tag 1 is Error. The wavelength error is rewrapped to the wider Ok type, and the SLS
            // and cuvette checks run only when a wavelength exists.
            global::Microsoft.FSharp.Core.FSharpResult<global::System.Tuple<double, global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette>, global::System.Tuple<string, global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError>> checkResult = (wavelengthResult.Tag == 1) ? global::Microsoft.FSharp.Core.FSharpResult<global::System.Tuple<double, global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette>, global::System.Tuple<string, global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError>>.NewError(wavelengthResult.ErrorValue) : global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.requireSlsAndCuvette(args, wavelengthResult.ResultValue);
            if (checkResult.Tag == 1)
            {
                string message = checkResult.ErrorValue.Item1;
                global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError error = checkResult.ErrorValue.Item2;
                // The client is notified before Error is returned, so it shows the error even if
                // the caller ignores the returned message.
                args._dispatch.Invoke(global::TORRETO.FablePoc.WebGateway.Shared.ClientMsg.NewWorkflowStoreResponse(global::TORRETO.FablePoc.WebGateway.Shared.WorkflowStoreResponseMsg.NewCuvetteCalibrationState(global::TORRETO.FablePoc.WebGateway.Shared.CalibrationState.NewCalibrationError(error))));
                return global::Microsoft.FSharp.Core.FSharpResult<global::Akkling.ActorRefs.IActorRef<global::TORRETO.Dynamo.ClientManagement.Types.WorkflowMsg>, string>.NewError(message);
            }
            // checkResult is known to be Ok at this point. The trailing null is the F# unit value.
            return global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.awp(args, checkResult, null);
        }

        /// <summary>
        /// Outcome gathered during a calibration. It is either a single calibration constant (tag
        /// 0) or a solvent offset together with its temperature (tag 1). Values are immutable, and
        /// equality, ordering and hashing are structural. Ordering puts every constant before every
        /// solvent offset.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType | global::Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
        internal abstract class CalibrationResult : global::System.IEquatable<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult>, global::System.IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// The internal constructor limits derivation to this assembly. The nested
            /// CalibrationConstant and SolventOffset classes derive from it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CalibrationResult()
            {
            }

            /// <summary>
            /// Factory for tag 0, wrapping the constant; the mapping attribute records its case
            /// index 0.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            internal static global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult NewCalibrationConstant(double item)
            {
                return new global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant(item);
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool IsCalibrationConstant
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    // True only for the constant case, by type test.
                    return this is global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant;
                }
            }

            /// <summary>
            /// Factory for tag 1. Arguments are offset first, then temperature, matching the field
            /// order of SolventOffset.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            internal static global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult NewSolventOffset(double _offset, double _temperature)
            {
                return new global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset(_offset, _temperature);
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool IsSolventOffset
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this is global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset;
                }
            }

            /// <summary>
            /// Tag is computed by type test rather than stored: 1 for SolventOffset and 0
            /// otherwise. The compare, equality and hash methods rely on this same 0/1 split.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int Tag
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return ((global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult)this) is global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset ? 1 : 0;
                }
            }

            /// <summary>
            /// Text shown in the debugger through DebuggerDisplay, produced with the F# %+0.8A
            /// structured format.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Uses F# %+A structured formatting, which prints the case name and its fields.
            /// </summary>
            public override string ToString()
            {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Total order used by IComparable&lt;T&gt;. Two nulls compare as 0, and a null sorts
            /// below any value. Different cases are ordered by the difference of their tags: a
            /// constant against a solvent offset gives 0 - 1 = -1, and the reverse gives 1.
            /// Same-case pairs go to compareCalibrationResults, which is valid only after this tag
            /// check.
            /// </summary>
            public int CompareTo(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult obj)
            {
                if ((global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult)this == null)
                {
                    if (obj == null)
                    {
                        return 0;
                    }
                    return -1;
                }
                if (obj == null)
                {
                    return 1;
                }
                int num = (this is global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset) ? 1 : 0;
                int num2 = (obj is global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset) ? 1 : 0;
                // Equal tags are the precondition for compareCalibrationResults, whose casts
                // assume both sides share a case.
                if (num == num2)
                {
                    return global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.compareCalibrationResults(this, obj, null);
                }
                return num - num2;
            }

            /// <summary>
            /// The non-generic overload casts obj, so anything that is not a CalibrationResult
            /// throws InvalidCastException. A null obj passes the cast and yields 1, placing this
            /// value above null.
            /// </summary>
            public int CompareTo(object obj)
            {
                return ((global::System.IComparable<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult>)this).CompareTo((global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult)obj);
            }

            /// <summary>
            /// Structural comparison overload. It has the same null and tag handling as CompareTo,
            /// but it forwards the supplied comparer to compareCalibrationResultsWith for the
            /// double comparisons.
            /// </summary>
            public int CompareTo(object obj, global::System.Collections.IComparer comp)
            {
                // The cast runs before the null checks, so a non-CalibrationResult obj throws here
                // instead of being compared.
                global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult calibrationResult = (global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult)obj;
                if ((global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult)this == null)
                {
                    if ((global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult)obj == null)
                    {
                        return 0;
                    }
                    return -1;
                }
                if ((global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult)obj == null)
                {
                    return 1;
                }
                int num = (this is global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset) ? 1 : 0;
                int num2 = (calibrationResult is global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset) ? 1 : 0;
                if (num == num2)
                {
                    return global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.compareCalibrationResultsWith(comp, this, calibrationResult, null);
                }
                return num - num2;
            }

            /// <summary>
            /// Structural hash consistent with the case split: null hashes to 0, and each case
            /// folds its fields into an accumulator seeded with its tag. Each step adds three terms
            /// in wrapping int arithmetic: a fixed constant, the comparer's hash of one field, and
            /// the accumulator shifted left by 6 plus the accumulator shifted right by 2.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp)
            {
                if ((global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult)this != null)
                {
                    int num = 0;
                    if (this is global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant)
                    {
                        global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant calibrationConstant = (global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant)this;
                        num = 0;
                        // For a constant the seed is 0, so the shift term is (0 << 6) + (0 >> 2) =
                        // 0. The hash is then just the fixed constant plus the item's hash.
                        return -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, calibrationConstant.item) + ((num << 6) + (num >> 2));
                    }
                    global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset solventOffset = (global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset)this;
                    // Seeded with 1, the first step's shift term is (1 << 6) + (1 >> 2) = 64 + 0 =
                    // 64. Temperature is folded in first and offset last, so swapping the two
                    // values changes the hash.
                    num = 1;
                    num = -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, solventOffset._temperature) + ((num << 6) + (num >> 2));
                    num = -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, solventOffset._offset) + ((num << 6) + (num >> 2));
                    return num;
                }
                return 0;
            }

            /// <summary>
            /// Sealed, so both cases share one hash computed through the structural overload with
            /// the F# generic equality comparer.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return ((global::System.Collections.IStructuralEquatable)this).GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality overload. It returns false when obj is not a CalibrationResult
            /// or is a different case. Fields are compared with plain ==, so a NaN field makes two
            /// results unequal here. By contrast, Equals(CalibrationResult) treats matching NaNs as
            /// equal.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
            {
                if ((global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult)this != null)
                {
                    // The as-cast yields null for any other type, and that leads to false below.
                    global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult calibrationResult = obj as global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult;
                    if (calibrationResult != null)
                    {
                        int num = (this is global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset) ? 1 : 0;
                        int num2 = (calibrationResult is global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset) ? 1 : 0;
                        if (num == num2)
                        {
                            if (this is global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant)
                            {
                                double item = ((global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant)this).item;
                                double item2 = ((global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant)calibrationResult).item;
                                return item == item2;
                            }
                            global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset solventOffset = (global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset)this;
                            global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset solventOffset2 = (global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset)calibrationResult;
                            // Offset and temperature must both match; a difference in either
                            // returns false.
                            if (solventOffset._offset == solventOffset2._offset)
                            {
                                return solventOffset._temperature == solventOffset2._temperature;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// Typed equality. Two nulls are equal, a null and a value are not, and otherwise
            /// equalsCalibrationResults decides, which makes NaN fields equal to NaN fields.
            /// </summary>
            public bool Equals(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult obj)
            {
                if ((global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult)this == null)
                {
                    if (obj == null)
                    {
                        return true;
                    }
                    return false;
                }
                if (obj == null)
                {
                    return false;
                }
                return global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.equalsCalibrationResults(this, obj, null);
            }

            /// <summary>
            /// Object equality accepts only CalibrationResult. Null or any other type gives false
            /// before the typed Equals is reached.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult calibrationResult = obj as global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult;
                if (calibrationResult != null)
                {
                    return ((global::System.IEquatable<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult>)this).Equals(calibrationResult);
                }
                return false;
            }

            /// <summary>
            /// Case 0: a calibration constant stored as one readonly double.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstantDebugTypeProxy))]
            internal class CalibrationConstant : global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult
            {
                /// <summary>
                /// Hidden from the debugger; CalibrationConstantDebugTypeProxy shows it as Item
                /// instead.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly double item;

                [global::System.Diagnostics.DebuggerNonUserCode]
                internal CalibrationConstant(double item)
                {
                    this.item = item;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal double Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }
            /// <summary>
            /// Case 1: a solvent offset and the temperature it belongs to, both readonly. Offset is
            /// field 0 and temperature field 1, and comparison uses them as primary and secondary
            /// key in that order.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffsetDebugTypeProxy))]
            internal class SolventOffset : global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult
            {
                /// <summary>
                /// Primary key for ordering and the last field folded into the hash.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly double _offset;

                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly double _temperature;

                [global::System.Diagnostics.DebuggerNonUserCode]
                internal SolventOffset(double _offset, double _temperature)
                {
                    this._offset = _offset;
                    this._temperature = _temperature;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal double offset
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this._offset;
                    }
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal double temperature
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this._temperature;
                    }
                }
            }
            /// <summary>
            /// Debugger view of a constant that shows only its Item.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class CalibrationConstantDebugTypeProxy
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant _obj;

                [global::System.Diagnostics.DebuggerNonUserCode]
                public CalibrationConstantDebugTypeProxy(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant obj)
                {
                    this._obj = obj;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public double Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }
            /// <summary>
            /// Debugger view of a solvent offset that exposes offset and temperature by reading the
            /// wrapped case's fields.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class SolventOffsetDebugTypeProxy
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset _obj;

                [global::System.Diagnostics.DebuggerNonUserCode]
                public SolventOffsetDebugTypeProxy(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset obj)
                {
                    this._obj = obj;
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public double offset
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this._obj._offset;
                    }
                }

                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public double temperature
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this._obj._temperature;
                    }
                }
            }
        }

        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType | global::Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
        internal sealed partial class Args
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Akka.Actor.IActorRefFactory _parent;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int _clientId;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int _index;

            /// <summary>
            /// startCalibration reads selected.info.constants from this value for both the laser
            /// and the SLS constants.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::TORRETO.Dynamo.ClientManagement.Types.Instrument _instrument;

            /// <summary>
            /// Cuvettes that can be calibrated. findCuvette takes the first whose name equals
            /// _cuvetteName exactly.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette> _cuvettes;

            /// <summary>
            /// Name searched for in _cuvettes; it is also embedded in the unknown-cuvette error
            /// message.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal string _cuvetteName;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg> _calcActor;

            /// <summary>
            /// Sends ClientMsg values to the client. startCalibration and the temperature-lock
            /// branch of CalibrationMsgHandler use it for CuvetteCalibrationState updates.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.FablePoc.WebGateway.Shared.ClientMsg, global::Microsoft.FSharp.Core.Unit> _dispatch;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Akkling.ActorRefs.IActorRef<global::TORRETO.Dynamo.Management.Database.ItemStorageActor.Msg<global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette>> _calRecv;

            /// <summary>
            /// Curried three-step function. Given an actor factory, calibration parameters and the
            /// actor that should receive CalibrationMsg, it returns an actor ref that accepts
            /// Workflow.Cancel.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Microsoft.FSharp.Core.FSharpFunc<global::Akka.Actor.IActorRefFactory, global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationParameters, global::Microsoft.FSharp.Core.FSharpFunc<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg>, global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.Workflow.Cancel>>>> _startCal;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::TORRETO.DynamoCore.Collection.CalibrationTypes.CalibrationMode _mode;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _temperature;

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            internal global::Akka.Actor.IActorRefFactory parent
            {
                get
                {
                    return this._parent;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            internal int clientId
            {
                get
                {
                    return this._clientId;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
            internal int index
            {
                get
                {
                    return this._index;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
            internal global::TORRETO.Dynamo.ClientManagement.Types.Instrument instrument
            {
                get
                {
                    return this._instrument;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
            internal global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette> cuvettes
            {
                get
                {
                    return this._cuvettes;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
            internal string cuvetteName
            {
                get
                {
                    return this._cuvetteName;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
            internal global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg> calcActor
            {
                get
                {
                    return this._calcActor;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
            internal global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.FablePoc.WebGateway.Shared.ClientMsg, global::Microsoft.FSharp.Core.Unit> dispatch
            {
                get
                {
                    return this._dispatch;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
            internal global::Akkling.ActorRefs.IActorRef<global::TORRETO.Dynamo.Management.Database.ItemStorageActor.Msg<global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette>> calRecv
            {
                get
                {
                    return this._calRecv;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
            internal global::Microsoft.FSharp.Core.FSharpFunc<global::Akka.Actor.IActorRefFactory, global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationParameters, global::Microsoft.FSharp.Core.FSharpFunc<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg>, global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.Workflow.Cancel>>>> startCal
            {
                get
                {
                    return this._startCal;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
            internal global::TORRETO.DynamoCore.Collection.CalibrationTypes.CalibrationMode mode
            {
                get
                {
                    return this._mode;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 11)]
            internal double temperature
            {
                get
                {
                    return this._temperature;
                }
            }

            /// <summary>
            /// Stores every argument as given. The record exposes only getters, so an Args is
            /// read-only through its properties once built.
            /// </summary>
            internal Args(global::Akka.Actor.IActorRefFactory parent, int clientId, int index, global::TORRETO.Dynamo.ClientManagement.Types.Instrument instrument, global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette> cuvettes, string cuvetteName, global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg> calcActor, global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.FablePoc.WebGateway.Shared.ClientMsg, global::Microsoft.FSharp.Core.Unit> dispatch, global::Akkling.ActorRefs.IActorRef<global::TORRETO.Dynamo.Management.Database.ItemStorageActor.Msg<global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette>> calRecv, global::Microsoft.FSharp.Core.FSharpFunc<global::Akka.Actor.IActorRefFactory, global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationParameters, global::Microsoft.FSharp.Core.FSharpFunc<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg>, global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.Workflow.Cancel>>>> startCal, global::TORRETO.DynamoCore.Collection.CalibrationTypes.CalibrationMode mode, double temperature)
            {
                this._parent = parent;
                this._clientId = clientId;
                this._index = index;
                this._instrument = instrument;
                this._cuvettes = cuvettes;
                this._cuvetteName = cuvetteName;
                this._calcActor = calcActor;
                this._dispatch = dispatch;
                this._calRecv = calRecv;
                this._startCal = startCal;
                this._mode = mode;
                this._temperature = temperature;
            }

            /// <summary>
            /// Uses F# %+A record formatting, which lists each field by name.
            /// </summary>
            public override string ToString()
            {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.Args, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.Args, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.Args>("%+A")).Invoke(this);
            }
        }

        /// <summary>
        /// Predicate over stored solvent offsets that is false only for an entry whose name equals
        /// solventName under ordinal comparison and whose temperature equals temperature exactly.
        /// For solvent "water" at 25.0, the entry ("water", 25.0) gives false, while ("water",
        /// 20.0) and ("ethanol", 25.0) both give true.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SolventOffsetMismatch : global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Common.Common.SolventOffset, bool>
        {
            public double temperature;

            public string solventName;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SolventOffsetMismatch(double temperature, string solventName)
            {
                this.temperature = temperature;
                this.solventName = solventName;
            }

            public override bool Invoke(global::TORRETO.DynamoCore.Common.Common.SolventOffset solventOffset)
            {
                if (string.Equals(solventOffset.name, this.solventName))
                {
                    // The temperature match is exact double equality, so 25.0 and 25.0000001 are
                    // different entries and a NaN temperature never matches.
                    return solventOffset.temperature != this.temperature;
                }
                return true;
            }
        }

        /// <summary>
        /// Deferred builder passed to pickFirstResult. Invoking it with unit yields
        /// Some(CalibrationConstant res); nothing is built until then.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CalConstResult : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult>>
        {
            public double res;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CalConstResult(double res)
            {
                this.res = res;
            }

            public override global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult> Invoke(global::Microsoft.FSharp.Core.Unit _unused)
            {
                return global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult>.Some(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.NewCalibrationConstant(this.res));
            }
        }

        /// <summary>
        /// Deferred builder for a solvent offset result. The constructor takes temperature first,
        /// while NewSolventOffset takes offset first, and Invoke reorders them. For temperature
        /// 25.0 and offset 0.3 it yields Some(SolventOffset) with offset 0.3 and temperature 25.0.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SolventOffsetResult : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult>>
        {
            public double temperature;

            public double offset;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SolventOffsetResult(double temperature, double offset)
            {
                this.temperature = temperature;
                this.offset = offset;
            }

            public override global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult> Invoke(global::Microsoft.FSharp.Core.Unit _unused)
            {
                return global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult>.Some(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.NewSolventOffset(this.offset, this.temperature));
            }
        }

        /// <summary>
        /// One state of the calibration message loop, holding args, dispatch, cuvette, logger and
        /// the result so far. Progress messages return Continue and keep this instance. Result
        /// messages return ContinueWith a new instance from handleCalibrationMsg. Tag 4 and
        /// failures return IsDone, which ends the loop.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CalibrationMsgHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg, global::WAkka.Simple.Actions.HandleMessagesResult<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg, global::Microsoft.FSharp.Core.Unit>>
        {
            public global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.Args args;

            public global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.FablePoc.WebGateway.Shared.ClientMsg, global::Microsoft.FSharp.Core.Unit> dispatch;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette cuvette;

            public global::NLog.Logger logger;

            /// <summary>
            /// Null (None) until a result message has been accepted; pickFirstResult decides what
            /// replaces it.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult> result;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CalibrationMsgHandler(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.Args args, global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.FablePoc.WebGateway.Shared.ClientMsg, global::Microsoft.FSharp.Core.Unit> dispatch, global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette cuvette, global::NLog.Logger logger, global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult> result)
            {
                this.args = args;
                this.dispatch = dispatch;
                this.cuvette = cuvette;
                this.logger = logger;
                this.result = result;
            }

            public override global::WAkka.Simple.Actions.HandleMessagesResult<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg, global::Microsoft.FSharp.Core.Unit> Invoke(global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg msg)
            {
                // Tags map to the message cases: 0 temperature-lock progress, 1 progress, 2 a
                // calibration constant, 3 a solvent offset, 4 completion and 5 failure.
                switch (msg.Tag)
                {
                    case 1:
                    default:
                    {
                        // The progress value is logged at debug level and sent to the client as
                        // Calibrating with the same number. The handler is returned unchanged.
                        int progress = ((global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg.Progress)msg).Item;
                        this.logger.Debug(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, int>("Got progress %P()", new object[]
                        {
                            progress
                        }, null)));
                        this.dispatch.Invoke(global::TORRETO.FablePoc.WebGateway.Shared.ClientMsg.NewWorkflowStoreResponse(global::TORRETO.FablePoc.WebGateway.Shared.WorkflowStoreResponseMsg.NewCuvetteCalibrationState(global::TORRETO.FablePoc.WebGateway.Shared.CalibrationState.NewCalibrating(progress))));
                        return global::WAkka.Simple.Actions.HandleMessagesResult<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg, global::Microsoft.FSharp.Core.Unit>.Continue;
                    }
                    case 0:
                    {
                        // Temperature-lock progress passes through convWithInfHandling before it
                        // reaches the client as WaitingForTempLock. The held result is kept,
                        // because Continue reuses this handler.
                        double tempLockProgress = ((global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg.TempLockProgress)msg).Item;
                        this.args._dispatch.Invoke(global::TORRETO.FablePoc.WebGateway.Shared.ClientMsg.NewWorkflowStoreResponse(global::TORRETO.FablePoc.WebGateway.Shared.WorkflowStoreResponseMsg.NewCuvetteCalibrationState(global::TORRETO.FablePoc.WebGateway.Shared.CalibrationState.NewWaitingForTempLock(global::TORRETO.Dynamo.ClientManagement.Common.convWithInfHandling(tempLockProgress)))));
                        return global::WAkka.Simple.Actions.HandleMessagesResult<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg, global::Microsoft.FSharp.Core.Unit>.Continue;
                    }
                    case 2:
                    {
                        double calConst = ((global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg.GotCalConst)msg).Item;
                        // The new result is offered as a thunk, so CalConstResult builds its Some
                        // value only if pickFirstResult invokes it. Whatever option comes back
                        // becomes the state of the next handler.
                        global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult> result = global::TORRETO.Dynamo.ClientManagement.Common.pickFirstResult<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult>(this.logger, this.result, new global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalConstResult(calConst));
                        return global::WAkka.Simple.Actions.HandleMessagesResult<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg, global::Microsoft.FSharp.Core.Unit>.NewContinueWith(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.handleCalibrationMsg(this.args, this.dispatch, this.cuvette, this.logger, result));
                    }
                    case 3:
                    {
                        global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg.GotSolventOffset gotSolventOffset = (global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg.GotSolventOffset)msg;
                        double temperature = gotSolventOffset.temperature;
                        double offset = gotSolventOffset.offset;
                        // Works like the constant branch. Temperature and offset are read from the
                        // message by name and passed to SolventOffsetResult in its
                        // temperature-then-offset order.
                        global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult> result = global::TORRETO.Dynamo.ClientManagement.Common.pickFirstResult<global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult>(this.logger, this.result, new global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.SolventOffsetResult(temperature, offset));
                        return global::WAkka.Simple.Actions.HandleMessagesResult<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg, global::Microsoft.FSharp.Core.Unit>.NewContinueWith(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.handleCalibrationMsg(this.args, this.dispatch, this.cuvette, this.logger, result));
                    }
                    case 4:
                    {
                        // Completion acts on the result held so far. A constant goes to awj with
                        // args, dispatch, the cuvette and the value; a solvent offset goes to awk
                        // with args, the cuvette, the logger, its offset and its temperature.
                        if (this.result != null)
                        {
                            global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult value = this.result.Value;
                            if (value is global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant)
                            {
                                global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant calibrationConstant = (global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.CalibrationConstant)value;
                                global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.awj(this.args, this.dispatch, this.cuvette, calibrationConstant.item);
                            }
                            else
                            {
                                global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset solventOffset = (global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.CalibrationResult.SolventOffset)value;
                                global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.awk(this.args, this.cuvette, this.logger, solventOffset._offset, solventOffset._temperature);
                            }
                        }
                        else
                        {
                            // With no result recorded, the error is logged and the client receives
                            // CalculationFailed. The loop still ends through the IsDone below.
                            this.logger.Error("Got FinishedLeakCheck without a result, this should not happen");
                            this.dispatch.Invoke(global::TORRETO.FablePoc.WebGateway.Shared.ClientMsg.NewWorkflowStoreResponse(global::TORRETO.FablePoc.WebGateway.Shared.WorkflowStoreResponseMsg.NewCuvetteCalibrationState(global::TORRETO.FablePoc.WebGateway.Shared.CalibrationState.NewCalibrationError(global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError.CalculationFailed))));
                        }
                        // IsDone ends the loop on both the result and no-result paths; null is the
                        // unit value.
                        return global::WAkka.Simple.Actions.HandleMessagesResult<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg, global::Microsoft.FSharp.Core.Unit>.NewIsDone(null);
                    }
                    case 5:
                    {
                        // The core failure is logged, mapped by translateCuvetteCalibrationError
                        // and sent to the client as a CalibrationError state before the loop ends.
                        global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationError failure = ((global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg.Failure)msg).Item;
                        this.logger.Debug(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationError>("Got failure %P()", new object[]
                        {
                            failure
                        }, null)));
                        global::TORRETO.FablePoc.WebGateway.Shared.CalibrationError calibrationError = global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.translateCuvetteCalibrationError(failure);
                        this.dispatch.Invoke(global::TORRETO.FablePoc.WebGateway.Shared.ClientMsg.NewWorkflowStoreResponse(global::TORRETO.FablePoc.WebGateway.Shared.WorkflowStoreResponseMsg.NewCuvetteCalibrationState(global::TORRETO.FablePoc.WebGateway.Shared.CalibrationState.NewCalibrationError(calibrationError))));
                        return global::WAkka.Simple.Actions.HandleMessagesResult<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg, global::Microsoft.FSharp.Core.Unit>.NewIsDone(null);
                    }
                }
            }
        }

        /// <summary>
        /// Predicate for findCuvette's list search. It is true when the cuvette's name equals
        /// args._cuvetteName under string.Equals, which is ordinal and case-sensitive; two null
        /// names also match.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CuvetteNameMatch : global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette, bool>
        {
            public global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.Args args;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CuvetteNameMatch(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.Args args)
            {
                this.args = args;
            }

            public override bool Invoke(global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette c)
            {
                return string.Equals(c.name, this.args._cuvetteName);
            }
        }

        /// <summary>
        /// Generic closure that holds args, cuvette, pub-sub system and logger and produces an
        /// ActorMsgHandlerFunc&lt;TMsg&gt; for any message type TMsg. It lets the handler be
        /// rebuilt with a fresh index and dispatcher without recapturing these four values.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ActorMsgHandlerTypeFunc : global::Microsoft.FSharp.Core.FSharpTypeFunc
        {
            public global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.Args args;

            public global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette cuvette;

            public global::TORRETO.AkkaUtilities.PubSub.PubSubSystem<global::TORRETO.DynamoCore.Collection.Workflow.Cancel> ps;

            public global::WAkka.Common.Logger logger;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ActorMsgHandlerTypeFunc(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.Args args, global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette cuvette, global::TORRETO.AkkaUtilities.PubSub.PubSubSystem<global::TORRETO.DynamoCore.Collection.Workflow.Cancel> ps, global::WAkka.Common.Logger logger)
            {
                this.args = args;
                this.cuvette = cuvette;
                this.ps = ps;
                this.logger = logger;
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            public override object Specialize<TMsg>()
            {
                return new global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.ActorMsgHandlerFunc<TMsg>(this.args, this.cuvette, this.ps, this.logger, this);
            }
        }

        /// <summary>
        /// Three-argument function taking an index, a dispatcher and a message. It calls
        /// handleActorMsg&lt;TMsg&gt; with the captured values and the given index and dispatcher,
        /// then applies the resulting handler to the message. It derives from the F# optimized
        /// closure type, so it can also be applied one argument at a time, and ActorMsgWithIndex
        /// relies on that when it casts a specialised value.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ActorMsgHandlerFunc<TMsg> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg>, object, global::WAkka.Simple.Actions.HandleMessagesResult<TMsg, global::Microsoft.FSharp.Core.Unit>>
        {
            public global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.Args args;

            public global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette cuvette;

            public global::TORRETO.AkkaUtilities.PubSub.PubSubSystem<global::TORRETO.DynamoCore.Collection.Workflow.Cancel> ps;

            public global::WAkka.Common.Logger logger;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.ActorMsgHandlerTypeFunc typeFunc;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ActorMsgHandlerFunc(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.Args args, global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette cuvette, global::TORRETO.AkkaUtilities.PubSub.PubSubSystem<global::TORRETO.DynamoCore.Collection.Workflow.Cancel> ps, global::WAkka.Common.Logger logger, global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.ActorMsgHandlerTypeFunc typeFunc)
            {
                this.args = args;
                this.cuvette = cuvette;
                this.ps = ps;
                this.logger = logger;
                this.typeFunc = typeFunc;
            }

            /// <summary>
            /// The captured values are read through typeFunc; since Specialize passes the same
            /// references into this instance, they match this object's own fields.
            /// </summary>
            public override global::WAkka.Simple.Actions.HandleMessagesResult<TMsg, global::Microsoft.FSharp.Core.Unit> Invoke(int index, global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg> curDispatcher, object msg)
            {
                global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.ActorMsgHandlerTypeFunc outer = this.typeFunc;
                // A new handler pair is built for every message, so index and dispatcher carry
                // over between calls only through these arguments.
                return global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.handleActorMsg<TMsg>(outer.args, outer.cuvette, outer.ps, outer.logger, index, curDispatcher).Invoke(msg);
            }
        }

        /// <summary>
        /// Innermost layer of a curried chain. It holds a function from object to a handler result
        /// and applies it to a TMsg, which is converted to object on the way.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ActorMsgInvoke<TMsg> : global::Microsoft.FSharp.Core.FSharpFunc<TMsg, global::WAkka.Simple.Actions.HandleMessagesResult<TMsg, global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<object, global::WAkka.Simple.Actions.HandleMessagesResult<TMsg, global::Microsoft.FSharp.Core.Unit>> clo2;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ActorMsgInvoke(global::Microsoft.FSharp.Core.FSharpFunc<object, global::WAkka.Simple.Actions.HandleMessagesResult<TMsg, global::Microsoft.FSharp.Core.Unit>> clo2)
            {
                this.clo2 = clo2;
            }

            public override global::WAkka.Simple.Actions.HandleMessagesResult<TMsg, global::Microsoft.FSharp.Core.Unit> Invoke(TMsg arg20)
            {
                return this.clo2.Invoke(arg20);
            }
        }

        /// <summary>
        /// Middle layer of the curried chain. It applies the stored two-step function to a
        /// dispatcher and wraps the resulting object-typed function in ActorMsgInvoke, so the final
        /// step accepts TMsg.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ActorMsgWithDispatcher<TMsg> : global::Microsoft.FSharp.Core.FSharpFunc<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg>, global::Microsoft.FSharp.Core.FSharpFunc<TMsg, global::WAkka.Simple.Actions.HandleMessagesResult<TMsg, global::Microsoft.FSharp.Core.Unit>>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg>, global::Microsoft.FSharp.Core.FSharpFunc<object, global::WAkka.Simple.Actions.HandleMessagesResult<TMsg, global::Microsoft.FSharp.Core.Unit>>> clo1;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ActorMsgWithDispatcher(global::Microsoft.FSharp.Core.FSharpFunc<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg>, global::Microsoft.FSharp.Core.FSharpFunc<object, global::WAkka.Simple.Actions.HandleMessagesResult<TMsg, global::Microsoft.FSharp.Core.Unit>>> clo1)
            {
                this.clo1 = clo1;
            }

            public override global::Microsoft.FSharp.Core.FSharpFunc<TMsg, global::WAkka.Simple.Actions.HandleMessagesResult<TMsg, global::Microsoft.FSharp.Core.Unit>> Invoke(global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg> arg10)
            {
                // clo is the remaining function from object message to handler result, already
                // bound to the index and this dispatcher.
                global::Microsoft.FSharp.Core.FSharpFunc<object, global::WAkka.Simple.Actions.HandleMessagesResult<TMsg, global::Microsoft.FSharp.Core.Unit>> clo = this.clo1.Invoke(arg10);
                return new global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.ActorMsgInvoke<TMsg>(clo);
            }
        }

        /// <summary>
        /// Outer layer that turns the generic handle into the curried chain index, then dispatcher,
        /// then TMsg, then result. Invoke specialises handle to TMsg, casts the outcome to the
        /// curried shape, applies the index and wraps the remainder in ActorMsgWithDispatcher. For
        /// the ActorMsgHandlerTypeFunc built by handleActorMsg, Specialize returns an optimized
        /// three-argument closure, whose base type is this curried shape.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ActorMsgWithIndex<TMsg> : global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg>, global::Microsoft.FSharp.Core.FSharpFunc<TMsg, global::WAkka.Simple.Actions.HandleMessagesResult<TMsg, global::Microsoft.FSharp.Core.Unit>>>>
        {
            public global::Microsoft.FSharp.Core.FSharpTypeFunc handle;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ActorMsgWithIndex(global::Microsoft.FSharp.Core.FSharpTypeFunc handle)
            {
                this.handle = handle;
            }

            public override global::Microsoft.FSharp.Core.FSharpFunc<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg>, global::Microsoft.FSharp.Core.FSharpFunc<TMsg, global::WAkka.Simple.Actions.HandleMessagesResult<TMsg, global::Microsoft.FSharp.Core.Unit>>> Invoke(int arg00)
            {
                global::Microsoft.FSharp.Core.FSharpTypeFunc fSharpTypeFunc = this.handle;
                // Specialize returns object. This cast fixes the expected shape of int, then
                // dispatcher, then object message; any other handle type would throw
                // InvalidCastException here.
                global::Microsoft.FSharp.Core.FSharpFunc<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg>, global::Microsoft.FSharp.Core.FSharpFunc<object, global::WAkka.Simple.Actions.HandleMessagesResult<TMsg, global::Microsoft.FSharp.Core.Unit>>> arg = ((global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg>, global::Microsoft.FSharp.Core.FSharpFunc<object, global::WAkka.Simple.Actions.HandleMessagesResult<TMsg, global::Microsoft.FSharp.Core.Unit>>>>)fSharpTypeFunc.Specialize<TMsg>()).Invoke(arg00);
                return new global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.ActorMsgWithDispatcher<TMsg>(arg);
            }
        }

        [global::System.Serializable]
        internal sealed partial class ActorMsgHandler<TMsg> : global::Microsoft.FSharp.Core.FSharpFunc<object, global::WAkka.Simple.Actions.HandleMessagesResult<TMsg, global::Microsoft.FSharp.Core.Unit>>
        {
            public global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.Args args;

            public global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette cuvette;

            public global::TORRETO.AkkaUtilities.PubSub.PubSubSystem<global::TORRETO.DynamoCore.Collection.Workflow.Cancel> ps;

            public global::WAkka.Common.Logger logger;

            /// <summary>
            /// Index given by the caller; CalibrationActorBody starts it at 1.
            /// </summary>
            public int index;

            /// <summary>
            /// Actor that receives CalibrationMsg for this step.
            /// </summary>
            public global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg> curDispatcher;

            /// <summary>
            /// The ActorMsgHandlerTypeFunc created together with this handler in handleActorMsg. It
            /// can rebuild the handler for another message type, index and dispatcher.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpTypeFunc handle;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ActorMsgHandler(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.Args args, global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette cuvette, global::TORRETO.AkkaUtilities.PubSub.PubSubSystem<global::TORRETO.DynamoCore.Collection.Workflow.Cancel> ps, global::WAkka.Common.Logger logger, int index, global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg> curDispatcher, global::Microsoft.FSharp.Core.FSharpTypeFunc handle)
            {
                this.args = args;
                this.cuvette = cuvette;
                this.ps = ps;
                this.logger = logger;
                this.index = index;
                this.curDispatcher = curDispatcher;
                this.handle = handle;
            }
        }

        /// <summary>
        /// Body of the calibration actor. Given the actor's logger, it logs "Started actor" and
        /// enters the message loop built by handleActorMsg over object messages, starting at index
        /// 1 with recv as the dispatcher. The args, cuvette and pub-sub system captured here are
        /// passed through unchanged.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CalibrationActorBody : global::Microsoft.FSharp.Core.FSharpFunc<global::WAkka.Common.Logger, global::WAkka.Common.CommonActions.ActionBase<global::Microsoft.FSharp.Core.Unit, global::WAkka.Simple.SimpleExtra>>
        {
            public global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.Args args;

            public global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette cuvette;

            public global::TORRETO.AkkaUtilities.PubSub.PubSubSystem<global::TORRETO.DynamoCore.Collection.Workflow.Cancel> ps;

            public global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg> recv;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CalibrationActorBody(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.Args args, global::TORRETO.DynamoCore.Common.Cuvettes.Cuvette cuvette, global::TORRETO.AkkaUtilities.PubSub.PubSubSystem<global::TORRETO.DynamoCore.Collection.Workflow.Cancel> ps, global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Collection.CuvetteCalibrationTypes.CalibrationMsg> recv)
            {
                this.args = args;
                this.cuvette = cuvette;
                this.ps = ps;
                this.recv = recv;
            }

            public override global::WAkka.Common.CommonActions.ActionBase<global::Microsoft.FSharp.Core.Unit, global::WAkka.Simple.SimpleExtra> Invoke(global::WAkka.Common.Logger logger)
            {
                logger.Debug("Started actor");
                // Messages are handled as object, so TMsg is object throughout the handler chain
                // built for this actor. The logger given to this Invoke, not a captured one, goes
                // into the chain.
                return global::WAkka.Simple.Actions.Receive.HandleMessages<object, global::Microsoft.FSharp.Core.Unit>(global::TORRETO.Dynamo.ClientManagement.CuvetteCalibration.handleActorMsg<object>(this.args, this.cuvette, this.ps, logger, 1, this.recv));
            }
        }

        [global::System.Serializable]
        internal sealed partial class MainActorAction : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
        {
            /// <summary>
            /// Reference to an actor that accepts object messages, captured when this unit-to-unit
            /// action is built.
            /// </summary>
            public global::Akkling.ActorRefs.IActorRef<object> main;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal MainActorAction(global::Akkling.ActorRefs.IActorRef<object> main)
            {
                this.main = main;
            }
        }
    }
}
