/*
 * Defines the request and response messages of a settings-store command exchange as two-case
 * unions with structural equality, hashing and ordering. A request is either RunCommand or
 * GetCommandHelp, each carrying a Daemon and a string. A response is either CommandArguments,
 * holding a string array, or Output, holding a string. Every comparison and equality check first
 * maps the case to a tag of 0 or 1 and orders or rejects on that tag. Only when the tags match are
 * the payload fields compared, in declaration order. ToString and the debugger display both go
 * through F# structured "%A" formatting rather than hand-written text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;


namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        
        public abstract partial class AdvancedSettingsStoreRequestMsg : IEquatable<AdvancedSettingsStoreRequestMsg>, IStructuralEquatable, IComparable<AdvancedSettingsStoreRequestMsg>, IComparable, IStructuralComparable
        {
            

            /// <summary>
            /// Case with tag 0 of the request union. It pairs the target Daemon with a string, and
            /// every comparison, equality and hash member below reads these two fields directly.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(RunCommandDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class RunCommand : AdvancedSettingsStoreRequestMsg
            {
                /// <summary>
                /// First payload field. Comparison and equality examine it before item2, so it
                /// decides the order whenever the two daemons differ.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Daemon item1;
                /// <summary>
                /// Second payload field. It is only consulted when both item1 values compare or
                /// test equal, and it is always compared ordinally, whatever comparer is supplied.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item2;
                
                /// <summary>
                /// The constructor is internal, so code outside this assembly cannot build this
                /// case directly. Both fields are readonly and set only here, which keeps the hash
                /// stable for the object's lifetime.
                /// </summary>
                [DebuggerNonUserCode]
                internal RunCommand(Daemon item1, string item2)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                /// <summary>
                /// The mapping attribute marks this as field 0 of union case 0, which lets F#
                /// reflection and printing recognise the property as a union field.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public Daemon Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item1;
                    }
                }

                /// <summary>
                /// Field 1 of case 0. It must stay in step with the field order used by the
                /// comparison and hashing code.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item2;
                    }
                }
            }
            /// <summary>
            /// Case with tag 1 of the request union. It has the same field layout as RunCommand,
            /// but because its tag is 1 it sorts after every RunCommand value.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(GetCommandHelpDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class GetCommandHelp : AdvancedSettingsStoreRequestMsg
            {
                /// <summary>
                /// Daemon compared first when two GetCommandHelp values are ordered or tested for
                /// equality.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Daemon item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item2;
                
                /// <summary>
                /// Internal constructor; the readonly fields make each instance immutable after
                /// construction.
                /// </summary>
                [DebuggerNonUserCode]
                internal GetCommandHelp(Daemon item1, string item2)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                /// <summary>
                /// Marks field 0 of union case 1 for F# reflection and printing.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public Daemon Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item2;
                    }
                }
            }
            /// <summary>
            /// Proxy named by the DebuggerTypeProxy attribute on RunCommand. The debugger shows
            /// these properties in place of the hidden raw fields.
            /// </summary>
            [SpecialName]
            internal class RunCommandDebugView
            {
                /// <summary>
                /// Hidden from the debugger so that only the Item1 and Item2 properties appear, not
                /// the wrapped object a second time.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal RunCommand _obj;
                [DebuggerNonUserCode]
                public RunCommandDebugView(RunCommand obj)
                {
                    _obj = obj;
                }

                /// <summary>
                /// Mirrors RunCommand.Item1 by reading the internal field directly, which works
                /// because the proxy is nested in the same class.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public Daemon Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item2;
                    }
                }
            }
            /// <summary>
            /// Debugger proxy for GetCommandHelp, built in the same way as the RunCommand proxy.
            /// </summary>
            [SpecialName]
            internal class GetCommandHelpDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal GetCommandHelp _obj;
                [DebuggerNonUserCode]
                public GetCommandHelpDebugView(GetCommandHelp obj)
                {
                    _obj = obj;
                }

                /// <summary>
                /// Exposes the wrapped case's daemon under the same name the case itself uses.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public Daemon Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item2;
                    }
                }
            }

            /// <summary>
            /// "%+A" makes F# structured printing emit the case name together with its field
            /// values. The text depends on how Daemon prints, so it should not be parsed or used as
            /// a stable key.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AdvancedSettingsStoreRequestMsg, string>, Unit, string, string, AdvancedSettingsStoreRequestMsg>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders values by case first, then by daemon, then by string. For example,
            /// RunCommand(d, "b") compared with RunCommand(d, "a") has equal tags and equal
            /// daemons, so CompareOrdinal("b", "a") returns a positive number. The daemons are
            /// compared with the F# generic comparer.
            /// </summary>
            public int CompareTo(AdvancedSettingsStoreRequestMsg obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // GetCommandHelp maps to 1 and anything else to 0, so every RunCommand
                        // sorts before every GetCommandHelp.
                        int tag = this is GetCommandHelp ? 1 : 0;
                        int tag2 = obj is GetCommandHelp ? 1 : 0;
                        if (tag == tag2)
                        {
                            int num2;
                            // The tags are already equal here, so casting obj to the same case as
                            // this cannot fail.
                            if (this is RunCommand)
                            {
                                RunCommand runCommand = (RunCommand)this;
                                RunCommand runCommand2 = (RunCommand)obj;
                                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                                Daemon daemon = runCommand.item1;
                                Daemon daemon2 = runCommand2.item1;
                                num2 = daemon.CompareTo(daemon2, genericComparer);
                                if (num2 != 0)
                                {
                                    return num2;
                                }
                                // Ordinal comparison is culture-independent and case-sensitive. A
                                // null string sorts before any non-null string.
                                return string.CompareOrdinal(runCommand.item2, runCommand2.item2);
                            }
                            GetCommandHelp getCommandHelp = (GetCommandHelp)this;
                            GetCommandHelp getCommandHelp2 = (GetCommandHelp)obj;
                            IComparer comparer = LanguagePrimitives.GenericComparer;
                            Daemon helpDaemon = getCommandHelp.item1;
                            Daemon helpDaemon2 = getCommandHelp2.item1;
                            num2 = helpDaemon.CompareTo(helpDaemon2, comparer);
                            if (num2 != 0)
                            {
                                return num2;
                            }
                            return string.CompareOrdinal(getCommandHelp.item2, getCommandHelp2.item2);
                        }
                        // The tags differ here, so the result is exactly -1 or 1. For example,
                        // RunCommand against GetCommandHelp gives 0 - 1 = -1.
                        return tag - tag2;
                    }
                    // A non-null value sorts after null.
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// The direct cast means an argument of any other type throws InvalidCastException,
            /// while null becomes a null message and the result is 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((AdvancedSettingsStoreRequestMsg)obj);
            }

            /// <summary>
            /// Uses the same ordering as the typed CompareTo, but passes the caller's comparer down
            /// to the Daemon comparison. The strings are still compared ordinally, so the comparer
            /// affects only the daemon step.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                // Unlike the non-generic Equals, this casts rather than testing the type, so a
                // foreign object throws instead of being reported as unequal.
                AdvancedSettingsStoreRequestMsg advancedSettingsStoreRequestMsg = (AdvancedSettingsStoreRequestMsg)obj;
                if (this != null)
                {
                    if (advancedSettingsStoreRequestMsg != null)
                    {
                        int tag = this is GetCommandHelp ? 1 : 0;
                        int tag2 = advancedSettingsStoreRequestMsg is GetCommandHelp ? 1 : 0;
                        if (tag != tag2)
                        {
                            return tag - tag2;
                        }
                        int num2;
                        int result;
                        if (this is RunCommand)
                        {
                            RunCommand runCommand = (RunCommand)this;
                            RunCommand runCommand2 = (RunCommand)advancedSettingsStoreRequestMsg;
                            Daemon daemon = runCommand.item1;
                            Daemon daemon2 = runCommand2.item1;
                            num2 = daemon.CompareTo(daemon2, comp);
                            if (num2 != 0)
                            {
                                result = num2;
                            }
                            else
                            {
                                result = string.CompareOrdinal(runCommand.item2, runCommand2.item2);
                            }
                        }
                        else
                        {
                            GetCommandHelp getCommandHelp = (GetCommandHelp)this;
                            GetCommandHelp getCommandHelp2 = (GetCommandHelp)advancedSettingsStoreRequestMsg;
                            Daemon daemon = getCommandHelp.item1;
                            Daemon daemon2 = getCommandHelp2.item1;
                            num2 = daemon.CompareTo(daemon2, comp);
                            if (num2 != 0)
                            {
                                result = num2;
                            }
                            else
                            {
                                result = string.CompareOrdinal(getCommandHelp.item2, getCommandHelp2.item2);
                            }
                        }
                        return result;
                    }
                    return 1;
                }
                if (advancedSettingsStoreRequestMsg != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Starts from the case tag, 0 or 1, then folds in the string's hash and after that the
            /// daemon's hash. Each step computes num = -1640531527 + (h + (num &lt;&lt; 6) + (num
            /// &gt;&gt; 2)). For example, RunCommand with a null string starts at num = 0, so the
            /// first step gives -1640531527 + (0 + 0 + 0) = -1640531527. The daemon hash is then
            /// mixed into that value.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    AdvancedSettingsStoreRequestMsg advancedSettingsStoreRequestMsg = this;
                    if (advancedSettingsStoreRequestMsg is RunCommand)
                    {
                        RunCommand runCommand = (RunCommand)this;
                        num = 0;
                        int num2 = -1640531527;
                        string text = runCommand.item2;
                        // A null string hashes as 0 instead of throwing. String.GetHashCode is
                        // used here, not comp, so the supplied comparer influences only the
                        // daemon's part of the hash.
                        int num3 = text != null ? text.GetHashCode() : 0;
                        num = num2 + (num3 + ((num << 6) + (num >> 2)));
                        num = -1640531527 + (runCommand.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    }
                    else
                    {
                        GetCommandHelp getCommandHelp = (GetCommandHelp)this;
                        // Seeding with tag 1 makes the first mix add (1 << 6) + (1 >> 2) = 64.
                        // This keeps GetCommandHelp hashes apart from RunCommand hashes when the
                        // payloads are the same.
                        num = 1;
                        int num2 = -1640531527;
                        string text = getCommandHelp.item2;
                        int num3 = text != null ? text.GetHashCode() : 0;
                        num = num2 + (num3 + ((num << 6) + (num >> 2)));
                        num = -1640531527 + (getCommandHelp.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    }
                    return num;
                }
                return 0;
            }

            /// <summary>
            /// Uses the F# generic equality comparer so that the hash agrees with the structural
            /// Equals below and instances work as dictionary or set keys.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Returns false for objects of another type or a different case. Otherwise it checks
            /// the daemons with the supplied comparer and then compares the strings with ordinal
            /// string.Equals, which treats two nulls as equal.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    AdvancedSettingsStoreRequestMsg advancedSettingsStoreRequestMsg = obj as AdvancedSettingsStoreRequestMsg;
                    if (advancedSettingsStoreRequestMsg != null)
                    {
                        AdvancedSettingsStoreRequestMsg advancedSettingsStoreRequestMsg2 = this;
                        int tag;
                        if (advancedSettingsStoreRequestMsg2 is RunCommand)
                        {
                            tag = 0;
                        }
                        else
                        {
                            tag = 1;
                        }
                        AdvancedSettingsStoreRequestMsg advancedSettingsStoreRequestMsg3 = advancedSettingsStoreRequestMsg;
                        int tag2;
                        if (advancedSettingsStoreRequestMsg3 is RunCommand)
                        {
                            tag2 = 0;
                        }
                        else
                        {
                            tag2 = 1;
                        }
                        // Both tags are computed first so that a mismatch in case returns false
                        // before any cast is attempted.
                        if (tag == tag2)
                        {
                            AdvancedSettingsStoreRequestMsg advancedSettingsStoreRequestMsg4 = this;
                            if (advancedSettingsStoreRequestMsg4 is RunCommand)
                            {
                                RunCommand runCommand = (RunCommand)this;
                                RunCommand runCommand2 = (RunCommand)advancedSettingsStoreRequestMsg;
                                if (runCommand.item1.Equals(runCommand2.item1, comp))
                                {
                                    return string.Equals(runCommand.item2, runCommand2.item2);
                                }
                                return false;
                            }
                            GetCommandHelp getCommandHelp = (GetCommandHelp)this;
                            GetCommandHelp getCommandHelp2 = (GetCommandHelp)advancedSettingsStoreRequestMsg;
                            if (getCommandHelp.item1.Equals(getCommandHelp2.item1, comp))
                            {
                                return string.Equals(getCommandHelp.item2, getCommandHelp2.item2);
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
            /// Typed equality, following the same steps as the comparer overload, except that the
            /// daemons are compared with their own Equals(Daemon).
            /// </summary>
            public bool Equals(AdvancedSettingsStoreRequestMsg obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        AdvancedSettingsStoreRequestMsg advancedSettingsStoreRequestMsg = this;
                        int tag;
                        if (advancedSettingsStoreRequestMsg is RunCommand)
                        {
                            tag = 0;
                        }
                        else
                        {
                            tag = 1;
                        }
                        AdvancedSettingsStoreRequestMsg advancedSettingsStoreRequestMsg2 = obj;
                        int tag2;
                        if (advancedSettingsStoreRequestMsg2 is RunCommand)
                        {
                            tag2 = 0;
                        }
                        else
                        {
                            tag2 = 1;
                        }
                        if (tag == tag2)
                        {
                            AdvancedSettingsStoreRequestMsg advancedSettingsStoreRequestMsg3 = this;
                            if (advancedSettingsStoreRequestMsg3 is RunCommand)
                            {
                                RunCommand runCommand = (RunCommand)this;
                                RunCommand runCommand2 = (RunCommand)obj;
                                // The daemon check comes first, so the string comparison is
                                // reached only when the daemons match.
                                if (runCommand.item1.Equals(runCommand2.item1))
                                {
                                    return string.Equals(runCommand.item2, runCommand2.item2);
                                }
                                return false;
                            }
                            GetCommandHelp getCommandHelp = (GetCommandHelp)this;
                            GetCommandHelp getCommandHelp2 = (GetCommandHelp)obj;
                            if (getCommandHelp.item1.Equals(getCommandHelp2.item1))
                            {
                                return string.Equals(getCommandHelp.item2, getCommandHelp2.item2);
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
            /// Sends any request message to the typed Equals. Null and objects of other types give
            /// false rather than throwing.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                AdvancedSettingsStoreRequestMsg advancedSettingsStoreRequestMsg = obj as AdvancedSettingsStoreRequestMsg;
                if (advancedSettingsStoreRequestMsg != null)
                {
                    return Equals(advancedSettingsStoreRequestMsg);
                }
                return false;
            }
        }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract partial class AdvancedSettingsStoreResponseMsg : IEquatable<AdvancedSettingsStoreResponseMsg>, IStructuralEquatable, IComparable<AdvancedSettingsStoreResponseMsg>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Abstract class with an internal constructor, so the only cases are those defined in
            /// this assembly. Callers create values through the New* factory methods.
            /// </summary>
            [DebuggerNonUserCode]
            internal AdvancedSettingsStoreResponseMsg()
            {
            }

            /// <summary>
            /// Factory for case 0. The array reference is stored in the new case, and its contents
            /// later take part in comparison and hashing.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static AdvancedSettingsStoreResponseMsg NewCommandArguments(string[] item)
            {
                return new CommandArguments(item);
            }

            /// <summary>
            /// Type test behind the case-0 check. It is hidden from the debugger because Tag and
            /// the display already show the case.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsCommandArguments
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is CommandArguments;
                }
            }

            /// <summary>
            /// Factory for case 1, which wraps a single output string.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static AdvancedSettingsStoreResponseMsg NewOutput(string item)
            {
                return new Output(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsOutput
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is Output;
                }
            }

            /// <summary>
            /// Case number matching the UnionCase indices on the factories: Output is 1 and
            /// anything else is 0. The comparison and hashing members repeat this mapping inline
            /// instead of reading Tag.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    int result;
                    if (this is Output)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = 0;
                    }
                    return result;
                }
            }

            /// <summary>
            /// Used by the DebuggerDisplay attribute on the class. It gives a compact F# "%A"
            /// rendering with the "+0.8" flags, separate from the ToString format.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AdvancedSettingsStoreResponseMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AdvancedSettingsStoreResponseMsg, string>, Unit, string, string, AdvancedSettingsStoreResponseMsg>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders CommandArguments before Output. Arrays are compared with the F# library's
            /// structural generic comparison on string arrays. Output strings are compared
            /// ordinally, so "B" sorts before "a".
            /// </summary>
            public int CompareTo(AdvancedSettingsStoreResponseMsg obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int tag = this is Output ? 1 : 0;
                        int tag2 = obj is Output ? 1 : 0;
                        int result;
                        if (tag == tag2)
                        {
                            AdvancedSettingsStoreResponseMsg advancedSettingsStoreResponseMsg = this;
                            if (advancedSettingsStoreResponseMsg is CommandArguments)
                            {
                                CommandArguments commandArguments = (CommandArguments)this;
                                CommandArguments commandArguments2 = (CommandArguments)obj;
                                result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(LanguagePrimitives.GenericComparer, commandArguments.item, commandArguments2.item);
                            }
                            else
                            {
                                Output output = (Output)this;
                                Output output2 = (Output)obj;
                                result = string.CompareOrdinal(output.item, output2.item);
                            }
                        }
                        else
                        {
                            // The tags differ here, so the result is -1 or 1. For example,
                            // CommandArguments against Output gives 0 - 1 = -1.
                            result = tag - tag2;
                        }
                        return result;
                    }
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Casts directly, so an argument of another type throws InvalidCastException.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((AdvancedSettingsStoreResponseMsg)obj);
            }

            /// <summary>
            /// Same ordering as the typed overload. The supplied comparer is passed into the array
            /// comparison, while Output strings stay ordinal.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                AdvancedSettingsStoreResponseMsg advancedSettingsStoreResponseMsg = (AdvancedSettingsStoreResponseMsg)obj;
                if (this != null)
                {
                    if (advancedSettingsStoreResponseMsg != null)
                    {
                        int tag = this is Output ? 1 : 0;
                        int tag2 = advancedSettingsStoreResponseMsg is Output ? 1 : 0;
                        if (tag != tag2)
                        {
                            return tag - tag2;
                        }
                        AdvancedSettingsStoreResponseMsg advancedSettingsStoreResponseMsg2 = this;
                        int result;
                        if (advancedSettingsStoreResponseMsg2 is CommandArguments)
                        {
                            CommandArguments commandArguments = (CommandArguments)this;
                            CommandArguments commandArguments2 = (CommandArguments)advancedSettingsStoreResponseMsg;
                            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, commandArguments.item, commandArguments2.item);
                        }
                        else
                        {
                            Output output = (Output)this;
                            Output output2 = (Output)advancedSettingsStoreResponseMsg;
                            result = string.CompareOrdinal(output.item, output2.item);
                        }
                        return result;
                    }
                    return 1;
                }
                if (advancedSettingsStoreResponseMsg != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Seeds with the case tag and mixes in a single payload hash. For CommandArguments,
            /// num = 0 gives -1640531527 + arrayHash. For Output, num = 1 gives -1640531527 +
            /// (stringHash + 64), since (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    AdvancedSettingsStoreResponseMsg advancedSettingsStoreResponseMsg = this;
                    if (advancedSettingsStoreResponseMsg is CommandArguments)
                    {
                        CommandArguments commandArguments = (CommandArguments)this;
                        num = 0;
                        // The array is hashed with the F# structural hash using comp, so two
                        // arrays with equal contents hash alike even when they are different array
                        // objects.
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, commandArguments.item) + ((num << 6) + (num >> 2)));
                    }
                    else
                    {
                        Output output = (Output)this;
                        num = 1;
                        int num2 = -1640531527;
                        string text = output.item;
                        // A null output string contributes 0, matching the null handling in the
                        // request hash.
                        int num3 = text != null ? text.GetHashCode() : 0;
                        num = num2 + (num3 + ((num << 6) + (num >> 2)));
                    }
                    return num;
                }
                return 0;
            }

            /// <summary>
            /// Gives the no-argument hash the same structural behaviour through the F# generic
            /// equality comparer, keeping it consistent with structural equality for use as a key.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
        }
    }
}
