/*
 * Carries one score upload as a protobuf message: game name, rank type, a nested user message and
 * the score. The nested User is the only message-typed field. The copy constructor takes its
 * Clone, merging fills it in place, and writing, sizing and hashing include it only when it is
 * non-null. The string and ints are skipped when they are "" or 0. WriteTo and CalculateSize must
 * list the same fields under the same conditions for the encoded length to match the bytes.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Msg {

  /// <summary>
  ///上传成绩
  /// </summary>
  public sealed class UploadR : pb::IMessage<UploadR> {
    /// <summary>
    /// This is the score upload request. Its descriptor is MsgReflection index 6, the same number
    /// as MsgType.TheUploadR.
    /// </summary>
    private static readonly pb::MessageParser<UploadR> _parser = new pb::MessageParser<UploadR>(() => new UploadR());
    public static pb::MessageParser<UploadR> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::Msg.MsgReflection.Descriptor.MessageTypes[6]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public UploadR() {
    }

    public UploadR(UploadR other) : this() {
      gameName_ = other.gameName_;
      rankType_ = other.rankType_;
      // A null user stays null; otherwise the copy takes other.User.Clone() rather than the same
      // reference.
      User = other.user_ != null ? other.User.Clone() : null;
      score_ = other.score_;
    }

    public UploadR Clone() {
      return new UploadR(this);
    }

    private string gameName_ = "";

    public const int GameNameFieldNumber = 1;
    public string GameName {
      get { return gameName_; }
      set {
        // Null is rejected so that GameName.Length can be read without a check in the hash, write,
        // size and merge paths.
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

    public const int ScoreFieldNumber = 4;
    private int score_;
    public int Score {
      get { return score_; }
      set {
        score_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as UploadR);
    }
    public bool Equals(UploadR other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameName != other.GameName) return false;
      if (RankType != other.RankType) return false;
      // object.Equals treats two null users as equal and a null against a non-null as different,
      // and only otherwise calls UserInfo's own Equals.
      if (!object.Equals(User, other.User)) return false;
      if (Score != other.Score) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (GameName.Length != 0) hash ^= GameName.GetHashCode();
      if (RankType != 0) hash ^= RankType.GetHashCode();
      if (user_ != null) hash ^= User.GetHashCode();
      if (Score != 0) hash ^= Score.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (GameName.Length != 0) {
        // Tag 10 is field 1 as length-delimited text ((1 << 3) | 2); tag 26 below is field 3, the
        // nested user, also length-delimited.
        output.WriteRawTag(10);
        output.WriteString(GameName);
      }
      if (RankType != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(RankType);
      }
      if (user_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(User);
      }
      if (Score != 0) {
        // Tag 32 = (field 4 << 3) | 0, for a varint.
        output.WriteRawTag(32);
        output.WriteInt32(Score);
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
        // ComputeMessageSize counts the user's own encoded size plus its length prefix, so a user
        // of 5 bytes costs 1 + 1 + 5 = 7 bytes here.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(User);
      }
      if (Score != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Score);
      }
      return size;
    }

    public void MergeFrom(UploadR other) {
      if (other == null) {
        return;
      }
      if (other.GameName.Length != 0) {
        GameName = other.GameName;
      }
      if (other.RankType != 0) {
        RankType = other.RankType;
      }
      if (other.user_ != null) {
        // An existing user is merged into rather than replaced; a missing one is first created
        // empty so that the merge has a target.
        if (user_ == null) {
          user_ = new global::Msg.UserInfo();
        }
        User.MergeFrom(other.User);
      }
      if (other.Score != 0) {
        Score = other.Score;
      }
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag gives 0 at the end of the input; unknown tags are skipped, and a scalar seen twice
      // keeps its last value.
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
            // A user field that appears more than once is read into the same UserInfo each time
            // instead of replacing it.
            if (user_ == null) {
              user_ = new global::Msg.UserInfo();
            }
            input.ReadMessage(user_);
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
