/*
 * Lists six tree kinds, ABSOLUTE through SOURCE_ROOT, valued zero to five.
 */
namespace UnityEditor.XCodeEditor
{
    public enum TreeEnum
    {
        ABSOLUTE,
        GROUP,
        BUILT_PRODUCTS_DIR,
        DEVELOPER_DIR,
        SDKROOT,
        SOURCE_ROOT
    }
}
