/*
 * Carries the result of a score upload as a two-field protobuf message: an error code and the rank
 * type echoed back. Writing, sizing, merging, equality and hashing all treat 0 as absent for both
 * fields, so a message with both at 0 encodes to zero bytes.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Msg {

  /// <summary>
  ///上传成绩结果
  /// </summary>
  public sealed class UploadA : pb::IMessage<UploadA> {
    /// <summary>
    /// This is the answer to UploadR, at MsgReflection index 7. An Err of 0 is never written, so
    /// a received 0 looks the same as an absent error code.
    /// </summary>
    private static readonly pb::MessageParser<UploadA> _parser = new pb::MessageParser<UploadA>(() => new UploadA());
    public static pb::MessageParser<UploadA> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::Msg.MsgReflection.Descriptor.MessageTypes[7]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public UploadA() {
    }

    /// <summary>
    /// Both fields are ints, so this copy is complete and shares nothing with other.
    /// </summary>
    public UploadA(UploadA other) : this() {
      err_ = other.err_;
      rankType_ = other.rankType_;
    }

    public UploadA Clone() {
      return new UploadA(this);
    }

    public const int ErrFieldNumber = 1;
    private int err_;
    public int Err {
      get { return err_; }
      set {
        err_ = value;
      }
    }

    public const int RankTypeFieldNumber = 2;
    private int rankType_;
    public int RankType {
      get { return rankType_; }
      set {
        rankType_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as UploadA);
    }
    public bool Equals(UploadA other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Err != other.Err) return false;
      if (RankType != other.RankType) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Non-zero fields are XORed onto a seed of 1, so Err 1 with RankType 0 hashes to 1 ^ 1 = 0.
      if (Err != 0) hash ^= Err.GetHashCode();
      if (RankType != 0) hash ^= RankType.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (Err != 0) {
        // Tag 8 = (field 1 << 3) | 0, for a varint.
        output.WriteRawTag(8);
        output.WriteInt32(Err);
      }
      if (RankType != 0) {
        // Tag 16 is field 2 as a varint, and RankType goes out only when it is non-zero.
        output.WriteRawTag(16);
        output.WriteInt32(RankType);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Err != 0) {
        // Err 1 with RankType 2 sizes to (1 + 1) + (1 + 1) = 4 bytes, while a negative Err costs 1
        // + 10.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Err);
      }
      if (RankType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RankType);
      }
      return size;
    }

    public void MergeFrom(UploadA other) {
      if (other == null) {
        return;
      }
      // A zero Err in other leaves this message's Err unchanged, so merging a success into a
      // failure keeps the failure code.
      if (other.Err != 0) {
        Err = other.Err;
      }
      if (other.RankType != 0) {
        RankType = other.RankType;
      }
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop runs until ReadTag returns 0 at the end of the input; unknown tags are skipped,
      // and a repeated tag overwrites the earlier value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Err = input.ReadInt32();
            break;
          }
          case 16: {
            RankType = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
