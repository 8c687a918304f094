#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Config {

  /// <summary>Holder for reflection information generated from config.proto</summary>
  public static class ConfigReflection {
    #region Descriptor
    /// <summary>File descriptor for config.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static ConfigReflection() {
      // These bytes and the property name lists below describe the same messages; the lists must
      // stay in the descriptor's field order.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cgxjb25maWcucHJvdG8SBkNvbmZpZyKAAgoEc2hvcBIkCgdyZWNvcmRzGAEg",
            "AygLMhMuQ29uZmlnLnNob3AuUmVjb3JkEg8KB3ZlcnNpb24YAiABKAMawAEK",
            "BlJlY29yZBIKCgJpZBgBIAEoBRIMCgRuYW1lGAIgASgJEhEKCWljb25fbmFt",
            "ZRgDIAEoCRITCgtkb2xsYXJfY2VudBgEIAEoBRIMCgR5dWFuGAUgASgFEhAK",
            "CHN1Yl90eXBlGAYgASgFEgwKBHZybWIYByABKAUSCwoDcm1iGAggASgFEhAK",
            "CHZpcF90aW1lGAkgASgFEhIKCnByb2R1Y3RfaWQYCiABKAkSEwoLbm90aWZ5",
            "X3RleHQYCyABKAkioQEKD3N0cmluZ19yZXNvdXJjZRIvCgdyZWNvcmRzGAEg",
            "AygLMh4uQ29uZmlnLnN0cmluZ19yZXNvdXJjZS5SZWNvcmQSDwoHdmVyc2lv",
            "bhgCIAEoAxpMCgZSZWNvcmQSCgoCSWQYASABKAUSCwoDS2V5GAIgASgJEgwK",
            "BFpoQ24YAyABKAkSCgoCRW4YBCABKAkSDwoHQ29tbWVudBgFIAEoCUIRWgZj",
            "b25maWeqAgZDb25maWdiBnByb3RvMw=="));
      // The empty array means the file imports no other proto files; in each type entry the two
      // nulls after the names are oneof names and nested enums, and the outer null means no
      // top-level enums.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Config.shop), global::Config.shop.Parser, new[]{ "Records", "Version" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Config.shop.Types.Record), global::Config.shop.Types.Record.Parser, new[]{ "Id", "Name", "IconName", "DollarCent", "Yuan", "SubType", "Vrmb", "Rmb", "VipTime", "ProductId", "NotifyText" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Config.string_resource), global::Config.string_resource.Parser, new[]{ "Records", "Version" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Config.string_resource.Types.Record), global::Config.string_resource.Types.Record.Parser, new[]{ "Id", "Key", "ZhCn", "En", "Comment" }, null, null, null)})
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
