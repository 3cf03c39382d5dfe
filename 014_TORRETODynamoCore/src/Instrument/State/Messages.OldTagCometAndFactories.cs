/*
 * Holds two families of instrument state messages. Comet has three nested cases, each carrying one
 * bool flag, and its equality compares first by case and then by flag. Change is an abstract union
 * of instrument settings: its static NewX factories build one case per setting, and its IsX
 * properties test a numeric tag. The base Change constructor is internal, so code outside the
 * assembly gets instances only through the factories and then branches on the IsX properties.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Akkling;
using TORRETO.DynamoCore.Daemon;

namespace TORRETO.DynamoCore.Instrument.State;

public static partial class Messages
{

#pragma warning disable SA1600
    #region Interface

    public abstract partial class Comet : IEquatable<Comet>, IStructuralEquatable, IComparable<Comet>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Equals gives this case index 0, the same index it gives any Comet that is neither
        /// NotSonicating nor BadConnection.
        /// </summary>
        [Serializable]
        public class IsPresent : Comet
        {
            /// <summary>
            /// Set only by the constructor; Equals reads this field directly rather than through
            /// the present property.
            /// </summary>
            internal readonly bool _present;

            /// <summary>
            /// Internal, so only code inside this assembly can create this case.
            /// </summary>
            internal IsPresent( bool _present )
            {
                this._present = _present;
            }

            public bool present => _present;

        }

        /// <summary>
        /// Equals gives this case index 1.
        /// </summary>
        [Serializable]
        public class BadConnection : Comet
        {
            internal readonly bool _badConnection;

            internal BadConnection( bool _badConnection )
            {
                this._badConnection = _badConnection;
            }

            public bool badConnection => _badConnection;

        }

        /// <summary>
        /// Equals gives this case index 2, and tests for it first when working out an operand's
        /// index.
        /// </summary>
        [Serializable]
        public class NotSonicating : Comet
        {
            internal readonly bool _notSonicating;

            internal NotSonicating( bool _notSonicating )
            {
                this._notSonicating = _notSonicating;
            }

            public bool notSonicating => _notSonicating;

        }

        /// <summary>
        /// Compares the case first and the flag second. BadConnection(true) against
        /// BadConnection(true) gives index 1 for both, then true == true, so the result is true.
        /// IsPresent(true) against BadConnection(true) gives indices 0 and 1, so the result is
        /// false without reading either flag.
        /// </summary>
        public bool Equals( Comet obj )
        {
            if(this != null)
            {
                // A null argument is never equal to an instance.
                if(obj != null)
                {
                    var objA = this;

                    int num;

                    // Each tested subclass matches exactly one branch, and every other Comet falls
                    // through to 0.
                    if(objA is NotSonicating)
                    {
                        num = 2;
                    }
                    else if(objA is BadConnection)
                    {
                        num = 1;
                    }
                    else
                    {
                        num = 0;
                    }

                    var objB = obj;
                    int num2;

                    if(objB is NotSonicating)
                    {
                        num2 = 2;
                    }
                    else if(objB is BadConnection)
                    {
                        num2 = 1;
                    }
                    else
                    {
                        num2 = 0;
                    }

                    // With equal indices, both casts below target the same subclass as this.
                    if(num == num2)
                    {
                        var hm = this;
                        // Both operands share index 0 here, so an IsPresent on this side is
                        // compared by its _present flag.
                        if(hm is IsPresent)
                        {
                            var isPresent = (IsPresent)this;
                            var isPresent2 = (IsPresent)obj;
                            return isPresent._present == isPresent2._present;
                        }
                        else
                        {
                            // If this is neither BadConnection nor NotSonicating, the &&
                            // short-circuits and the result is false.
                            return hm is BadConnection ? ((BadConnection)this)._badConnection == ((BadConnection)obj)._badConnection : hm is NotSonicating && ((NotSonicating)this)._notSonicating == ((NotSonicating)obj)._notSonicating;
                        }
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Sealed, so subclasses keep this object-level equality. A null or non-Comet argument
        /// returns false before the typed comparison runs.
        /// </summary>
        public sealed override bool Equals( object obj )
        {
            var comet = obj as Comet;

            return comet != null && Equals( comet );
        }

    }

    [Serializable]
    [StructLayout( LayoutKind.Auto,CharSet = CharSet.Auto )]
    public abstract partial class Change : IEquatable<Change>, IStructuralEquatable, IComparable<Change>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Set once at construction. The IsX properties compare Tag against fixed numbers, from 0
        /// for StartingUp up to 25 for Port, following the order of the factories.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// Internal, so only subclasses in this assembly can supply a tag.
        /// </summary>
        internal Change( int _tag )
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Each NewX factory passes its argument straight to the matching case and returns it typed
        /// as Change.
        /// </summary>
        public static Change NewStartingUp( bool _starting )
        {
            return new StartingUp( _starting );
        }

        /// <summary>
        /// Tag 0. Each later IsX property uses the next number, so IsLaserPower tests 3 and
        /// IsAttenuationLevel tests 6.
        /// </summary>
        public bool IsStartingUp => Tag == 0;

        public static Change NewStartupFailed( bool _failed )
        {
            return new StartupFailed( _failed );
        }

        public bool IsStartupFailed => Tag == 1;

        public static Change NewLaserEnabled( bool _enabled )
        {
            return new LaserEnabled( _enabled );
        }

        public bool IsLaserEnabled => Tag == 2;

        public static Change NewLaserPower( double item )
        {
            return new LaserPower( item );
        }

        public bool IsLaserPower => Tag == 3;

        public static Change NewLaserDitherEnabled( bool _enabled )
        {
            return new LaserDitherEnabled( _enabled );
        }

        public bool IsLaserDitherEnabled => Tag == 4;

        /// <summary>
        /// Passes the AutoAttenuationState value to the case as given.
        /// </summary>
        public static Change NewAttenuationAutoState( AutoAttenuationState item )
        {
            return new AttenuationAutoState( item );
        }

        public bool IsAttenuationAutoState => Tag == 5;

        public static Change NewAttenuationLevel( double item )
        {
            return new AttenuationLevel( item );
        }

        public bool IsAttenuationLevel => Tag == 6;

        /// <summary>
        /// The four attenuation target and threshold factories take ints, while attenuation level
        /// and laser power take doubles.
        /// </summary>
        public static Change NewAttenuationLowerTarget( int item )
        {
            return new AttenuationLowerTarget( item );
        }

        public bool IsAttenuationLowerTarget => Tag == 7;

        public static Change NewAttenuationLowerThreshold( int item )
        {
            return new AttenuationLowerThreshold( item );
        }

        public bool IsAttenuationLowerThreshold => Tag == 8;

        public static Change NewAttenuationUpperTarget( int item )
        {
            return new AttenuationUpperTarget( item );
        }

        public bool IsAttenuationUpperTarget => Tag == 9;

        public static Change NewAttenuationUpperThreshold( int item )
        {
            return new AttenuationUpperThreshold( item );
        }

        public bool IsAttenuationUpperThreshold => Tag == 10;

        /// <summary>
        /// The temperature factories from tag 11 to 16 take doubles, except TemperatureLocked,
        /// which takes a bool.
        /// </summary>
        public static Change NewTemperatureTarget( double item )
        {
            return new TemperatureTarget( item );
        }

        public bool IsTemperatureTarget => Tag == 11;

        public static Change NewTemperatureRampRate( double item )
        {
            return new TemperatureRampRate( item );
        }

        public bool IsTemperatureRampRate => Tag == 12;

        public static Change NewTemperatureLocked( bool _locked )
        {
            return new TemperatureLocked( _locked );
        }

        public bool IsTemperatureLocked => Tag == 13;

        public static Change NewMinimumTemperature( double item )
        {
            return new MinimumTemperature( item );
        }

        public bool IsMinimumTemperature => Tag == 14;

        public static Change NewMaximumTemperature( double item )
        {
            return new MaximumTemperature( item );
        }

        public bool IsMaximumTemperature => Tag == 15;

        public static Change NewTemperatureLockRange( double item )
        {
            return new TemperatureLockRange( item );
        }

        public bool IsTemperatureLockRange => Tag == 16;

        public static Change NewCorrelatorIntegrationTime( double item )
        {
            return new CorrelatorIntegrationTime( item );
        }

        public bool IsCorrelatorIntegrationTime => Tag == 17;

        public static Change NewDoorClosed( bool _closed )
        {
            return new DoorClosed( _closed );
        }

        public bool IsDoorClosed => Tag == 18;

        public static Change NewPowerButtonReleased( bool _released )
        {
            return new PowerButtonReleased( _released );
        }

        public bool IsPowerButtonReleased => Tag == 19;

        /// <summary>
        /// The global:: path names the Id type under the namespace-level CuvetteId, because inside
        /// Change the simple name CuvetteId refers to the case class constructed below.
        /// </summary>
        public static Change NewCuvetteId( global::TORRETO.DynamoCore.Instrument.State.CuvetteId.Id item )
        {
            return new CuvetteId( item );
        }

        public bool IsCuvetteId => Tag == 20;

        public static Change NewControlClients( DaemonTypes.ControlClient[] item )
        {
            return new ControlClients( item );
        }

        public bool IsControlClients => Tag == 21;

        /// <summary>
        /// The address is stored as a string; nothing in this factory parses or checks it.
        /// </summary>
        public static Change NewIPAddress( string item )
        {
            return new IPAddress( item );
        }

        public bool IsIPAddress => Tag == 22;

        public static Change NewSubnetMask( string item )
        {
            return new SubnetMask( item );
        }

        public bool IsSubnetMask => Tag == 23;

        public static Change NewDHCPEnabled( bool _enabled )
        {
            return new DHCPEnabled( _enabled );
        }

        public bool IsDHCPEnabled => Tag == 24;

        public static Change NewPort( int item )
        {
            return new Port( item );
        }

        public bool IsPort => Tag == 25;

        /// <summary>
        /// Builds the CollectionEnabled case from one bool flag, in the same way as the other
        /// bool-valued factories.
        /// </summary>
        public static Change NewCollectionEnabled( bool _enabled ) => new CollectionEnabled( _enabled );
    }

    #endregion
#pragma warning restore SA1600

}
