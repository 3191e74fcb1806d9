// Stands in for the game's server and CDN on 127.0.0.1 only: the CDN's version file and bundles (zips of
// assets/bundles/<bundle>/), the login form's JSON answer (naming announcements.json, served as is; a first play for a
// player whose tutorialStep is 0), and the RPC batches. Each RPC answer is what the game reads from it, built from the
// request, the shipped tables (assets/bundles/data/GamePropertyData.json, read as the game reads them), user.json (the
// player) or players.json (the other players): the server time, the player, the battles' drops, the arena's opponent,
// rank and leaderboard, a visit, friend search and gifts, fuse, jewel rank-up, mails, quests, the shop, the orchard,
// the transfer code (an unknown one is refused). Where the game's server picks at random, the stand-in takes the
// table's rows in order. Every other type (VerifyBilling among them: nothing is verified) gets empty data; anything
// else 200 and an empty body (a POST, the analytics' events, is kept and printed).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PB;
using VALRARIX;

namespace GameServer
{
    public class StandInServer
    {
        public const string LoginPath = "/g/main/";
        public const string RpcPath = "/rpc";
        public const string AnnouncementsPath = "/announcements.json";

        readonly HttpListener m_Listener = new HttpListener();
        readonly string m_Bundles;
        readonly string m_PlayersFile;
        readonly string m_AnnouncementsFile;
        readonly GamePropertyData m_Tables;
        int m_NextId = 1000; // the ids of the monsters and jewels the answers give, past user.json's
        readonly ConcurrentDictionary<int, int> m_Stars = new ConcurrentDictionary<int, int>(); // the stars of the monsters given
        int? m_TreeId; // the tree of the session's last StartTreeAppointment
        const string TransferToken = "TRANSFER-1", LocalToken = "local-token-1";
        const int TransferTokenRefused = 404;
        readonly List<RpcRequest> m_Requests = new List<RpcRequest>();
        readonly List<string> m_Posts = new List<string>();

        // The gs_error_code the login answers (null: "0", success), e.g. "2" for a banned user.
        public string LoginErrorCode { get; set; }
        // The player file (a BeanUser as JSON): stubs/GameServer/user.json unless set.
        public string UserFile { get; set; }
        // A test's change to the user of user.json before the answers read it (null: as the file says).
        public Action<BeanUser> EditUser { get; set; }
        // The server clock GetServerTime answers, in Unix ms (null: the real clock).
        public long? TimeMs { get; set; }
        public int Port { get; }
        public string Url => "http://127.0.0.1:" + Port;

        public StandInServer(int port, string repoRoot = null)
        {
            Port = port;
            repoRoot = repoRoot ?? FindRepoRoot();
            m_Bundles = Path.Combine(repoRoot, "assets", "bundles");
            UserFile = Path.Combine(repoRoot, "stubs", "GameServer", "user.json");
            m_PlayersFile = Path.Combine(repoRoot, "stubs", "GameServer", "players.json");
            m_AnnouncementsFile = Path.Combine(repoRoot, "stubs", "GameServer", "announcements.json");
            m_Tables = JsonConvert.DeserializeObject<GamePropertyData>(File.ReadAllText(Path.Combine(m_Bundles, "data", "GamePropertyData.json")));
            m_Listener.Prefixes.Add(Url + "/");
        }

        // Every request received so far (its rpcType and data, the command's message), in order.
        public RpcRequest[] ReceivedRequests { get { lock (m_Requests) return m_Requests.ToArray(); } }
        public int[] ReceivedRpcTypes => ReceivedRequests.Select(r => r.rpcType).ToArray();
        // Every other POST received so far (its path, a space, its body), in order.
        public string[] ReceivedPosts { get { lock (m_Posts) return m_Posts.ToArray(); } }

        static string FindRepoRoot()
        {
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "Game.sln"))) return d.FullName;
            throw new DirectoryNotFoundException("Game.sln not found above " + Directory.GetCurrentDirectory());
        }

        public void Start()
        {
            m_Listener.Start();
            Task.Run(async () =>
            {
                while (m_Listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = await m_Listener.GetContextAsync(); }
                    catch (Exception) { break; }
                    _ = Task.Run(() => Serve(ctx));
                }
            });
        }

        public void Stop()
        {
            try { m_Listener.Stop(); m_Listener.Close(); } catch (ObjectDisposedException) { }
        }

        void Serve(HttpListenerContext ctx)
        {
            var response = ctx.Response;
            try
            {
                byte[] body = Answer(ctx.Request);
                response.StatusCode = 200;
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("GameServer: " + ctx.Request.HttpMethod + " " + ctx.Request.Url + ": " + e);
                response.StatusCode = 500;
            }
            finally { response.Close(); }
        }

        byte[] Answer(HttpListenerRequest request)
        {
            string path = request.Url.AbsolutePath;
            string last = path.Substring(path.LastIndexOf('/') + 1);
            if (request.HttpMethod == "GET")
            {
                // The announcements the login names, as AnnouncementsLoader reads them.
                if (path == AnnouncementsPath) return File.ReadAllBytes(m_AnnouncementsFile);
                // …/<platform>/v_<version>.txt: the version file.
                if (last.StartsWith("v_") && last.EndsWith(".txt"))
                    return File.ReadAllBytes(Path.Combine(m_Bundles, "version.json"));
                // …/<platform>/<bundle>_<hash>: the bundle's folder as a zip.
                int cut = last.LastIndexOf('_');
                if (cut > 0 && cut < last.Length - 1 && last.Substring(cut + 1).All(Uri.IsHexDigit))
                    return Zip(Path.Combine(m_Bundles, last.Substring(0, cut)));
                return new byte[0];
            }
            byte[] data;
            using (var ms = new MemoryStream()) { request.InputStream.CopyTo(ms); data = ms.ToArray(); }
            if (path == RpcPath) return Rpc(data);
            if (path.EndsWith(LoginPath)) return Login();
            // Anything else posted (the analytics' events): kept and printed.
            string posted = path + " " + Encoding.UTF8.GetString(data);
            lock (m_Posts) m_Posts.Add(posted);
            Console.WriteLine("GameServer: POST " + posted);
            return new byte[0];
        }

        static byte[] Zip(string folder)
        {
            var ms = new MemoryStream();
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                if (Directory.Exists(folder))
                    foreach (var file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                        zip.CreateEntryFromFile(file, Path.GetRelativePath(folder, file).Replace('\\', '/'));
            return ms.ToArray();
        }

        // The JSON object (string to string) that AccountData reads.
        byte[] Login()
        {
            var answer = new Dictionary<string, string>
            {
                { "gs_error_code", LoginErrorCode ?? "0" },
                { "gs_uid", "1" },
                { "gs_local_token", LocalToken },
                { "gs_rpc_url", Url + RpcPath },
                { "gs_rpc_session_id", "session-1" },
                { "gs_firstplay", User().tutorialStep == 0 ? "true" : "false" }, // a new player's first run
                { "gs_announcements_url", Url + AnnouncementsPath },
                { "gs_announcements_md5", Convert.ToHexString(System.Security.Cryptography.MD5.HashData(File.ReadAllBytes(m_AnnouncementsFile))) },
            };
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
        }

        // One RpcResponse a request, in order, data always set, errorCode 0 unless the answer refuses the request.
        byte[] Rpc(byte[] data)
        {
            var batch = ProtoBuf.Serializer.Deserialize<RpcRequestBatch>(new MemoryStream(data));
            var answer = new RpcResponseBatch { erroCode = 0, token = batch.token ?? "" };
            foreach (var request in batch.requestList)
            {
                lock (m_Requests) m_Requests.Add(request);
                object reply = Reply(request, out int errorCode);
                var bytes = new MemoryStream();
                if (reply != null) ProtoBuf.Serializer.NonGeneric.Serialize(bytes, reply);
                answer.responseList.Add(new RpcResponse { errorCode = errorCode, data = bytes.ToArray() });
            }
            var output = new MemoryStream();
            ProtoBuf.Serializer.Serialize(output, answer);
            return output.ToArray();
        }

        // What the game reads from the answer to one request (null: nothing).
        object Reply(RpcRequest request, out int errorCode)
        {
            errorCode = 0;
            switch ((RpcType)request.rpcType)
            {
                case RpcType.GetServerTime:
                    return new ResponseGetServerTime { time = TimeMs ?? DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };
                case RpcType.GetCurrentUser:
                    return new ResponseGetCurrentUser { user = User() };
                case RpcType.StartBattle:
                {
                    // The mission's drops at the battle's difficulty, always one BeanReward (the tutorial reads it).
                    var m = Read<MessageStartBattle>(request);
                    var difficulties = m_Tables.propertyMapList.FirstOrDefault(map => map.mapID == m.mapId)?.propertyMapMissionList
                        .FirstOrDefault(mission => mission.missionID == m.missionId)?.propertyMapDifficultList;
                    var rows = difficulties != null && m.difficulty >= 1 && m.difficulty <= difficulties.Count
                        ? difficulties[m.difficulty - 1].propertyMissionRandomRewardList : null;
                    return RewardAnswer(Rows(rows));
                }
                case RpcType.StartTowerBattle:
                {
                    // The floor's first-clear reward, or its repeat reward on a repeat.
                    var m = Read<MessageStartTowerBattle>(request);
                    var level = m_Tables.propertyTowerList.FirstOrDefault(t => t.id == m.id)?.propertyTowerLevelList.FirstOrDefault(l => l.level == m.level);
                    return level == null ? new ResponseReward() : RewardAnswer(Rows(m.repeat ? level.propertyRepeatRewardList : level.propertyFirstRewardList));
                }
                case RpcType.StartExpeditionBattle:
                {
                    var m = Read<MessageIntTwoId>(request);
                    var levels = m_Tables.propertyExpeditionList.FirstOrDefault(e => e.id == m.id1)?.propertyExpeditionLevelList;
                    return Battle(levels != null && m.id2 >= 1 && m.id2 <= levels.Count ? levels[m.id2 - 1].propertyRandomRewardList : null);
                }
                case RpcType.EndDungeonBattle:
                {
                    // A won dungeon level gives its drops.
                    var m = Read<MessageEndDungeonBattle>(request);
                    var level = m_Tables.propertyDungeonList.FirstOrDefault(d => d.id == m.id)?.propertyDungeonLevelList.FirstOrDefault(l => l.Level == m.level);
                    return Battle(m.win ? level?.propertyRandomRewardList : null);
                }
                case RpcType.NewStartPvpBattle:
                {
                    // The first other player, with its battle team.
                    var p = Players().First(pl => pl.uid != User().uid);
                    var opponent = new BeanOpponent { uid = p.uid, playerName = p.name, level = p.level, score = p.score, leaderId = p.battleTeam.leaderId };
                    if (p.battleTeam.spiritId > 0) opponent.spirit = new VALRARIX.BeanSpirit { typeId = p.battleTeam.spiritId, level = 1 };
                    opponent.team.AddRange(p.monsters.Where(m => p.battleTeam.monsters.Contains(m.id)));
                    return new ResponseNewStartPvpBattle { opponent = opponent };
                }
                case RpcType.GetUserRank:
                {
                    var user = User();
                    return new ResponseInt { intResult = (uint)(1 + Players().Count(p => p.uid != user.uid && p.score > user.pvpScore)) };
                }
                case RpcType.LoadLeaderBoard:
                {
                    var user = User();
                    var answer = new ResponseLeaderBoard();
                    answer.players.AddRange(Players().Where(p => p.uid != user.uid)
                        .Select(p => new BeanLeaderBoardPlayer { uid = p.uid, playerName = p.name, xp = p.xp, score = p.score })
                        .Append(new BeanLeaderBoardPlayer { uid = user.uid, playerName = user.playerName, xp = user.xp, score = user.pvpScore })
                        .OrderByDescending(p => p.score));
                    return answer;
                }
                case RpcType.GetUserInfo:
                {
                    var p = Players().First(pl => pl.uid == Read<MessageStringId>(request).id);
                    var info = new BeanUserInfo { uid = p.uid };
                    info.monsters.AddRange(p.monsters);
                    info.battleTeam.Add(p.battleTeam);
                    return new ResponseUserInfo { user = info };
                }
                case RpcType.SearchOrRecommendFriends:
                {
                    // The players whose name holds the text (all of them for no text).
                    string text = Read<MessageStringId>(request).id ?? "";
                    var answer = new ResponseSearchOrRecommendFriends();
                    answer.friends.AddRange(Players().Where(p => p.name.Contains(text, StringComparison.OrdinalIgnoreCase)).Select(p => new BeanFriend
                        { userId = p.uid, userSnapshot = new BeanFriendSnapshot { userName = p.name, userLevel = p.level, lastLoginTime = p.lastLoginTime } }));
                    return answer;
                }
                case RpcType.ActionOnFriends:
                {
                    // A gift: the sender's reward of the social table, once per friend named.
                    var m = Read<MessageFriendAction>(request);
                    var answer = new ResponseActionOnFriends();
                    if (m.action == FriendActionType.SEND_GIFT)
                        foreach (var id in m.userIds) answer.rewards.Add(Reward(Rows(m_Tables.propertyModelSocialList[0].propertySenderRewardList)));
                    return answer;
                }
                case RpcType.LevelUpStarRandom:
                {
                    // A monster type whose tier reaches one star above the fused monster, the Monsters table's first.
                    int id = Read<MessageIntTwoId>(request).id1;
                    int star = 1 + (User().monsters.FirstOrDefault(m => m.id == id)?.star ?? m_Stars[id]);
                    var type = m_Tables.propertyMonstersList.First(t => m_Tables.propertyTierStarList.Any(ts =>
                        ts.tier == m_Tables.propertyMonsterAttributeList.First(a => a.id == t.id).tier && ts.starStart <= star && star <= ts.starEnd));
                    var answer = new ResponseMonsterReward();
                    answer.monsterReward.Add(NewMonster(type.id, star));
                    return answer;
                }
                case RpcType.RankUpJewel:
                {
                    // The jewel of the same kind one star up.
                    var jewel = m_Tables.propertyJewelList.First(j => j.id == Read<MessageIntTwoId>(request).id2);
                    return new ResponseRankUpJewel { newType = m_Tables.propertyJewelList.First(j => j.type == jewel.type && j.star == jewel.star + 1).id };
                }
                case RpcType.CollectMailItem:
                {
                    var answer = new ResponseCollectMailItem();
                    answer.rewards.AddRange(Mails(new[] { Read<MessageCollectMailItem>(request).id }));
                    return answer;
                }
                case RpcType.CollectAllMails:
                {
                    var answer = new ResponseCollectAllMails();
                    answer.rewards.AddRange(Mails(Read<MessageCollectAllMails>(request).ids));
                    return answer;
                }
                case RpcType.FinishQuest:
                {
                    // The quest's or achievement's rewards, and its tier's when asked.
                    var m = Read<MessageQuest>(request);
                    var rows = new List<PropertyItemBean>();
                    if (m.achivement) rows.AddRange(m_Tables.propertyAchievementList.First(a => a.id == m.questId).propertyRewardList);
                    else
                    {
                        var tier = m_Tables.propertyQuestTierList.First(t => t.propertyQuestList.Any(q => q.id == m.questId));
                        rows.AddRange(tier.propertyQuestList.First(q => q.id == m.questId).propertyRewardList);
                        if (m.claimTierReward) rows.AddRange(tier.propertyTierRewardList);
                    }
                    return RewardAnswer(Rows(rows));
                }
                case RpcType.PurchaseItemInShop:
                {
                    // What the shop item gives: a box gives its rows.
                    return RewardAnswer(Rows(m_Tables.propertyShopItemList.First(i => i.id == Read<MessagePurchaseItem>(request).itemId).propertyRewardList));
                }
                case RpcType.StartTreeAppointment:
                    m_TreeId = Read<MessageIntId>(request).id;
                    return null;
                case RpcType.EndTreeAppointment:
                case RpcType.SpeedUpTreeAppointment:
                {
                    // The tree's random rewards, its rows in turn.
                    int treeId = m_TreeId ?? User().tree.typeId;
                    var tree = m_Tables.propertyTreeList.First(t => t.id == treeId);
                    var rows = tree.propertyRandomRewardList;
                    var answer = new ResponseRewardList();
                    for (int i = 0; i < tree.randomRewardCount && rows.Count > 0; i++)
                        answer.rewards.Add(new BeanItem { id = rows[i % rows.Count].id, number = rows[i % rows.Count].count });
                    return answer;
                }
                case RpcType.GetTransferToken:
                    return new ResponseGetTransferToken { transferToken = TransferToken };
                case RpcType.TransferProfile:
                {
                    // Only the token given moves the profile (user.json's) to this device.
                    if (Read<MessageStringId>(request).id != TransferToken) { errorCode = TransferTokenRefused; return null; }
                    return new ResponseTransferProfile { uid = User().uid, localToken = LocalToken };
                }
            }
            return null;
        }

        BeanUser User()
        {
            var user = JsonConvert.DeserializeObject<BeanUser>(File.ReadAllText(UserFile));
            EditUser?.Invoke(user);
            return user;
        }

        // The other players (players.json): a battle team of monsters the Monsters table holds.
        public class Player
        {
            public string uid, name;
            public int level, xp, score;
            public ulong lastLoginTime;
            public List<VALRARIX.BeanMonster> monsters;
            public BeanTeam battleTeam;
        }

        List<Player> Players() => JsonConvert.DeserializeObject<List<Player>>(File.ReadAllText(m_PlayersFile));

        // One BeanReward a mail of user.json named, with the mail's item.
        IEnumerable<BeanReward> Mails(IEnumerable<int> ids)
        {
            var mails = User().mailBox.mails;
            return ids.Select(id => mails.First(mail => mail.id == id).item).Select(item => Reward(new[] { (item.id, item.number) })).ToList();
        }

        static T Read<T>(RpcRequest request) => ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(request.data ?? new byte[0]));

        // The rows a drop list names (those with a chance).
        static IEnumerable<(int, int)> Rows(List<PropertyItemRateBean> rows) =>
            (rows ?? new List<PropertyItemRateBean>()).Where(r => r.rate > 0).Select(r => (r.id, r.count));
        static IEnumerable<(int, int)> Rows(List<PropertyItemBean> rows) => rows.Select(r => (r.id, r.count));

        ResponseStartBattle Battle(List<PropertyItemRateBean> rows)
        {
            var reward = Reward(Rows(rows));
            var answer = new ResponseStartBattle();
            answer.rewards.AddRange(reward.rewards);
            answer.monsterReward.AddRange(reward.monsterReward);
            answer.jewelRewards.AddRange(reward.jewelRewards);
            return answer;
        }

        // One BeanReward of the rows as a ResponseReward.
        ResponseReward RewardAnswer(IEnumerable<(int id, int count)> rows)
        {
            var answer = new ResponseReward();
            answer.rewards.Add(Reward(rows));
            return answer;
        }

        // Table rows (id, count) as one BeanReward: a monster row is one new monster of that star (a drop row's count
        // is the monster's star, as ConfigMission.initInfo reads it), a jewel row that many new jewels, a drop box
        // that many of its rows in order, anything else an item.
        BeanReward Reward(IEnumerable<(int id, int count)> rows)
        {
            var reward = new BeanReward();
            foreach (var (id, count) in rows) Add(reward, id, count);
            return reward;
        }

        void Add(BeanReward reward, int id, int count)
        {
            if (IDToType.isMonster(id))
                reward.monsterReward.Add(NewMonster(id, count));
            else if (IDToType.isJewel(id))
                for (int i = 0; i < count; i++) reward.jewelRewards.Add(new VALRARIX.BeanJewel { id = Interlocked.Increment(ref m_NextId), typeId = id });
            else if (IDToType.isDropBoxNormal(id))
            {
                var box = m_Tables.propertyDropBoxNormalList.First(b => b.boxId == id).propertyRewardList;
                for (int i = 0; i < count; i++) Add(reward, box[i % box.Count].id, box[i % box.Count].count);
            }
            else reward.rewards.Add(new BeanItem { id = id, number = count });
        }

        BeanMonsterReward NewMonster(int typeId, int star)
        {
            var monster = new BeanMonsterReward { id = Interlocked.Increment(ref m_NextId), typeId = typeId, star = star };
            m_Stars[monster.id] = star;
            return monster;
        }
    }
}
