/*
 * Carries a leaderboard request with three fields: a GameName string (1), a RankType int32 (2) and
 * an optional UserInfo message (3). The string and int follow proto3 defaults and are skipped when
 * empty or 0, while User is tracked by presence: null means absent and any non-null value is
 * written, even an empty one. Bytes come in through Parser or MergeFrom(CodedInputStream) and go
 * out through WriteTo, with CalculateSize predicting the length.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Msg {

  /// <summary>
  ///请求排行榜数据
  /// </summary>
  public sealed class GetRankingInfoR : pb::IMessage<GetRankingInfoR> {
    /// <summary>
    /// This is the leaderboard request. Its descriptor is MsgReflection index 9, the same number as
    /// MsgType.TheGetRankingInfoR.
    /// </summary>
    private static readonly pb::MessageParser<GetRankingInfoR> _parser = new pb::MessageParser<GetRankingInfoR>(() => new GetRankingInfoR());
    public static pb::MessageParser<GetRankingInfoR> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::Msg.MsgReflection.Descriptor.MessageTypes[9]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public GetRankingInfoR() {
    }

    public GetRankingInfoR(GetRankingInfoR other) : this() {
      gameName_ = other.gameName_;
      rankType_ = other.rankType_;
      // Clones User so the copy owns its own UserInfo; null stays null.
      User = other.user_ != null ? other.User.Clone() : null;
    }

    public GetRankingInfoR Clone() {
      return new GetRankingInfoR(this);
    }

    private string gameName_ = "";

    public const int GameNameFieldNumber = 1;
    public string GameName {
      get { return gameName_; }
      set {
        gameName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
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

    public const int UserFieldNumber = 3;
    /// <summary>
    /// Null means the field is absent; unlike the scalars, an empty but non-null UserInfo still
    /// counts as present.
    /// </summary>
    private global::Msg.UserInfo user_;
    /// <summary>
    /// 玩家信息
    /// </summary>
    public global::Msg.UserInfo User {
      get { return user_; }
      set {
        user_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as GetRankingInfoR);
    }
    public bool Equals(GetRankingInfoR other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameName != other.GameName) return false;
      if (RankType != other.RankType) return false;
      // object.Equals treats two nulls as equal and null against any instance as unequal before
      // calling UserInfo's own Equals.
      if (!object.Equals(User, other.User)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (GameName.Length != 0) hash ^= GameName.GetHashCode();
      if (RankType != 0) hash ^= RankType.GetHashCode();
      if (user_ != null) hash ^= User.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (GameName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(GameName);
      }
      if (RankType != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(RankType);
      }
      // A non-null User is written as tag 26 ((3 << 3) | 2), a length and its body; an empty
      // UserInfo still costs these 2 bytes.
      if (user_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(User);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (GameName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(GameName);
      }
      if (RankType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RankType);
      }
      if (user_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(User);
      }
      return size;
    }

    public void MergeFrom(GetRankingInfoR other) {
      if (other == null) {
        return;
      }
      if (other.GameName.Length != 0) {
        GameName = other.GameName;
      }
      if (other.RankType != 0) {
        RankType = other.RankType;
      }
      // Merges other's user field by field into this one, creating an empty UserInfo first if
      // needed, rather than replacing the reference, so fields set here and absent in other
      // survive.
      if (other.user_ != null) {
        if (user_ == null) {
          user_ = new global::Msg.UserInfo();
        }
        User.MergeFrom(other.User);
      }
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            GameName = input.ReadString();
            break;
          }
          case 16: {
            RankType = input.ReadInt32();
            break;
          }
          case 26: {
            if (user_ == null) {
              user_ = new global::Msg.UserInfo();
            }
            // ReadMessage merges into the existing user_, so two occurrences of field 3 combine
            // instead of the second replacing the first.
            input.ReadMessage(user_);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
