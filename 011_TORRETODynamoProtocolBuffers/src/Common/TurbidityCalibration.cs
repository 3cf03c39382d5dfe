/*
 * Holds one turbidity calibration record as a protobuf message: five double scalars and three
 * repeated numeric lists, plus any unrecognised fields read from the wire. WriteTo and
 * CalculateSize walk the fields in the same order and skip scalars equal to zero.
 * InternalMergeFrom reverses that by dispatching on each wire tag, so a field absent from the
 * input stays 0 or empty. Equals, GetHashCode, the copy constructor and MergeFrom all cover the
 * same eight fields and the unknown-field set, so any new field has to be added to each of them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TORRETO.Dynamo.ProtocolBuffers.Common {

  /// <summary>
  /// Implements IBufferMessage so the library can serialize and parse through the span-based
  /// WriteContext and ParseContext paths rather than only through streams.
  /// </summary>
  public sealed class TurbidityCalibration : pb::IMessage<TurbidityCalibration>
      , pb::IBufferMessage
  {
    /// <summary>
    /// A single shared parser whose factory makes an empty instance for every parse, so parsed
    /// messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<TurbidityCalibration> _parser = new pb::MessageParser<TurbidityCalibration>(() => new TurbidityCalibration());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in. Every use checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TurbidityCalibration> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Resolves to the first message type in the Common file descriptor, so it depends on this
      // message keeping index 0 there.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.Common.CommonReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TurbidityCalibration() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TurbidityCalibration(TurbidityCalibration other) : this() {
      offset_ = other.offset_;
      slope_ = other.slope_;
      laserPower_ = other.laserPower_;
      filterThreshold_ = other.filterThreshold_;
      rSquared_ = other.rSquared_;
      goodData_ = other.goodData_.Clone();
      normalizedVoltage_ = other.normalizedVoltage_.Clone();
      turbidityData_ = other.turbidityData_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TurbidityCalibration Clone() {
      // Returns a copy that shares no lists with this instance, through the copy constructor.
      return new TurbidityCalibration(this);
    }

    /// <summary>Field number for the "offset" field.</summary>
    public const int OffsetFieldNumber = 1;
    private double offset_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double Offset {
      get { return offset_; }
      set {
        offset_ = value;
      }
    }

    /// <summary>Field number for the "slope" field.</summary>
    public const int SlopeFieldNumber = 2;
    private double slope_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double Slope {
      get { return slope_; }
      set {
        slope_ = value;
      }
    }

    /// <summary>Field number for the "laserPower" field.</summary>
    public const int LaserPowerFieldNumber = 3;
    private double laserPower_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double LaserPower {
      get { return laserPower_; }
      set {
        laserPower_ = value;
      }
    }

    /// <summary>Field number for the "filterThreshold" field.</summary>
    public const int FilterThresholdFieldNumber = 4;
    private double filterThreshold_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double FilterThreshold {
      get { return filterThreshold_; }
      set {
        filterThreshold_ = value;
      }
    }

    /// <summary>Field number for the "rSquared" field.</summary>
    public const int RSquaredFieldNumber = 5;
    private double rSquared_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double RSquared {
      get { return rSquared_; }
      set {
        rSquared_ = value;
      }
    }

    /// <summary>Field number for the "goodData" field.</summary>
    public const int GoodDataFieldNumber = 6;
    /// <summary>
    /// Tag 50 is field 6 with wire type 2 (6 &lt;&lt; 3 | 2), so the codec writes the integers
    /// packed into one length-delimited block.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_goodData_codec
        = pb::FieldCodec.ForInt32(50);
    /// <summary>
    /// Read-only and never null, so callers change the contents but cannot replace the list. The
    /// same holds for the other two lists.
    /// </summary>
    private readonly pbc::RepeatedField<int> goodData_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> GoodData {
      get { return goodData_; }
    }

    /// <summary>Field number for the "normalizedVoltage" field.</summary>
    public const int NormalizedVoltageFieldNumber = 7;
    /// <summary>
    /// Tag 58 is field 7 with wire type 2, so the doubles are written packed.
    /// </summary>
    private static readonly pb::FieldCodec<double> _repeated_normalizedVoltage_codec
        = pb::FieldCodec.ForDouble(58);
    private readonly pbc::RepeatedField<double> normalizedVoltage_ = new pbc::RepeatedField<double>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<double> NormalizedVoltage {
      get { return normalizedVoltage_; }
    }

    /// <summary>Field number for the "turbidityData" field.</summary>
    public const int TurbidityDataFieldNumber = 8;
    /// <summary>
    /// Tag 66 is field 8 with wire type 2, so the doubles are written packed.
    /// </summary>
    private static readonly pb::FieldCodec<double> _repeated_turbidityData_codec
        = pb::FieldCodec.ForDouble(66);
    private readonly pbc::RepeatedField<double> turbidityData_ = new pbc::RepeatedField<double>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<double> TurbidityData {
      get { return turbidityData_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TurbidityCalibration);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TurbidityCalibration other) {
      // A null argument, including a non-TurbidityCalibration object passed through the object
      // overload, compares unequal.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Doubles are compared by bit pattern, not with ==. Two NaN values with the same bits count
      // as equal, while 0.0 and -0.0 do not.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Offset, other.Offset)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Slope, other.Slope)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(LaserPower, other.LaserPower)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(FilterThreshold, other.FilterThreshold)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(RSquared, other.RSquared)) return false;
      // The lists must match element by element and in order. For example, [1,2] and [2,1] are
      // unequal.
      if(!goodData_.Equals(other.goodData_)) return false;
      if(!normalizedVoltage_.Equals(other.normalizedVoltage_)) return false;
      if(!turbidityData_.Equals(other.turbidityData_)) return false;
      // Unknown fields take part as well, so two messages that differ only in unrecognised wire
      // data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Hashes are combined with XOR. Scalars equal to zero add nothing, which matches their being
      // left out on the wire.
      int hash = 1;
      if (Offset != 0D) {
        hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Offset);
      }
      if (Slope != 0D) {
        hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Slope);
      }
      if (LaserPower != 0D) {
        hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LaserPower);
      }
      if (FilterThreshold != 0D) {
        hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(FilterThreshold);
      }
      if (RSquared != 0D) {
        hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(RSquared);
      }
      hash ^= goodData_.GetHashCode();
      hash ^= normalizedVoltage_.GetHashCode();
      hash ^= turbidityData_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Gives a JSON rendering meant for diagnostics, not a stable interchange format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to the buffer path, which ends up in InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is the field number shifted left by 3, with wire type 1 for 64-bit values. Field
      // 1 therefore gives 9, field 2 gives 17, and so on up to 41 for field 5. A zero value is not
      // written at all.
      if (Offset != 0D) {
        output.WriteRawTag(9);
        output.WriteDouble(Offset);
      }
      if (Slope != 0D) {
        output.WriteRawTag(17);
        output.WriteDouble(Slope);
      }
      if (LaserPower != 0D) {
        output.WriteRawTag(25);
        output.WriteDouble(LaserPower);
      }
      if (FilterThreshold != 0D) {
        output.WriteRawTag(33);
        output.WriteDouble(FilterThreshold);
      }
      if (RSquared != 0D) {
        output.WriteRawTag(41);
        output.WriteDouble(RSquared);
      }
      // Empty lists write nothing. Non-empty ones are written packed, using the tags set on their
      // codecs.
      goodData_.WriteTo(ref output, _repeated_goodData_codec);
      normalizedVoltage_.WriteTo(ref output, _repeated_normalizedVoltage_codec);
      turbidityData_.WriteTo(ref output, _repeated_turbidityData_codec);
      // Unrecognised fields read earlier are written back after the known ones, so a
      // read-then-write round trip keeps them.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Offset != 0D) {
        // Each non-zero double costs a one-byte tag plus eight fixed bytes, so 9 bytes. This must
        // stay in step with the conditions in InternalWriteTo.
        size += 1 + 8;
      }
      if (Slope != 0D) {
        size += 1 + 8;
      }
      if (LaserPower != 0D) {
        size += 1 + 8;
      }
      if (FilterThreshold != 0D) {
        size += 1 + 8;
      }
      if (RSquared != 0D) {
        size += 1 + 8;
      }
      // Covers the packed length prefix and the payload. For example, three doubles take 1 tag
      // byte, 1 length byte and 24 data bytes.
      size += goodData_.CalculateSize(_repeated_goodData_codec);
      size += normalizedVoltage_.CalculateSize(_repeated_normalizedVoltage_codec);
      size += turbidityData_.CalculateSize(_repeated_turbidityData_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TurbidityCalibration other) {
      // Merging null leaves this message unchanged rather than throwing.
      if (other == null) {
        return;
      }
      // A scalar overwrites only when the source value is non-zero. With this Slope at 2 and the
      // other's at 0, Slope stays 2.
      if (other.Offset != 0D) {
        Offset = other.Offset;
      }
      if (other.Slope != 0D) {
        Slope = other.Slope;
      }
      if (other.LaserPower != 0D) {
        LaserPower = other.LaserPower;
      }
      if (other.FilterThreshold != 0D) {
        FilterThreshold = other.FilterThreshold;
      }
      if (other.RSquared != 0D) {
        RSquared = other.RSquared;
      }
      // Lists are appended, not replaced. Merging [3] into [1,2] gives [1,2,3].
      goodData_.Add(other.goodData_);
      normalizedVoltage_.Add(other.normalizedVoltage_);
      turbidityData_.Add(other.turbidityData_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Hands off to the buffer path, which ends up in InternalMergeFrom below.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // A tag of 0 means the input is used up, which ends the loop. A scalar seen more than once
      // keeps the last value read.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Unrecognised tags are kept rather than dropped, so they can be written out again.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Each case tag matches the one InternalWriteTo writes for that field.
          case 9: {
            Offset = input.ReadDouble();
            break;
          }
          case 17: {
            Slope = input.ReadDouble();
            break;
          }
          case 25: {
            LaserPower = input.ReadDouble();
            break;
          }
          case 33: {
            FilterThreshold = input.ReadDouble();
            break;
          }
          case 41: {
            RSquared = input.ReadDouble();
            break;
          }
          // Both encodings are accepted: 50 for the packed form and 48 for single varints (6 << 3
          // | 0). Either way the values are appended to the list.
          case 50:
          case 48: {
            goodData_.AddEntriesFrom(ref input, _repeated_goodData_codec);
            break;
          }
          // Tag 58 is the packed form and 57 is one fixed 64-bit double (7 << 3 | 1).
          case 58:
          case 57: {
            normalizedVoltage_.AddEntriesFrom(ref input, _repeated_normalizedVoltage_codec);
            break;
          }
          // Tag 66 is the packed form and 65 is one fixed 64-bit double (8 << 3 | 1).
          case 66:
          case 65: {
            turbidityData_.AddEntriesFrom(ref input, _repeated_turbidityData_codec);
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
