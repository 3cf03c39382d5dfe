/*
 * Defines equality for an F#-style union of instrument store request messages, along with the case
 * classes that each carry a single payload. Every case class passes a fixed tag number to the base
 * constructor. Both Equals methods first require the two messages to share that tag, then cast
 * each side to the matching case class and compare payloads. Equals(object, IEqualityComparer)
 * passes the caller's comparer into nested payload comparisons, while
 * Equals(InstrumentStoreRequestMsg) uses forms that take no comparer, and Equals(object)
 * type-tests and then defers to the typed overload. The two overloads differ on NaN payloads, so
 * the same pair can compare differently depending on which is called.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway;

public static partial class Shared
{
	public partial class InstrumentStoreRequestMsg : IEquatable<InstrumentStoreRequestMsg>, IStructuralEquatable, IComparable<InstrumentStoreRequestMsg>, IComparable, IStructuralComparable
	{
		/// <summary>
		/// Structural equality reached through IStructuralEquatable. comp is forwarded only to
		/// composite payloads; strings, bools and doubles are compared directly without it.
		/// </summary>
		public Boolean Equals(object? obj, IEqualityComparer comp)
		{
			if ((object)this == null)
			{
				return (object?)obj == null;
			}
			// A null obj fails this pattern test, so comparing any message to null, or to an
			// object of another type, returns false here.
			if (!(obj is InstrumentStoreRequestMsg instrumentStoreRequestMsg))
			{
				return false;
			}
			int num = _tag;
			int tag = instrumentStoreRequestMsg._tag;
			// Tags must match before the casts below, otherwise casting obj to this instance's
			// case class could throw InvalidCastException. For example, a SetLaserEnabled (tag 4)
			// against a SetLaserPower (tag 5) returns false here.
			if (num != tag)
			{
				return false;
			}
			// A tag with no case in this switch, such as 16, 17 or 20, skips payload comparison
			// and counts as equal as soon as the tags agree.
			switch (Tag)
			{
			case 0:
			{
				ConnectToInstrument connectToInstrument4 = (ConnectToInstrument)this;
				ConnectToInstrument connectToInstrument5 = (ConnectToInstrument)instrumentStoreRequestMsg;
				// Static string.Equals compares ordinally and accepts null. Two null items are
				// equal, a null and a non-null item are not, and "a" versus "A" is unequal.
				if (!string.Equals(connectToInstrument4.item, connectToInstrument5.item))
				{
					return false;
				}
				break;
			}
			case 1:
			{
				SetAutoAttenuationEnabled setAutoAttenuationEnabled = (SetAutoAttenuationEnabled)this;
				SetAutoAttenuationEnabled setAutoAttenuationEnabled2 = (SetAutoAttenuationEnabled)instrumentStoreRequestMsg;
				// Bool payloads compare with a plain != and never consult comp.
				if (setAutoAttenuationEnabled.item != setAutoAttenuationEnabled2.item)
				{
					return false;
				}
				break;
			}
			case 2:
			{
				SetAttenuationLevel setAttenuationLevel = (SetAttenuationLevel)this;
				SetAttenuationLevel setAttenuationLevel2 = (SetAttenuationLevel)instrumentStoreRequestMsg;
				// A plain != on doubles makes two NaN levels unequal in this overload, whereas the
				// typed Equals below treats NaN as equal to NaN. 0.0 and -0.0 compare equal in
				// both overloads.
				if (setAttenuationLevel.item != setAttenuationLevel2.item)
				{
					return false;
				}
				break;
			}
			case 3:
			{
				SetAttenuationParameters setAttenuationParameters4 = (SetAttenuationParameters)this;
				SetAttenuationParameters setAttenuationParameters5 = (SetAttenuationParameters)instrumentStoreRequestMsg;
				// The generic AttenuationParametersArgs payload goes through F#'s generic equality
				// with the caller's comparer, so its nested members follow the same comparer as
				// the outer call.
				if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, setAttenuationParameters4.item, setAttenuationParameters5.item))
				{
					return false;
				}
				break;
			}
			case 4:
			{
				SetLaserEnabled setLaserEnabled5 = (SetLaserEnabled)this;
				SetLaserEnabled setLaserEnabled6 = (SetLaserEnabled)instrumentStoreRequestMsg;
				if (setLaserEnabled5.item != setLaserEnabled6.item)
				{
					return false;
				}
				break;
			}
			case 5:
			{
				SetLaserPower setLaserPower4 = (SetLaserPower)this;
				SetLaserPower setLaserPower5 = (SetLaserPower)instrumentStoreRequestMsg;
				if (setLaserPower4.item != setLaserPower5.item)
				{
					return false;
				}
				break;
			}
			case 6:
			{
				SetOpticalSwitchIsExternal setOpticalSwitchIsExternal4 = (SetOpticalSwitchIsExternal)this;
				SetOpticalSwitchIsExternal setOpticalSwitchIsExternal5 = (SetOpticalSwitchIsExternal)instrumentStoreRequestMsg;
				if (setOpticalSwitchIsExternal4.item != setOpticalSwitchIsExternal5.item)
				{
					return false;
				}
				break;
			}
			case 7:
			{
				SetAlarmOutPolarity setAlarmOutPolarity4 = (SetAlarmOutPolarity)this;
				SetAlarmOutPolarity setAlarmOutPolarity5 = (SetAlarmOutPolarity)instrumentStoreRequestMsg;
				if (setAlarmOutPolarity4.item != setAlarmOutPolarity5.item)
				{
					return false;
				}
				break;
			}
			case 8:
			{
				SetVaporSensitivity setVaporSensitivity = (SetVaporSensitivity)this;
				SetVaporSensitivity setVaporSensitivity2 = (SetVaporSensitivity)instrumentStoreRequestMsg;
				// The payload type supplies its own Equals(object, IEqualityComparer). Passing
				// comp keeps the nested comparison consistent with this outer call.
				if (!setVaporSensitivity.item.Equals(setVaporSensitivity2.item, comp))
				{
					return false;
				}
				break;
			}
			case 9:
			{
				SetDlsAngle setDlsAngle = (SetDlsAngle)this;
				SetDlsAngle setDlsAngle2 = (SetDlsAngle)instrumentStoreRequestMsg;
				if (!setDlsAngle.item.Equals(setDlsAngle2.item, comp))
				{
					return false;
				}
				break;
			}
			case 10:
			{
				SetTemperatureTarget setTemperatureTarget4 = (SetTemperatureTarget)this;
				SetTemperatureTarget setTemperatureTarget5 = (SetTemperatureTarget)instrumentStoreRequestMsg;
				if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, setTemperatureTarget4.item, setTemperatureTarget5.item))
				{
					return false;
				}
				break;
			}
			case 11:
			{
				SetMotorDoor setMotorDoor4 = (SetMotorDoor)this;
				SetMotorDoor setMotorDoor5 = (SetMotorDoor)instrumentStoreRequestMsg;
				if (!setMotorDoor4.item.Equals(setMotorDoor5.item, comp))
				{
					return false;
				}
				break;
			}
			case 12:
			{
				ValidateIPAddress validateIPAddress4 = (ValidateIPAddress)this;
				ValidateIPAddress validateIPAddress5 = (ValidateIPAddress)instrumentStoreRequestMsg;
				if (!string.Equals(validateIPAddress4.item, validateIPAddress5.item))
				{
					return false;
				}
				break;
			}
			case 13:
			{
				SetNetworkConfig setNetworkConfig4 = (SetNetworkConfig)this;
				SetNetworkConfig setNetworkConfig5 = (SetNetworkConfig)instrumentStoreRequestMsg;
				if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, setNetworkConfig4.item, setNetworkConfig5.item))
				{
					return false;
				}
				break;
			}
			case 14:
			{
				EnableCameraLight enableCameraLight4 = (EnableCameraLight)this;
				EnableCameraLight enableCameraLight5 = (EnableCameraLight)instrumentStoreRequestMsg;
				if (enableCameraLight4.item != enableCameraLight5.item)
				{
					return false;
				}
				break;
			}
			case 15:
			{
				EnableTopLight enableTopLight4 = (EnableTopLight)this;
				EnableTopLight enableTopLight5 = (EnableTopLight)instrumentStoreRequestMsg;
				if (enableTopLight4.item != enableTopLight5.item)
				{
					return false;
				}
				break;
			}
			case 18:
			{
				SetDateTime setDateTime4 = (SetDateTime)this;
				SetDateTime setDateTime5 = (SetDateTime)instrumentStoreRequestMsg;
				if (!string.Equals(setDateTime4.item, setDateTime5.item))
				{
					return false;
				}
				break;
			}
			case 19:
			{
				SetPressurize setPressurize4 = (SetPressurize)this;
				SetPressurize setPressurize5 = (SetPressurize)instrumentStoreRequestMsg;
				if (setPressurize4.item != setPressurize5.item)
				{
					return false;
				}
				break;
			}
			case 21:
			{
				MoveCameraToWell moveCameraToWell4 = (MoveCameraToWell)this;
				MoveCameraToWell moveCameraToWell5 = (MoveCameraToWell)instrumentStoreRequestMsg;
				if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, moveCameraToWell4.item, moveCameraToWell5.item))
				{
					return false;
				}
				break;
			}
			case 22:
			{
				MoveLaserToWell moveLaserToWell4 = (MoveLaserToWell)this;
				MoveLaserToWell moveLaserToWell5 = (MoveLaserToWell)instrumentStoreRequestMsg;
				if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, moveLaserToWell4.item, moveLaserToWell5.item))
				{
					return false;
				}
				break;
			}
			case 23:
			{
				SetWellPlateCount setWellPlateCount4 = (SetWellPlateCount)this;
				SetWellPlateCount setWellPlateCount5 = (SetWellPlateCount)instrumentStoreRequestMsg;
				if (!setWellPlateCount4.item.Equals(setWellPlateCount5.item, comp))
				{
					return false;
				}
				break;
			}
			}
			// Reached only after the tags matched and, where the tag has a case, the payloads
			// matched too.
			return true;
		}

		/// <summary>
		/// IEquatable implementation with the same tag-then-payload shape as the comparer overload,
		/// but it takes no comparer and compares doubles in a NaN-aware way.
		/// </summary>
		public Boolean Equals(InstrumentStoreRequestMsg? obj)
		{
			if ((object)this == null)
			{
				return (object?)obj == null;
			}
			// An explicit null check is needed here because the parameter is already typed, so no
			// pattern test filters out null.
			if ((object?)obj == null)
			{
				return false;
			}
			int num = _tag;
			int tag = obj._tag;
			if (num != tag)
			{
				return false;
			}
			switch (Tag)
			{
			case 0:
			{
				ConnectToInstrument connectToInstrument2 = (ConnectToInstrument)this;
				ConnectToInstrument connectToInstrument3 = (ConnectToInstrument)obj;
				if (!string.Equals(connectToInstrument2.item, connectToInstrument3.item))
				{
					return false;
				}
				break;
			}
			case 1:
			{
				SetAutoAttenuationEnabled setAutoAttenuationEnabled = (SetAutoAttenuationEnabled)this;
				SetAutoAttenuationEnabled setAutoAttenuationEnabled2 = (SetAutoAttenuationEnabled)obj;
				if (setAutoAttenuationEnabled.item != setAutoAttenuationEnabled2.item)
				{
					return false;
				}
				break;
			}
			case 2:
			{
				SetAttenuationLevel setAttenuationLevel2 = (SetAttenuationLevel)this;
				SetAttenuationLevel setAttenuationLevel3 = (SetAttenuationLevel)obj;
				// Copying both doubles into locals lets the NaN test below run on exactly the
				// values that != compared.
				double arg = setAttenuationLevel2.item;
				double arg2 = setAttenuationLevel3.item;
				if (arg != arg2)
				{
					// != is true whenever either side is NaN, so this branch settles that case.
					// NaN versus NaN returns true, NaN versus 1.5 returns false, and 1.5 versus
					// 2.0 also reaches false.
					if (double.IsNaN(arg))
					{
						return double.IsNaN(arg2);
					}
					return false;
				}
				break;
			}
			case 3:
			{
				SetAttenuationParameters setAttenuationParameters4 = (SetAttenuationParameters)this;
				SetAttenuationParameters setAttenuationParameters5 = (SetAttenuationParameters)obj;
				// The ER form of F#'s generic equality needs no comparer and treats NaN as equal
				// to itself inside nested values, which matches the double handling above.
				if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(setAttenuationParameters4.item, setAttenuationParameters5.item))
				{
					return false;
				}
				break;
			}
			case 4:
			{
				SetLaserEnabled setLaserEnabled5 = (SetLaserEnabled)this;
				SetLaserEnabled setLaserEnabled6 = (SetLaserEnabled)obj;
				if (setLaserEnabled5.item != setLaserEnabled6.item)
				{
					return false;
				}
				break;
			}
			case 5:
			{
				SetLaserPower setLaserPower4 = (SetLaserPower)this;
				SetLaserPower setLaserPower5 = (SetLaserPower)obj;
				double arg3 = setLaserPower4.item;
				double arg4 = setLaserPower5.item;
				if (arg3 != arg4)
				{
					if (double.IsNaN(arg3))
					{
						return double.IsNaN(arg4);
					}
					return false;
				}
				break;
			}
			case 6:
			{
				SetOpticalSwitchIsExternal setOpticalSwitchIsExternal4 = (SetOpticalSwitchIsExternal)this;
				SetOpticalSwitchIsExternal setOpticalSwitchIsExternal5 = (SetOpticalSwitchIsExternal)obj;
				if (setOpticalSwitchIsExternal4.item != setOpticalSwitchIsExternal5.item)
				{
					return false;
				}
				break;
			}
			case 7:
			{
				SetAlarmOutPolarity setAlarmOutPolarity4 = (SetAlarmOutPolarity)this;
				SetAlarmOutPolarity setAlarmOutPolarity5 = (SetAlarmOutPolarity)obj;
				if (setAlarmOutPolarity4.item != setAlarmOutPolarity5.item)
				{
					return false;
				}
				break;
			}
			case 8:
			{
				SetVaporSensitivity setVaporSensitivity = (SetVaporSensitivity)this;
				SetVaporSensitivity setVaporSensitivity2 = (SetVaporSensitivity)obj;
				// Uses the payload's single-argument Equals instead of the comparer form, so
				// nested values fall back to their default equality.
				if (!setVaporSensitivity.item.Equals(setVaporSensitivity2.item))
				{
					return false;
				}
				break;
			}
			case 9:
			{
				SetDlsAngle setDlsAngle = (SetDlsAngle)this;
				SetDlsAngle setDlsAngle2 = (SetDlsAngle)obj;
				if (!setDlsAngle.item.Equals(setDlsAngle2.item))
				{
					return false;
				}
				break;
			}
			case 10:
			{
				SetTemperatureTarget setTemperatureTarget4 = (SetTemperatureTarget)this;
				SetTemperatureTarget setTemperatureTarget5 = (SetTemperatureTarget)obj;
				if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(setTemperatureTarget4.item, setTemperatureTarget5.item))
				{
					return false;
				}
				break;
			}
			case 11:
			{
				SetMotorDoor setMotorDoor4 = (SetMotorDoor)this;
				SetMotorDoor setMotorDoor5 = (SetMotorDoor)obj;
				if (!setMotorDoor4.item.Equals(setMotorDoor5.item))
				{
					return false;
				}
				break;
			}
			case 12:
			{
				ValidateIPAddress validateIPAddress4 = (ValidateIPAddress)this;
				ValidateIPAddress validateIPAddress5 = (ValidateIPAddress)obj;
				if (!string.Equals(validateIPAddress4.item, validateIPAddress5.item))
				{
					return false;
				}
				break;
			}
			case 13:
			{
				SetNetworkConfig setNetworkConfig4 = (SetNetworkConfig)this;
				SetNetworkConfig setNetworkConfig5 = (SetNetworkConfig)obj;
				if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(setNetworkConfig4.item, setNetworkConfig5.item))
				{
					return false;
				}
				break;
			}
			case 14:
			{
				EnableCameraLight enableCameraLight4 = (EnableCameraLight)this;
				EnableCameraLight enableCameraLight5 = (EnableCameraLight)obj;
				if (enableCameraLight4.item != enableCameraLight5.item)
				{
					return false;
				}
				break;
			}
			case 15:
			{
				EnableTopLight enableTopLight4 = (EnableTopLight)this;
				EnableTopLight enableTopLight5 = (EnableTopLight)obj;
				if (enableTopLight4.item != enableTopLight5.item)
				{
					return false;
				}
				break;
			}
			case 18:
			{
				SetDateTime setDateTime4 = (SetDateTime)this;
				SetDateTime setDateTime5 = (SetDateTime)obj;
				if (!string.Equals(setDateTime4.item, setDateTime5.item))
				{
					return false;
				}
				break;
			}
			case 19:
			{
				SetPressurize setPressurize4 = (SetPressurize)this;
				SetPressurize setPressurize5 = (SetPressurize)obj;
				if (setPressurize4.item != setPressurize5.item)
				{
					return false;
				}
				break;
			}
			case 21:
			{
				MoveCameraToWell moveCameraToWell4 = (MoveCameraToWell)this;
				MoveCameraToWell moveCameraToWell5 = (MoveCameraToWell)obj;
				if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(moveCameraToWell4.item, moveCameraToWell5.item))
				{
					return false;
				}
				break;
			}
			case 22:
			{
				MoveLaserToWell moveLaserToWell4 = (MoveLaserToWell)this;
				MoveLaserToWell moveLaserToWell5 = (MoveLaserToWell)obj;
				if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(moveLaserToWell4.item, moveLaserToWell5.item))
				{
					return false;
				}
				break;
			}
			case 23:
			{
				SetWellPlateCount setWellPlateCount4 = (SetWellPlateCount)this;
				SetWellPlateCount setWellPlateCount5 = (SetWellPlateCount)obj;
				if (!setWellPlateCount4.item.Equals(setWellPlateCount5.item))
				{
					return false;
				}
				break;
			}
			}
			return true;
		}

		/// <summary>
		/// Sealed, so no case class can replace it, and equality for every tag stays defined by the
		/// two overloads above.
		/// </summary>
		public sealed override Boolean Equals(object? obj)
		{
			// Null and non-message objects return false before the call is handed to the typed
			// overload.
			if (!(obj is InstrumentStoreRequestMsg instrumentStoreRequestMsg))
			{
				return false;
			}
			return Equals(instrumentStoreRequestMsg);
		}

		/// <summary>
		/// Case class for tag 0 with a string payload. The attributes hide the raw field from the
		/// debugger and route the display through a proxy type and __DebugDisplay.
		/// </summary>
		[Serializable]
		[SpecialName]
		[DebuggerTypeProxy(typeof(ConnectToInstrumentDebugTypeProxy))]
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class ConnectToInstrument : InstrumentStoreRequestMsg
		{
			/// <summary>
			/// Backing field for Item. Because it is readonly, a message's payload, and with it the
			/// result of Equals, cannot change after construction.
			/// </summary>
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			internal readonly string item;

			/// <summary>
			/// The constructor is internal, so instances come only from within this assembly. It
			/// fixes the tag at 0, which both Equals switches rely on to cast to this class.
			/// </summary>
			[DebuggerNonUserCode]
			internal ConnectToInstrument(string item)
				: base(0)
			{
				this.item = item;
			}

			/// <summary>
			/// CompilationMapping records this property as field 0 of union case 0, the metadata F#
			/// reflection reads to map it back to the case.
			/// </summary>
			[DebuggerNonUserCode]
			[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
			public string Item
			{
				[DebuggerNonUserCode]
				get
				{
					return item;
				}
			}
		}

		[Serializable]
		[SpecialName]
		[DebuggerTypeProxy(typeof(SetAutoAttenuationEnabledDebugTypeProxy))]
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class SetAutoAttenuationEnabled : InstrumentStoreRequestMsg
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			internal readonly bool item;

			/// <summary>
			/// Binds tag 1. Both Equals overloads compare this bool payload with a plain !=.
			/// </summary>
			[DebuggerNonUserCode]
			internal SetAutoAttenuationEnabled(bool item)
				: base(1)
			{
				this.item = item;
			}

			[DebuggerNonUserCode]
			[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
			public bool Item
			{
				[DebuggerNonUserCode]
				get
				{
					return item;
				}
			}
		}

		[Serializable]
		[SpecialName]
		[DebuggerTypeProxy(typeof(SetAttenuationLevelDebugTypeProxy))]
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class SetAttenuationLevel : InstrumentStoreRequestMsg
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			internal readonly double item;

			/// <summary>
			/// Binds tag 2. Its double payload gets the NaN-sensitive comparison, so NaN equals NaN
			/// in the typed Equals but not in the comparer overload.
			/// </summary>
			[DebuggerNonUserCode]
			internal SetAttenuationLevel(double item)
				: base(2)
			{
				this.item = item;
			}

			[DebuggerNonUserCode]
			[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
			public double Item
			{
				[DebuggerNonUserCode]
				get
				{
					return item;
				}
			}
		}

		[Serializable]
		[SpecialName]
		[DebuggerTypeProxy(typeof(SetAttenuationParametersDebugTypeProxy))]
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class SetAttenuationParameters : InstrumentStoreRequestMsg
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			internal readonly AttenuationParametersArgs<int, int, int, int> item;

			/// <summary>
			/// Binds tag 3. The four-int generic payload is compared through F#'s generic equality
			/// rather than a direct call, in both overloads.
			/// </summary>
			[DebuggerNonUserCode]
			internal SetAttenuationParameters(AttenuationParametersArgs<int, int, int, int> item)
				: base(3)
			{
				this.item = item;
			}

			[DebuggerNonUserCode]
			[CompilationMapping(SourceConstructFlags.Field, 3, 0)]
			public AttenuationParametersArgs<int, int, int, int> Item
			{
				[DebuggerNonUserCode]
				get
				{
					return item;
				}
			}
		}

		[Serializable]
		[SpecialName]
		[DebuggerTypeProxy(typeof(SetLaserEnabledDebugTypeProxy))]
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class SetLaserEnabled : InstrumentStoreRequestMsg
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			internal readonly bool item;

			/// <summary>
			/// Binds tag 4, whose bool payload is compared by != regardless of any comparer.
			/// </summary>
			[DebuggerNonUserCode]
			internal SetLaserEnabled(bool item)
				: base(4)
			{
				this.item = item;
			}

			[DebuggerNonUserCode]
			[CompilationMapping(SourceConstructFlags.Field, 4, 0)]
			public bool Item
			{
				[DebuggerNonUserCode]
				get
				{
					return item;
				}
			}
		}

		[Serializable]
		[SpecialName]
		[DebuggerTypeProxy(typeof(SetLaserPowerDebugTypeProxy))]
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		public partial class SetLaserPower : InstrumentStoreRequestMsg
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			internal readonly double item;

			/// <summary>
			/// Binds tag 5. Its double payload follows the same rules as tag 2, equal to a NaN
			/// counterpart only in the typed Equals.
			/// </summary>
			[DebuggerNonUserCode]
			internal SetLaserPower(double item)
				: base(5)
			{
				this.item = item;
			}
		}
	}
}
