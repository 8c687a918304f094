/*
 * Carries one 64-bit SendTime value and converts it to and from the wire format, with the same
 * layout as Ping but registered under its own descriptor. The parser creates an empty Pong that
 * MergeFrom(CodedInputStream) fills, and WriteTo and CalculateSize must agree on the bytes it
 * emits. A SendTime of 0 counts as unset, so it is left out of the output, the size, the hash and
 * any merge.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System.Diagnostics;

namespace Msg
{
    public sealed class Pong : IMessage<Pong>
    {
        [DebuggerNonUserCode]
        public static MessageParser<Pong> Parser { get { return _parser; } }
        /// <summary>
        /// The parser's factory yields a blank Pong; the field is filled afterwards by MergeFrom.
        /// </summary>
        private static readonly MessageParser<Pong> _parser = new MessageParser<Pong>(() => new Pong());
        
        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            // Index 4 has to match Pong's slot in the CLR type table passed to FromGeneratedCode.
            get { return MsgReflection.Descriptor.MessageTypes[4]; }
        }
        
        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public Pong()
        {
        }

        [DebuggerNonUserCode]
        public Pong(Pong other) : this()
        {
            // A long is a value type, so this assignment alone makes the copy independent of the
            // source.
            sendTime_ = other.sendTime_;
        }
        
        [DebuggerNonUserCode]
        public Pong Clone()
        {
            return new Pong(this);
        }
        /// <summary>Field number for the "sendTime" field.</summary>
        public const int SendTimeFieldNumber = 1;
        private long sendTime_;
        [DebuggerNonUserCode]
        public long SendTime
        {
            get { return sendTime_; }
            set
            {
                sendTime_ = value;
            }
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            // The as cast turns null or any other type into null, and the typed Equals then
            // returns false.
            return Equals(other as Pong);
        }

        [DebuggerNonUserCode]
        public bool Equals(Pong other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (SendTime != other.SendTime) return false;
            return true;
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            // Hash starts at 1 and is XOR-ed with SendTime only when it is non-zero, matching the
            // fields WriteTo emits.
            if (SendTime != 0L) hash ^= SendTime.GetHashCode();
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
            if (SendTime != 0L) {
              // Tag 8 encodes field 1, wire type 0 (varint); the reader's case 8 relies on the
              // same value.
              output.WriteRawTag(8);
              output.WriteInt64(SendTime);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (SendTime != 0L) {
              // Size is 1 tag byte plus the varint bytes, for example 1 + 1 = 2 for SendTime 100,
              // while any negative value costs 1 + 10 = 11.
              size += 1 + CodedOutputStream.ComputeInt64Size(SendTime);
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(Pong other)
        {
            if (other == null) {
              return;
            }
            // A zero in the other Pong is read as unset, so it never clears a value already held
            // here.
            if (other.SendTime != 0L) {
              SendTime = other.SendTime;
            }
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // The loop ends when ReadTag returns 0 at the end of input; unrecognised fields are
            // skipped, and a field 1 seen twice keeps its last value.
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                input.SkipLastField();
                break;
                case 8: {
                    SendTime = input.ReadInt64();
                    break;
                }
            }
            }
        }

    }
}
