/*
 * Defines four immutable-by-interface value types: the Application union, whose cases are told
 * apart by an integer Tag, the ConnectedUser record (ip, hostName, Application), and the
 * SlsReading and ElsReading records of double readings. Each type carries its own structural
 * equality, ordering and hashing, implemented both through the plain .NET interfaces and through
 * the comparer-taking IStructuralEquatable/IStructuralComparable forms. ConnectedUser compares and
 * hashes its Application field by calling into Application's own members, so the two types must
 * stay consistent. Hashes fold fields one at a time with a shared mixing step, and ToString
 * renders values through FSharp.Core's %+A formatter.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;
namespace TORRETO.FablePoc.WebGateway {
  public static partial class Shared {
    

    public partial class Application : IEquatable<Application>, IStructuralEquatable, IComparable<Application>, IComparable, IStructuralComparable {


      /// <summary>
      /// Returns the stored _unique_Firmware instance instead of allocating, so this case carries
      /// no data; its CompilationMapping marks it as union case 3.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static Application Firmware {
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        get {
          return Shared.Application._unique_Firmware;
        }
      }

      /// <summary>
      /// Each case test compares Tag with the case index in that case's CompilationMapping: 3 here,
      /// 4 for OtherApplication and 5 for UnknownApplication.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsFirmware {
        [DebuggerNonUserCode]
        get {
          return this.Tag == 3;
        }
      }

      /// <summary>
      /// Allocates a new OtherApplication (tag 4) on each call and stores item as given, so two
      /// calls with the same text give distinct objects that still compare equal.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
      public static Application NewOtherApplication(string item) {
        return new Shared.Application.OtherApplication(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsOtherApplication {
        [DebuggerNonUserCode]
        get {
          return this.Tag == 4;
        }
      }

      /// <summary>
      /// Like Firmware, returns a stored instance rather than a new one; union case 5.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static Application UnknownApplication {
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        get {
          return Shared.Application._unique_UnknownApplication;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsUnknownApplication {
        [DebuggerNonUserCode]
        get {
          return this.Tag == 5;
        }
      }

      /// <summary>
      /// The discriminator that every comparison, equality and hash member below branches on before
      /// it looks at any case data.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag {
        [DebuggerNonUserCode]
        get {
          return this._tag;
        }
      }
      /// <summary>
      /// Feeds the value to FSharp.Core's structured printer with the "%+0.8A" format; the
      /// DebuggerDisplay attributes on the case types call it to build the debugger's text.
      /// </summary>
      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Application, string>>(new PrintfFormat<FSharpFunc<Application, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      /// <summary>
      /// Uses FSharp.Core's "%+A" structured formatting, so the text shows the case name and, for
      /// OtherApplication, its item.
      /// </summary>
      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Application, string>>(new PrintfFormat<FSharpFunc<Application, string>, Unit, string, string, Application>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders first by Tag, then, only for two OtherApplication values, by ordinal comparison of
      /// their item strings; all other same-tag pairs are equal.
      /// </summary>
      public int CompareTo(Application obj) {
        if ((object) this != null) {
          if (obj != null) {
            int tag1 = this._tag;
            int tag2 = obj._tag;
            if (tag1 == tag2) {
              // Equal tags of 4 guarantee both sides are OtherApplication, which is why both casts
              // below cannot fail.
              if (this.Tag == 4) {
                Application.OtherApplication application1 = (Application.OtherApplication) this;
                Application.OtherApplication application2 = (Application.OtherApplication) obj;
                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                return string.CompareOrdinal(application1.item, application2.item);
              }
              return 0;
            }
            // Different cases order by tag difference, e.g. Firmware (3) against
            // UnknownApplication (5) returns -2, so callers should test only the sign.
            return tag1 - tag2;
          }
          return 1;
        }
        // A null receiver sorts before any non-null value and equal to null.
        return obj != null ? -1 : 0;
      }

      /// <summary>
      /// A non-null argument of another type makes the cast throw InvalidCastException instead of
      /// returning an ordering.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((Application) obj);
      }

      /// <summary>
      /// Follows the same rules as CompareTo(Application); comp is not consulted, so item strings
      /// are always compared ordinally.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        Application obj1 = (Application) obj;
        if ((object) this != null) {
          if ((Application) obj != null) {
            int tag1 = this._tag;
            int tag2 = obj1._tag;
            if (tag1 == tag2) {
              if (this.Tag == 4) {
                Application.OtherApplication application1 = (Application.OtherApplication) this;
                Application.OtherApplication application2 = (Application.OtherApplication) obj1;
                return string.CompareOrdinal(application1.item, application2.item);
              }
              return 0;
            }
            return tag1 - tag2;
          }
          return 1;
        }
        return (Application) obj != null ? -1 : 0;
      }

      /// <summary>
      /// Only OtherApplication mixes in its data; the other cases hash to their bare tag, so
      /// Firmware hashes to 3 and two UnknownApplication values hash alike.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if ((object) this != null) {
          int num1 = 0;
          if (this.Tag == 4) {
            Application.OtherApplication application = (Application.OtherApplication) this;
            num1 = 4;
            // Worked example: with num1 = 4, the result is -1640531527 + h + 256 + 1, where h is
            // the item's string hash or 0 for a null item.
            int num2 = -1640531527;
            string str = application.item;
            int num5;
            if (str == null) {
              num5 = 0;
            } else {
              string obj = str;
              num5 = obj.GetHashCode();
            }
            num1 = num2 + (num5 + ((num1 << 6) + (num1 >> 2)));
            return num1;
          }
          return this._tag;
        }
        return 0;
      }

      /// <summary>
      /// Routes through the comparer form with GenericEqualityComparer so both hash paths agree for
      /// the same value.
      /// </summary>
      public sealed override int GetHashCode() {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Equal only when tags match and, for OtherApplication, the item strings are equal by
      /// string.Equals; a non-Application obj gives false, and comp is not used.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        if ((object) this != null) {
          Application application1 = obj as Application;
          if (application1 != null) {
            int tag1 = this._tag;
            int tag2 = application1._tag;
            if (tag1 == tag2) {
              if (this.Tag == 4) {
                Application.OtherApplication application2 = (Application.OtherApplication) this;
                Application.OtherApplication application3 = (Application.OtherApplication) application1;
                return string.Equals(application2.item, application3.item);
              }
              return true;
            }
            return false;
          }
          return false;
        }
        return obj == null;
      }

      /// <summary>
      /// Same test as the comparer form; a null argument returns false for a non-null receiver.
      /// </summary>
      public bool Equals(Application obj) {
        return (object) this != null ? obj != null && this._tag == obj._tag && (this.Tag != 4 || string.Equals(((Application.OtherApplication) this).item, ((Application.OtherApplication) obj).item)) : obj == null;
      }

      /// <summary>
      /// A null or non-Application argument yields false through the "as" cast before the typed
      /// Equals runs.
      /// </summary>
      public sealed override bool Equals(object obj) {
        Application obj1 = obj as Application;
        return obj1 != null && this.Equals(obj1);
      }

      /// <summary>
      /// The data-carrying case: passes tag 4 to the base constructor and keeps the string that
      /// equality, ordering and hashing read when both sides have tag 4.
      /// </summary>
      [Serializable]
      [DebuggerTypeProxy(typeof (Shared.Application.OtherApplicationDebugProxy))]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class OtherApplication : Application {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        /// <summary>
        /// Internal, so code outside the assembly builds this case through NewOtherApplication.
        /// </summary>
        [DebuggerNonUserCode]
        internal OtherApplication(string item)
          : base(4) {
          this.item = item;
        }

        /// <summary>
        /// Public read access to the stored string; its CompilationMapping names it field 0 of
        /// union case 4.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public string Item {
          [DebuggerNonUserCode]
          get {
            return this.item;
          }
        }
      }
      /// <summary>
      /// Debugger view for OtherApplication, named by its DebuggerTypeProxy attribute, that exposes
      /// only Item while the underlying field stays hidden.
      /// </summary>
      [SpecialName]
      internal class OtherApplicationDebugProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Application.OtherApplication _obj;


        [DebuggerNonUserCode]
        public OtherApplicationDebugProxy(Application.OtherApplication obj) {
          this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public string Item {
          [DebuggerNonUserCode]
          get {
            return this._obj.item;
          }
        }
      }
    }
    /// <summary>
    /// Record of a connection's address, host name and Application; equality and ordering take the
    /// fields in that order.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ConnectedUser : IEquatable<ConnectedUser>, IStructuralEquatable, IComparable<ConnectedUser>, IComparable, IStructuralComparable {

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string _ip;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string _hostName;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Application _application;


      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public string ip {
        get {
          return this._ip;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public string hostName {
        get {
          return this._hostName;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public Application application {
        get {
          return this._application;
        }
      }

      /// <summary>
      /// Stores the three arguments as given, with no checks or copies.
      /// </summary>
      public ConnectedUser(string ip, string hostName, Application application) {
        this._ip = ip;
        this._hostName = hostName;
        this._application = application;
      }

      /// <summary>
      /// Renders the record through FSharp.Core "%+A", which lists field names with their values.
      /// </summary>
      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ConnectedUser, string>>(new PrintfFormat<FSharpFunc<ConnectedUser, string>, Unit, string, string, ConnectedUser>("%+A")).Invoke(this);
      }

      public int CompareTo(ConnectedUser obj) {
        if ((object) this != null) {
          if (obj != null) {
            IComparer genericComparer1 = LanguagePrimitives.GenericComparer;
            string ip1 = this._ip;
            string ip2 = obj._ip;
            int num1 = string.CompareOrdinal(ip1, ip2);
            // The ordinal result is returned unchanged, so its magnitude can exceed 1; only its
            // sign carries meaning.
            if (num1 < 0)
              return num1;
            if (num1 > 0)
              return num1;
            IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
            string hostName1 = this._hostName;
            string hostName2 = obj._hostName;
            int num2 = string.CompareOrdinal(hostName1, hostName2);
            if (num2 < 0)
              return num2;
            if (num2 > 0)
              return num2;
            IComparer genericComparer3 = LanguagePrimitives.GenericComparer;
            Application application1 = this._application;
            Application application2 = obj._application;
            IComparer genericComparer4 = genericComparer3;
            // Falls back to Application's comparer-taking CompareTo, which orders by tag and then
            // item.
            return application1.CompareTo(application2, genericComparer4);
          }
          return 1;
        }
        return obj != null ? -1 : 0;
      }

      /// <summary>
      /// The cast throws InvalidCastException for a non-null argument that is not a ConnectedUser.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((ConnectedUser) obj);
      }

      /// <summary>
      /// Same order as the typed CompareTo, but passes the caller's comp on to Application rather
      /// than GenericComparer.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        ConnectedUser obj1 = (ConnectedUser) obj;
        if ((object) this != null) {
          if ((ConnectedUser) obj != null) {
            string ip1 = this._ip;
            string ip2 = obj1._ip;
            int num1 = string.CompareOrdinal(ip1, ip2);
            if (num1 < 0)
              return num1;
            if (num1 > 0)
              return num1;
            string hostName1 = this._hostName;
            string hostName2 = obj1._hostName;
            int num2 = string.CompareOrdinal(hostName1, hostName2);
            if (num2 < 0)
              return num2;
            if (num2 > 0)
              return num2;
            Application application1 = this._application;
            Application application2 = obj1._application;
            IComparer comp1 = comp;
            return application1.CompareTo(application2, comp1);
          }
          return 1;
        }
        return (ConnectedUser) obj != null ? -1 : 0;
      }

      /// <summary>
      /// Folds fields in reverse declaration order: application first, then hostName, then ip, each
      /// step computing constant + fieldHash + (prev &lt;&lt; 6) + (prev &gt;&gt; 2).
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if ((object) this != null) {
          int num1 = 0;
          int num2 = -1640531527;
          Application app = this._application;
          IEqualityComparer comp1 = comp;
          int num3 = app.GetHashCode(comp1);
          // Starting from num1 = 0 the shift terms vanish, so this first step is just -1640531527
          // plus the application hash a.
          int num4 = num2 + (num3 + ((num1 << 6) + (num1 >> 2)));
          int num5 = -1640531527;
          string host = this._hostName;
          int num6;
          if (host == null) {
            num6 = 0;
          } else {
            string obj = host;
            num6 = obj.GetHashCode();
          }
          // A null hostName contributes 0 rather than throwing, the same as the ip step below.
          int num7 = num5 + (num6 + ((num4 << 6) + (num4 >> 2)));
          int num8 = -1640531527;
          string address = this._ip;
          int num9;
          if (address == null) {
            num9 = 0;
          } else {
            string obj = address;
            num9 = obj.GetHashCode();
          }
          int num10 = num8 + (num9 + ((num7 << 6) + (num7 >> 2)));
          return num10;
        }
        return 0;
      }

      public sealed override int GetHashCode() {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Checks ip, then hostName with string.Equals, then hands comp to Application's Equals; the
      /// first mismatch returns false without reading later fields.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        if ((object) this != null) {
          ConnectedUser connectedUser = obj as ConnectedUser;
          if (connectedUser != null) {
            string ip1 = this._ip;
            string ip2 = connectedUser._ip;
            if (string.Equals(ip1, ip2)) {
              string hostName1 = this._hostName;
              string hostName2 = connectedUser._hostName;
              if (string.Equals(hostName1, hostName2)) {
                Application application1 = this._application;
                Application application2 = connectedUser._application;
                IEqualityComparer comp1 = comp;
                return application1.Equals(application2, comp1);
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
      /// Same field order as the comparer form, but the Application check uses its typed Equals.
      /// </summary>
      public bool Equals(ConnectedUser obj) {
        if ((object) this != null) {
          if (obj != null) {
            string ip1 = this._ip;
            string ip2 = obj._ip;
            if (string.Equals(ip1, ip2)) {
              string hostName1 = this._hostName;
              string hostName2 = obj._hostName;
              return string.Equals(hostName1, hostName2) && this._application.Equals(obj._application);
            }
            return false;
          }
          return false;
        }
        return obj == null;
      }

      /// <summary>
      /// A null or different-type argument gives false through the "as" cast before the typed
      /// Equals runs.
      /// </summary>
      public sealed override bool Equals(object obj) {
        ConnectedUser obj1 = obj as ConnectedUser;
        return obj1 != null && this.Equals(obj1);
      }
    }
    /// <summary>
    /// Record of three double readings; equality and hashing take all three fields.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SlsReading : IEquatable<SlsReading>, IStructuralEquatable, IComparable<SlsReading>, IComparable, IStructuralComparable {

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _slsIntensity;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _forwardMonitor;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _laserMonitor;


      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double slsIntensity {
        get {
          return this._slsIntensity;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double forwardMonitor {
        get {
          return this._forwardMonitor;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public double laserMonitor {
        get {
          return this._laserMonitor;
        }
      }

      /// <summary>
      /// Stores the three values as given; no range or NaN checks are made.
      /// </summary>
      public SlsReading(double slsIntensity, double forwardMonitor, double laserMonitor) {
        this._slsIntensity = slsIntensity;
        this._forwardMonitor = forwardMonitor;
        this._laserMonitor = laserMonitor;
      }

      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SlsReading, string>>(new PrintfFormat<FSharpFunc<SlsReading, string>, Unit, string, string, SlsReading>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Handles the null cases here (null before non-null, null equal to null) and passes two
      /// non-null readings to bll with a null comparer.
      /// </summary>
      public int CompareTo(SlsReading obj) {
        return (object) this != null ? (obj != null ? bll(this, obj, (IComparer) null) : 1) : (obj != null ? -1 : 0);
      }

      public int CompareTo(object obj) {
        return this.CompareTo((SlsReading) obj);
      }

      /// <summary>
      /// Same null handling as the typed CompareTo; for two non-null readings it passes comp on to
      /// blm.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        SlsReading obj1 = (SlsReading) obj;
        return (object) this != null ? ((SlsReading) obj != null ? blm(comp, this, obj1, (IComparer) null) : 1) : ((SlsReading) obj != null ? -1 : 0);
      }

      /// <summary>
      /// Folds laserMonitor, then forwardMonitor, then slsIntensity, each through the comparer's
      /// double hash and the same shift-and-add step as the other records.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if ((object) this != null) {
          int num1 = 0;
          int num2 = -1640531527;
          double num3 = this._laserMonitor;
          IEqualityComparer comp1 = comp;
          int num4 = HashCompare.GenericHashWithComparerIntrinsic<double>(comp1, num3);
          int num5 = num2 + (num4 + ((num1 << 6) + (num1 >> 2)));
          int num6 = -1640531527;
          double num7 = this._forwardMonitor;
          IEqualityComparer comp2 = comp;
          int num8 = HashCompare.GenericHashWithComparerIntrinsic<double>(comp2, num7);
          int num9 = num6 + (num8 + ((num5 << 6) + (num5 >> 2)));
          int num10 = -1640531527;
          double num11 = this._slsIntensity;
          IEqualityComparer comp3 = comp;
          int num12 = HashCompare.GenericHashWithComparerIntrinsic<double>(comp3, num11);
          int num13 = num10 + (num12 + ((num9 << 6) + (num9 >> 2)));
          return num13;
        }
        return 0;
      }

      public sealed override int GetHashCode() {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Compares slsIntensity, forwardMonitor and laserMonitor in that order with ==, stopping at
      /// the first difference.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        if ((object) this != null) {
          SlsReading slsReading = obj as SlsReading;
          if (slsReading != null) {
            if (this._slsIntensity == slsReading._slsIntensity) {
              if (this._forwardMonitor == slsReading._forwardMonitor)
                return this._laserMonitor == slsReading._laserMonitor;
              return false;
            }
            return false;
          }
          return false;
        }
        return obj == null;
      }

      /// <summary>
      /// Treats two NaN fields as equal: x != x holds only for NaN, so a field matches when the
      /// values are == or when both are NaN.
      /// </summary>
      public bool Equals(SlsReading obj) {
        if ((object) this != null) {
          if (obj != null) {
            double slsIntensity1 = this._slsIntensity;
            double slsIntensity2 = obj._slsIntensity;
            bool flag;
            // Worked example: slsIntensity NaN on both sides fails ==, passes the self-inequality
            // check and sets flag true; NaN against 1.0 sets flag false.
            if (slsIntensity1 == slsIntensity2)
              flag = true;
            else if (slsIntensity1 != slsIntensity1)
              flag = slsIntensity2 != slsIntensity2;
            else
              flag = false;
            if (flag) {
              double forwardMonitor1 = this._forwardMonitor;
              double forwardMonitor2 = obj._forwardMonitor;
              int num;
              if (forwardMonitor1 == forwardMonitor2)
                num = 1;
              else if (forwardMonitor1 != forwardMonitor1)
                num = forwardMonitor2 != forwardMonitor2 ? 1 : 0;
              else
                num = 0;
              double laserMonitor1 = this._laserMonitor;
              double laserMonitor2 = obj._laserMonitor;
              return num != 0 && (laserMonitor1 == laserMonitor2 || laserMonitor1 != laserMonitor1 && laserMonitor2 != laserMonitor2);
            }
            return false;
          }
          return false;
        }
        return obj == null;
      }

      /// <summary>
      /// A null or different-type argument gives false before the typed Equals runs.
      /// </summary>
      public sealed override bool Equals(object obj) {
        SlsReading slsReading = obj as SlsReading;
        return slsReading != null && this.Equals(slsReading);
      }
    }
    /// <summary>
    /// Record of one current/voltage pair; comparison orders by current and then voltage.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ElsReading : IEquatable<ElsReading>, IStructuralEquatable, IComparable<ElsReading>, IComparable, IStructuralComparable {

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _current;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _voltage;


      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double current {
        get {
          return this._current;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double voltage {
        get {
          return this._voltage;
        }
      }

      /// <summary>
      /// Stores both values as given, without validation.
      /// </summary>
      public ElsReading(double current, double voltage) {
        this._current = current;
        this._voltage = voltage;
      }

      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ElsReading, string>>(new PrintfFormat<FSharpFunc<ElsReading, string>, Unit, string, string, ElsReading>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by current, then voltage, using plain &lt;, &gt; and == and calling into
      /// FSharp.Core only when none of them holds.
      /// </summary>
      public int CompareTo(ElsReading obj) {
        if ((object) this != null) {
          if (obj != null) {
            int num1;
            IComparer genericComparer1 = LanguagePrimitives.GenericComparer;
            double current1 = this._current;
            double current2 = obj._current;
            int num2;
            // All three tests fail only when at least one operand is NaN; that case alone goes to
            // GenericComparisonWithComparerIntrinsic with GenericComparer.
            if (current1 < current2)
              num2 = -1;
            else if (current1 > current2)
              num2 = 1;
            else if (current1 == current2)
              num2 = 0;
            else
              num2 = HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer1, current1, current2);
            num1 = num2;
            if (num1 < 0)
              return num1;
            if (num1 > 0)
              return num1;
            IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
            double voltage1 = this._voltage;
            double voltage2 = obj._voltage;
            // The voltage step reuses the same three-way test and NaN fallback as current, here in
            // one expression.
            return voltage1 < voltage2 ? -1 : (voltage1 > voltage2 ? 1 : (voltage1 == voltage2 ? 0 : HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer2, voltage1, voltage2)));
          }
          return 1;
        }
        return obj != null ? -1 : 0;
      }

      public int CompareTo(object obj) {
        return this.CompareTo((ElsReading) obj);
      }

      /// <summary>
      /// Same ordering as the typed CompareTo, but the NaN fallback uses the caller's comp rather
      /// than GenericComparer.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        ElsReading obj1 = (ElsReading) obj;
        if ((object) this != null) {
          if ((ElsReading) obj != null) {
            int num1;
            double current1 = this._current;
            double current2 = obj1._current;
            int num2;
            if (current1 < current2)
              num2 = -1;
            else if (current1 > current2)
              num2 = 1;
            else if (current1 == current2)
              num2 = 0;
            else
              num2 = HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, current1, current2);
            num1 = num2;
            if (num1 < 0)
              return num1;
            if (num1 > 0)
              return num1;
            double voltage1 = this._voltage;
            double voltage2 = obj1._voltage;
            return voltage1 < voltage2 ? -1 : (voltage1 > voltage2 ? 1 : (voltage1 == voltage2 ? 0 : HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, voltage1, voltage2)));
          }
          return 1;
        }
        return (ElsReading) obj != null ? -1 : 0;
      }

      /// <summary>
      /// Folds voltage first and then current, so for a seed of 0 the first step is -1640531527
      /// plus the voltage hash.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if ((object) this != null) {
          int num1 = 0;
          int num2 = -1640531527;
          double num3 = this._voltage;
          IEqualityComparer comp1 = comp;
          int num4 = HashCompare.GenericHashWithComparerIntrinsic<double>(comp1, num3);
          int num5 = num2 + (num4 + ((num1 << 6) + (num1 >> 2)));
          int num6 = -1640531527;
          double num7 = this._current;
          IEqualityComparer comp2 = comp;
          int num8 = HashCompare.GenericHashWithComparerIntrinsic<double>(comp2, num7);
          int num9 = num6 + (num8 + ((num5 << 6) + (num5 >> 2)));
          return num9;
        }
        return 0;
      }

      public sealed override int GetHashCode() {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Plain == on both fields, so a NaN in either field makes this return false.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        if ((object) this != null) {
          ElsReading elsReading = obj as ElsReading;
          if (elsReading != null) {
            return this._current == elsReading._current && this._voltage == elsReading._voltage;
          }
          return false;
        }
        return obj == null;
      }

      /// <summary>
      /// NaN-aware like SlsReading's typed Equals: a field matches when the values are == or when
      /// both are NaN, so (NaN, 1.0) equals (NaN, 1.0).
      /// </summary>
      public bool Equals(ElsReading obj) {
        if ((object) this != null) {
          if (obj != null) {
            double current1 = this._current;
            double current2 = obj._current;
            int num;
            if (current1 == current2)
              num = 1;
            else if (current1 != current1)
              num = current2 != current2 ? 1 : 0;
            else
              num = 0;
            double voltage1 = this._voltage;
            double voltage2 = obj._voltage;
            return num != 0 && (voltage1 == voltage2 || voltage1 != voltage1 && voltage2 != voltage2);
          }
          return false;
        }
        return obj == null;
      }

      /// <summary>
      /// A null or different-type argument gives false through the "as" cast.
      /// </summary>
      public sealed override bool Equals(object obj) {
        ElsReading elsReading = obj as ElsReading;
        return elsReading != null && this.Equals(elsReading);
      }
    }
  }
}
