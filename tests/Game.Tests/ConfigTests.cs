/*
 * Checks the translator, the config table manager and the network messages. Translator tests
 * switch the shared instance's language and leave it on English. The CfgMgr test saves a changed
 * shop table and checks that it takes effect at once and on a fresh load. It then restores the
 * shipped table and deletes the saved file. A fresh load is imitated by loading the game assembly
 * into a collectible AssemblyLoadContext, which gives a second CfgMgr with its own static state.
 */
using System.IO;
using System.Runtime.Loader;
using Config;
using Google.Protobuf;
using Msg;
using UnityEngine;
using Xunit;
using ZaldeVex;

namespace Game.Tests
{
    public class ConfigTests : World
    {
        [Fact]
        public void TranslatorReadsTheCurrentLanguageFromTheShippedTable()
        {
            var t = Translator.Instance;
            // Translator.Instance is shared, so the language is set here and set back to En
            // afterwards.
            t.SetCurrentLanguage("En");
            Assert.Equal("Test a and b", t.GetText("TEST2", "a", "b"));
            Assert.Equal("Nested: Test text one", t.GetText("NEST_TEST"));
            t.SetCurrentLanguage("ZhCn");
            Assert.Equal("测试a和b", t.GetText("TEST2", "a", "b"));
            t.SetCurrentLanguage("En");
            // Unknown keys go to the custom parser, which expands "#{KEY}" and knows a few keys.
            Assert.Equal("HelloWorld", t.GetText("CustomKey"));
            // The #{TEST1} marker is replaced by TEST1's English text, and the brackets stay.
            Assert.Equal("[Test text one]", t.GetText("[#{TEST1}]"));
            Assert.Equal("NO_SUCH_KEY", t.GetText("NO_SUCH_KEY"));
            Assert.Equal("{TEST1}", t.GetText("{TEST1}"));   // a brace with no "#{" before it
        }

        [Fact]
        public void CfgMgrLoadsTheTablesAndASavedTableWinsOnTheNextLoad()
        {
            Assert.Equal(1, CfgMgr.GetTableVersion("string_resource"));
            var shop = CfgMgr.GetTable<shop>();
            Assert.Equal(1, shop.Version);
            Assert.Equal("com.zaldevex.zumasnake.rmb30", shop.GetRecordById(2).ProductId);
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => shop.GetRecordById(99));

            string file = Path.Combine(Application.persistentDataPath, "cfgdata", "shop");
            // Working on a clone keeps shop as the shipped table for the restore in finally.
            var newer = shop.Clone();
            newer.Version = 7;
            newer.Records[0].ProductId = "p";   // as many records as before
            try
            {
                CfgMgr.SaveTable("shop", newer.ToByteArray());
                Assert.Equal(7, CfgMgr.GetTableVersion("shop"));
                // The new value is visible at once through the record's id, with no reload.
                Assert.Equal("p", CfgMgr.GetTable<shop>().GetRecordById(newer.Records[0].Id).ProductId);
                Assert.Throws<InvalidProtocolBufferException>(() => CfgMgr.SaveTable("shop", new byte[] { 0xff, 0xff }));
                // Bytes that fail to parse throw and leave the earlier save on disk untouched.
                Assert.Equal(newer.ToByteArray(), File.ReadAllBytes(file));

                Assert.Equal(7L, VersionAtNextStart("shop"));
            }
            finally
            {
                // Saving the shipped bytes resets the loaded table. Deleting the file then makes a
                // fresh load fall back to version 1.
                CfgMgr.SaveTable("shop", shop.ToByteArray());
                File.Delete(file);
            }
            Assert.Equal(1L, VersionAtNextStart("shop"));
        }

        /// <summary>Loads the game's assembly once more, so CfgMgr's static constructor runs again.</summary>
        static long VersionAtNextStart(string table)
        {
            // Collectible, so Unload can drop the second copy of the assembly.
            var context = new AssemblyLoadContext("next start", true);
            try
            {
                var game = context.LoadFromAssemblyPath(typeof(CfgMgr).Assembly.Location);
                // The type is found by name because it differs from the compile-time CfgMgr. The
                // boxed result is cast to long.
                return (long)game.GetType("CfgMgr").GetMethod("GetTableVersion").Invoke(null, new object[] { table });
            }
            finally
            {
                context.Unload();
            }
        }

        [Fact]
        public void NewMessagesSurviveTheWire()
        {
            var user = new UserInfo { UserType = "t", DeviceId = "d", UserName = "n", UserId = 42 };
            var item = new RankingItem { RankNo = 1, UserId = 42, UserName = "n", Score = 900 };
            var answer = new GetRankingInfoA { GameName = "snake2", RankType = 2, SelfInfo = item };
            answer.RankList.Add(item);
            IMessage[] messages =
            {
                new KeepLive(),
                new UploadR { GameName = "snake2", RankType = 3, User = user, Score = 12345 },
                new UploadA { Err = 1, RankType = 3 },
                item,
                new GetRankingInfoR { GameName = "snake2", RankType = 1, User = user },
                answer,
            };
            foreach (var m in messages)
            {
                // Each message is serialized, parsed back with its own descriptor's parser and
                // compared by value.
                var back = m.Descriptor.Parser.ParseFrom(m.ToByteArray());
                Assert.Equal(m, back);
            }
            // Each MsgType value must equal its message's index in the file's list of message
            // types.
            Assert.Equal(MsgReflection.Descriptor.MessageTypes[(int)MsgType.TheUploadR], UploadR.Descriptor);
            Assert.Equal(MsgReflection.Descriptor.MessageTypes[(int)MsgType.TheGetRankingInfoR], GetRankingInfoR.Descriptor);
        }
    }
}
