/*
 * Carries a single 64-bit SendTime value and converts it to and from the protocol buffer wire
 * format. The shared parser creates empty instances and fills them through
 * MergeFrom(CodedInputStream), while WriteTo and CalculateSize must describe the same bytes, so
 * those three change together. A zero SendTime is treated as absent: it is not written, not
 * counted in the size, not merged, and leaves the hash at 1.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System.Diagnostics;

namespace Msg
{
    public sealed class Ping : IMessage<Ping>
    {
        [DebuggerNonUserCode]
        public static MessageParser<Ping> Parser { get { return _parser; } }
        /// <summary>
        /// The factory only creates an empty Ping; parsing then fills it by calling MergeFrom on
        /// it.
        /// </summary>
        private static readonly MessageParser<Ping> _parser = new MessageParser<Ping>(() => new Ping());
        
        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            // Index 3 must match Ping's position in the type table built in MsgReflection's static
            // constructor.
            get { return MsgReflection.Descriptor.MessageTypes[3]; }
        }
        
        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public Ping()
        {
        }

        [DebuggerNonUserCode]
        public Ping(Ping other) : this()
        {
            sendTime_ = other.sendTime_;
        }
        
        [DebuggerNonUserCode]
        public Ping Clone()
        {
            return new Ping(this);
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
            // A null or a non-Ping argument becomes null through the as cast, so it compares
            // unequal.
            return Equals(other as Ping);
        }

        [DebuggerNonUserCode]
        public bool Equals(Ping other)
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
            // Starting at 1 and XOR-ing only a non-zero SendTime keeps equal messages at equal
            // hashes; for example, SendTime 0 gives 1.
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
              // Tag 8 is field 1 with wire type 0, a varint (1 << 3 | 0 = 8), and must match case
              // 8 in MergeFrom.
              output.WriteRawTag(8);
              output.WriteInt64(SendTime);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (SendTime != 0L) {
              // One tag byte plus the varint length: SendTime 300 needs 2 varint bytes, so the
              // size is 3, and a negative value takes 10 varint bytes.
              size += 1 + CodedOutputStream.ComputeInt64Size(SendTime);
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(Ping other)
        {
            if (other == null) {
              return;
            }
            // Only a non-zero value overwrites, so merging can never reset SendTime back to 0.
            if (other.SendTime != 0L) {
              SendTime = other.SendTime;
            }
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at the end of input, which ends the loop; unknown tags are skipped
            // rather than failing the parse, and a repeated field 1 simply overwrites, so the last
            // value wins.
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
