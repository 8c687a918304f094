/*
 * Selects a plist format: Auto, Binary or Xml, with Auto as default.
 */
using System.Xml;
using System.Xml.Serialization;

namespace PlistCS
{
    public enum plistType
    {
        Auto,
        Binary,
        Xml
    }
}
