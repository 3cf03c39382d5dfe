/*
 * Holds one DLS/SLS reading as seven double fields and converts it to and from the protocol buffer
 * wire format through Google.Protobuf. The static Parser creates empty instances that
 * InternalMergeFrom fills from input, while WriteTo and CalculateSize walk the same seven fields
 * in field-number order. Any field equal to 0 is skipped on output, so a zero and an absent field
 * read back the same. Unrecognised tags are kept in _unknownFields and written back out, so a
 * read-then-write keeps them. Equality and hashing compare the doubles by their bit patterns
 * rather than by numeric value.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace TORRETO.Dynamo.ProtocolBuffers.Readings {

  /// <summary>
  /// Type for DLS and SLS readings
  /// </summary>
  public sealed class DlsReading : pb::IMessage<DlsReading>,
    pb::IBufferMessage
  {
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, which is why every user of it
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    public static pb::MessageParser<DlsReading> Parser { get { return _parser; } }
    /// <summary>
    /// The factory gives the parser a fresh empty instance for each parse, so parsed messages never
    /// share state.
    /// </summary>
    private static readonly pb::MessageParser<DlsReading> _parser = new pb::MessageParser<DlsReading>(() => new DlsReading());

    public static pbr::MessageDescriptor Descriptor {
      // Index 2 picks this type from the message types of the shared readings descriptor;
      // LegacyElsData takes index 3 from the same list.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.Readings.ReadingsReflection.Descriptor.MessageTypes[2]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>Constructor for use by parser.</summary>
    public DlsReading() {
    }

    /// <summary>
    /// Every field is a double, so plain assignment copies it. Only the unknown-field set is
    /// cloned, so that the copy and the source do not share one set.
    /// </summary>
    public DlsReading(DlsReading other) : this() {
      time_ = other.time_;
      temperature_ = other.temperature_;
      dlsIntensity_ = other.dlsIntensity_;
      n2Pressure_ = other.n2Pressure_;
      slsIntensity_ = other.slsIntensity_;
      forwardMonitor_ = other.forwardMonitor_;
      laserMonitor_ = other.laserMonitor_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public DlsReading Clone() {
      return new DlsReading(this);
    }

    /// <summary>Field number for the "time" field.</summary>
    public const int TimeFieldNumber = 1;
    /// <summary>
    /// The default of 0 also means "not set", because the writer and MergeFrom both treat 0 as
    /// absent.
    /// </summary>
    private double time_;
    /// <summary>
    /// Seconds since arbitrary time
    /// </summary>
    public double Time {
      get { return time_; }
      set {
        time_ = value;
      }
    }

    /// <summary>Field number for the "temperature" field.</summary>
    public const int TemperatureFieldNumber = 2;
    private double temperature_;
    /// <summary>
    /// degrees C
    /// </summary>
    public double Temperature {
      get { return temperature_; }
      set {
        temperature_ = value;
      }
    }

    /// <summary>Field number for the "dlsIntensity" field.</summary>
    public const int DlsIntensityFieldNumber = 3;
    private double dlsIntensity_;
    public double DlsIntensity {
      get { return dlsIntensity_; }
      set {
        dlsIntensity_ = value;
      }
    }

    /// <summary>Field number for the "n2Pressure" field.</summary>
    public const int N2PressureFieldNumber = 4;
    private double n2Pressure_;
    /// <summary>
    /// In actual units
    /// </summary>
    public double N2Pressure {
      get { return n2Pressure_; }
      set {
        n2Pressure_ = value;
      }
    }

    /// <summary>Field number for the "slsIntensity" field.</summary>
    public const int SlsIntensityFieldNumber = 5;
    private double slsIntensity_;
    public double SlsIntensity {
      get { return slsIntensity_; }
      set {
        slsIntensity_ = value;
      }
    }

    /// <summary>Field number for the "forwardMonitor" field.</summary>
    public const int ForwardMonitorFieldNumber = 6;
    private double forwardMonitor_;
    public double ForwardMonitor {
      get { return forwardMonitor_; }
      set {
        forwardMonitor_ = value;
      }
    }

    /// <summary>Field number for the "laserMonitor" field.</summary>
    public const int LaserMonitorFieldNumber = 7;
    private double laserMonitor_;
    public double LaserMonitor {
      get { return laserMonitor_; }
      set {
        laserMonitor_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as DlsReading);
    }

    public bool Equals(DlsReading other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The bitwise comparer treats two NaNs with the same bits as equal, and treats 0.0 and -0.0
      // as different, which plain == would not.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Time, other.Time)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Temperature, other.Temperature)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(DlsIntensity, other.DlsIntensity)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(N2Pressure, other.N2Pressure)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SlsIntensity, other.SlsIntensity)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ForwardMonitor, other.ForwardMonitor)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(LaserMonitor, other.LaserMonitor)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      // Starts from 1 and XORs in only the non-zero fields, so a fresh instance hashes to 1 plus
      // any unknown-field hash.
      if (Time != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Time);
      if (Temperature != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Temperature);
      if (DlsIntensity != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(DlsIntensity);
      if (N2Pressure != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(N2Pressure);
      if (SlsIntensity != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SlsIntensity);
      if (ForwardMonitor != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ForwardMonitor);
      if (LaserMonitor != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LaserMonitor);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    /// <summary>
    /// Each tag is the field number times 8 plus wire type 1 (fixed 64-bit). Time, field 1, gives
    /// 9, and LaserMonitor, field 7, gives 57. Since -0.0 != 0D is false, a negative zero is not
    /// written and reads back as 0.0.
    /// </summary>
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Time != 0D) {
        output.WriteRawTag(9);
        output.WriteDouble(Time);
      }
      if (Temperature != 0D) {
        output.WriteRawTag(17);
        output.WriteDouble(Temperature);
      }
      if (DlsIntensity != 0D) {
        output.WriteRawTag(25);
        output.WriteDouble(DlsIntensity);
      }
      if (N2Pressure != 0D) {
        output.WriteRawTag(33);
        output.WriteDouble(N2Pressure);
      }
      if (SlsIntensity != 0D) {
        output.WriteRawTag(41);
        output.WriteDouble(SlsIntensity);
      }
      if (ForwardMonitor != 0D) {
        output.WriteRawTag(49);
        output.WriteDouble(ForwardMonitor);
      }
      if (LaserMonitor != 0D) {
        output.WriteRawTag(57);
        output.WriteDouble(LaserMonitor);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Time != 0D) {
        // One tag byte, because every tag here is below 128 and fits a single varint byte, plus 8
        // bytes for the fixed-width double. With only Time and Temperature set, the size is 18.
        size += 1 + 8;
      }
      if (Temperature != 0D) {
        size += 1 + 8;
      }
      if (DlsIntensity != 0D) {
        size += 1 + 8;
      }
      if (N2Pressure != 0D) {
        size += 1 + 8;
      }
      if (SlsIntensity != 0D) {
        size += 1 + 8;
      }
      if (ForwardMonitor != 0D) {
        size += 1 + 8;
      }
      if (LaserMonitor != 0D) {
        size += 1 + 8;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Only non-zero fields in other overwrite this one, so a zero there never clears a value. If
    /// this.Time is 5 and other.Time is 0, Time stays 5.
    /// </summary>
    public void MergeFrom(DlsReading other) {
      if (other == null) {
        return;
      }
      if (other.Time != 0D) {
        Time = other.Time;
      }
      if (other.Temperature != 0D) {
        Temperature = other.Temperature;
      }
      if (other.DlsIntensity != 0D) {
        DlsIntensity = other.DlsIntensity;
      }
      if (other.N2Pressure != 0D) {
        N2Pressure = other.N2Pressure;
      }
      if (other.SlsIntensity != 0D) {
        SlsIntensity = other.SlsIntensity;
      }
      if (other.ForwardMonitor != 0D) {
        ForwardMonitor = other.ForwardMonitor;
      }
      if (other.LaserMonitor != 0D) {
        LaserMonitor = other.LaserMonitor;
      }
      // Unknown fields from both sides are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    /// <summary>
    /// Reads until ReadTag returns 0 at the end of input. A tag that appears twice overwrites the
    /// earlier value, so the last one wins. Any tag not listed, including a known field number with
    /// an unexpected wire type, goes to _unknownFields.
    /// </summary>
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 9: {
            Time = input.ReadDouble();
            break;
          }
          case 17: {
            Temperature = input.ReadDouble();
            break;
          }
          case 25: {
            DlsIntensity = input.ReadDouble();
            break;
          }
          case 33: {
            N2Pressure = input.ReadDouble();
            break;
          }
          case 41: {
            SlsIntensity = input.ReadDouble();
            break;
          }
          case 49: {
            ForwardMonitor = input.ReadDouble();
            break;
          }
          case 57: {
            LaserMonitor = input.ReadDouble();
            break;
          }
        }
      }
    }
  }

}
