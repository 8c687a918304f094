/*
 * Holds the protobuf reflection descriptor for the MsgType enum, along with the enum itself. A
 * static constructor decodes the embedded descriptor bytes once, before Descriptor is first read.
 * It registers MsgType as the only generated CLR type, with no message classes and no dependency
 * files. The enum numbers message kinds, and most of its names come in pairs ending in R and A.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace Msg {

  public static class MsgTypeReflection {

    private static pbr::FileDescriptor descriptor;
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }

    static MsgTypeReflection() {
      // The bytes are a serialized file descriptor that FromGeneratedCode links against the CLR
      // types given below, so the enum declared here must match the enum the descriptor describes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cg5tc2dfdHlwZS5wcm90bxIDTXNnKu8BCgdNc2dUeXBlEg8KC1RoZVVzZXJJ",
            "bmZvEAASDgoKVGhlUmVnaXN0UhABEg4KClRoZVJlZ2lzdEEQAhILCgdUaGVQ",
            "aW5nEAMSCwoHVGhlUG9uZxAEEg8KC1RoZUtlZXBMaXZlEAUSDgoKVGhlVXBs",
            "b2FkUhAGEg4KClRoZVVwbG9hZEEQBxISCg5UaGVSYW5raW5nSXRlbRAIEhYK",
            "ElRoZUdldFJhbmtpbmdJbmZvUhAJEhYKElRoZUdldFJhbmtpbmdJbmZvQRAK",
            "EhEKDVRoZUdldE15UmFua1IQCxIRCg1UaGVHZXRNeVJhbmtBEAxCC1oDbXNn",
            "qgIDTXNnYgZwcm90bzM="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Msg.MsgType), }, null));
    }

  }

  #region Enums
  /// <summary>
  ///消息类型
  /// </summary>
  public enum MsgType {
    /// <summary>
    ///客户端发送
    /// </summary>
    [pbr::OriginalName("TheUserInfo")] TheUserInfo = 0,
    /// <summary>
    /// These numbers are what goes on the wire, so changing one breaks exchange with any peer still
    /// using the old value.
    /// </summary>
    [pbr::OriginalName("TheRegistR")] TheRegistR = 1,
    [pbr::OriginalName("TheRegistA")] TheRegistA = 2,
    [pbr::OriginalName("ThePing")] ThePing = 3,
    [pbr::OriginalName("ThePong")] ThePong = 4,
    [pbr::OriginalName("TheKeepLive")] TheKeepLive = 5,
    [pbr::OriginalName("TheUploadR")] TheUploadR = 6,
    [pbr::OriginalName("TheUploadA")] TheUploadA = 7,
    [pbr::OriginalName("TheRankingItem")] TheRankingItem = 8,
    [pbr::OriginalName("TheGetRankingInfoR")] TheGetRankingInfoR = 9,
    [pbr::OriginalName("TheGetRankingInfoA")] TheGetRankingInfoA = 10,
    [pbr::OriginalName("TheGetMyRankR")] TheGetMyRankR = 11,
    [pbr::OriginalName("TheGetMyRankA")] TheGetMyRankA = 12,
  }

  #endregion

}

#endregion Designer generated code
