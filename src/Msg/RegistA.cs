/*
 * Pairs an integer Err code with an optional nested UserInfo and converts both to and from the
 * wire format. A null User means the field is absent: it is skipped when writing, sizing and
 * hashing, and two nulls compare equal. Copying and merging never take over the other message's
 * UserInfo reference. They clone it or merge its fields into this message's own instance, creating
 * that instance when it is null. Err is left out of the output when it is 0.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System;
using System.Diagnostics;

namespace Msg
{
    public sealed class RegistA : IMessage<RegistA>
    {
        [DebuggerNonUserCode]
        public static MessageParser<RegistA> Parser { get { return _parser; } }
        private static readonly MessageParser<RegistA> _parser = new MessageParser<RegistA>(() => new RegistA());
        
        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            // Index 2 has to match RegistA's position in the type table built in MsgReflection's
            // static constructor.
            get { return MsgReflection.Descriptor.MessageTypes[2]; }
        }
        
        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public RegistA()
        {
        }

        [DebuggerNonUserCode]
        public RegistA(RegistA other) : this()
        {
            err_ = other.err_;
            // A deep copy: the nested UserInfo is cloned, so later changes to one message's
            // UserInfo fields do not show up in the other, and a null User stays null.
            User = other.user_ != null ? other.User.Clone() : null;
        }
        
        [DebuggerNonUserCode]
        public RegistA Clone()
        {
            return new RegistA(this);
        }
        /// <summary>Field number for the "err" field.</summary>
        public const int ErrFieldNumber = 1;
        private int err_;
        [DebuggerNonUserCode]
        public int Err
        {
            get { return err_; }
            set
            {
                err_ = value;
            }
        }

        /// <summary>Field number for the "user" field.</summary>
        public const int UserFieldNumber = 2;
        private UserInfo user_;
        [DebuggerNonUserCode]
        public UserInfo User
        {
            get { return user_; }
            // Null is accepted here and marks the field absent; a non-null value is stored by
            // reference, so the caller's object becomes this message's User.
            set
            {
                user_ = value;
            }
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as RegistA);
        }

        [DebuggerNonUserCode]
        public bool Equals(RegistA other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (Err != other.Err) return false;
            // object.Equals treats two nulls as equal and otherwise falls through to
            // UserInfo.Equals, which compares field by field.
            if (!object.Equals(User, other.User)) return false;
            return true;
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Err != 0) hash ^= Err.GetHashCode();
            // A null User contributes nothing, so a RegistA with Err 0 and no User hashes to 1.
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
            if (Err != 0) {
              // Tag 8 is field 1 with wire type 0, a varint; MergeFrom reads it in case 8.
              output.WriteRawTag(8);
              output.WriteInt32(Err);
            }
            if (user_ != null) {
              // Tag 18 is field 2 with wire type 2 (2 << 3 | 2), length-delimited; WriteMessage
              // writes the nested size prefix and then the UserInfo bytes.
              output.WriteRawTag(18);
              output.WriteMessage(User);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (Err != 0) {
              size += 1 + CodedOutputStream.ComputeInt32Size(Err);
            }
            if (user_ != null) {
              // ComputeMessageSize counts the length prefix plus the nested size, so a User with
              // all defaults still costs 1 + 1 = 2 bytes, because presence is kept even when the
              // content is empty.
              size += 1 + CodedOutputStream.ComputeMessageSize(User);
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(RegistA other)
        {
            if (other == null) {
              return;
            }
            if (other.Err != 0) {
              Err = other.Err;
            }
            if (other.user_ != null) {
              // Merging recurses into the nested message instead of replacing it, so fields the
              // other UserInfo leaves at their defaults keep their current values here.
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
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                input.SkipLastField();
                break;
                case 8: {
                    Err = input.ReadInt32();
                    break;
                }
                case 18: {
                    // A second field 2 on the wire merges into the same UserInfo rather than
                    // replacing it, so a later occurrence overrides only the fields it carries.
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
