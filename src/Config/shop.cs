/*
 * Holds the shop table as a protobuf message: a repeated list of Record messages in field 1 and an
 * int64 Version in field 2, each Record holding eleven int32 and string fields. Bytes come in
 * through Parser or MergeFrom(CodedInputStream), which loop over wire tags, and go out through
 * WriteTo, whose output length CalculateSize must predict exactly because length prefixes are
 * built from it. Proto3 rules hold throughout: zero numbers and empty strings are defaults that
 * are never written, never copied by a merge and never mixed into a hash code, so a default field
 * and an absent one look the same.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Config {

  /// <summary>
  ///商店表
  /// </summary>
  public sealed class shop : pb::IMessage<shop> {
    /// <summary>
    /// The shop table: one Record per product and a table Version. Its descriptor is
    /// ConfigReflection index 0. CfgMgr finds this class by the name "Config.shop".
    /// </summary>
    private static readonly pb::MessageParser<shop> _parser = new pb::MessageParser<shop>(() => new shop());
    /// <summary>
    /// Each parse begins with a fresh shop from the factory above and fills it through
    /// MergeFrom(CodedInputStream), so ParseFrom on empty input yields a table with no records and
    /// Version 0.
    /// </summary>
    public static pb::MessageParser<shop> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::Config.ConfigReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// The explicit interface member forwards to the static Descriptor, so code holding only an
    /// IMessage sees the same descriptor.
    /// </summary>
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public shop() {
    }

    /// <summary>
    /// RepeatedField.Clone clones each Record too, so later edits to the copy's records leave this
    /// table's records unchanged.
    /// </summary>
    public shop(shop other) : this() {
      records_ = other.records_.Clone();
      version_ = other.version_;
    }

    public shop Clone() {
      return new shop(this);
    }

    public const int RecordsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is (1 &lt;&lt; 3) | 2: field 1 with the length-delimited wire type, so every Record
    /// travels as tag, byte length, body. WriteTo, CalculateSize and the parse loop all share this
    /// one codec.
    /// </summary>
    private static readonly pb::FieldCodec<global::Config.shop.Types.Record> _repeated_records_codec
        = pb::FieldCodec.ForMessage(10, global::Config.shop.Types.Record.Parser);
    /// <summary>
    /// Readonly and never null: the list is never swapped out, Records exposes this live list for
    /// callers to change in place, and an empty table simply has zero entries.
    /// </summary>
    private readonly pbc::RepeatedField<global::Config.shop.Types.Record> records_ = new pbc::RepeatedField<global::Config.shop.Types.Record>();
    public pbc::RepeatedField<global::Config.shop.Types.Record> Records {
      get { return records_; }
    }

    public const int VersionFieldNumber = 2;
    /// <summary>
    /// 0 is the default, so a table with Version 0 writes no version bytes at all and reads back as
    /// 0 whether or not the field was sent.
    /// </summary>
    private long version_;
    /// <summary>
    /// CfgMgr reads this property by reflection as a long.
    /// </summary>
    public long Version {
      get { return version_; }
      set {
        version_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as shop);
    }
    public bool Equals(shop other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField.Equals compares entries pairwise in order, so the same records in another
      // order make two tables unequal.
      if(!records_.Equals(other.records_)) return false;
      if (Version != other.Version) return false;
      return true;
    }

    public override int GetHashCode() {
      // Starts at 1 and XORs in each part; a zero Version adds nothing, which keeps the hash in
      // step with Equals since all zero versions are equal.
      int hash = 1;
      hash ^= records_.GetHashCode();
      if (Version != 0L) hash ^= Version.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Fields go out in field-number order: every record first, then Version as tag 16, which is
      // (2 << 3) | 0, field 2 as a varint.
      records_.WriteTo(output, _repeated_records_codec);
      if (Version != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(Version);
      }
    }

    public int CalculateSize() {
      // Must equal the byte count WriteTo emits. Example: one 5-byte Record and Version 3 give (1
      // tag + 1 length + 5) + (1 tag + 1 varint) = 9 bytes.
      int size = 0;
      size += records_.CalculateSize(_repeated_records_codec);
      if (Version != 0L) {
        // The 1 is the tag byte; field numbers up to 15 with any wire type fit in a single byte.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Version);
      }
      return size;
    }

    /// <summary>
    /// A null other changes nothing. Records from other are appended after this table's own without
    /// matching by Id, so merging two tables with the same products holds each product twice.
    /// </summary>
    public void MergeFrom(shop other) {
      if (other == null) {
        return;
      }
      records_.Add(other.records_);
      // Only a nonzero Version replaces the current one, so a merge can never reset Version to 0.
      if (other.Version != 0L) {
        Version = other.Version;
      }
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; any tag not listed,
      // including a known field number with an unexpected wire type, is skipped by SkipLastField
      // so data with extra fields still parses.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // This appends, so repeated occurrences of field 1 accumulate.
            records_.AddEntriesFrom(input, _repeated_records_codec);
            break;
          }
          case 16: {
            // A later Version tag overwrites an earlier one, so the last value in the stream wins.
            Version = input.ReadInt64();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the shop message type.</summary>
    public static class Types {
      /// <summary>
      /// One shop product. Name is a translator key, Rmb the price shown, Vrmb the coins granted
      /// and ProductId the store's product id.
      /// </summary>
      public sealed class Record : pb::IMessage<Record> {
        private static readonly pb::MessageParser<Record> _parser = new pb::MessageParser<Record>(() => new Record());
        public static pb::MessageParser<Record> Parser { get { return _parser; } }

        public static pbr::MessageDescriptor Descriptor {
          // Record's descriptor is looked up through shop.Descriptor as the first of its nested
          // types.
          get { return global::Config.shop.Descriptor.NestedTypes[0]; }
        }

        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        public Record() {
        }

        /// <summary>
        /// Every field is an int or an immutable string, so copying the backing fields gives a copy
        /// fully independent of other.
        /// </summary>
        public Record(Record other) : this() {
          id_ = other.id_;
          name_ = other.name_;
          iconName_ = other.iconName_;
          dollarCent_ = other.dollarCent_;
          yuan_ = other.yuan_;
          subType_ = other.subType_;
          vrmb_ = other.vrmb_;
          rmb_ = other.rmb_;
          vipTime_ = other.vipTime_;
          productId_ = other.productId_;
          notifyText_ = other.notifyText_;
        }

        public Record Clone() {
          return new Record(this);
        }

        public const int IdFieldNumber = 1;
        private int id_;
        public int Id {
          get { return id_; }
          set {
            id_ = value;
          }
        }

        public const int NameFieldNumber = 2;
        /// <summary>
        /// String fields start empty, and every string setter passes the value through
        /// CheckNotNull, which throws ArgumentNullException on null, so the Length tests below
        /// never meet a null string.
        /// </summary>
        private string name_ = "";
        public string Name {
          get { return name_; }
          set {
            name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int IconNameFieldNumber = 3;
        private string iconName_ = "";
        public string IconName {
          get { return iconName_; }
          set {
            iconName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int DollarCentFieldNumber = 4;
        private int dollarCent_;
        public int DollarCent {
          get { return dollarCent_; }
          set {
            dollarCent_ = value;
          }
        }

        public const int YuanFieldNumber = 5;
        private int yuan_;
        public int Yuan {
          get { return yuan_; }
          set {
            yuan_ = value;
          }
        }

        public const int SubTypeFieldNumber = 6;
        private int subType_;
        public int SubType {
          get { return subType_; }
          set {
            subType_ = value;
          }
        }

        public const int VrmbFieldNumber = 7;
        private int vrmb_;
        public int Vrmb {
          get { return vrmb_; }
          set {
            vrmb_ = value;
          }
        }

        public const int RmbFieldNumber = 8;
        private int rmb_;
        public int Rmb {
          get { return rmb_; }
          set {
            rmb_ = value;
          }
        }

        public const int VipTimeFieldNumber = 9;
        private int vipTime_;
        public int VipTime {
          get { return vipTime_; }
          set {
            vipTime_ = value;
          }
        }

        public const int ProductIdFieldNumber = 10;
        private string productId_ = "";
        public string ProductId {
          get { return productId_; }
          set {
            productId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int NotifyTextFieldNumber = 11;
        private string notifyText_ = "";
        public string NotifyText {
          get { return notifyText_; }
          set {
            notifyText_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public override bool Equals(object other) {
          return Equals(other as Record);
        }
        /// <summary>
        /// Compares all eleven fields by value; string == compares content, not references.
        /// </summary>
        public bool Equals(Record other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (Id != other.Id) return false;
          if (Name != other.Name) return false;
          if (IconName != other.IconName) return false;
          if (DollarCent != other.DollarCent) return false;
          if (Yuan != other.Yuan) return false;
          if (SubType != other.SubType) return false;
          if (Vrmb != other.Vrmb) return false;
          if (Rmb != other.Rmb) return false;
          if (VipTime != other.VipTime) return false;
          if (ProductId != other.ProductId) return false;
          if (NotifyText != other.NotifyText) return false;
          return true;
        }

        public override int GetHashCode() {
          // As in the table's hash, fields at their default add nothing, so two equal Records
          // always hash alike.
          int hash = 1;
          if (Id != 0) hash ^= Id.GetHashCode();
          if (Name.Length != 0) hash ^= Name.GetHashCode();
          if (IconName.Length != 0) hash ^= IconName.GetHashCode();
          if (DollarCent != 0) hash ^= DollarCent.GetHashCode();
          if (Yuan != 0) hash ^= Yuan.GetHashCode();
          if (SubType != 0) hash ^= SubType.GetHashCode();
          if (Vrmb != 0) hash ^= Vrmb.GetHashCode();
          if (Rmb != 0) hash ^= Rmb.GetHashCode();
          if (VipTime != 0) hash ^= VipTime.GetHashCode();
          if (ProductId.Length != 0) hash ^= ProductId.GetHashCode();
          if (NotifyText.Length != 0) hash ^= NotifyText.GetHashCode();
          return hash;
        }

        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        public void WriteTo(pb::CodedOutputStream output) {
          // Each tag is (field << 3) | wire type: int32 fields use the varint type 0 (Id 8,
          // VipTime 72) and strings the length-delimited type 2 (Name 18, ProductId 82 = (10 << 3)
          // | 2). A Record with every field at its default writes no bytes.
          if (Id != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(Id);
          }
          if (Name.Length != 0) {
            output.WriteRawTag(18);
            output.WriteString(Name);
          }
          if (IconName.Length != 0) {
            output.WriteRawTag(26);
            output.WriteString(IconName);
          }
          if (DollarCent != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(DollarCent);
          }
          if (Yuan != 0) {
            output.WriteRawTag(40);
            output.WriteInt32(Yuan);
          }
          if (SubType != 0) {
            output.WriteRawTag(48);
            output.WriteInt32(SubType);
          }
          if (Vrmb != 0) {
            output.WriteRawTag(56);
            output.WriteInt32(Vrmb);
          }
          if (Rmb != 0) {
            output.WriteRawTag(64);
            output.WriteInt32(Rmb);
          }
          if (VipTime != 0) {
            output.WriteRawTag(72);
            output.WriteInt32(VipTime);
          }
          if (ProductId.Length != 0) {
            output.WriteRawTag(82);
            output.WriteString(ProductId);
          }
          if (NotifyText.Length != 0) {
            output.WriteRawTag(90);
            output.WriteString(NotifyText);
          }
        }

        public int CalculateSize() {
          // Mirrors WriteTo field for field. Example: Id 7 and Name "Gem" give (1 + 1) + (1 tag +
          // 1 length + 3) = 7 bytes; a negative int32 costs 10 varint bytes because it is
          // sign-extended to 64 bits.
          int size = 0;
          if (Id != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
          }
          if (Name.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
          }
          if (IconName.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(IconName);
          }
          if (DollarCent != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(DollarCent);
          }
          if (Yuan != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Yuan);
          }
          if (SubType != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(SubType);
          }
          if (Vrmb != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Vrmb);
          }
          if (Rmb != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Rmb);
          }
          if (VipTime != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(VipTime);
          }
          if (ProductId.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(ProductId);
          }
          if (NotifyText.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(NotifyText);
          }
          return size;
        }

        /// <summary>
        /// Only non-default values from other overwrite, so a merge cannot clear a field to 0 or
        /// empty; assign the property directly for that.
        /// </summary>
        public void MergeFrom(Record other) {
          if (other == null) {
            return;
          }
          if (other.Id != 0) {
            Id = other.Id;
          }
          if (other.Name.Length != 0) {
            Name = other.Name;
          }
          if (other.IconName.Length != 0) {
            IconName = other.IconName;
          }
          if (other.DollarCent != 0) {
            DollarCent = other.DollarCent;
          }
          if (other.Yuan != 0) {
            Yuan = other.Yuan;
          }
          if (other.SubType != 0) {
            SubType = other.SubType;
          }
          if (other.Vrmb != 0) {
            Vrmb = other.Vrmb;
          }
          if (other.Rmb != 0) {
            Rmb = other.Rmb;
          }
          if (other.VipTime != 0) {
            VipTime = other.VipTime;
          }
          if (other.ProductId.Length != 0) {
            ProductId = other.ProductId;
          }
          if (other.NotifyText.Length != 0) {
            NotifyText = other.NotifyText;
          }
        }

        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Same tag loop as the table's: scalar and string tags overwrite, so a repeated field
          // keeps its last value, and tags for other field numbers or wire types fall to the
          // default branch and are skipped.
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                input.SkipLastField();
                break;
              case 8: {
                Id = input.ReadInt32();
                break;
              }
              case 18: {
                Name = input.ReadString();
                break;
              }
              case 26: {
                IconName = input.ReadString();
                break;
              }
              case 32: {
                DollarCent = input.ReadInt32();
                break;
              }
              case 40: {
                Yuan = input.ReadInt32();
                break;
              }
              case 48: {
                SubType = input.ReadInt32();
                break;
              }
              case 56: {
                Vrmb = input.ReadInt32();
                break;
              }
              case 64: {
                Rmb = input.ReadInt32();
                break;
              }
              case 72: {
                VipTime = input.ReadInt32();
                break;
              }
              case 82: {
                ProductId = input.ReadString();
                break;
              }
              case 90: {
                NotifyText = input.ReadString();
                break;
              }
            }
          }
        }

      }

    }
    #endregion

  }

}

#endregion Designer generated code
