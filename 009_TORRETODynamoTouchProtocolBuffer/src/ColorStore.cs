/*
 * Holds twenty-one optional ColorRGB values as one protocol buffer message that can be copied,
 * compared, merged, written to and read from the protobuf binary wire format. Each value sits in a
 * private field behind a property, and a null field means the value is not set: copying, hashing,
 * writing, sizing and merging each skip it. Writing goes from WriteTo into InternalWriteTo, which
 * must emit exactly the tags and bytes that CalculateSize counts. Reading goes from Parser or
 * MergeFrom(CodedInputStream) into InternalMergeFrom. Tags that reading does not match are kept in
 * _unknownFields, so they survive a read-then-write round trip.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace TORRETO.Dynamo.TouchProtocolBuffers {
    
    /// <summary>
    /// Sealed, so the equality, hashing and merge rules below cannot be changed by a subclass.
    /// IBufferMessage supplies the context-based InternalWriteTo and InternalMergeFrom that the
    /// public WriteTo and MergeFrom(CodedInputStream) forward to.
    /// </summary>
    public sealed class ColorStore : pb::IMessage<ColorStore>
        , pb::IBufferMessage
    {
        /// <summary>
        /// One parser is shared by all callers. Its factory gives it a new, empty ColorStore for
        /// each parse, which InternalMergeFrom then fills, so two parsed messages never share an
        /// instance.
        /// </summary>
        private static readonly pb::MessageParser<ColorStore> _parser = new pb::MessageParser<ColorStore>(() => new ColorStore());
        /// <summary>
        /// Stays null until InternalMergeFrom meets a tag it has no case for, or a merge or clone
        /// brings unknown data in. Each direct use below checks for null first. The static
        /// UnknownFieldSet helpers take the possibly-null set and return the set to store.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        /// <summary>
        /// Use this for a plain parse from bytes or a stream; it starts from the empty instance
        /// that _parser's factory creates.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<ColorStore> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
            // Looks the schema up by position: this message is entry 2 of the message types in the
            // file descriptor held by DynamoReflection. The index must stay in step with the order
            // of messages in that descriptor.
            get { return global::TORRETO.Dynamo.TouchProtocolBuffers.DynamoReflection.Descriptor.MessageTypes[2]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            // Lets code that holds only an IMessage reach the same static descriptor.
            get { return Descriptor; }
        }

        /// <summary>
        /// Leaves every field null, so all twenty-one colors are unset and there are no unknown
        /// fields. The parser factory relies on this empty starting state.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public ColorStore() {
        }

        /// <summary>
        /// Copy constructor behind Clone. Each set ColorRGB is replaced by the result of its own
        /// Clone rather than by the same reference, and unset fields stay unset.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public ColorStore(ColorStore other) : this() {
            // The null test keeps an unset field unset in the copy and avoids calling Clone on
            // null. Each of the following lines applies the same pattern to one field.
            background_ = other.background_ != null ? other.background_.Clone() : null;
            card_ = other.card_ != null ? other.card_.Clone() : null;
            text_ = other.text_ != null ? other.text_.Clone() : null;
            secondaryText_ = other.secondaryText_ != null ? other.secondaryText_.Clone() : null;
            errorText_ = other.errorText_ != null ? other.errorText_.Clone() : null;
            selection_ = other.selection_ != null ? other.selection_.Clone() : null;
            banner_ = other.banner_ != null ? other.banner_.Clone() : null;
            topToolbar_ = other.topToolbar_ != null ? other.topToolbar_.Clone() : null;
            warningText_ = other.warningText_ != null ? other.warningText_.Clone() : null;
            wellBlank_ = other.wellBlank_ != null ? other.wellBlank_.Clone() : null;
            wellSelected_ = other.wellSelected_ != null ? other.wellSelected_.Clone() : null;
            wellProgressCollected_ = other.wellProgressCollected_ != null ? other.wellProgressCollected_.Clone() : null;
            wellProgressCollecting_ = other.wellProgressCollecting_ != null ? other.wellProgressCollecting_.Clone() : null;
            wellResultsSelected_ = other.wellResultsSelected_ != null ? other.wellResultsSelected_.Clone() : null;
            wellResultsMax_ = other.wellResultsMax_ != null ? other.wellResultsMax_.Clone() : null;
            wellResultsMin_ = other.wellResultsMin_ != null ? other.wellResultsMin_.Clone() : null;
            wellResultsInvalid_ = other.wellResultsInvalid_ != null ? other.wellResultsInvalid_.Clone() : null;
            wellDataQualityGood_ = other.wellDataQualityGood_ != null ? other.wellDataQualityGood_.Clone() : null;
            wellDataQualityCaution_ = other.wellDataQualityCaution_ != null ? other.wellDataQualityCaution_.Clone() : null;
            wellDataQualityError_ = other.wellDataQualityError_ != null ? other.wellDataQualityError_.Clone() : null;
            wellDataQualityUnknown_ = other.wellDataQualityUnknown_ != null ? other.wellDataQualityUnknown_.Clone() : null;
            // Unknown fields are carried over through UnknownFieldSet.Clone, so the copy writes
            // the same unrecognised bytes the source would.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        /// <summary>
        /// Returns a new instance built by the copy constructor, never this.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public ColorStore Clone() {
            return new ColorStore(this);
        }

        /// <summary>Field number for the "background" field.</summary>
        public const int BackgroundFieldNumber = 1;
        /// <summary>
        /// A null value means field 1 is absent. It is then skipped by writing, sizing, hashing and
        /// merging, and Background reads back null rather than a default color.
        /// </summary>
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB background_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB Background {
            get { return background_; }
            // Stores the reference as given, with no copy and no null check. Assigning null clears
            // the field, and later changes made to the assigned ColorRGB object show through this
            // message. Every other color property in this class behaves the same way.
            set {
                background_ = value;
            }
        }

        /// <summary>Field number for the "card" field.</summary>
        public const int CardFieldNumber = 2;
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB card_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB Card {
            get { return card_; }
            set {
                card_ = value;
            }
        }

        /// <summary>Field number for the "text" field.</summary>
        public const int TextFieldNumber = 3;
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB text_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB Text {
            get { return text_; }
            set {
                text_ = value;
            }
        }

        /// <summary>Field number for the "secondaryText" field.</summary>
        public const int SecondaryTextFieldNumber = 4;
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB secondaryText_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB SecondaryText {
            get { return secondaryText_; }
            set {
                secondaryText_ = value;
            }
        }

        /// <summary>Field number for the "errorText" field.</summary>
        public const int ErrorTextFieldNumber = 5;
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB errorText_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB ErrorText {
            get { return errorText_; }
            set {
                errorText_ = value;
            }
        }

        /// <summary>Field number for the "selection" field.</summary>
        public const int SelectionFieldNumber = 6;
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB selection_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB Selection {
            get { return selection_; }
            set {
                selection_ = value;
            }
        }

        /// <summary>Field number for the "banner" field.</summary>
        public const int BannerFieldNumber = 7;
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB banner_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB Banner {
            get { return banner_; }
            set {
                banner_ = value;
            }
        }

        /// <summary>Field number for the "topToolbar" field.</summary>
        public const int TopToolbarFieldNumber = 8;
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB topToolbar_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB TopToolbar {
            get { return topToolbar_; }
            set {
                topToolbar_ = value;
            }
        }

        /// <summary>Field number for the "warningText" field.</summary>
        public const int WarningTextFieldNumber = 9;
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB warningText_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB WarningText {
            get { return warningText_; }
            set {
                warningText_ = value;
            }
        }

        /// <summary>Field number for the "wellBlank" field.</summary>
        public const int WellBlankFieldNumber = 10;
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB wellBlank_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB WellBlank {
            get { return wellBlank_; }
            set {
                wellBlank_ = value;
            }
        }

        /// <summary>Field number for the "wellSelected" field.</summary>
        public const int WellSelectedFieldNumber = 11;
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB wellSelected_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB WellSelected {
            get { return wellSelected_; }
            set {
                wellSelected_ = value;
            }
        }

        /// <summary>Field number for the "wellProgress_Collected" field.</summary>
        public const int WellProgressCollectedFieldNumber = 12;
        /// <summary>
        /// The field constant and the summary keep the schema's underscore, but the C# member drops
        /// it. The binary form identifies the field only by number 12.
        /// </summary>
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB wellProgressCollected_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB WellProgressCollected {
            get { return wellProgressCollected_; }
            set {
                wellProgressCollected_ = value;
            }
        }

        /// <summary>Field number for the "wellProgress_Collecting" field.</summary>
        public const int WellProgressCollectingFieldNumber = 13;
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB wellProgressCollecting_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB WellProgressCollecting {
            get { return wellProgressCollecting_; }
            set {
                wellProgressCollecting_ = value;
            }
        }

        /// <summary>Field number for the "wellResults_Selected" field.</summary>
        public const int WellResultsSelectedFieldNumber = 14;
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB wellResultsSelected_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB WellResultsSelected {
            get { return wellResultsSelected_; }
            set {
                wellResultsSelected_ = value;
            }
        }

        /// <summary>Field number for the "wellResults_Max" field.</summary>
        public const int WellResultsMaxFieldNumber = 15;
        /// <summary>
        /// Field 15 is the last field whose tag fits in a single byte; see the notes in
        /// InternalWriteTo and CalculateSize.
        /// </summary>
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB wellResultsMax_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB WellResultsMax {
            get { return wellResultsMax_; }
            set {
                wellResultsMax_ = value;
            }
        }

        /// <summary>Field number for the "wellResults_Min" field.</summary>
        public const int WellResultsMinFieldNumber = 16;
        /// <summary>
        /// Field 16 is the first field whose tag needs two bytes on the wire. That is why its
        /// write, size and read steps differ from those of fields 1 to 15.
        /// </summary>
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB wellResultsMin_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB WellResultsMin {
            get { return wellResultsMin_; }
            set {
                wellResultsMin_ = value;
            }
        }

        /// <summary>Field number for the "wellResults_Invalid" field.</summary>
        public const int WellResultsInvalidFieldNumber = 17;
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB wellResultsInvalid_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB WellResultsInvalid {
            get { return wellResultsInvalid_; }
            set {
                wellResultsInvalid_ = value;
            }
        }

        /// <summary>Field number for the "wellDataQuality_Good" field.</summary>
        public const int WellDataQualityGoodFieldNumber = 18;
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB wellDataQualityGood_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB WellDataQualityGood {
            get { return wellDataQualityGood_; }
            set {
                wellDataQualityGood_ = value;
            }
        }

        /// <summary>Field number for the "wellDataQuality_Caution" field.</summary>
        public const int WellDataQualityCautionFieldNumber = 19;
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB wellDataQualityCaution_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB WellDataQualityCaution {
            get { return wellDataQualityCaution_; }
            set {
                wellDataQualityCaution_ = value;
            }
        }

        /// <summary>Field number for the "wellDataQuality_Error" field.</summary>
        public const int WellDataQualityErrorFieldNumber = 20;
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB wellDataQualityError_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB WellDataQualityError {
            get { return wellDataQualityError_; }
            set {
                wellDataQualityError_ = value;
            }
        }

        /// <summary>Field number for the "wellDataQuality_Unknown" field.</summary>
        public const int WellDataQualityUnknownFieldNumber = 21;
        /// <summary>
        /// Field 21 is the highest field number this message reads or writes. Any higher number
        /// that arrives on the wire ends up in _unknownFields.
        /// </summary>
        private global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB wellDataQualityUnknown_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB WellDataQualityUnknown {
            get { return wellDataQualityUnknown_; }
            set {
                wellDataQualityUnknown_ = value;
            }
        }

        /// <summary>
        /// The as cast yields null for any argument that is not a ColorStore, so a null argument or
        /// one of another type returns false through the typed overload.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            return Equals(other as ColorStore);
        }

        /// <summary>
        /// Value equality: two messages are equal when each of the twenty-one colors compares equal
        /// and their unknown fields match.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(ColorStore other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            // Comparing an instance with itself returns at once, without the field-by-field
            // checks.
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // object.Equals counts two nulls as equal and a null against a set value as unequal;
            // for two set values it defers to ColorRGB's own Equals. Example: Background unset
            // here and set to a freshly constructed ColorRGB on the other side makes the messages
            // unequal, even though neither side has any color data in it.
            if (!object.Equals(Background, other.Background)) return false;
            if (!object.Equals(Card, other.Card)) return false;
            if (!object.Equals(Text, other.Text)) return false;
            if (!object.Equals(SecondaryText, other.SecondaryText)) return false;
            if (!object.Equals(ErrorText, other.ErrorText)) return false;
            if (!object.Equals(Selection, other.Selection)) return false;
            if (!object.Equals(Banner, other.Banner)) return false;
            if (!object.Equals(TopToolbar, other.TopToolbar)) return false;
            if (!object.Equals(WarningText, other.WarningText)) return false;
            if (!object.Equals(WellBlank, other.WellBlank)) return false;
            if (!object.Equals(WellSelected, other.WellSelected)) return false;
            if (!object.Equals(WellProgressCollected, other.WellProgressCollected)) return false;
            if (!object.Equals(WellProgressCollecting, other.WellProgressCollecting)) return false;
            if (!object.Equals(WellResultsSelected, other.WellResultsSelected)) return false;
            if (!object.Equals(WellResultsMax, other.WellResultsMax)) return false;
            if (!object.Equals(WellResultsMin, other.WellResultsMin)) return false;
            if (!object.Equals(WellResultsInvalid, other.WellResultsInvalid)) return false;
            if (!object.Equals(WellDataQualityGood, other.WellDataQualityGood)) return false;
            if (!object.Equals(WellDataQualityCaution, other.WellDataQualityCaution)) return false;
            if (!object.Equals(WellDataQualityError, other.WellDataQualityError)) return false;
            if (!object.Equals(WellDataQualityUnknown, other.WellDataQualityUnknown)) return false;
            // Unknown fields take part as well, so two messages with identical colors but
            // different unrecognised bytes are not equal. The static Equals again treats two nulls
            // as equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Starts at 1 and XORs in the hash of each set color, then the unknown fields. Unset
        /// fields add nothing, which keeps the result consistent with Equals: equal messages get
        /// equal hashes. XOR ignores which field a hash came from, so moving one color from Card to
        /// Text gives the same hash; Equals still tells the two apart.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            int hash = 1;
            if (background_ != null) hash ^= Background.GetHashCode();
            // Equal colors in two fields cancel each other: if Background and Card both hash to h,
            // the running value becomes 1 ^ h ^ h = 1, the same as when both are unset.
            if (card_ != null) hash ^= Card.GetHashCode();
            if (text_ != null) hash ^= Text.GetHashCode();
            if (secondaryText_ != null) hash ^= SecondaryText.GetHashCode();
            if (errorText_ != null) hash ^= ErrorText.GetHashCode();
            if (selection_ != null) hash ^= Selection.GetHashCode();
            if (banner_ != null) hash ^= Banner.GetHashCode();
            if (topToolbar_ != null) hash ^= TopToolbar.GetHashCode();
            if (warningText_ != null) hash ^= WarningText.GetHashCode();
            if (wellBlank_ != null) hash ^= WellBlank.GetHashCode();
            if (wellSelected_ != null) hash ^= WellSelected.GetHashCode();
            if (wellProgressCollected_ != null) hash ^= WellProgressCollected.GetHashCode();
            if (wellProgressCollecting_ != null) hash ^= WellProgressCollecting.GetHashCode();
            if (wellResultsSelected_ != null) hash ^= WellResultsSelected.GetHashCode();
            if (wellResultsMax_ != null) hash ^= WellResultsMax.GetHashCode();
            if (wellResultsMin_ != null) hash ^= WellResultsMin.GetHashCode();
            if (wellResultsInvalid_ != null) hash ^= WellResultsInvalid.GetHashCode();
            if (wellDataQualityGood_ != null) hash ^= WellDataQualityGood.GetHashCode();
            if (wellDataQualityCaution_ != null) hash ^= WellDataQualityCaution.GetHashCode();
            if (wellDataQualityError_ != null) hash ^= WellDataQualityError.GetHashCode();
            if (wellDataQualityUnknown_ != null) hash ^= WellDataQualityUnknown.GetHashCode();
            // Unknown fields are hashed because Equals compares them; leaving them out would still
            // be consistent with Equals, but messages that differ only there would collide.
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
            // Returns JSON text from the library's diagnostic formatter. Use it for logging and
            // inspection, not as the binary form that WriteTo produces.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
            // The library calls back into InternalWriteTo below with a write context over the
            // stream's buffer.
            output.WriteRawMessage(this);
        }
        /// <summary>
        /// Writes each set color as a tag followed by a length-prefixed nested message, in
        /// ascending field number, and then appends unknown fields. Each tag is (field number
        /// &lt;&lt; 3) | 2, where wire type 2 marks length-delimited data. Example: Background,
        /// field 1, gives 10; Card, field 2, gives 18; Text, field 3, gives 26. An unset field
        /// writes nothing at all, not even its tag.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            if (background_ != null) {
                output.WriteRawTag(10);
                // WriteMessage puts the nested message's byte length in front of its body;
                // CalculateSize counts that prefix through ComputeMessageSize.
                output.WriteMessage(Background);
            }
            if (card_ != null) {
                output.WriteRawTag(18);
                output.WriteMessage(Card);
            }
            if (text_ != null) {
                output.WriteRawTag(26);
                output.WriteMessage(Text);
            }
            if (secondaryText_ != null) {
                output.WriteRawTag(34);
                output.WriteMessage(SecondaryText);
            }
            if (errorText_ != null) {
                output.WriteRawTag(42);
                output.WriteMessage(ErrorText);
            }
            if (selection_ != null) {
                output.WriteRawTag(50);
                output.WriteMessage(Selection);
            }
            if (banner_ != null) {
                output.WriteRawTag(58);
                output.WriteMessage(Banner);
            }
            if (topToolbar_ != null) {
                output.WriteRawTag(66);
                output.WriteMessage(TopToolbar);
            }
            if (warningText_ != null) {
                output.WriteRawTag(74);
                output.WriteMessage(WarningText);
            }
            if (wellBlank_ != null) {
                output.WriteRawTag(82);
                output.WriteMessage(WellBlank);
            }
            if (wellSelected_ != null) {
                output.WriteRawTag(90);
                output.WriteMessage(WellSelected);
            }
            if (wellProgressCollected_ != null) {
                output.WriteRawTag(98);
                output.WriteMessage(WellProgressCollected);
            }
            if (wellProgressCollecting_ != null) {
                output.WriteRawTag(106);
                output.WriteMessage(WellProgressCollecting);
            }
            if (wellResultsSelected_ != null) {
                output.WriteRawTag(114);
                output.WriteMessage(WellResultsSelected);
            }
            if (wellResultsMax_ != null) {
                // Field 15 gives (15 << 3) | 2 = 122, the largest tag that fits in one varint
                // byte, because a single byte holds values below 128.
                output.WriteRawTag(122);
                output.WriteMessage(WellResultsMax);
            }
            if (wellResultsMin_ != null) {
                // Field 16 gives (16 << 3) | 2 = 130, which needs more than seven bits, so the
                // varint takes two bytes. The first byte is the low seven bits, 2, with the
                // continuation bit set (2 + 128 = 130), and the second is 130 >> 7 = 1. Fields 17
                // to 21 follow the same pattern; for example, field 21 gives 170 and then 1.
                output.WriteRawTag(130, 1);
                output.WriteMessage(WellResultsMin);
            }
            if (wellResultsInvalid_ != null) {
                output.WriteRawTag(138, 1);
                output.WriteMessage(WellResultsInvalid);
            }
            if (wellDataQualityGood_ != null) {
                output.WriteRawTag(146, 1);
                output.WriteMessage(WellDataQualityGood);
            }
            if (wellDataQualityCaution_ != null) {
                output.WriteRawTag(154, 1);
                output.WriteMessage(WellDataQualityCaution);
            }
            if (wellDataQualityError_ != null) {
                output.WriteRawTag(162, 1);
                output.WriteMessage(WellDataQualityError);
            }
            if (wellDataQualityUnknown_ != null) {
                output.WriteRawTag(170, 1);
                output.WriteMessage(WellDataQualityUnknown);
            }
            // Unknown fields go out after all known ones. After a parse-then-write round trip they
            // keep their bytes, but they may sit in a different position relative to the known
            // fields than in the input.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        /// <summary>
        /// Must add up exactly what InternalWriteTo writes: for each set field, the tag bytes plus
        /// ComputeMessageSize, which covers both the length prefix and the nested body. Example: a
        /// set Background whose ColorRGB body is 6 bytes costs 1 (tag 10) + 1 (length varint 6) + 6
        /// = 8 bytes, and an empty message with no unknown fields has size 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            int size = 0;
            if (background_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Background);
            }
            if (card_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Card);
            }
            if (text_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Text);
            }
            if (secondaryText_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(SecondaryText);
            }
            if (errorText_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(ErrorText);
            }
            if (selection_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Selection);
            }
            if (banner_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Banner);
            }
            if (topToolbar_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(TopToolbar);
            }
            if (warningText_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(WarningText);
            }
            if (wellBlank_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(WellBlank);
            }
            if (wellSelected_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(WellSelected);
            }
            if (wellProgressCollected_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(WellProgressCollected);
            }
            if (wellProgressCollecting_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(WellProgressCollecting);
            }
            if (wellResultsSelected_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(WellResultsSelected);
            }
            if (wellResultsMax_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(WellResultsMax);
            }
            if (wellResultsMin_ != null) {
                // Fields 16 to 21 add 2 because their tags take two bytes, as shown in
                // InternalWriteTo. Counting 1 here would make the size disagree with the bytes
                // actually written.
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(WellResultsMin);
            }
            if (wellResultsInvalid_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(WellResultsInvalid);
            }
            if (wellDataQualityGood_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(WellDataQualityGood);
            }
            if (wellDataQualityCaution_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(WellDataQualityCaution);
            }
            if (wellDataQualityError_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(WellDataQualityError);
            }
            if (wellDataQualityUnknown_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(WellDataQualityUnknown);
            }
            if (_unknownFields != null) {
                // Unknown bytes are written by InternalWriteTo, so their size belongs in the total
                // too.
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary>
        /// Merges rather than overwrites. A color set in other is merged into this message's color,
        /// and an empty one is created first if this side is unset; colors unset in other are left
        /// as they are. A null argument changes nothing. This message never stores other's ColorRGB
        /// references, only its own instances with the merged contents.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(ColorStore other) {
            if (other == null) {
                return;
            }
            if (other.background_ != null) {
                // Example: this.Background is unset and other.Background is set, so a new empty
                // ColorRGB is created and then receives other's values through the MergeFrom
                // below. If both are set, ColorRGB.MergeFrom decides how the two combine.
                if (background_ == null) {
                    Background = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                Background.MergeFrom(other.Background);
            }
            if (other.card_ != null) {
                if (card_ == null) {
                    Card = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                Card.MergeFrom(other.Card);
            }
            if (other.text_ != null) {
                if (text_ == null) {
                    Text = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                Text.MergeFrom(other.Text);
            }
            if (other.secondaryText_ != null) {
                if (secondaryText_ == null) {
                    SecondaryText = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                SecondaryText.MergeFrom(other.SecondaryText);
            }
            if (other.errorText_ != null) {
                if (errorText_ == null) {
                    ErrorText = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                ErrorText.MergeFrom(other.ErrorText);
            }
            if (other.selection_ != null) {
                if (selection_ == null) {
                    Selection = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                Selection.MergeFrom(other.Selection);
            }
            if (other.banner_ != null) {
                if (banner_ == null) {
                    Banner = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                Banner.MergeFrom(other.Banner);
            }
            if (other.topToolbar_ != null) {
                if (topToolbar_ == null) {
                    TopToolbar = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                TopToolbar.MergeFrom(other.TopToolbar);
            }
            if (other.warningText_ != null) {
                if (warningText_ == null) {
                    WarningText = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                WarningText.MergeFrom(other.WarningText);
            }
            if (other.wellBlank_ != null) {
                if (wellBlank_ == null) {
                    WellBlank = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                WellBlank.MergeFrom(other.WellBlank);
            }
            if (other.wellSelected_ != null) {
                if (wellSelected_ == null) {
                    WellSelected = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                WellSelected.MergeFrom(other.WellSelected);
            }
            if (other.wellProgressCollected_ != null) {
                if (wellProgressCollected_ == null) {
                    WellProgressCollected = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                WellProgressCollected.MergeFrom(other.WellProgressCollected);
            }
            if (other.wellProgressCollecting_ != null) {
                if (wellProgressCollecting_ == null) {
                    WellProgressCollecting = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                WellProgressCollecting.MergeFrom(other.WellProgressCollecting);
            }
            if (other.wellResultsSelected_ != null) {
                if (wellResultsSelected_ == null) {
                    WellResultsSelected = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                WellResultsSelected.MergeFrom(other.WellResultsSelected);
            }
            if (other.wellResultsMax_ != null) {
                if (wellResultsMax_ == null) {
                    WellResultsMax = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                WellResultsMax.MergeFrom(other.WellResultsMax);
            }
            if (other.wellResultsMin_ != null) {
                if (wellResultsMin_ == null) {
                    WellResultsMin = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                WellResultsMin.MergeFrom(other.WellResultsMin);
            }
            if (other.wellResultsInvalid_ != null) {
                if (wellResultsInvalid_ == null) {
                    WellResultsInvalid = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                WellResultsInvalid.MergeFrom(other.WellResultsInvalid);
            }
            if (other.wellDataQualityGood_ != null) {
                if (wellDataQualityGood_ == null) {
                    WellDataQualityGood = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                WellDataQualityGood.MergeFrom(other.WellDataQualityGood);
            }
            if (other.wellDataQualityCaution_ != null) {
                if (wellDataQualityCaution_ == null) {
                    WellDataQualityCaution = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                WellDataQualityCaution.MergeFrom(other.WellDataQualityCaution);
            }
            if (other.wellDataQualityError_ != null) {
                if (wellDataQualityError_ == null) {
                    WellDataQualityError = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                WellDataQualityError.MergeFrom(other.WellDataQualityError);
            }
            if (other.wellDataQualityUnknown_ != null) {
                if (wellDataQualityUnknown_ == null) {
                    WellDataQualityUnknown = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                }
                WellDataQualityUnknown.MergeFrom(other.WellDataQualityUnknown);
            }
            // Unknown fields from both messages are combined, and the helper's result replaces the
            // stored set.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Merges everything read into this instance through InternalMergeFrom. Fields that are
        /// already set are merged into, not reset, so use a new ColorStore or Parser for a plain
        /// parse.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
        }
        /// <summary>
        /// Reads tag after tag until ReadTag returns 0, which marks the end of the input or of the
        /// enclosing length limit, and sends each tag to the matching field. A color that occurs
        /// more than once is read into the same instance, so later occurrences merge into earlier
        /// ones instead of replacing them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        // Any tag without a case is kept in _unknownFields, including a known
                        // field number sent with a different wire type. Example: field 1 encoded
                        // as a varint arrives with tag (1 << 3) | 0 = 8, not 10, so it is kept as
                        // unknown data and Background stays untouched.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // Reuses an existing Background when there is one; this is what makes a
                        // repeated field 1 merge into the earlier value.
                        if (background_ == null) {
                            Background = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        // ReadMessage reads the length prefix and limits the nested parse to that
                        // many bytes, so ColorRGB's own read loop stops at the end of its body and
                        // control returns here.
                        input.ReadMessage(Background);
                        break;
                    }
                    case 18: {
                        if (card_ == null) {
                            Card = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        input.ReadMessage(Card);
                        break;
                    }
                    case 26: {
                        if (text_ == null) {
                            Text = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        input.ReadMessage(Text);
                        break;
                    }
                    case 34: {
                        if (secondaryText_ == null) {
                            SecondaryText = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        input.ReadMessage(SecondaryText);
                        break;
                    }
                    case 42: {
                        if (errorText_ == null) {
                            ErrorText = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        input.ReadMessage(ErrorText);
                        break;
                    }
                    case 50: {
                        if (selection_ == null) {
                            Selection = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        input.ReadMessage(Selection);
                        break;
                    }
                    case 58: {
                        if (banner_ == null) {
                            Banner = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        input.ReadMessage(Banner);
                        break;
                    }
                    case 66: {
                        if (topToolbar_ == null) {
                            TopToolbar = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        input.ReadMessage(TopToolbar);
                        break;
                    }
                    case 74: {
                        if (warningText_ == null) {
                            WarningText = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        input.ReadMessage(WarningText);
                        break;
                    }
                    case 82: {
                        if (wellBlank_ == null) {
                            WellBlank = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        input.ReadMessage(WellBlank);
                        break;
                    }
                    case 90: {
                        if (wellSelected_ == null) {
                            WellSelected = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        input.ReadMessage(WellSelected);
                        break;
                    }
                    case 98: {
                        if (wellProgressCollected_ == null) {
                            WellProgressCollected = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        input.ReadMessage(WellProgressCollected);
                        break;
                    }
                    case 106: {
                        if (wellProgressCollecting_ == null) {
                            WellProgressCollecting = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        input.ReadMessage(WellProgressCollecting);
                        break;
                    }
                    case 114: {
                        if (wellResultsSelected_ == null) {
                            WellResultsSelected = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        input.ReadMessage(WellResultsSelected);
                        break;
                    }
                    case 122: {
                        if (wellResultsMax_ == null) {
                            WellResultsMax = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        input.ReadMessage(WellResultsMax);
                        break;
                    }
                    // The case value is the fully decoded tag, not a raw byte. The bytes 130, 1
                    // decode to (130 & 127) + (1 << 7) = 2 + 128 = 130, which is (16 << 3) | 2.
                    // For any tag from 128 to 255 the first byte equals the tag and the second is
                    // 1, which is why these cases match the first bytes written in
                    // InternalWriteTo.
                    case 130: {
                        if (wellResultsMin_ == null) {
                            WellResultsMin = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        input.ReadMessage(WellResultsMin);
                        break;
                    }
                    case 138: {
                        if (wellResultsInvalid_ == null) {
                            WellResultsInvalid = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        input.ReadMessage(WellResultsInvalid);
                        break;
                    }
                    case 146: {
                        if (wellDataQualityGood_ == null) {
                            WellDataQualityGood = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        input.ReadMessage(WellDataQualityGood);
                        break;
                    }
                    case 154: {
                        if (wellDataQualityCaution_ == null) {
                            WellDataQualityCaution = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        input.ReadMessage(WellDataQualityCaution);
                        break;
                    }
                    case 162: {
                        if (wellDataQualityError_ == null) {
                            WellDataQualityError = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        input.ReadMessage(WellDataQualityError);
                        break;
                    }
                    // Tag 170 is field 21, the last case. A higher field such as 22, with tag (22
                    // << 3) | 2 = 178, falls to default and is kept as unknown data.
                    case 170: {
                        if (wellDataQualityUnknown_ == null) {
                            WellDataQualityUnknown = new global::TORRETO.Dynamo.TouchProtocolBuffers.ColorRGB();
                        }
                        input.ReadMessage(WellDataQualityUnknown);
                        break;
                    }
                }
            }
        }
    }

}
