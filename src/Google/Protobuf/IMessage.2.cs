using System;

namespace Google.Protobuf
{
    /// <summary>
    /// The self-referencing constraint lets MergeFrom and Clone use the concrete message type.
    /// </summary>
    public interface IMessage<T> : IMessage, IEquatable<T>, IDeepCloneable<T> where T : IMessage<T>
    {
        void MergeFrom(T message);
    }
}
