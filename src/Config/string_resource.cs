/*
 * Holds the localized text table as a protobuf message: Records, a repeated list of Record
 * messages in field 1, and an int64 Version in field 2; each Record has an int32 Id and four
 * strings, Key, ZhCn, En and Comment. Bytes are read by Parser or MergeFrom(CodedInputStream),
 * which append records and overwrite Version, and written by WriteTo, whose length CalculateSize
 * must predict. Zero and empty values are proto3 defaults: never written, never copied by a merge
 * and never hashed.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Config {

  /// <summary>
  ///多语言文本表
  /// </summary>
  public sealed class string_resource : pb::IMessage<string_resource> {
    /// <summary>
    /// The localized text table: one Record per key and a table Version. Its descriptor is
    /// ConfigReflection index 1. CfgMgr finds this class by the name "Config.string_resource".
    /// </summary>
    private static readonly pb::MessageParser<string_resource> _parser = new pb::MessageParser<string_resource>(() => new string_resource());
    /// <summary>
    /// Each parse starts from a new, empty string_resource and merges the stream into it, so empty
    /// input gives zero records and Version 0.
    /// </summary>
    public static pb::MessageParser<string_resource> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::Config.ConfigReflection.Descriptor.MessageTypes[1]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public string_resource() {
    }

    public string_resource(string_resource other) : this() {
      // Clone copies each Record as well, so the new table shares no Record objects with this one.
      records_ = other.records_.Clone();
      version_ = other.version_;
    }

    public string_resource Clone() {
      return new string_resource(this);
    }

    public const int RecordsFieldNumber = 1;
    /// <summary>
    /// Tag 10 = (1 &lt;&lt; 3) | 2, field 1 length-delimited: each Record is framed by its byte
    /// length, and this one codec serves writing, sizing and parsing.
    /// </summary>
    private static readonly pb::FieldCodec<global::Config.string_resource.Types.Record> _repeated_records_codec
        = pb::FieldCodec.ForMessage(10, global::Config.string_resource.Types.Record.Parser);
    /// <summary>
    /// Never null and never replaced; callers edit the list returned by Records in place.
    /// </summary>
    private readonly pbc::RepeatedField<global::Config.string_resource.Types.Record> records_ = new pbc::RepeatedField<global::Config.string_resource.Types.Record>();
    public pbc::RepeatedField<global::Config.string_resource.Types.Record> Records {
      get { return records_; }
    }

    public const int VersionFieldNumber = 2;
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
      return Equals(other as string_resource);
    }
    public bool Equals(string_resource other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Records must match pairwise in the same order for the tables to be equal.
      if(!records_.Equals(other.records_)) return false;
      if (Version != other.Version) return false;
      return true;
    }

    public override int GetHashCode() {
      // Starts at 1 and XORs in the parts; a zero Version is left out, matching Equals.
      int hash = 1;
      hash ^= records_.GetHashCode();
      if (Version != 0L) hash ^= Version.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // All records go first, then Version only if nonzero, as tag 16 = (2 << 3) | 0, a varint.
      records_.WriteTo(output, _repeated_records_codec);
      if (Version != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(Version);
      }
    }

    public int CalculateSize() {
      // Must match WriteTo exactly. Example: two Records of 10 and 200 bytes and Version 1 give (1
      // + 1 + 10) + (1 + 2 + 200) + (1 + 1) = 217, since a length of 200 needs a 2-byte varint.
      int size = 0;
      size += records_.CalculateSize(_repeated_records_codec);
      if (Version != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Version);
      }
      return size;
    }

    public void MergeFrom(string_resource other) {
      if (other == null) {
        return;
      }
      // Appends other's records after these without checking Keys, so a merge can leave two
      // Records with the same Key; Version changes only when other's is nonzero.
      records_.Add(other.records_);
      if (other.Version != 0L) {
        Version = other.Version;
      }
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0 at the end of input; unknown tags are skipped, and a
      // repeated Version tag leaves the last value.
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
            Version = input.ReadInt64();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the string_resource message type.</summary>
    public static class Types {
      /// <summary>
      /// One text entry. Translator reads the property named after the current language ("ZhCn"
      /// or "En") by reflection, so those property names must not change.
      /// </summary>
      public sealed class Record : pb::IMessage<Record> {
        private static readonly pb::MessageParser<Record> _parser = new pb::MessageParser<Record>(() => new Record());
        public static pb::MessageParser<Record> Parser { get { return _parser; } }

        public static pbr::MessageDescriptor Descriptor {
          // Found through the parent descriptor as its first nested type.
          get { return global::Config.string_resource.Descriptor.NestedTypes[0]; }
        }

        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        public Record() {
        }

        /// <summary>
        /// Id and four immutable strings, so a field-by-field copy is fully independent of other.
        /// </summary>
        public Record(Record other) : this() {
          id_ = other.id_;
          key_ = other.key_;
          zhCn_ = other.zhCn_;
          en_ = other.en_;
          comment_ = other.comment_;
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

        public const int KeyFieldNumber = 2;
        /// <summary>
        /// All string fields start empty and reject null through CheckNotNull, which throws
        /// ArgumentNullException, so the Length checks in this class never hit null.
        /// </summary>
        private string key_ = "";
        public string Key {
          get { return key_; }
          set {
            key_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int ZhCnFieldNumber = 3;
        private string zhCn_ = "";
        public string ZhCn {
          get { return zhCn_; }
          set {
            zhCn_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int EnFieldNumber = 4;
        private string en_ = "";
        public string En {
          get { return en_; }
          set {
            en_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int CommentFieldNumber = 5;
        private string comment_ = "";
        public string Comment {
          get { return comment_; }
          set {
            comment_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public override bool Equals(object other) {
          return Equals(other as Record);
        }
        public bool Equals(Record other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (Id != other.Id) return false;
          // Strings compare by content with ==, so two Records built separately with the same
          // texts are equal.
          if (Key != other.Key) return false;
          if (ZhCn != other.ZhCn) return false;
          if (En != other.En) return false;
          if (Comment != other.Comment) return false;
          return true;
        }

        public override int GetHashCode() {
          // Default-valued fields add nothing, which keeps equal Records hashing alike.
          int hash = 1;
          if (Id != 0) hash ^= Id.GetHashCode();
          if (Key.Length != 0) hash ^= Key.GetHashCode();
          if (ZhCn.Length != 0) hash ^= ZhCn.GetHashCode();
          if (En.Length != 0) hash ^= En.GetHashCode();
          if (Comment.Length != 0) hash ^= Comment.GetHashCode();
          return hash;
        }

        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        public void WriteTo(pb::CodedOutputStream output) {
          // Fields in number order; ints use varint tags (Id 8) and strings length-delimited tags
          // (Key 18, ZhCn 26, En 34 = (4 << 3) | 2, Comment 42). Empty strings are not written, so
          // an entry with an empty En reads back with En empty just the same.
          if (Id != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(Id);
          }
          if (Key.Length != 0) {
            output.WriteRawTag(18);
            output.WriteString(Key);
          }
          if (ZhCn.Length != 0) {
            output.WriteRawTag(26);
            output.WriteString(ZhCn);
          }
          if (En.Length != 0) {
            output.WriteRawTag(34);
            output.WriteString(En);
          }
          if (Comment.Length != 0) {
            output.WriteRawTag(42);
            output.WriteString(Comment);
          }
        }

        public int CalculateSize() {
          // Example: Key "OK" and En "Fine" give (1 + 1 + 2) + (1 + 1 + 4) = 10 bytes;
          // ComputeStringSize counts UTF-8 bytes, so a two-character Chinese text costs 6 bytes
          // plus its length byte.
          int size = 0;
          if (Id != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
          }
          if (Key.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Key);
          }
          if (ZhCn.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(ZhCn);
          }
          if (En.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(En);
          }
          if (Comment.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Comment);
          }
          return size;
        }

        /// <summary>
        /// Non-empty strings and a nonzero Id overwrite; an empty text in other never clears the
        /// text here.
        /// </summary>
        public void MergeFrom(Record other) {
          if (other == null) {
            return;
          }
          if (other.Id != 0) {
            Id = other.Id;
          }
          if (other.Key.Length != 0) {
            Key = other.Key;
          }
          if (other.ZhCn.Length != 0) {
            ZhCn = other.ZhCn;
          }
          if (other.En.Length != 0) {
            En = other.En;
          }
          if (other.Comment.Length != 0) {
            Comment = other.Comment;
          }
        }

        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Each tag overwrites its field, so the last occurrence wins; tags not listed, such as a
          // field number above 5, are skipped.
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
                Key = input.ReadString();
                break;
              }
              case 26: {
                ZhCn = input.ReadString();
                break;
              }
              case 34: {
                En = input.ReadString();
                break;
              }
              case 42: {
                Comment = input.ReadString();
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
