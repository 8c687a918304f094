/*
 * Holds the single file descriptor that every message class in the Msg namespace reads its own
 * descriptor from, by position in its MessageTypes list. A static constructor decodes a Base64
 * text into descriptor bytes. It passes them to FileDescriptor.FromGeneratedCode with a table that
 * pairs each CLR message type with its parser and property names. The message classes reach it
 * through their static Descriptor properties, so the first such access runs the constructor.
 * ToString and reflection depend on it, while WriteTo, CalculateSize and the MergeFrom methods
 * shown here never read it.
 */
using Google.Protobuf.Reflection;
using System;

namespace Msg
{
    /// <summary>
    /// Static-only holder: there is no instance state, and the descriptor is assigned once, when
    /// the type is initialized.
    /// </summary>
    public static class MsgReflection
    {
      #region Descriptor
        /// <summary>File descriptor for msg.proto</summary>
        public static FileDescriptor Descriptor
        {
          get { return descriptor; }
        }

        /// <summary>
        /// Assigned only in the static constructor, which C# runs before the first static member
        /// access, so the Descriptor getter does not see this field before it is set.
        /// </summary>
        private static FileDescriptor descriptor;

        static MsgReflection()
        {
          // The text is split across several literals joined by string.Concat and then decoded as
          // one Base64 block, so the pieces must stay in their order and unchanged.
          byte[] descriptorData = System.Convert.FromBase64String(
              string.Concat(
                "Cgltc2cucHJvdG8SA01zZyJQCghVc2VySW5mbxIQCgh1c2VyVHlwZRgBIAEo",
                "CRIQCghkZXZpY2VJZBgCIAEoCRIQCgh1c2VyTmFtZRgDIAEoCRIOCgZ1c2Vy",
                "SWQYBCABKAMiJgoHUmVnaXN0UhIbCgR1c2VyGAEgASgLMg0uTXNnLlVzZXJJ",
                "bmZvIjMKB1JlZ2lzdEESCwoDZXJyGAEgASgFEhsKBHVzZXIYAiABKAsyDS5N",
                "c2cuVXNlckluZm8iGAoEUGluZxIQCghzZW5kVGltZRgBIAEoAyIYCgRQb25n",
                "EhAKCHNlbmRUaW1lGAEgASgDIgoKCEtlZXBMaXZlIlkKB1VwbG9hZFISEAoI",
                "Z2FtZU5hbWUYASABKAkSEAoIcmFua1R5cGUYAiABKAUSGwoEdXNlchgDIAEo",
                "CzINLk1zZy5Vc2VySW5mbxINCgVzY29yZRgEIAEoBSIoCgdVcGxvYWRBEgsK",
                "A2VychgBIAEoBRIQCghyYW5rVHlwZRgCIAEoBSJOCgtSYW5raW5nSXRlbRIO",
                "CgZyYW5rTm8YASABKAUSDgoGdXNlcklkGAIgASgDEhAKCHVzZXJOYW1lGAMg",
                "ASgJEg0KBXNjb3JlGAQgASgFIlIKD0dldFJhbmtpbmdJbmZvUhIQCghnYW1l",
                "TmFtZRgBIAEoCRIQCghyYW5rVHlwZRgCIAEoBRIbCgR1c2VyGAMgASgLMg0u",
                "TXNnLlVzZXJJbmZvIn0KD0dldFJhbmtpbmdJbmZvQRIQCghnYW1lTmFtZRgB",
                "IAEoCRIQCghyYW5rVHlwZRgCIAEoBRIiCghyYW5rTGlzdBgDIAMoCzIQLk1z",
                "Zy5SYW5raW5nSXRlbRIiCghzZWxmSW5mbxgEIAEoCzIQLk1zZy5SYW5raW5n",
                "SXRlbSJNCgpHZXRNeVJhbmtSEhAKCGdhbWVOYW1lGAEgASgJEhAKCHJhbmtU",
                "eXBlGAIgASgFEhsKBHVzZXIYAyABKAsyDS5Nc2cuVXNlckluZm8iPgoKR2V0",
                "TXlSYW5rQRIQCghnYW1lTmFtZRgBIAEoCRIQCghyYW5rVHlwZRgCIAEoBRIM",
                "CgRyYW5rGAMgASgFQgtaA21zZ6oCA01zZ2IGcHJvdG8z"));
          // The empty FileDescriptor array means the descriptor is built with no dependencies. The
          // inner array is matched by position to the message types in the descriptor: UserInfo at
          // 0, RegistR at 1, RegistA at 2, Ping at 3 and Pong at 4. Those are the indices the
          // message classes use, so reordering the array breaks their lookups. Each string array
          // lists property names in field order, and KeepLive passes null because it has no
          // properties.
          descriptor = FileDescriptor.FromGeneratedCode(descriptorData,
              new FileDescriptor[] { },
              new GeneratedClrTypeInfo(null, new GeneratedClrTypeInfo[] {
                new GeneratedClrTypeInfo(typeof(Msg.UserInfo), Msg.UserInfo.Parser, new[]{ "UserType", "DeviceId", "UserName", "UserId" }, null, null, null),
                new GeneratedClrTypeInfo(typeof(Msg.RegistR), Msg.RegistR.Parser, new[]{ "User" }, null, null, null),
                new GeneratedClrTypeInfo(typeof(Msg.RegistA), Msg.RegistA.Parser, new[]{ "Err", "User" }, null, null, null),
                new GeneratedClrTypeInfo(typeof(Msg.Ping), Msg.Ping.Parser, new[]{ "SendTime" }, null, null, null),
                new GeneratedClrTypeInfo(typeof(Msg.Pong), Msg.Pong.Parser, new[]{ "SendTime" }, null, null, null),
                new GeneratedClrTypeInfo(typeof(Msg.KeepLive), Msg.KeepLive.Parser, null, null, null, null),
                new GeneratedClrTypeInfo(typeof(Msg.UploadR), Msg.UploadR.Parser, new[]{ "GameName", "RankType", "User", "Score" }, null, null, null),
                new GeneratedClrTypeInfo(typeof(Msg.UploadA), Msg.UploadA.Parser, new[]{ "Err", "RankType" }, null, null, null),
                new GeneratedClrTypeInfo(typeof(Msg.RankingItem), Msg.RankingItem.Parser, new[]{ "RankNo", "UserId", "UserName", "Score" }, null, null, null),
                new GeneratedClrTypeInfo(typeof(Msg.GetRankingInfoR), Msg.GetRankingInfoR.Parser, new[]{ "GameName", "RankType", "User" }, null, null, null),
                new GeneratedClrTypeInfo(typeof(Msg.GetRankingInfoA), Msg.GetRankingInfoA.Parser, new[]{ "GameName", "RankType", "RankList", "SelfInfo" }, null, null, null),
                new GeneratedClrTypeInfo(typeof(Msg.GetMyRankR), Msg.GetMyRankR.Parser, new[]{ "GameName", "RankType", "User" }, null, null, null),
                new GeneratedClrTypeInfo(typeof(Msg.GetMyRankA), Msg.GetMyRankA.Parser, new[]{ "GameName", "RankType", "Rank" }, null, null, null)
              }));
        }
        #endregion
    }
}
