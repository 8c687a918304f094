/*
 * Protobuf message classes for ranking exchanges. GetRankingInfoA carries a game name, a rank
 * type, a list of RankingItem entries and the caller's own entry. GetMyRankR carries a game name,
 * a rank type and a UserInfo. GetMyRankA carries a game name, a rank type and an integer rank.
 * Each class has a shared parser, a descriptor found by index in MsgReflection, cloning through a
 * copy constructor, value equality, and WriteTo, CalculateSize and MergeFrom methods that must
 * agree on tags. Fields holding proto3 defaults (empty string, zero, null) are never written.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Msg {

  /// <summary>
  ///排行榜数据信息
  /// </summary>
  public sealed class GetRankingInfoA : pb::IMessage<GetRankingInfoA> {
    private static readonly pb::MessageParser<GetRankingInfoA> _parser = new pb::MessageParser<GetRankingInfoA>(() => new GetRankingInfoA());
    public static pb::MessageParser<GetRankingInfoA> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 10 must match this message's position among the message types in the Msg reflection
      // descriptor; the two classes below use 11 and 12.
      get { return global::Msg.MsgReflection.Descriptor.MessageTypes[10]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public GetRankingInfoA() {
    }

    /// <summary>
    /// Strings and ints are copied by value, while the list and the self entry (when present) are
    /// cloned rather than shared with the source.
    /// </summary>
    public GetRankingInfoA(GetRankingInfoA other) : this() {
      gameName_ = other.gameName_;
      rankType_ = other.rankType_;
      rankList_ = other.rankList_.Clone();
      SelfInfo = other.selfInfo_ != null ? other.SelfInfo.Clone() : null;
    }

    public GetRankingInfoA Clone() {
      return new GetRankingInfoA(this);
    }

    private string gameName_ = "";

    public const int GameNameFieldNumber = 1;
    public string GameName {
      get { return gameName_; }
      set {
        // Setting null throws ArgumentNullException; an absent name is the empty string.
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

    public const int RankListFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 with wire type 2 (3 &lt;&lt; 3 | 2), the length-delimited form in which
    /// each list element is written.
    /// </summary>
    private static readonly pb::FieldCodec<global::Msg.RankingItem> _repeated_rankList_codec
        = pb::FieldCodec.ForMessage(26, global::Msg.RankingItem.Parser);
    private readonly pbc::RepeatedField<global::Msg.RankingItem> rankList_ = new pbc::RepeatedField<global::Msg.RankingItem>();
    /// <summary>
    /// 排行榜信息
    /// </summary>
    public pbc::RepeatedField<global::Msg.RankingItem> RankList {
      get { return rankList_; }
    }

    public const int SelfInfoFieldNumber = 4;
    private global::Msg.RankingItem selfInfo_;
    public global::Msg.RankingItem SelfInfo {
      get { return selfInfo_; }
      set {
        selfInfo_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as GetRankingInfoA);
    }
    /// <summary>
    /// Compares every field; the list is compared element by element, and the self entry uses its
    /// own Equals, where two nulls count as equal.
    /// </summary>
    public bool Equals(GetRankingInfoA other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameName != other.GameName) return false;
      if (RankType != other.RankType) return false;
      if(!rankList_.Equals(other.rankList_)) return false;
      if (!object.Equals(SelfInfo, other.SelfInfo)) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in only non-default scalars and a present self entry, so an empty name
    /// or a zero rank type contributes nothing; the list's hash is always included.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (GameName.Length != 0) hash ^= GameName.GetHashCode();
      if (RankType != 0) hash ^= RankType.GetHashCode();
      hash ^= rankList_.GetHashCode();
      if (selfInfo_ != null) hash ^= SelfInfo.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes each present field after its tag (field number &lt;&lt; 3 | wire type): 10 for the
    /// name string, 16 for the varint rank type, 26 for each list element and 34 for the self
    /// entry. For example, a RankType of 0 is omitted entirely.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (GameName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(GameName);
      }
      if (RankType != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(RankType);
      }
      rankList_.WriteTo(output, _repeated_rankList_codec);
      if (selfInfo_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(SelfInfo);
      }
    }

    /// <summary>
    /// Must match WriteTo byte for byte: each present field costs one tag byte plus its encoded
    /// size. For example, GameName "ab" adds 1 + (1 length byte + 2) = 4.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (GameName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(GameName);
      }
      if (RankType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RankType);
      }
      size += rankList_.CalculateSize(_repeated_rankList_codec);
      if (selfInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SelfInfo);
      }
      return size;
    }

    /// <summary>
    /// Non-default scalars overwrite, list entries are appended after the existing ones, and the
    /// self entry is merged into the current one, which is created empty first if absent.
    /// </summary>
    public void MergeFrom(GetRankingInfoA other) {
      if (other == null) {
        return;
      }
      if (other.GameName.Length != 0) {
        GameName = other.GameName;
      }
      if (other.RankType != 0) {
        RankType = other.RankType;
      }
      rankList_.Add(other.rankList_);
      if (other.selfInfo_ != null) {
        if (selfInfo_ == null) {
          selfInfo_ = new global::Msg.RankingItem();
        }
        SelfInfo.MergeFrom(other.SelfInfo);
      }
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop; tags this class does not know are
      // skipped rather than rejected.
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
            // Each occurrence of tag 26 appends further elements to the list.
            rankList_.AddEntriesFrom(input, _repeated_rankList_codec);
            break;
          }
          case 34: {
            // A repeated field 4 merges into the same entry rather than replacing it.
            if (selfInfo_ == null) {
              selfInfo_ = new global::Msg.RankingItem();
            }
            input.ReadMessage(selfInfo_);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  ///请求自己的排名
  /// </summary>
  public sealed class GetMyRankR : pb::IMessage<GetMyRankR> {
    private static readonly pb::MessageParser<GetMyRankR> _parser = new pb::MessageParser<GetMyRankR>(() => new GetMyRankR());
    public static pb::MessageParser<GetMyRankR> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::Msg.MsgReflection.Descriptor.MessageTypes[11]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public GetMyRankR() {
    }

    /// <summary>
    /// Same cloning rule as above: the user info is cloned, not shared.
    /// </summary>
    public GetMyRankR(GetMyRankR other) : this() {
      gameName_ = other.gameName_;
      rankType_ = other.rankType_;
      User = other.user_ != null ? other.User.Clone() : null;
    }

    public GetMyRankR Clone() {
      return new GetMyRankR(this);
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
      return Equals(other as GetMyRankR);
    }
    public bool Equals(GetMyRankR other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameName != other.GameName) return false;
      if (RankType != other.RankType) return false;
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
      // Tag 26 here is field 3 as a length-delimited sub-message, the same byte GetRankingInfoA
      // uses for its list.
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

    public void MergeFrom(GetMyRankR other) {
      if (other == null) {
        return;
      }
      if (other.GameName.Length != 0) {
        GameName = other.GameName;
      }
      if (other.RankType != 0) {
        RankType = other.RankType;
      }
      // User info merges recursively into an existing instance, which is created empty when
      // absent.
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
            // A second occurrence of tag 26 merges into the user info already read.
            if (user_ == null) {
              user_ = new global::Msg.UserInfo();
            }
            input.ReadMessage(user_);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  ///自己的排名
  /// </summary>
  public sealed class GetMyRankA : pb::IMessage<GetMyRankA> {
    private static readonly pb::MessageParser<GetMyRankA> _parser = new pb::MessageParser<GetMyRankA>(() => new GetMyRankA());
    public static pb::MessageParser<GetMyRankA> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::Msg.MsgReflection.Descriptor.MessageTypes[12]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public GetMyRankA() {
    }

    /// <summary>
    /// All three fields are immutable values, so a plain field copy is a full clone.
    /// </summary>
    public GetMyRankA(GetMyRankA other) : this() {
      gameName_ = other.gameName_;
      rankType_ = other.rankType_;
      rank_ = other.rank_;
    }

    public GetMyRankA Clone() {
      return new GetMyRankA(this);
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

    public const int RankFieldNumber = 3;
    private int rank_;
    public int Rank {
      get { return rank_; }
      set {
        rank_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as GetMyRankA);
    }
    public bool Equals(GetMyRankA other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameName != other.GameName) return false;
      if (RankType != other.RankType) return false;
      if (Rank != other.Rank) return false;
      return true;
    }

    /// <summary>
    /// Same scheme as the other messages, an XOR of non-default fields over a base of 1; for
    /// example, all defaults give 1.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (GameName.Length != 0) hash ^= GameName.GetHashCode();
      if (RankType != 0) hash ^= RankType.GetHashCode();
      if (Rank != 0) hash ^= Rank.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Rank uses tag 24, which is field 3 as a varint (3 &lt;&lt; 3 | 0). A rank of 0 is not sent,
    /// so a reader cannot tell 0 from absent.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (GameName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(GameName);
      }
      if (RankType != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(RankType);
      }
      if (Rank != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Rank);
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
      // ComputeInt32Size counts a negative value as ten bytes, so a negative Rank costs 11 bytes
      // including its tag.
      if (Rank != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Rank);
      }
      return size;
    }

    public void MergeFrom(GetMyRankA other) {
      if (other == null) {
        return;
      }
      if (other.GameName.Length != 0) {
        GameName = other.GameName;
      }
      if (other.RankType != 0) {
        RankType = other.RankType;
      }
      // Only non-zero values overwrite, so merging a message whose Rank is 0 keeps the current
      // rank.
      if (other.Rank != 0) {
        Rank = other.Rank;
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
          // Field 3 arriving with any other wire type produces a different tag and falls through
          // to default, where it is skipped.
          case 24: {
            Rank = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
