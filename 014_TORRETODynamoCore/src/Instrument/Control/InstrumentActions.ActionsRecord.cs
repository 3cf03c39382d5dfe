/*
 * Defines equality and case types for an image-acquisition status union, plus the Actions record
 * that bundles the instrument's action interfaces. Each AcquireImageStatus value carries a tag.
 * Equals compares tags first, then compares the integer payload for Ready and UnknownError, so two
 * statuses are equal only when both case and payload match. Nested view classes give the debugger
 * a read-only Item for each payload case. Actions holds two required interfaces and 21
 * option-wrapped ones, all set once by the constructor and read through get-only properties; it
 * hashes through InstrumentActions.HashActions and prints with F# structured formatting.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using NN = Microsoft.FSharp.Core.CompilationMappingAttribute;

namespace TORRETO.DynamoCore.Instrument.Control {
  [NN(SourceConstructFlags.Module)]
  public static partial class InstrumentActions {
    public partial class AcquireImageStatus: IEquatable<AcquireImageStatus>, IStructuralEquatable, IComparable<AcquireImageStatus>, IComparable, IStructuralComparable {
      /// <summary>
      /// Decides equality by case and then by payload. The same reference is equal at once, a null
      /// argument is unequal, and differing _tag values are unequal; only after that is the payload
      /// checked. Example: Ready 3 against Ready 3 passes the tag test and returns true at the item
      /// comparison. Ready 3 against UnknownError 3 stops at the tag test and returns false, even
      /// though both items are 3.
      /// </summary>
      public bool Equals(AcquireImageStatus obj) {
        if (object.ReferenceEquals(this, obj))
          return true;
        else if (object.ReferenceEquals(this, null))
          return false;
        else if (object.ReferenceEquals(obj, null))
          return false;
        else if (this._tag != obj._tag)
          return false;
        else
          switch (this.Tag) {
            // Both casts succeed only because the tag comparison above has already shown that obj
            // is the same case as this. Moving the casts before that check would let a mismatched
            // case throw InvalidCastException.
            case AcquireImageStatus_Tags.Ready: {
                AcquireImageStatus.Ready c = (AcquireImageStatus.Ready)this;
                AcquireImageStatus.Ready d = (AcquireImageStatus.Ready)obj;
                // Payload equality is a plain int comparison, so Ready 0 equals Ready 0 but
                // differs from Ready 1.
                return c.item == d.item;
              }
            // Same pattern as Ready: matching tags are followed by a cast of both sides and a
            // comparison of their ints.
            case AcquireImageStatus_Tags.UnknownError: {
                AcquireImageStatus.UnknownError c = (AcquireImageStatus.UnknownError)this;
                AcquireImageStatus.UnknownError d = (AcquireImageStatus.UnknownError)obj;
                return c.item == d.item;
              }
            // Any other tag reaches here only with equal tags, and such values are treated as
            // equal without any field comparison.
            default: {
                return true;
              }
          }
      }

      /// <summary>
      /// The as operator yields null for any object that is not an AcquireImageStatus, and the
      /// typed Equals returns false for null. Comparing with a string or with null therefore gives
      /// false rather than throwing. Because the override is sealed, the case classes cannot
      /// replace it.
      /// </summary>
      public sealed override bool Equals(object obj) {
        return Equals(obj as AcquireImageStatus);
      }

      /// <summary>
      /// Union case carrying one int. It is built only through the internal constructor, so code
      /// outside the assembly cannot create one directly. The debugger shows it through
      /// ReadyDebugView and a custom display string.
      /// </summary>
      [Serializable]
      [System.Runtime.CompilerServices.SpecialName]
      [System.Diagnostics.DebuggerTypeProxy(typeof(AcquireImageStatus.ReadyDebugView))]
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Ready: AcquireImageStatus {
        /// <summary>
        /// Hidden from the debugger's field list. Item and ReadyDebugView expose the same value,
        /// and Equals reads this field directly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item;

        /// <summary>
        /// DynamicDependency keeps the fields and properties of AcquireImageStatus whenever
        /// trimming keeps this constructor, so members reached only by reflection are not removed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AcquireImageStatus))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal Ready(int item): base(AcquireImageStatus_Tags.Ready) {
          // Passing the Ready tag to the base constructor is what makes Tag report this case. The
          // int is stored as given, with no range check, so negatives and zero are accepted.
          this.item = item;
        }
        /// <summary>
        /// The mapping attribute identifies this property to F# reflection as a field of its union
        /// case. The getter just returns the stored int.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public int Item {
          [DebuggerNonUserCode]
          get { return this.item; }
        }
      }
      /// <summary>
      /// Same shape as Ready but with its own tag, so an UnknownError and a Ready holding the same
      /// int never compare equal.
      /// </summary>
      [Serializable]
      [System.Runtime.CompilerServices.SpecialName]
      [System.Diagnostics.DebuggerTypeProxy(typeof(AcquireImageStatus.UnknownErrorDebugView))]
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class UnknownError: AcquireImageStatus {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AcquireImageStatus))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal UnknownError(int item): base(AcquireImageStatus_Tags.UnknownError) {
          this.item = item;
        }
        /// <summary>
        /// Its mapping numbers differ from those on Ready's Item, which is how F# reflection tells
        /// the two cases' fields apart.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        public int Item {
          [DebuggerNonUserCode]
          get { return this.item; }
        }
      }
      /// <summary>
      /// Named by DebuggerTypeProxy on Ready. The debugger constructs it with the inspected value
      /// and shows Item in place of the hidden field.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      internal class ReadyDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AcquireImageStatus.Ready _obj;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AcquireImageStatus))]
        [System.Diagnostics.DebuggerNonUserCode]
        public ReadyDebugView(AcquireImageStatus.Ready obj) {
          // Keeps a reference to the inspected case rather than a copy of its item.
          this._obj = obj;
        }
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public int Item {
          [DebuggerNonUserCode]
          get { return this._obj.item; }
        }
      }
      /// <summary>
      /// Debugger proxy for UnknownError, built the same way as ReadyDebugView.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      internal class UnknownErrorDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AcquireImageStatus.UnknownError _obj;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AcquireImageStatus))]
        [System.Diagnostics.DebuggerNonUserCode]
        public UnknownErrorDebugView(AcquireImageStatus.UnknownError obj) {
          this._obj = obj;
        }
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        public int Item {
          // Reads the field straight from the wrapped case, so the debugger shows the value
          // currently stored there.
          [DebuggerNonUserCode]
          get { return this._obj.item; }
        }
      }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class Actions: IEquatable<Actions>, IStructuralEquatable {
      /// <summary>
      /// Required group held as a plain interface reference, unlike the option-wrapped fields that
      /// follow; the constructor does not reject null.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal IDaemonActions _daemons;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ILockoutActions _lockout;
      /// <summary>
      /// From here on every group is an FSharpOption. F# represents None as null, so C# code must
      /// test for null or use FSharpOption&lt;T&gt;.get_IsSome before reading Value.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<ILaserActions> _laser;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<IAttenuationActions> _attenuation;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<ITemperatureActions> _temperature;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<ICorrelatorActions> _correlator;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<IOpticalFiberActions> _opticalFiber;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<IAlarmOutActions> _alarmOut;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<IVaporActions> _vapor;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<IIdleModeActions> _idleMode;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<ICometActions> _comet;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<IBackPanelOutputActions> _backPanelOutputs;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<IAutoInjectCounterActions> _autoInjectCounter;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<IObserverProgressDisplayActions> _observerProgressDisplay;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<IObserverHplcActions> _observerHplc;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<IHplcConnectActions> _hplcConnect;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<IDlsAngleActions> _dlsAngle;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<IElsActions> _els;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<IPressurizationSystemActions> _pressurizationSystem;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<IStageSystemActions> _stageSystem;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<IMotorDoorActions> _motorDoor;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<ICameraActions> _camera;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<IN2Actions> _n2;

      /// <summary>
      /// Mapping index 0 gives F# reflection the record field order. The indices run from 0 to 22
      /// in the same order as the constructor parameters, and constructing the record by reflection
      /// depends on that match.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public IDaemonActions daemons {
        [DebuggerNonUserCode]
        get { return this._daemons; }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public ILockoutActions lockout {
        [DebuggerNonUserCode]
        get { return this._lockout; }
      }
      /// <summary>
      /// Returns the option exactly as stored, without unwrapping it, so the caller decides how to
      /// handle None.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public FSharpOption<ILaserActions> laser {
        [DebuggerNonUserCode]
        get { return this._laser; }
      }
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public FSharpOption<IAttenuationActions> attenuation {
        [DebuggerNonUserCode]
        get { return this._attenuation; }
      }
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public FSharpOption<ITemperatureActions> temperature {
        [DebuggerNonUserCode]
        get { return this._temperature; }
      }
      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public FSharpOption<ICorrelatorActions> correlator {
        [DebuggerNonUserCode]
        get { return this._correlator; }
      }
      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public FSharpOption<IOpticalFiberActions> opticalFiber {
        [DebuggerNonUserCode]
        get { return this._opticalFiber; }
      }
      [CompilationMapping(SourceConstructFlags.Field, 7)]
      public FSharpOption<IAlarmOutActions> alarmOut {
        [DebuggerNonUserCode]
        get { return this._alarmOut; }
      }
      [CompilationMapping(SourceConstructFlags.Field, 8)]
      public FSharpOption<IVaporActions> vapor {
        [DebuggerNonUserCode]
        get { return this._vapor; }
      }
      [CompilationMapping(SourceConstructFlags.Field, 9)]
      public FSharpOption<IIdleModeActions> idleMode {
        [DebuggerNonUserCode]
        get { return this._idleMode; }
      }
      [CompilationMapping(SourceConstructFlags.Field, 10)]
      public FSharpOption<ICometActions> comet {
        [DebuggerNonUserCode]
        get { return this._comet; }
      }
      [CompilationMapping(SourceConstructFlags.Field, 11)]
      public FSharpOption<IBackPanelOutputActions> backPanelOutputs {
        [DebuggerNonUserCode]
        get { return this._backPanelOutputs; }
      }
      [CompilationMapping(SourceConstructFlags.Field, 12)]
      public FSharpOption<IAutoInjectCounterActions> autoInjectCounter {
        [DebuggerNonUserCode]
        get { return this._autoInjectCounter; }
      }
      [CompilationMapping(SourceConstructFlags.Field, 13)]
      public FSharpOption<IObserverProgressDisplayActions> observerProgressDisplay {
        [DebuggerNonUserCode]
        get { return this._observerProgressDisplay; }
      }
      [CompilationMapping(SourceConstructFlags.Field, 14)]
      public FSharpOption<IObserverHplcActions> observerHplc {
        [DebuggerNonUserCode]
        get { return this._observerHplc; }
      }
      [CompilationMapping(SourceConstructFlags.Field, 15)]
      public FSharpOption<IHplcConnectActions> hplcConnect {
        [DebuggerNonUserCode]
        get { return this._hplcConnect; }
      }
      [CompilationMapping(SourceConstructFlags.Field, 16)]
      public FSharpOption<IDlsAngleActions> dlsAngle {
        [DebuggerNonUserCode]
        get { return this._dlsAngle; }
      }
      [CompilationMapping(SourceConstructFlags.Field, 17)]
      public FSharpOption<IElsActions> els {
        [DebuggerNonUserCode]
        get { return this._els; }
      }
      [CompilationMapping(SourceConstructFlags.Field, 18)]
      public FSharpOption<IPressurizationSystemActions> pressurizationSystem {
        [DebuggerNonUserCode]
        get { return this._pressurizationSystem; }
      }
      [CompilationMapping(SourceConstructFlags.Field, 19)]
      public FSharpOption<IStageSystemActions> stageSystem {
        [DebuggerNonUserCode]
        get { return this._stageSystem; }
      }
      [CompilationMapping(SourceConstructFlags.Field, 20)]
      public FSharpOption<IMotorDoorActions> motorDoor {
        [DebuggerNonUserCode]
        get { return this._motorDoor; }
      }
      [CompilationMapping(SourceConstructFlags.Field, 21)]
      public FSharpOption<ICameraActions> camera {
        [DebuggerNonUserCode]
        get { return this._camera; }
      }
      /// <summary>
      /// Last field, at index 22. A field appended after it would take index 23 and a constructor
      /// parameter in the same position.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 22)]
      public FSharpOption<IN2Actions> n2 {
        [DebuggerNonUserCode]
        get { return this._n2; }
      }

      /// <summary>
      /// The constructor's DynamicDependency keeps the fields and properties of Actions under
      /// trimming. Each parameter maps one to one onto a field, in index order.
      /// </summary>
      [System.Diagnostics.CodeAnalysis.DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Actions))]
      public Actions(
          IDaemonActions daemons
        , ILockoutActions lockout
        , FSharpOption<ILaserActions> laser
        , FSharpOption<IAttenuationActions> attenuation
        , FSharpOption<ITemperatureActions> temperature
        , FSharpOption<ICorrelatorActions> correlator
        , FSharpOption<IOpticalFiberActions> opticalFiber
        , FSharpOption<IAlarmOutActions> alarmOut
        , FSharpOption<IVaporActions> vapor
        , FSharpOption<IIdleModeActions> idleMode
        , FSharpOption<ICometActions> comet
        , FSharpOption<IBackPanelOutputActions> backPanelOutputs
        , FSharpOption<IAutoInjectCounterActions> autoInjectCounter
        , FSharpOption<IObserverProgressDisplayActions> observerProgressDisplay
        , FSharpOption<IObserverHplcActions> observerHplc
        , FSharpOption<IHplcConnectActions> hplcConnect
        , FSharpOption<IDlsAngleActions> dlsAngle
        , FSharpOption<IElsActions> els
        , FSharpOption<IPressurizationSystemActions> pressurizationSystem
        , FSharpOption<IStageSystemActions> stageSystem
        , FSharpOption<IMotorDoorActions> motorDoor
        , FSharpOption<ICameraActions> camera
        , FSharpOption<IN2Actions> n2
      ) {
        // The assignments copy references only and check no argument. A null daemons or lockout
        // value, or None in any option, is stored unchanged. No property here has a setter, so the
        // values read back are the ones passed in.
        this._daemons = daemons;
        this._lockout = lockout;
        this._laser = laser;
        this._attenuation = attenuation;
        this._temperature = temperature;
        this._correlator = correlator;
        this._opticalFiber = opticalFiber;
        this._alarmOut = alarmOut;
        this._vapor = vapor;
        this._idleMode = idleMode;
        this._comet = comet;
        this._backPanelOutputs = backPanelOutputs;
        this._autoInjectCounter = autoInjectCounter;
        this._observerProgressDisplay = observerProgressDisplay;
        this._observerHplc = observerHplc;
        this._hplcConnect = hplcConnect;
        this._dlsAngle = dlsAngle;
        this._els = els;
        this._pressurizationSystem = pressurizationSystem;
        this._stageSystem = stageSystem;
        this._motorDoor = motorDoor;
        this._camera = camera;
        this._n2 = n2;
      }


      /// <summary>
      /// Builds a formatter from the F# format string %+A and applies it to this record. %+A prints
      /// each field by name in a structured layout, with the options shown as Some or None.
      /// </summary>
      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Actions, string>>(new PrintfFormat<FSharpFunc<Actions, string>, Unit, string, string, Actions>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Hashing is delegated to InstrumentActions.HashActions with the caller's comparer and this
      /// record, and the third argument is passed as null.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this != null) {
          return InstrumentActions.HashActions(comp, this, null);
        } else {
          return 0;
        }
      }

      /// <summary>
      /// Uses LanguagePrimitives.GenericEqualityComparer, brought in by the using static directive,
      /// so the parameterless hash goes through the same comparer-based path.
      /// </summary>
      public sealed override int GetHashCode() {
        return GetHashCode(GenericEqualityComparer);
      }
    }
    }
}
