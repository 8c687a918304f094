/*
 * Holds four user fields, three strings and one 64-bit id, and converts them to and from the wire
 * format; RegistR and RegistA nest it as their User. The string fields start as empty strings and
 * their setters reject null, so the methods here read Length without a null check. WriteTo,
 * CalculateSize, GetHashCode and MergeFrom all treat a field holding its default, an empty string
 * or 0, as absent, so they have to agree on those tests. Parsing runs through
 * MergeFrom(CodedInputStream), which routes each tag to the matching property setter.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System.Diagnostics;

namespace Msg
{
    public sealed class UserInfo : IMessage<UserInfo>
    {
        [DebuggerNonUserCode]
        public static MessageParser<UserInfo> Parser { get { return _parser; } }
        private static readonly MessageParser<UserInfo> _parser = new MessageParser<UserInfo>(() => new UserInfo());
        
        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            // Index 0 matches UserInfo's first place in the type table passed to
            // FromGeneratedCode.
            get { return global::Msg.MsgReflection.Descriptor.MessageTypes[0]; }
        }
        
        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public UserInfo()
        {
        }

        [DebuggerNonUserCode]
        public UserInfo(UserInfo other) : this()
        {
            // .NET strings are immutable, so sharing the references yields an independent copy and
            // no field needs a deeper clone.
            userType_ = other.userType_;
            deviceId_ = other.deviceId_;
            userName_ = other.userName_;
            userId_ = other.userId_;
        }
        
        [DebuggerNonUserCode]
        public UserInfo Clone()
        {
            return new UserInfo(this);
        }
        /// <summary>Field number for the "userType" field.</summary>
        public const int UserTypeFieldNumber = 1;
        private string userType_ = "";
        [DebuggerNonUserCode]
        public string UserType
        {
            get { return userType_; }
            set
            {
                // CheckNotNull throws ArgumentNullException for null, so the empty string remains
                // the only unset form; DeviceId and UserName follow the same rule.
                userType_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "deviceId" field.</summary>
        public const int DeviceIdFieldNumber = 2;
        private string deviceId_ = "";
        [DebuggerNonUserCode]
        public string DeviceId
        {
            get { return deviceId_; }
            set
            {
                deviceId_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "userName" field.</summary>
        public const int UserNameFieldNumber = 3;
        private string userName_ = "";
        [DebuggerNonUserCode]
        public string UserName
        {
            get { return userName_; }
            set
            {
                userName_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "userId" field.</summary>
        public const int UserIdFieldNumber = 4;
        private long userId_;
        [DebuggerNonUserCode]
        public long UserId
        {
            get { return userId_; }
            set
            {
                userId_ = value;
            }
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as UserInfo);
        }

        [DebuggerNonUserCode]
        public bool Equals(UserInfo other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // String != compares content ordinally, so two distinct string objects holding the
            // same characters count as equal.
            if (UserType != other.UserType) return false;
            if (DeviceId != other.DeviceId) return false;
            if (UserName != other.UserName) return false;
            if (UserId != other.UserId) return false;
            return true;
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            // Empty strings and a 0 id are left out of the hash, the same tests WriteTo uses; a
            // UserInfo with all defaults hashes to 1.
            if (UserType.Length != 0) hash ^= UserType.GetHashCode();
            if (DeviceId.Length != 0) hash ^= DeviceId.GetHashCode();
            if (UserName.Length != 0) hash ^= UserName.GetHashCode();
            if (UserId != 0L) hash ^= UserId.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            if (UserType.Length != 0) {
              // Tags 10, 18 and 26 are fields 1 to 3 with wire type 2, length-prefixed UTF-8
              // strings; for example, field 3 gives 3 << 3 | 2 = 26.
              output.WriteRawTag(10);
              output.WriteString(UserType);
            }
            if (DeviceId.Length != 0) {
              output.WriteRawTag(18);
              output.WriteString(DeviceId);
            }
            if (UserName.Length != 0) {
              output.WriteRawTag(26);
              output.WriteString(UserName);
            }
            if (UserId != 0L) {
              // Tag 32 is field 4 with wire type 0: 4 << 3 | 0 = 32, a varint.
              output.WriteRawTag(32);
              output.WriteInt64(UserId);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (UserType.Length != 0) {
              // ComputeStringSize counts the UTF-8 byte length plus its varint prefix, not the
              // char count, so a 5-letter ASCII value costs 1 + 1 + 5 = 7 bytes.
              size += 1 + CodedOutputStream.ComputeStringSize(UserType);
            }
            if (DeviceId.Length != 0) {
              size += 1 + CodedOutputStream.ComputeStringSize(DeviceId);
            }
            if (UserName.Length != 0) {
              size += 1 + CodedOutputStream.ComputeStringSize(UserName);
            }
            if (UserId != 0L) {
              // For example, UserId 1 costs 1 tag byte plus 1 varint byte, while a negative id
              // costs 1 + 10.
              size += 1 + CodedOutputStream.ComputeInt64Size(UserId);
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(UserInfo other)
        {
            if (other == null) {
              return;
            }
            // A field is copied only when the other holds a non-default value, so merging an empty
            // UserInfo changes nothing and no field can be cleared through a merge.
            if (other.UserType.Length != 0) {
              UserType = other.UserType;
            }
            if (other.DeviceId.Length != 0) {
              DeviceId = other.DeviceId;
            }
            if (other.UserName.Length != 0) {
              UserName = other.UserName;
            }
            if (other.UserId != 0L) {
              UserId = other.UserId;
            }
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // Each known tag maps to one setter, and a field seen twice keeps its last value;
            // ReadTag returning 0 ends the loop, and unknown tags are skipped through
            // SkipLastField.
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                input.SkipLastField();
                break;
                case 10: {
                    UserType = input.ReadString();
                    break;
                }
                case 18: {
                    DeviceId = input.ReadString();
                    break;
                }
                case 26: {
                    UserName = input.ReadString();
                    break;
                }
                case 32: {
                    UserId = input.ReadInt64();
                    break;
                }
            }
            }
        }

    }
}
