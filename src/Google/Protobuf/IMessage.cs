using Google.Protobuf.Reflection;

namespace Google.Protobuf
{
    public interface IMessage
    {
        MessageDescriptor Descriptor
        {
            get;
        }

        void MergeFrom(CodedInputStream input);

        void WriteTo(CodedOutputStream output);

        /// <summary>
        /// Should equal the number of bytes WriteTo writes.
        /// </summary>
        int CalculateSize();
    }
}
