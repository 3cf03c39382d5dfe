/*
 * Defines the message type the instrument control actor takes, as a closed set of four cases told
 * apart by an integer tag: StopActor (0), AcquireLockout (1), ReleaseLockout (2) and DaemonCommand
 * (3). Callers build messages through StopActor and the New* factories. Receivers branch on Tag or
 * the Is* properties, then cast to the nested case class to read its fields. Equality and ordering
 * first compare tags and only then the fields of the matching case in declaration order; hashing
 * seeds with the tag and then folds in the fields. Comparer-taking variants pass a supplied
 * IEqualityComparer or IComparer down to every field, and debugger proxies expose the same fields
 * when a message is inspected.
 */
namespace TORRETO.DynamoCore.Instrument.Control
{
	using System;
	using System.Collections;

	using Akka.Actor;
	using static Akkling.ActorRefs;

	using Microsoft.FSharp.Core;
	using System.Diagnostics;
	using System.Runtime.CompilerServices;
	using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;

	public static partial class InstrumentControl
	{
		internal static partial class Internal
		{
			internal partial class InstrumentControlMsg : IEquatable<InstrumentControlMsg>, IStructuralEquatable, IComparable<InstrumentControlMsg>, IComparable, IStructuralComparable
			{
				/// <summary>
				/// The tag fixes which case an instance is. Each case subclass passes its own
				/// constant to this constructor, and the casts in the comparison, equality and hash
				/// methods depend on that constant matching the runtime subclass. The
				/// DynamicDependency attribute keeps this type's fields, properties and nested
				/// types from being removed by trimming.
				/// </summary>
				[System.Diagnostics.CodeAnalysis.DynamicDependency (System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (InstrumentControlMsg))]
				[System.Diagnostics.DebuggerNonUserCode]
				internal InstrumentControlMsg (int _tag)
				{
					this._tag = _tag;
				}

				/// <summary>
				/// Returns the instance held in _unique_StopActor instead of constructing one. This
				/// case carries no fields, so equality and comparison treat any two tag-0 values as
				/// equal whether or not they are the same object.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				internal static InstrumentControlMsg StopActor
				{
					[CompilationMapping (SourceConstructFlags.UnionCase, 0)]
					get
					{
						return _unique_StopActor;
					}
				}

				/// <summary>
				/// Tag tests like this are the way to choose a case before casting to
				/// AcquireLockout, ReleaseLockout or DaemonCommand; a cast to the wrong subclass
				/// throws InvalidCastException.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				internal bool IsStopActor
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return this._tag == 0;
					}
				}

				/// <summary>
				/// Builds the AcquireLockout case. The arguments are stored as given with no null
				/// checks, and recv is typed so that it only accepts LockoutResult messages.
				/// </summary>
				[CompilationMapping (SourceConstructFlags.UnionCase, 1)]
				internal static InstrumentControlMsg NewAcquireLockout (bool _force, IActorRef _owner, IActorRef<LockoutResult> _recv)
				{
					return new InstrumentControlMsg.AcquireLockout (_force, _owner, _recv);
				}

				[System.Diagnostics.DebuggerNonUserCode]
				internal bool IsAcquireLockout
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return this._tag == 1;
					}
				}

				/// <summary>
				/// Builds the ReleaseLockout case, which carries only the owner reference;
				/// equality, ordering and hashing of two such messages depend on that reference
				/// alone.
				/// </summary>
				[CompilationMapping (SourceConstructFlags.UnionCase, 2)]
				internal static InstrumentControlMsg NewReleaseLockout (IActorRef _owner)
				{
					return new InstrumentControlMsg.ReleaseLockout (_owner);
				}

				[System.Diagnostics.DebuggerNonUserCode]
				internal bool IsReleaseLockout
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return this._tag == 2;
					}
				}

				/// <summary>
				/// Builds the DaemonCommand case. It pairs a reference typed for the daemon's
				/// ControlMsg with a CommandMsg, and unlike the other cases its fields keep the
				/// positional names item1 and item2.
				/// </summary>
				[CompilationMapping (SourceConstructFlags.UnionCase, 3)]
				internal static InstrumentControlMsg NewDaemonCommand (IActorRef<Daemon.Control.DaemonControl.ControlMsg> item1, CommandMsg item2)
				{
					return new InstrumentControlMsg.DaemonCommand (item1, item2);
				}

				[System.Diagnostics.DebuggerNonUserCode]
				internal bool IsDaemonCommand
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return this._tag == 3;
					}
				}

				/// <summary>
				/// Raw case number, 0 to 3 in factory order. When two messages are of different
				/// cases, their order is the difference of these values, so renumbering a case
				/// changes how sorted messages line up.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				internal int Tag
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return this._tag;
					}
				}

				/// <summary>
				/// Backs the DebuggerDisplay of each case subclass. The %+0.8A format renders the
				/// case name and its fields through F# structured printing.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				[System.Runtime.CompilerServices.SpecialName]
				internal object __DebugDisplay ()
				{
					return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InstrumentControlMsg, string>> (
					new PrintfFormat<FSharpFunc<InstrumentControlMsg, string>, Unit, string, string, string> ("%+0.8A")).Invoke (this);
				}

				/// <summary>
				/// The %+A structured format names the case and shows its field values, so the text
				/// depends on how each actor reference and CommandMsg prints itself.
				/// </summary>
				public override string ToString ()
				{
					return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InstrumentControlMsg, string>> (
					new PrintfFormat<FSharpFunc<InstrumentControlMsg, string>, Unit, string, string, InstrumentControlMsg> ("%+A")).Invoke (this);
				}

				/// <summary>
				/// Orders by tag first; for equal tags it compares fields in declaration order and
				/// returns the first non-zero result. A null argument sorts before any message, so
				/// this returns 1. Example: StopActor against DaemonCommand gives 0 - 3 = -3, and
				/// two AcquireLockout messages with force true and false give 1 - 0 = 1 before the
				/// owners are examined.
				/// </summary>
				public int CompareTo (InstrumentControlMsg obj)
				{
					if (this != null)
					{
						if (obj != null)
						{
							int num = this._tag;
							int num2 = obj._tag;
							if (num == num2)
							{
								switch (this.Tag)
								{
									case 0:
									break;
									case 1:
									{
										InstrumentControlMsg.AcquireLockout AcquireLockout = (InstrumentControlMsg.AcquireLockout) this;
										InstrumentControlMsg.AcquireLockout AcquireLockout2 = (InstrumentControlMsg.AcquireLockout) obj;
										int num3;
										IComparer genericComparer = LanguagePrimitives.GenericComparer;
										bool isAcquireLockout = AcquireLockout._force;
										bool isAcquireLockout2 = AcquireLockout2._force;
										// Booleans count as 0 and 1, so the difference is -1, 0 or
										// 1 and false sorts before true.
										num3 = (isAcquireLockout ? 1 : 0) - ((isAcquireLockout2) ? 1 : 0);
										if (num3 < 0)
										{
											return num3;
										}
										else if (num3 > 0)
										{
											return num3;
										}
										else
										{
											// Actor references go through F# generic comparison
											// with the default comparer. A tie here passes the
											// decision on to recv.
											int num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic (LanguagePrimitives.GenericComparer, AcquireLockout._owner, AcquireLockout2._owner);
											if (num4 < 0)
											{
												return num4;
											}
											else if (num4 > 0)
											{
												return num4;
											}
											else
											{
												return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic (LanguagePrimitives.GenericComparer, AcquireLockout._recv, AcquireLockout2._recv);
											}
										}
									}
									// ReleaseLockout has one field, so its order is just the order
									// of the two owners.
									case 2:
									{
										InstrumentControlMsg.ReleaseLockout ReleaseLockout = (InstrumentControlMsg.ReleaseLockout) this;
										InstrumentControlMsg.ReleaseLockout ReleaseLockout2 = (InstrumentControlMsg.ReleaseLockout) obj;
										return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic (LanguagePrimitives.GenericComparer, ReleaseLockout._owner, ReleaseLockout2._owner);
									}
									case 3:
									{
										InstrumentControlMsg.DaemonCommand DaemonCommand = (InstrumentControlMsg.DaemonCommand) this;
										InstrumentControlMsg.DaemonCommand DaemonCommand2 = (InstrumentControlMsg.DaemonCommand) obj;
										// item1 decides first; item2 is consulted only when the
										// daemon references compare equal.
										int num5 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic (LanguagePrimitives.GenericComparer, DaemonCommand.item1, DaemonCommand2.item1);
										if (num5 < 0)
										{
											return num5;
										}
										else if (num5 > 0)
										{
											return num5;
										}
										else
										{
											IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
											// CommandMsg is ordered by its own comparer-taking
											// CompareTo, so the rule for that field is whatever
											// that type defines.
											return DaemonCommand.item2.CompareTo ((object) DaemonCommand2.item2, genericComparer2);
										}
									}
								}
								// Reached for StopActor, and for any tag outside 1 to 3, since
								// there are no fields left to compare.
								return 0;
							}
							else
							{
								// For the tags 0 to 3 the subtraction cannot overflow, and callers
								// should rely only on its sign.
								return num - num2;
							}
						}
						else
						{
							// Non-null this against a null argument: the message sorts after null.
							return 1;
						}
					}
					else if (obj != null)
					{
						return -1;
					}
					else
					{
						return 0;
					}
				}

				/// <summary>
				/// Non-generic entry point. A null argument reaches the typed overload and sorts
				/// first, while an argument of another type makes the cast throw
				/// InvalidCastException.
				/// </summary>
				public int CompareTo (object obj)
				{
					return this.CompareTo ((InstrumentControlMsg) obj);
				}

				/// <summary>
				/// Same ordering as the typed CompareTo, except that the supplied comparer is used
				/// for the actor references and is passed on to CommandMsg. This lets structural
				/// comparisons, for example over tuples or arrays holding messages, control how
				/// fields are ordered. The argument is cast up front, so an argument that is not a
				/// message throws before anything is compared.
				/// </summary>
				public int CompareTo (object obj, IComparer comp)
				{
					InstrumentControlMsg instrumentControlMsg = (InstrumentControlMsg) obj;
					if (this != null)
					{
						if ((InstrumentControlMsg) obj != null)
						{
							int num = this._tag;
							int num2 = instrumentControlMsg._tag;
							if (num == num2)
							{
								switch (this.Tag)
								{
									case 0:
									break;
									case 1:
									{
										InstrumentControlMsg.AcquireLockout AcquireLockout = (InstrumentControlMsg.AcquireLockout) this;
										InstrumentControlMsg.AcquireLockout AcquireLockout2 = (InstrumentControlMsg.AcquireLockout) instrumentControlMsg;
										int num3;
										bool isAcquireLockout = AcquireLockout._force;
										bool isAcquireLockout2 = AcquireLockout2._force;
										num3 = (isAcquireLockout ? 1 : 0) - ((isAcquireLockout2) ? 1 : 0);
										if (num3 < 0)
										{
											return num3;
										}
										else if (num3 > 0)
										{
											return num3;
										}
										else
										{
											// Unlike the typed overload, this uses comp rather
											// than the default generic comparer for both actor
											// references.
											int num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic (comp, AcquireLockout._owner, AcquireLockout2._owner);
											if (num4 < 0)
											{
												return num4;
											}
											else if (num4 > 0)
											{
												return num4;
											}
											else
											{
												return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic (comp, AcquireLockout._recv, AcquireLockout2._recv);
											}
										}
									}
									case 2:
									{
										InstrumentControlMsg.ReleaseLockout ReleaseLockout = (InstrumentControlMsg.ReleaseLockout) this;
										InstrumentControlMsg.ReleaseLockout ReleaseLockout2 = (InstrumentControlMsg.ReleaseLockout) instrumentControlMsg;
										return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic (comp, ReleaseLockout._owner, ReleaseLockout2._owner);
									}
									case 3:
									{
										InstrumentControlMsg.DaemonCommand DaemonCommand = (InstrumentControlMsg.DaemonCommand) this;
										InstrumentControlMsg.DaemonCommand DaemonCommand2 = (InstrumentControlMsg.DaemonCommand) instrumentControlMsg;
										int num5 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic (comp, DaemonCommand.item1, DaemonCommand2.item1);
										if (num5 < 0)
										{
											return num5;
										}
										else if (num5 > 0)
										{
											return num5;
										}
										else
										{
											// comp is passed through, so the same comparison
											// policy reaches the fields of the CommandMsg.
											return DaemonCommand.item2.CompareTo ((object) DaemonCommand2.item2, comp);
										}
									}
								}
								return 0;
							}
							else
							{
								return num - num2;
							}
						}
						else
						{
							return 1;
						}
					}
					else if ((InstrumentControlMsg) obj != null)
					{
						return -1;
					}
					else
					{
						return 0;
					}
				}

				/// <summary>
				/// Seeds the running value with the case tag, then folds each field in using the
				/// fixed constant plus a shift mix of the current value, taking fields in reverse
				/// declaration order. Example for ReleaseLockout: num starts at 2 and (2 &lt;&lt;
				/// 6) + (2 &gt;&gt; 2) = 128 + 0, so the result is -1640531527 + h(owner) + 128. In
				/// C#'s default unchecked arithmetic these sums wrap rather than throw.
				/// </summary>
				public int GetHashCode (IEqualityComparer comp)
				{
					if (this != null)
					{
						int num = 0;
						switch (this.Tag)
						{
							case 0:
							break;
							case 1:
							{
								InstrumentControlMsg.AcquireLockout AcquireLockout = (InstrumentControlMsg.AcquireLockout) this;
								num = 1;
								// recv is mixed in first and force last, the reverse of the order
								// used by Equals and CompareTo; reordering these lines changes
								// every hash value.
								num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic (comp, AcquireLockout._recv) + ((num << 6) + (num >> 2)));
								num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic (comp, AcquireLockout._owner) + ((num << 6) + (num >> 2)));
								// force adds 0 or 1 directly, without passing through the
								// comparer.
								num = -1640531527 + ((AcquireLockout._force ? 1 : 0) + ((num << 6) + (num >> 2)));
								return num;
							}
							case 2:
							{
								InstrumentControlMsg.ReleaseLockout ReleaseLockout = (InstrumentControlMsg.ReleaseLockout) this;
								num = 2;
								num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic (comp, ReleaseLockout._owner) + ((num << 6) + (num >> 2)));
								return num;
							}
							case 3:
							{
								InstrumentControlMsg.DaemonCommand DaemonCommand = (InstrumentControlMsg.DaemonCommand) this;
								num = 3;
								// item2 hashes through CommandMsg's own comparer-taking
								// GetHashCode, which keeps its hash consistent with the
								// comparer-taking Equals used for that field.
								num = -1640531527 + (DaemonCommand.item2.GetHashCode (comp) + ((num << 6) + (num >> 2)));
								num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic (comp, DaemonCommand.item1) + ((num << 6) + (num >> 2)));
								return num;
							}
						}
						// StopActor (tag 0) hashes to its tag, so every StopActor gets 0, matching
						// Equals treating all of them as equal.
						return this._tag;
					}
					else
					{
						return 0;
					}
				}

				public sealed override int GetHashCode ()
				{
					// Hashes through F# generic equality, the same kind of field-by-field rule
					// that the typed Equals applies, so equal messages give equal hashes.
					return this.GetHashCode (LanguagePrimitives.GenericEqualityComparer);
				}

				/// <summary>
				/// Comparer-taking equality. Tags must match, then fields are checked in
				/// declaration order with comp, stopping at the first mismatch. The CommandMsg
				/// field delegates to its own Equals with the same comparer.
				/// </summary>
				internal bool Equals (InstrumentControlMsg obj, IEqualityComparer comp)
				{
					if (this != null)
					{
						if (obj != null)
						{
							int num = this._tag;
							int num2 = obj._tag;
							if (num == num2)
							{
								switch (this.Tag)
								{
									case 0:
									break;
									case 1:
									{
										InstrumentControlMsg.AcquireLockout AcquireLockout = (InstrumentControlMsg.AcquireLockout) this;
										InstrumentControlMsg.AcquireLockout AcquireLockout2 = (InstrumentControlMsg.AcquireLockout) obj;
										// force is checked first because it is the cheapest test
										// and settles most mismatches without touching the
										// references.
										if (AcquireLockout._force == AcquireLockout2._force)
										{
											if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic (comp, AcquireLockout._owner, AcquireLockout2._owner))
											{
												return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic (comp, AcquireLockout._recv, AcquireLockout2._recv);
											}
											else
											{
												return false;
											}
										}
										else
										{
											return false;
										}
									}
									case 2:
									{
										InstrumentControlMsg.ReleaseLockout ReleaseLockout = (InstrumentControlMsg.ReleaseLockout) this;
										InstrumentControlMsg.ReleaseLockout ReleaseLockout2 = (InstrumentControlMsg.ReleaseLockout) obj;
										return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic (comp, ReleaseLockout._owner, ReleaseLockout2._owner);
									}
									case 3:
									{
										InstrumentControlMsg.DaemonCommand DaemonCommand = (InstrumentControlMsg.DaemonCommand) this;
										InstrumentControlMsg.DaemonCommand DaemonCommand2 = (InstrumentControlMsg.DaemonCommand) obj;
										if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic (comp, DaemonCommand.item1, DaemonCommand2.item1))
										{
											// item2 is compared only after the daemon references
											// match, and its own Equals receives comp.
											return DaemonCommand.item2.Equals (DaemonCommand2.item2, comp);
										}
										else
										{
											return false;
										}
									}
								}
								return true;
							}
							else
							{
								return false;
							}
						}
						else
						{
							return false;
						}
					}
					else
					{
						return obj == null;
					}
				}

				/// <summary>
				/// Structural-equality entry point. A null argument, or one that is not a message,
				/// returns false here without reaching the field checks.
				/// </summary>
				public bool Equals (object obj, IEqualityComparer comp)
				{
					InstrumentControlMsg obj2 = obj as InstrumentControlMsg;
					if (obj2 != null)
					{
						return this.Equals (obj2, comp);
					}
					else
					{
						return false;
					}
				}

				/// <summary>
				/// Default equality, used by Equals(object) and by IEquatable consumers such as
				/// dictionaries. Fields use F# generic equality instead of a supplied comparer,
				/// CommandMsg uses its own Equals, and a null argument is unequal to any message.
				/// </summary>
				public bool Equals (InstrumentControlMsg obj)
				{
					if (this != null)
					{
						if (obj != null)
						{
							int num = this._tag;
							int num2 = obj._tag;
							if (num == num2)
							{
								switch (this.Tag)
								{
									case 0:
									break;
									case 1:
									{
										InstrumentControlMsg.AcquireLockout AcquireLockout = (InstrumentControlMsg.AcquireLockout) this;
										InstrumentControlMsg.AcquireLockout AcquireLockout2 = (InstrumentControlMsg.AcquireLockout) obj;
										if (AcquireLockout._force == AcquireLockout2._force)
										{
											if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic (AcquireLockout._owner, AcquireLockout2._owner))
											{
												return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic (AcquireLockout._recv, AcquireLockout2._recv);
											}
											else
											{
												return false;
											}
										}
										else
										{
											return false;
										}
									}
									case 2:
									{
										InstrumentControlMsg.ReleaseLockout ReleaseLockout = (InstrumentControlMsg.ReleaseLockout) this;
										InstrumentControlMsg.ReleaseLockout ReleaseLockout2 = (InstrumentControlMsg.ReleaseLockout) obj;
										return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic (ReleaseLockout._owner, ReleaseLockout2._owner);
									}
									case 3:
									{
										InstrumentControlMsg.DaemonCommand DaemonCommand = (InstrumentControlMsg.DaemonCommand) this;
										InstrumentControlMsg.DaemonCommand DaemonCommand2 = (InstrumentControlMsg.DaemonCommand) obj;
										if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic (DaemonCommand.item1, DaemonCommand2.item1))
										{
											return DaemonCommand.item2.Equals (DaemonCommand2.item2);
										}
										else
										{
											return false;
										}
									}
								}
								return true;
							}
							else
							{
								return false;
							}
						}
						else
						{
							return false;
						}
					}
					else
					{
						return obj == null;
					}
				}

				/// <summary>
				/// Sealed, so case subclasses inherit this rule and cannot replace it; a null
				/// argument or one that is not a message is unequal.
				/// </summary>
				public sealed override bool Equals (object obj)
				{
					InstrumentControlMsg obj2 = obj as InstrumentControlMsg;
					if (obj2 != null)
					{
						return this.Equals (obj2);
					}
					else
					{
						return false;
					}
				}

				/// <summary>
				/// AcquireLockout case (tag 1). Its fields are fixed at construction, and the
				/// debugger shows it through AcquireLockoutDebugTypeProxy and __DebugDisplay.
				/// </summary>
				[Serializable]
				[System.Runtime.CompilerServices.SpecialName]
				[System.Diagnostics.DebuggerTypeProxy (typeof (AcquireLockoutDebugTypeProxy))]
				[System.Diagnostics.DebuggerDisplay ("{__DebugDisplay(),nq}")]
				internal class AcquireLockout : InstrumentControlMsg
				{
					/// <summary>
					/// Field order here sets comparison and equality order: _force, then _owner,
					/// then _recv.
					/// </summary>
					internal readonly bool _force;

					internal readonly IActorRef _owner;

					internal readonly IActorRef<LockoutResult> _recv;

					/// <summary>
					/// Passes tag 1 to the base class; each Is* test and cast in the base relies on
					/// this constant for this subclass.
					/// </summary>
					[System.Diagnostics.CodeAnalysis.DynamicDependency (System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (InstrumentControlMsg))]
					[System.Diagnostics.DebuggerNonUserCode]
					internal AcquireLockout (bool _force, IActorRef _owner, IActorRef<LockoutResult> _recv) : base (1)
					{
						this._force = _force;
						this._owner = _owner;
						this._recv = _recv;
					}

					/// <summary>
					/// The CompilationMapping pairs (case 1, positions 0 to 2) on these getters let
					/// F# reflection and structured printing find the fields in order.
					/// </summary>
					[CompilationMapping (SourceConstructFlags.Field, 1, 0)]
					[System.Diagnostics.DebuggerNonUserCode]
					internal bool force
					{
						[System.Diagnostics.DebuggerNonUserCode]
						get
						{
							return this._force;
						}
					}

					[CompilationMapping (SourceConstructFlags.Field, 1, 1)]
					[System.Diagnostics.DebuggerNonUserCode]
					internal IActorRef owner
					{
						[System.Diagnostics.DebuggerNonUserCode]
						get
						{
							return this._owner;
						}
					}

					[CompilationMapping (SourceConstructFlags.Field, 1, 2)]
					[System.Diagnostics.DebuggerNonUserCode]
					internal IActorRef<LockoutResult> recv
					{
						[System.Diagnostics.DebuggerNonUserCode]
						get
						{
							return this._recv;
						}
					}
				}

				/// <summary>
				/// ReleaseLockout case (tag 2), holding only the owner reference.
				/// </summary>
				[Serializable]
				[System.Runtime.CompilerServices.SpecialName]
				[System.Diagnostics.DebuggerTypeProxy (typeof (ReleaseLockoutDebugTypeProxy))]
				[System.Diagnostics.DebuggerDisplay ("{__DebugDisplay(),nq}")]
				internal class ReleaseLockout : InstrumentControlMsg
				{
					internal readonly IActorRef _owner;

					/// <summary>
					/// Passes tag 2 to the base class, which keeps IsReleaseLockout and the casts
					/// in the comparison methods consistent with this subclass.
					/// </summary>
					[System.Diagnostics.CodeAnalysis.DynamicDependency (System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (InstrumentControlMsg))]
					[System.Diagnostics.DebuggerNonUserCode]
					internal ReleaseLockout (IActorRef _owner) : base (2)
					{
						this._owner = _owner;
					}

					/// <summary>
					/// Mapped as case 2, position 0, the only field of this case.
					/// </summary>
					[CompilationMapping (SourceConstructFlags.Field, 2, 0)]
					[System.Diagnostics.DebuggerNonUserCode]
					internal IActorRef owner
					{
						[System.Diagnostics.DebuggerNonUserCode]
						get
						{
							return this._owner;
						}
					}
				}

				[Serializable]
				[System.Runtime.CompilerServices.SpecialName]
				[System.Diagnostics.DebuggerTypeProxy (typeof (DaemonCommandDebugTypeProxy))]
				[System.Diagnostics.DebuggerDisplay ("{__DebugDisplay(),nq}")]
				internal partial class DaemonCommand : InstrumentControlMsg
				{
					/// <summary>
					/// Reference typed for the daemon's ControlMsg; it is compared and checked for
					/// equality before item2, but hashed after it.
					/// </summary>
					internal readonly IActorRef<Daemon.Control.DaemonControl.ControlMsg> item1;

					/// <summary>
					/// Its comparison, equality and hashing are delegated to CommandMsg's own
					/// methods rather than to generic helpers.
					/// </summary>
					internal readonly CommandMsg item2;

					/// <summary>
					/// Passes tag 3 to the base class, matching IsDaemonCommand and the tag-3
					/// branches of each comparison and hash method.
					/// </summary>
					[System.Diagnostics.CodeAnalysis.DynamicDependency (System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (InstrumentControlMsg))]
					[System.Diagnostics.DebuggerNonUserCode]
					internal DaemonCommand (IActorRef<Daemon.Control.DaemonControl.ControlMsg> item1, CommandMsg item2) : base (3)
					{
						this.item1 = item1;
						this.item2 = item2;
					}

                    /// <summary>
                    /// Item1 and Item2 are read-only views over item1 and item2, mapped as
                    /// positions 0 and 1 of case 3.
                    /// </summary>
                    [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                    [DebuggerNonUserCode]
                    internal IActorRef<ControlMsg> Item1 => item1;

                    [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
                    [DebuggerNonUserCode]
                    internal CommandMsg Item2 => item2;
				}


                /// <summary>
                /// Debugger view for AcquireLockout. The debugger lists these properties in place
                /// of the raw subclass, and the wrapped instance itself stays hidden.
                /// </summary>
                [SpecialName]
                internal class AcquireLockoutDebugTypeProxy {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal AcquireLockout _obj;

                    [DebuggerNonUserCode]
                    public AcquireLockoutDebugTypeProxy(AcquireLockout obj) {
                        _obj = obj;
                    }

                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    [DebuggerNonUserCode]
                    public bool force => _obj._force;

                    [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                    [DebuggerNonUserCode]
                    public IActorRef owner => _obj._owner;

                    [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
                    [DebuggerNonUserCode]
                    public IActorRef<LockoutResult> recv => _obj._recv;
                }

                /// <summary>
                /// Debugger view for ReleaseLockout, showing only its owner reference.
                /// </summary>
                [SpecialName]
                internal class ReleaseLockoutDebugTypeProxy {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal ReleaseLockout _obj;

                    [DebuggerNonUserCode]
                    public ReleaseLockoutDebugTypeProxy(ReleaseLockout obj) {
                        _obj = obj;
                    }

                    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                    [DebuggerNonUserCode]
                    public IActorRef owner => _obj._owner;
                }

                /// <summary>
                /// Debugger view for DaemonCommand, showing item1 and item2 under their positional
                /// names.
                /// </summary>
                [SpecialName]
                internal class DaemonCommandDebugTypeProxy {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal DaemonCommand _obj;

                    [DebuggerNonUserCode]
                    public DaemonCommandDebugTypeProxy(DaemonCommand obj) {
                        _obj = obj;
                    }

                    [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                    [DebuggerNonUserCode]
                    public IActorRef<ControlMsg> Item1 => _obj.item1;

                    [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
                    [DebuggerNonUserCode]
                    public CommandMsg Item2 => _obj.item2;
                }
			}
		}
	}
}
