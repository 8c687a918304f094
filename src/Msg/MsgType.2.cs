using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace Msg
{
    /// <summary>
    /// Values follow declaration order from 0, so inserting or reordering members changes the
    /// numbers exchanged with the server. OriginalName keeps each proto name.
    /// </summary>
    public enum MsgType
    {
        [OriginalName("TheUserInfo")]
        TheUserInfo,
        [OriginalName("TheRegistR")]
        TheRegistR,
        [OriginalName("TheRegistA")]
        TheRegistA,
        [OriginalName("ThePing")]
        ThePing,
        [OriginalName("ThePong")]
        ThePong,
        [OriginalName("TheKeepLive")]
        TheKeepLive,
        [OriginalName("TheUploadR")]
        TheUploadR,
        [OriginalName("TheUploadA")]
        TheUploadA,
        [OriginalName("TheRankingItem")]
        TheRankingItem,
        [OriginalName("TheGetRankingInfoR")]
        TheGetRankingInfoR,
        [OriginalName("TheGetRankingInfoA")]
        TheGetRankingInfoA,
        [OriginalName("TheGetMyRankR")]
        TheGetMyRankR,
        [OriginalName("TheGetMyRankA")]
        TheGetMyRankA
    }
}
