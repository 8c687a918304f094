// Stand-in for the game's rank/login server, not the real one: the users and the boards, kept in
// memory for the life of the process.
using System;
using System.Collections.Generic;
using Msg;

namespace GameServer {

    /// <summary>
    /// Users (by id and by device) and boards (best score per GameName, RankType and user id).
    /// Every method takes the one lock, so clients on several threads may call it at once.
    /// </summary>
    public class RankStore {

        /// <summary>Most rows sent in a board's RankList.</summary>
        public const int BoardSize = 100;

        class Row {
            public long UserId;
            public int Score;
            public long Seq; // when the score was set: on equal scores the earlier one ranks first
        }

        private readonly object mLock = new object();
        private readonly Dictionary<long, UserInfo> mUsers = new Dictionary<long, UserInfo>();
        private readonly Dictionary<string, long> mDevices = new Dictionary<string, long>();
        private readonly Dictionary<(string, int), List<Row>> mBoards = new Dictionary<(string, int), List<Row>>();
        private long mNextUserId = 1;
        private long mSeq;

        /// <summary>
        /// Login. A known UserId keeps its id; otherwise the device's id is given back, or a new id
        /// is made. The stored user takes a non-empty UserName and the request's UserType.
        /// </summary>
        public RegistA Regist(UserInfo req) {
            if (req == null) req = new UserInfo();
            lock (mLock) {
                long id = 0;
                if (req.UserId > 0 && mUsers.ContainsKey(req.UserId)) {
                    id = req.UserId;
                }
                else if (req.DeviceId.Length != 0 && mDevices.ContainsKey(req.DeviceId)) {
                    id = mDevices[req.DeviceId];
                }
                UserInfo user;
                if (id == 0) {
                    id = mNextUserId++;
                    user = new UserInfo { UserId = id };
                    mUsers[id] = user;
                }
                else {
                    user = mUsers[id];
                }
                if (req.DeviceId.Length != 0) {
                    user.DeviceId = req.DeviceId;
                    mDevices[req.DeviceId] = id;
                }
                if (req.UserName.Length != 0) user.UserName = req.UserName;
                user.UserType = req.UserType;
                return new RegistA { Err = 0, User = user.Clone() };
            }
        }

        /// <summary>Keeps the best score. Err 1 when the user id is unknown.</summary>
        public UploadA Upload(UploadR req) {
            lock (mLock) {
                long id = req.User != null ? req.User.UserId : 0;
                if (!mUsers.ContainsKey(id)) {
                    return new UploadA { Err = 1, RankType = req.RankType };
                }
                List<Row> board = Board(req.GameName, req.RankType);
                Row row = board.Find(r => r.UserId == id);
                if (row == null) {
                    board.Add(new Row { UserId = id, Score = req.Score, Seq = ++mSeq });
                }
                else if (req.Score > row.Score) {
                    row.Score = req.Score;
                    row.Seq = ++mSeq;
                }
                return new UploadA { Err = 0, RankType = req.RankType };
            }
        }

        /// <summary>
        /// The board's top rows and the caller's own row. A caller with no row gets SelfInfo with
        /// RankNo and Score -1, which RankingList shows as "--".
        /// </summary>
        public GetRankingInfoA GetRankingInfo(GetRankingInfoR req) {
            lock (mLock) {
                GetRankingInfoA rep = new GetRankingInfoA { GameName = req.GameName, RankType = req.RankType };
                long self = req.User != null ? req.User.UserId : 0;
                List<Row> rows = Sorted(req.GameName, req.RankType);
                for (int i = 0; i < rows.Count; i++) {
                    if (i < BoardSize) rep.RankList.Add(Item(rows[i], i + 1));
                    if (rows[i].UserId == self) rep.SelfInfo = Item(rows[i], i + 1);
                }
                if (rep.SelfInfo == null) {
                    rep.SelfInfo = new RankingItem { RankNo = -1, UserId = self, UserName = NameOf(self), Score = -1 };
                }
                return rep;
            }
        }

        /// <summary>The caller's 1-based place on the board, 0 when it has no row.</summary>
        public GetMyRankA GetMyRank(GetMyRankR req) {
            lock (mLock) {
                GetMyRankA rep = new GetMyRankA { GameName = req.GameName, RankType = req.RankType };
                long self = req.User != null ? req.User.UserId : 0;
                List<Row> rows = Sorted(req.GameName, req.RankType);
                rep.Rank = rows.FindIndex(r => r.UserId == self) + 1;
                return rep;
            }
        }

        private List<Row> Board(string gameName, int rankType) {
            var key = (gameName, rankType);
            if (!mBoards.ContainsKey(key)) mBoards[key] = new List<Row>();
            return mBoards[key];
        }

        private List<Row> Sorted(string gameName, int rankType) {
            List<Row> rows = new List<Row>(Board(gameName, rankType));
            rows.Sort((a, b) => a.Score != b.Score ? b.Score.CompareTo(a.Score) : a.Seq.CompareTo(b.Seq));
            return rows;
        }

        private RankingItem Item(Row row, int rankNo) {
            return new RankingItem { RankNo = rankNo, UserId = row.UserId, UserName = NameOf(row.UserId), Score = row.Score };
        }

        private string NameOf(long userId) {
            return mUsers.ContainsKey(userId) ? mUsers[userId].UserName : "";
        }
    }
}
