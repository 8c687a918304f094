/*
 * Tests the player profile as UserItem.instance keeps it in BinarySerializer files. It checks that
 * the profile is created, saved and reloaded, that a recorded version without a slot file falls
 * back to a lower slot that exists, and that star, progress and score pack into one int. Each test
 * starts from World's emptied data folder.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ProfileTests : World
    {
        /// <summary>
        /// filePath1 is a format string that takes the version as its only argument, the same path
        /// SavedProfile builds.
        /// </summary>
        static string SlotFile(string slot) { return string.Format(BinarySerializer.filePath1, slot); }

        [Fact]
        public void PlayerProfileIsCreatedSavedAndReloaded()
        {
            var user = UserItem.instance;
            Player player = user.player;
            Assert.Equal("SnakeItem0", user.version);
            Assert.True(File.Exists(SlotFile("SnakeItem0")));
            Assert.Equal(12, player.mAchivList.Count);
            Assert.Equal(Application.systemLanguage == SystemLanguage.English ? "En" : "ZhCn", player.mLanguage);
            Assert.Equal(-1, player.resurrectionCount);

            user.AddCoin(50);
            user.MinusCoin(20);
            user.player = null;   // forces a load from the file
            // 50 added minus 20 spent gives 30, now read back from the slot file.
            Assert.Equal(30, user.player.mCoin);
            Assert.Equal(12, user.player.mAchivList.Count);
        }

        [Fact]
        public void VersionFallsBackToTheNearestLowerSlotThatExists()
        {
            // Version 5 has no slot file, but slots 2 and 1 do, so the test tells the nearest
            // lower slot apart from the lowest.
            BinarySerializer.SerializeMethod(BinarySerializer.versionPath, new Version { VERSION = "SnakeItem5" });
            BinarySerializer.SerializeMethod(SlotFile("SnakeItem2"), new Player { mCoin = 7 });
            BinarySerializer.SerializeMethod(SlotFile("SnakeItem1"), new Player { mCoin = 1 });

            var user = UserItem.instance;
            Assert.Equal("SnakeItem2", user.version);
            Assert.Equal(7, user.player.mCoin);
            Assert.Equal("SnakeItem2", BinarySerializer.DeserializeMethod<Version>(BinarySerializer.versionPath).VERSION);
        }

        [Fact]
        public void StarScorePackingAndItsInverse()
        {
            var user = UserItem.instance;
            user.player.maxStartCount = 2;
            user.player.mAchivList[1].progress = 5;
            user.player.maxScore = 1230;
            int packed = user.MaxStarCountWithScore();
            // Star 2 and progress 5 give 2 * 10000 + 5 = 20005, then 20005 * 10000 + 1230 / 10 =
            // 200050123.
            Assert.Equal(200050123, packed);
            user.ParseStarAndCountFromStarCountWithScore(packed, out int star, out int count);
            Assert.Equal(2, star);
            Assert.Equal(5, count);

            // Only the last four digits of the progress and of the score / 10 are kept.
            user.player.mAchivList[1].progress = 12345;
            user.player.maxScore = 123456;
            Assert.Equal((2 * 10000 + 2345) * 10000 + 2345, user.MaxStarCountWithScore());
        }
    }
}
