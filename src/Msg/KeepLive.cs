#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Msg {

  /// <summary>
  ///保持连接
  /// </summary>
  public sealed class KeepLive : pb::IMessage<KeepLive> {
    /// <summary>
    /// This message has no fields, so every instance serializes to zero bytes. Its descriptor is
    /// MsgReflection index 5, the same number as MsgType.TheKeepLive.
    /// </summary>
    private static readonly pb::MessageParser<KeepLive> _parser = new pb::MessageParser<KeepLive>(() => new KeepLive());
    public static pb::MessageParser<KeepLive> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::Msg.MsgReflection.Descriptor.MessageTypes[5]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public KeepLive() {
    }

    public KeepLive(KeepLive other) : this() {
    }

    public KeepLive Clone() {
      return new KeepLive(this);
    }

    public override bool Equals(object other) {
      return Equals(other as KeepLive);
    }

    public bool Equals(KeepLive other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // With no fields, any two instances are equal.
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
    }

    public int CalculateSize() {
      int size = 0;
      return size;
    }

    public void MergeFrom(KeepLive other) {
      if (other == null) {
        return;
      }
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Every field is unknown here, so all input is skipped.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
        }
      }
    }

  }

}

#endregion Designer generated code
