/*
 * Runs the game's network client against a local server: device login, the ping loop, score
 * uploads and ranking queries, and losing the connection. It also checks the framing of raw TCP
 * messages. Every test but the last logs in through LoggedIn and then reads the server's store
 * directly, with Place asking for a user's rank on one board, to check what the client sent. The
 * last test drives TCPClientEx over a loopback socket of its own.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Msg;
using UnityEngine;
using Xunit;
using ZaldeVex;

namespace Game.Tests
{
    /// <summary>The game's client against the stand-in server on 127.0.0.1:11001 (game-server.example).</summary>
    public class NetworkTests : ServedWorld
    {
        /// <summary>
        /// Asks the server's store for the user's rank on one board of snake2, without going
        /// through the client.
        /// </summary>
        int Place(int rankType, UserInfo user)
        {
            return server.Store.GetMyRank(new GetMyRankR { GameName = "snake2", RankType = rankType, User = user }).Rank;
        }

        [Fact]
        public void DeviceLoginKeepsTheServersAnswer()
        {
            var user = LoggedIn();
            // As the first user on a fresh server the id is 1, and the device id is this device's
            // UDID.
            Assert.Equal(1, user.MsgA.User.UserId);
            Assert.Equal(XTools.GetUDID(), user.MsgA.User.DeviceId);
            Assert.True(MainClient.instance.Connected);
        }

        [Fact]
        public void PingLoopSetsPingFromThePong()
        {
            LoggedIn();
            // Focus and unpause, as after a return from the background; Ping is set to -1 so only
            // a new pong can bring it into 0 to 5000.
            EngineLoop.SendToAll("OnApplicationFocus", true);   // back from the background
            EngineLoop.SendToAll("OnApplicationPause", false);
            MainClient.instance.Ping = -1;
            Assert.True(EngineLoop.RunUntil(() => Logged("Ping rtt")));
            Assert.InRange(MainClient.instance.Ping, 0, 5000);
        }

        [Fact]
        public void UploadAllSendsTheThreeBoardsAndSavesTheFlags()
        {
            var user = LoggedIn();
            user.player.achievementCount = 4;
            user.player.maxScore = 1230;
            user.player.maxStartCount = 2;
            user.player.mAchivList[1].progress = 5;
            // 4 achievements, best score 1230, best star count 2 and progress 5 on achievement 1
            // are uploaded; the wait ends when the user is first on board 3 and MaxStartThree is
            // set.
            user.DoUploadAll();
            var me = user.MsgA.User;
            Assert.True(EngineLoop.RunUntil(() => Place(3, me) == 1 && user.player.MaxStartThree));

            // Board 2 holds 1230 as given, and board 3 holds 200050123, the value the client makes
            // from the profile.
            Assert.Equal(1230, server.Store.GetRankingInfo(new GetRankingInfoR { GameName = "snake2", RankType = 2, User = me }).SelfInfo.Score);
            Assert.Equal(200050123, server.Store.GetRankingInfo(new GetRankingInfoR { GameName = "snake2", RankType = 3, User = me }).SelfInfo.Score);
            var saved = SavedProfile();
            // All three flags reach the saved profile.
            Assert.True(saved.AchievementOne && saved.MaxScoreTwo && saved.MaxStartThree);
        }

        [Fact]
        public void RankingsListTwoUsersInOrderAndMyPlace()
        {
            var user = LoggedIn();
            var first = user.MsgA.User;
            // The first user sends 500 to board 2 and 100 to board 3, and leads both.
            user.StartCoroutine(user.Upload(2, 500));
            user.StartCoroutine(user.Upload(3, 100));
            Assert.True(EngineLoop.RunUntil(() => Place(2, first) == 1 && Place(3, first) == 1));

            // A second login from another device as Bob replaces the client's user, and Bob's 900
            // puts him first on board 2.
            user.StartCoroutine(MainClient.instance.DeviceLogin("", "other-device", "Bob", -1));
            Assert.True(EngineLoop.RunUntil(() => user.MsgA.User.UserName == "Bob"));
            user.StartCoroutine(user.Upload(2, 900));
            Assert.True(EngineLoop.RunUntil(() => Place(2, user.MsgA.User) == 1));

            GetRankingInfoA board = null;
            user.StartCoroutine(user.GetRankingInfoR("snake2", 2, a => board = a));
            Assert.True(EngineLoop.RunUntil(() => board != null));
            // The board lists 900 then 500 with Bob on top, Bob's own place is 1, and the answer
            // is kept in RankList under its board number.
            Assert.Equal(new[] { 900, 500 }, new[] { board.RankList[0].Score, board.RankList[1].Score });
            Assert.Equal("Bob", board.RankList[0].UserName);
            Assert.Equal(1, board.SelfInfo.RankNo);
            Assert.Same(board, user.RankList[2]);

            // The client is switched back to the first user before asking for the rank, and the
            // answer is 1.
            user.MsgA.User = first;
            GetMyRankA mine = null;
            user.StartCoroutine(user.GetMyRank(a => mine = a));
            Assert.True(EngineLoop.RunUntil(() => mine != null));
            Assert.Equal(1, mine.Rank);
        }

        [Fact]
        public void ALostConnectionReachesTheClientAndTheRunningScene()
        {
            // A fresh director with BoostScene running, so the disconnect can reach a running
            // scene.
            Director.Instance.Destroy();
            Director.Instance.Create();
            Director.Instance.ReplaceScene(new BoostScene());
            LoggedIn();
            bool lost = false;
            MainClient.instance.OnDisconnected += () => lost = true;

            server.Stop();
            // Waits up to 30 for OnDisconnected after the server stops; the log then shows the
            // disconnect.
            Assert.True(EngineLoop.RunUntil(() => lost, 30));
            Assert.True(Logged("Net disconnected"));
        }

        [Fact]
        public void FramesArrivingInPiecesAreJoined()
        {
            // Port 0 lets the system pick a free loopback port, which is read back from
            // LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = new TCPClientEx();
            var received = new List<byte[]>();
            bool? result = null;
            int results = 0;
            client.OnResult = ok => { result = ok; results++; };
            client.OnMsgReceived = m => received.Add(m);
            client.BeginConnect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
            using (var peer = listener.AcceptSocket())
            {
                // Polls up to 200 times, 5 ms apart, until the connect's result comes.
                for (int i = 0; i < 200 && result == null; i++) { Thread.Sleep(5); client.Update(0); }
                Assert.True(result);

                byte[] a = { 1, 2, 3, 4, 5 }, b = { 9 };
                var stream = new List<byte>();
                // Each message is a ushort length in the machine's byte order followed by its
                // bytes, 2 + 5 + 2 + 1 = 10 bytes in all.
                stream.AddRange(System.BitConverter.GetBytes((ushort)a.Length)); stream.AddRange(a);
                stream.AddRange(System.BitConverter.GetBytes((ushort)b.Length)); stream.AddRange(b);
                byte[] all = stream.ToArray();
                // The pieces are bytes 0–1, 1–4, 4–9 and 9–10. They hold half of a's length, then
                // the rest of it with two bytes of a, then a's last three bytes with b's whole
                // length, then b's byte. The Update after each piece must join them into the two
                // messages.
                foreach (var (from, to) in new[] { (0, 1), (1, 4), (4, 9), (9, all.Length) })
                {
                    peer.Send(all, from, to - from, SocketFlags.None);
                    Thread.Sleep(30);
                    client.Update(0);
                }
            }
            listener.Stop();
            Assert.Equal(1, results);   // the connect's result is told once
            // Exactly two messages come out, whole and in order.
            Assert.Equal(2, received.Count);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, received[0]);
            Assert.Equal(new byte[] { 9 }, received[1]);
        }
    }
}
