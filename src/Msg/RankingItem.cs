/*
 * Holds one leaderboard row as a protobuf message with four scalar fields: place, user id, name
 * and score. WriteTo and CalculateSize walk the fields in field-number order and skip any field
 * left at its default (0 or empty). The two must stay in step, or a parent's length prefix would
 * disagree with the bytes written. MergeFrom(CodedInputStream) reads the same tags back, and
 * Equals and GetHashCode compare the same four values, so a row comes through a write and a read
 * unchanged.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Msg {

  /// <summary>
  ///排行榜单项
  /// </summary>
  public sealed class RankingItem : pb::IMessage<RankingItem> {
    /// <summary>
    /// One leaderboard row, used in GetRankingInfoA's RankList and SelfInfo. Its descriptor is
    /// MsgReflection index 8, the same number as MsgType.TheRankingItem.
    /// </summary>
    private static readonly pb::MessageParser<RankingItem> _parser = new pb::MessageParser<RankingItem>(() => new RankingItem());
    public static pb::MessageParser<RankingItem> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::Msg.MsgReflection.Descriptor.MessageTypes[8]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public RankingItem() {
    }

    /// <summary>
    /// A field-by-field copy is complete here because every field is a value type or an immutable
    /// string.
    /// </summary>
    public RankingItem(RankingItem other) : this() {
      rankNo_ = other.rankNo_;
      userId_ = other.userId_;
      userName_ = other.userName_;
      score_ = other.score_;
    }

    public RankingItem Clone() {
      return new RankingItem(this);
    }

    public const int RankNoFieldNumber = 1;
    private int rankNo_;
    /// <summary>
    /// 名次
    /// </summary>
    public int RankNo {
      get { return rankNo_; }
      set {
        rankNo_ = value;
      }
    }

    public const int UserIdFieldNumber = 2;
    private long userId_;
    public long UserId {
      get { return userId_; }
      set {
        userId_ = value;
      }
    }

    private string userName_ = "";

    public const int UserNameFieldNumber = 3;
    public string UserName {
      get { return userName_; }
      set {
        // Null is rejected so that UserName.Length can be read without a check in the write, size,
        // merge and hash paths; "" stands for an absent name.
        userName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ScoreFieldNumber = 4;
    private int score_;
    public int Score {
      get { return score_; }
      set {
        score_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as RankingItem);
    }
    public bool Equals(RankingItem other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (RankNo != other.RankNo) return false;
      if (UserId != other.UserId) return false;
      if (UserName != other.UserName) return false;
      if (Score != other.Score) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Each non-default field is XORed into a seed of 1, so a row with every field at default
      // hashes to 1, and equal rows hash alike, as Equals requires.
      if (RankNo != 0) hash ^= RankNo.GetHashCode();
      if (UserId != 0L) hash ^= UserId.GetHashCode();
      if (UserName.Length != 0) hash ^= UserName.GetHashCode();
      if (Score != 0) hash ^= Score.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (RankNo != 0) {
        // Tags are (field number << 3) | wire type: 8 and 16 are varints for fields 1 and 2, 26 is
        // field 3 as length-delimited text, and 32 is field 4 as a varint.
        output.WriteRawTag(8);
        output.WriteInt32(RankNo);
      }
      if (UserId != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(UserId);
      }
      if (UserName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(UserName);
      }
      if (Score != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Score);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (RankNo != 0) {
        // Each field costs one tag byte plus its payload, so RankNo 1 and UserId 42 with nothing
        // else give 2 + 2 = 4 bytes. A negative Int32 such as -1 takes ten payload bytes, because
        // protobuf sign-extends it.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RankNo);
      }
      if (UserId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(UserId);
      }
      if (UserName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserName);
      }
      if (Score != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Score);
      }
      return size;
    }

    public void MergeFrom(RankingItem other) {
      if (other == null) {
        return;
      }
      // Only non-default values copy across, so a merge can never reset a field back to 0 or "".
      if (other.RankNo != 0) {
        RankNo = other.RankNo;
      }
      if (other.UserId != 0L) {
        UserId = other.UserId;
      }
      if (other.UserName.Length != 0) {
        UserName = other.UserName;
      }
      if (other.Score != 0) {
        Score = other.Score;
      }
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; an unknown tag is skipped,
      // and a field seen twice keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            RankNo = input.ReadInt32();
            break;
          }
          case 16: {
            UserId = input.ReadInt64();
            break;
          }
          case 26: {
            UserName = input.ReadString();
            break;
          }
          case 32: {
            Score = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
