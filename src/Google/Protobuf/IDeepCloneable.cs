namespace Google.Protobuf
{
    /// <summary>
    /// Returns a copy typed as T, so callers need no cast.
    /// </summary>
    public interface IDeepCloneable<T>
    {
        T Clone();
    }
}
