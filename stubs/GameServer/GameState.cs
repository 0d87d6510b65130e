// Stand-in for the game's server: its state (players, sign-in cycles, scores, ranking, VIP, rewards) and the ten commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer
{
    /// Answers "cmd=..." requests as JSON. Return codes: 0 done, 1 bad request, 2 not allowed now,
    /// 6 already taken, 1002 no nickname yet (upload_score) or no scores this period (get_rank).
    /// The state is kept in a JSON file, so that the server remembers its players from run to run.
    sealed class GameState
    {
        // Sign-in rewards "type,num" (1 gold, 2 gems, 3-5 props), normal and VIP: days 1..7, then the
        // 5-day (50) and 7-day (70) bonuses.
        static readonly string[][] SignRewards =
        {
            new[] { "1", "1,500", "1,1000" },
            new[] { "2", "3,1", "3,2" },
            new[] { "3", "1,1000", "1,2000" },
            new[] { "4", "4,1", "4,2" },
            new[] { "5", "1,1500", "1,3000" },
            new[] { "6", "2,5", "2,10" },
            new[] { "7", "1,2000", "1,4000" },
            new[] { "50", "2,5", "2,10" },
            new[] { "70", "2,10", "2,20" },
        };

        // Ranking rewards by place (min, max, "type:num;type:num"), types as in the sign-in rewards.
        static readonly object[][] RankRewards =
        {
            new object[] { 1, 1, "1:5000;3:3" },
            new object[] { 2, 2, "1:3000;3:2" },
            new object[] { 3, 3, "1:2000;3:1" },
            new object[] { 4, 10, "1:1000;2:10" },
            new object[] { 11, 20, "1:500;5:1" },
        };

        const int ListSize = 20;

        internal sealed class Player
        {
            public string Nick = "";
            public bool Vip;
            public DateTime FirstDay;   // the sign-in cycles (7 days each) count from the first request
            public int Cycle;
            public bool[] Signed = new bool[7];
            public bool Day5, Day7;
            public int CurrDay;
        }

        internal sealed class Score
        {
            public string Device;
            public int Value;
            public long Order;
        }

        /// What the file keeps.
        internal sealed class Data
        {
            public Dictionary<string, Player> Players = new Dictionary<string, Player>();
            // best score per device, per ranking period (weeks from Monday)
            public Dictionary<DateTime, Dictionary<string, Score>> Boards = new Dictionary<DateTime, Dictionary<string, Score>>();
            public HashSet<string> Claimed = new HashSet<string>();
            public int Names;
            public long Order;
        }

        static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true };
        readonly string file;
        readonly Data data;
        Dictionary<string, Player> players { get { return data.Players; } }
        Dictionary<DateTime, Dictionary<string, Score>> boards { get { return data.Boards; } }
        HashSet<string> claimed { get { return data.Claimed; } }

        public GameState(string file)
        {
            this.file = file;
            data = File.Exists(file) ? JsonSerializer.Deserialize<Data>(File.ReadAllText(file), Json) : new Data();
        }

        public void Save()
        {
            File.WriteAllText(file, JsonSerializer.Serialize(data, Json));
        }

        public string Answer(Dictionary<string, string> p, DateTime today)
        {
            string cmd = Get(p, "cmd");
            // "sign" is not checked: the client always sends the same value ("xxxx")
            if (cmd == "get_rank_data") return RankData().ToJsonString();
            string device = Get(p, "device");
            if (device == "") return Ret(1).ToJsonString();
            Player pl = PlayerOf(device, today);
            switch (cmd)
            {
                case "get_userinfo": return UserInfo(device, pl, today).ToJsonString();
                case "check_in": return CheckIn(pl, Get(p, "checkType")).ToJsonString();
                case "check_add": return CheckAdd(pl, p.ContainsKey("day") ? p["day"] : Get(p, "time")).ToJsonString();
                case "get_rank": return Rank(device, pl, today).ToJsonString();
                case "get_rank_reward": return RankReward(device, today).ToJsonString();
                case "create_nick": return CreateNick(pl, Get(p, "nickname")).ToJsonString();
                case "update_nick": return UpdateNick(pl, Get(p, "nickname")).ToJsonString();
                case "upload_score": return Upload(device, pl, Get(p, "score"), today).ToJsonString();
                case "buy_vip": pl.Vip = true; return Ret(0).ToJsonString();
                default: return Ret(1).ToJsonString();
            }
        }

        static string Get(Dictionary<string, string> p, string key)
        {
            string v;
            return p.TryGetValue(key, out v) ? v : "";
        }

        static JsonObject Ret(int ret)
        {
            return new JsonObject { ["ret"] = ret };
        }

        Player PlayerOf(string device, DateTime today)
        {
            Player pl;
            if (!players.TryGetValue(device, out pl))
            {
                pl = new Player { FirstDay = today };
                players[device] = pl;
            }
            int days = Math.Max(0, (today - pl.FirstDay).Days);
            if (days / 7 != pl.Cycle)
            {
                pl.Cycle = days / 7;
                pl.Signed = new bool[7];
                pl.Day5 = pl.Day7 = false;
            }
            pl.CurrDay = days % 7;
            return pl;
        }

        // ---- sign-in ----

        static string SignInfo(Player pl)
        {
            string[] s = new string[7];
            for (int i = 0; i < 7; i++) s[i] = pl.Signed[i] ? "1" : "0";
            return string.Join(",", s);
        }

        static int SignedCount(Player pl)
        {
            int n = 0;
            foreach (bool b in pl.Signed) if (b) n++;
            return n;
        }

        static JsonObject SignAnswer(Player pl, int ret, string[] reward)
        {
            JsonObject o = Ret(ret);
            o["sign"] = SignInfo(pl);
            o["day5"] = pl.Day5 ? 1 : 0;
            o["day7"] = pl.Day7 ? 1 : 0;
            if (reward != null)
            {
                o["reward"] = reward[1];
                o["vipreward"] = reward[2];
            }
            return o;
        }

        static JsonObject CheckIn(Player pl, string type)
        {
            if (type == "1")
            {
                if (pl.Signed[pl.CurrDay]) return SignAnswer(pl, 6, null);
                pl.Signed[pl.CurrDay] = true;
                return SignAnswer(pl, 0, SignRewards[pl.CurrDay]);
            }
            if (type == "2" || type == "3")
            {
                bool five = type == "2";
                if (five ? pl.Day5 : pl.Day7) return SignAnswer(pl, 6, null);
                if (SignedCount(pl) < (five ? 5 : 7)) return SignAnswer(pl, 2, null);
                if (five) pl.Day5 = true; else pl.Day7 = true;
                return SignAnswer(pl, 0, SignRewards[five ? 7 : 8]);
            }
            return Ret(1);
        }

        // make-up sign-in of a past day of the cycle (day 1..7); the client pays the gems
        static JsonObject CheckAdd(Player pl, string day)
        {
            int d;
            if (!int.TryParse(day, out d) || d < 1 || d > 7) return Ret(1);
            if (d - 1 >= pl.CurrDay) return SignAnswer(pl, 2, null);
            if (pl.Signed[d - 1]) return SignAnswer(pl, 6, null);
            pl.Signed[d - 1] = true;
            return SignAnswer(pl, 0, SignRewards[d - 1]);
        }

        // ---- user ----

        JsonObject UserInfo(string device, Player pl, DateTime today)
        {
            int lastrank = LastRank(device, today);
            JsonArray list = new JsonArray();
            foreach (string[] r in SignRewards)
                list.Add(new JsonObject { ["day"] = int.Parse(r[0]), ["rewards"] = r[1], ["vipRewards"] = r[2] });
            JsonObject o = Ret(0);
            o["nickname"] = pl.Nick;
            o["vip"] = pl.Vip ? 1 : 0;
            o["day5"] = pl.Day5 ? 1 : 0;
            o["day7"] = pl.Day7 ? 1 : 0;
            o["currday"] = pl.CurrDay;
            o["signinfo"] = SignInfo(pl);
            o["lastrank"] = lastrank;
            o["rank_reward_state"] = RewardFor(lastrank) != null && !claimed.Contains(ClaimKey(device, today));
            o["rewardlist"] = list;
            return o;
        }

        JsonObject CreateNick(Player pl, string nick)
        {
            nick = nick.Trim();
            if (nick == "") nick = pl.Nick != "" ? pl.Nick : "玩家" + (++data.Names);
            pl.Nick = nick;
            JsonObject o = Ret(0);
            o["nickname"] = nick;
            return o;
        }

        static JsonObject UpdateNick(Player pl, string nick)
        {
            nick = nick.Trim();
            if (nick == "") return Ret(1);
            pl.Nick = nick;
            JsonObject o = Ret(0);
            o["nickname"] = nick;
            return o;
        }

        // ---- ranking ----

        static DateTime PeriodStart(DateTime today)
        {
            return today.AddDays(-(((int)today.DayOfWeek + 6) % 7));
        }

        /// The period's board (a new one kept when asked to).
        Dictionary<string, Score> Board(DateTime period, bool keep = false)
        {
            Dictionary<string, Score> b;
            if (!boards.TryGetValue(period, out b))
            {
                b = new Dictionary<string, Score>();
                if (keep) boards[period] = b;
            }
            return b;
        }

        static List<Score> Sorted(Dictionary<string, Score> board)
        {
            List<Score> l = new List<Score>(board.Values);
            l.Sort((a, b) => a.Value != b.Value ? b.Value.CompareTo(a.Value) : a.Order.CompareTo(b.Order));
            return l;
        }

        static int RankIn(List<Score> sorted, string device)
        {
            for (int i = 0; i < sorted.Count; i++) if (sorted[i].Device == device) return i + 1;
            return -1;
        }

        int LastRank(string device, DateTime today)
        {
            return Math.Max(0, RankIn(Sorted(Board(PeriodStart(today).AddDays(-7))), device));
        }

        static string RewardFor(int rank)
        {
            foreach (object[] t in RankRewards)
                if (rank >= (int)t[0] && rank <= (int)t[1]) return (string)t[2];
            return null;
        }

        static string ClaimKey(string device, DateTime today)
        {
            return PeriodStart(today).ToString("yyyyMMdd") + "|" + device;
        }

        string NickOf(string device)
        {
            Player pl;
            return players.TryGetValue(device, out pl) ? pl.Nick : "";
        }

        JsonObject Rank(string device, Player pl, DateTime today)
        {
            List<Score> sorted = Sorted(Board(PeriodStart(today)));
            JsonObject o = Ret(sorted.Count == 0 ? 1002 : 0);
            o["nextsort"] = 7 - ((int)today.DayOfWeek + 6) % 7;
            if (sorted.Count == 0) return o;
            int rank = RankIn(sorted, device);
            o["rank"] = rank;
            o["score"] = rank > 0 ? sorted[rank - 1].Value : 0;
            o["nickname"] = pl.Nick;
            JsonArray list = new JsonArray();
            for (int i = 0; i < sorted.Count && i < ListSize; i++)
                list.Add(new JsonObject { ["rank"] = i + 1, ["score"] = sorted[i].Value, ["nickname"] = NickOf(sorted[i].Device) });
            o["ranklist"] = list;
            return o;
        }

        JsonObject RankReward(string device, DateTime today)
        {
            string reward = RewardFor(LastRank(device, today));
            if (reward == null) return Ret(2);
            if (!claimed.Add(ClaimKey(device, today))) return Ret(6);
            JsonObject o = Ret(0);
            o["reward"] = reward;
            return o;
        }

        static JsonArray RankData()
        {
            JsonArray a = new JsonArray();
            foreach (object[] t in RankRewards)
                a.Add(new JsonObject { ["min"] = (int)t[0], ["max"] = (int)t[1], ["reward"] = (string)t[2] });
            return a;
        }

        JsonObject Upload(string device, Player pl, string score, DateTime today)
        {
            if (pl.Nick == "") return Ret(1002);
            int value;
            if (!int.TryParse(score, out value) || value < 0) return Ret(1);
            Dictionary<string, Score> board = Board(PeriodStart(today), true);
            Score s;
            if (!board.TryGetValue(device, out s))
            {
                s = new Score { Device = device, Value = -1 };
                board[device] = s;
            }
            if (value > s.Value)
            {
                s.Value = value;
                s.Order = ++data.Order;
            }
            return Ret(0);
        }
    }
}
