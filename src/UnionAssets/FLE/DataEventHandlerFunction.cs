/*
 * Delegate for handlers that receive a CEvent and return nothing.
 */
namespace UnionAssets.FLE
{
    public delegate void DataEventHandlerFunction(CEvent e);
}
