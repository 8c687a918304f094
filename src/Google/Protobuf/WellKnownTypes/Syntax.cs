using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace Google.Protobuf.WellKnownTypes
{
    /// <summary>
    /// Proto2 is 0 and Proto3 is 1, in declaration order.
    /// </summary>
    public enum Syntax
    {
        [OriginalName("SYNTAX_PROTO2")]
        Proto2,
        [OriginalName("SYNTAX_PROTO3")]
        Proto3
    }
}
