using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace Google.Protobuf.WellKnownTypes
{
    /// <summary>
    /// The only member, so its value is 0.
    /// </summary>
    public enum NullValue
    {
        [OriginalName("NULL_VALUE")]
        NullValue
    }
}
