/*
 * Wraps one optional UserInfo as field 1 and converts it to and from the wire format. Its shape
 * matches RegistA without the Err code, so the nested field uses tag 10 here rather than 18. A
 * null User means absent everywhere: nothing is written, the size is 0 and the hash stays 1.
 * Copies clone the nested UserInfo. Merges, whether from another RegistR or from bytes, fold into
 * this message's own UserInfo, creating it first when it is null.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System;
using System.Diagnostics;

namespace Msg
{
    public sealed class RegistR : IMessage<RegistR>
    {
        [DebuggerNonUserCode]
        public static MessageParser<RegistR> Parser { get { return _parser; } }
        private static readonly MessageParser<RegistR> _parser = new MessageParser<RegistR>(() => new RegistR());
        
        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            // Index 1 must match RegistR's place in the CLR type table passed to
            // FromGeneratedCode.
            get { return MsgReflection.Descriptor.MessageTypes[1]; }
        }
        
        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public RegistR()
        {
        }

        [DebuggerNonUserCode]
        public RegistR(RegistR other) : this()
        {
            // Cloning the nested message keeps the copy independent of the source; null is carried
            // over as null.
            User = other.user_ != null ? other.User.Clone() : null;
        }
        
        [DebuggerNonUserCode]
        public RegistR Clone()
        {
            return new RegistR(this);
        }
        /// <summary>Field number for the "user" field.</summary>
        public const int UserFieldNumber = 1;
        private UserInfo user_;
        [DebuggerNonUserCode]
        public UserInfo User
        {
            get { return user_; }
            set
            {
                // No null check: assigning null clears the field, and a non-null value is kept by
                // reference rather than copied.
                user_ = value;
            }
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as RegistR);
        }

        [DebuggerNonUserCode]
        public bool Equals(RegistR other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // Two null Users compare equal; otherwise UserInfo.Equals decides by comparing all
            // four fields.
            if (!object.Equals(User, other.User)) return false;
            return true;
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            if (user_ != null) hash ^= User.GetHashCode();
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
            if (user_ != null) {
              // Tag 10 is field 1 with wire type 2 (1 << 3 | 2 = 10), a length-delimited nested
              // message; MergeFrom reads it in case 10.
              output.WriteRawTag(10);
              output.WriteMessage(User);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (user_ != null) {
              // A User with all-default fields still counts as present: 1 tag byte plus a 1-byte
              // length of 0 gives 2.
              size += 1 + CodedOutputStream.ComputeMessageSize(User);
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(RegistR other)
        {
            if (other == null) {
              return;
            }
            if (other.user_ != null) {
              // The other message's UserInfo is merged field by field into this one's, not
              // assigned, so the two never share an instance through this path.
              if (user_ == null) {
                user_ = new UserInfo();
              }
              User.MergeFrom(other.User);
            }
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // Reading stops when ReadTag returns 0 at the end of input; other tags are skipped,
            // and repeated tag-10 entries merge into the same UserInfo.
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                input.SkipLastField();
                break;
                case 10: {
                    if (user_ == null) {
                        user_ = new UserInfo();
                    }
                    input.ReadMessage(user_);
                    break;
                }
            }
            }
        }

    }
}
