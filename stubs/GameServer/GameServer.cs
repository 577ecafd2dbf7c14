// Stand-in for the game's online server: answers OnlineController's endpoints on this machine, keeping what it is sent in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using fastJSON;

public class GameServer : IDisposable
{
    public const int PORT_API = 9814;
    public const int PORT_REPLAY_UPLOAD = 8666;
    public const int PORT_REPLAY_DOWNLOAD = 8664;

    public static string Host
    {
        get { return Environment.GetEnvironmentVariable("D2_SERVER_HOST") ?? "127.0.0.1"; }
    }

    private static JSONParameters jsonParam = new JSONParameters { SerializeNullValues = false };

    private ServerSettings settings;
    private HttpListener listener;
    // the API port speaks HTTPS: TLS ends there and the requests come on to this listener's apiPort
    private TlsFront tls;
    private int apiPort;
    private object stateLock = new object();

    private Dictionary<int, EntityUserInfo> users = new Dictionary<int, EntityUserInfo>();
    private List<EntityRecord> records = new List<EntityRecord>();
    private int requestCount;
    private int nextUserId = 1;
    private int nextRaceId = 1;
    // the replay files uploaded, and the prizes claimed (matchId/userId)
    private Dictionary<string, byte[]> replays = new Dictionary<string, byte[]>();
    private HashSet<string> claims = new HashSet<string>();

    public GameServer(ServerSettings settings)
    {
        this.settings = settings;
    }

    // how many requests it has answered
    public int RequestCount
    {
        get { lock (stateLock) { return requestCount; } }
    }

    public void Start()
    {
        listener = new HttpListener();
        apiPort = TlsFront.FreePort(Host);
        listener.Prefixes.Add("http://" + Host + ":" + apiPort + "/");
        listener.Prefixes.Add("http://" + Host + ":" + PORT_REPLAY_UPLOAD + "/");
        listener.Prefixes.Add("http://" + Host + ":" + PORT_REPLAY_DOWNLOAD + "/");
        listener.Start();
        tls = new TlsFront(Host, PORT_API, apiPort);
        tls.Start();
        Thread thread = new Thread(Serve);
        thread.IsBackground = true;
        thread.Start();
    }

    public void Dispose()
    {
        tls.Dispose();
        listener.Close();
    }

    private void Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                Handle(context);
            }
            catch (Exception e)
            {
                Console.WriteLine("GameServer: " + e);
                context.Response.StatusCode = 500;
            }
            context.Response.Close();
        }
    }

    private void Handle(HttpListenerContext context)
    {
        HttpListenerRequest req = context.Request;
        byte[] body;
        using (MemoryStream ms = new MemoryStream())
        {
            req.InputStream.CopyTo(ms);
            body = ms.ToArray();
        }
        string path = req.Url.AbsolutePath;
        Console.WriteLine("GameServer: " + req.HttpMethod + " " + req.Url.Port + path);
        lock (stateLock)
        {
            requestCount++;
        }
        if (req.Url.Port == apiPort && path.StartsWith("/d2/"))
        {
            string json = Utils.ConvertBytes2String(body, true);
            Console.WriteLine("GameServer: " + json);
            object answer;
            lock (stateLock)
            {
                answer = Answer(path.Substring(4), json);
            }
            if (answer == null)
            {
                context.Response.StatusCode = 404;
                return;
            }
            Write(context, Utils.ConvertString2Bytes(JSON.ToJSON(answer, jsonParam), true));
        }
        else if (req.Url.Port == PORT_REPLAY_UPLOAD && req.HttpMethod == "POST")
        {
            lock (stateLock)
            {
                context.Response.StatusCode = StoreReplay(req.QueryString["matchId"], req.QueryString["userId"],
                    req.QueryString["fileName"], FilePart(body, req.ContentType));
            }
        }
        else if (req.Url.Port == PORT_REPLAY_DOWNLOAD && path.StartsWith("/replay_fo/"))
        {
            byte[] file;
            lock (stateLock)
            {
                replays.TryGetValue(path.Substring("/replay_fo/".Length), out file);
            }
            if (file == null)
            {
                context.Response.StatusCode = 404;
                return;
            }
            Write(context, file);
        }
        else
        {
            context.Response.StatusCode = 404;
        }
    }

    private static void Write(HttpListenerContext context, byte[] bytes)
    {
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
    }

    private static T Read<T>(string json)
    {
        return JSON.ToObject<T>(json, jsonParam);
    }

    private object Answer(string action, string json)
    {
        switch (action)
        {
            case "smsSupport":
                return SmsSupport(Read<RequestSmsSupport>(json));
            case "user":
                return UpdateUser(Read<RequestUserUpdate>(json));
            case "update":
                return Update(Read<RequestUpdate>(json));
            case "record":
                return UpdateRecord(Read<EntityRecord>(json));
            case "userQuery":
                return QueryUsers(Read<RequestUserQuery>(json));
            case "recordQuery":
                return QueryRecords(Read<RequestRecordQuery>(json));
            case "match":
                return ListMatches(Read<RequestAwardRankQuery>(json));
            case "matchNewUser":
                return ListMatchesNewUser(Read<RequestAwardRankUpdate>(json));
            case "matchStart":
                return StartMatch(Read<RequestAIInfoQuery>(json));
            case "matchFinish":
                return FinishMatch(Read<RequestUploadAwardRankRecode>(json));
            case "matchRank":
                return QueryMatchRank(Read<RequestMatchRank>(json));
            case "getAward":
                return GetAward(Read<RequestGetAwardQuery>(json));
        }
        return null;
    }

    private ResponseSmsSupport SmsSupport(RequestSmsSupport request)
    {
        ResponseSmsSupport response = new ResponseSmsSupport();
        response.status = 0;
        response.support = settings.smsSupport;
        return response;
    }

    private bool IsBlack(EntityUserInfo user)
    {
        return settings.blackUsers.Contains(user.name);
    }

    private ResponseUserUpdate UpdateUser(RequestUserUpdate request)
    {
        EntityUserInfo user = null;
        if (request.id == null || !users.TryGetValue(request.id.Value, out user))
        {
            user = new EntityUserInfo();
            user.id = request.id ?? nextUserId;
            user.skill = 0;
            user.star = 0;
            user.exam = 0;
            nextUserId = Math.Max(nextUserId, user.id.Value + 1);
            users[user.id.Value] = user;
        }
        // what the rankings show
        user.name = request.name ?? user.name;
        user.icon = request.icon ?? user.icon;
        user.skill = request.skillPoint ?? user.skill;
        user.star = request.starCount ?? user.star;
        user.exam = request.examPassCount ?? user.exam;

        ResponseUserUpdate response = new ResponseUserUpdate();
        response.userId = user.id;
        response.status = IsBlack(user) ? (int)OnlineController.Error.RESULT_BLACK : 0;
        return response;
    }

    private ResponseUpdate Update(RequestUpdate request)
    {
        ResponseUpdate response = new ResponseUpdate();
        response.status = 0;
        int? userId = null;
        if (request.user != null)
        {
            response.user = UpdateUser(request.user);
            userId = response.user.userId;
        }
        if (request.records != null)
        {
            response.records = new ResponseRecordUpdate[request.records.Length];
            for (int i = 0; i < request.records.Length; i++)
            {
                if (request.records[i].uid == null)
                {
                    request.records[i].uid = userId;
                }
                response.records[i] = UpdateRecord(request.records[i]);
            }
        }
        return response;
    }

    // a record per user, level and car keeps the best time
    private ResponseRecordUpdate UpdateRecord(EntityRecord record)
    {
        ResponseRecordUpdate response = new ResponseRecordUpdate();
        EntityUserInfo user = null;
        if (record.uid == null || !users.TryGetValue(record.uid.Value, out user))
        {
            response.status = (int)OnlineController.Error.RESULT_INVALID_USERID;
            return response;
        }
        if (IsBlack(user))
        {
            response.status = (int)OnlineController.Error.RESULT_BLACK;
            return response;
        }
        EntityRecord kept = null;
        foreach (EntityRecord r in records)
        {
            if (r.uid == record.uid && r.levelId == record.levelId && r.cid == record.cid)
            {
                kept = r;
            }
        }
        if (kept == null)
        {
            kept = new EntityRecord();
            kept.id = nextRaceId++;
            kept.uid = record.uid;
            kept.levelId = record.levelId;
            kept.cid = record.cid;
            records.Add(kept);
        }
        if (kept.t == null || (record.t != null && record.t < kept.t))
        {
            kept.t = record.t;
            kept.n2o = record.n2o;
            kept.crash = record.crash;
        }
        response.status = 0;
        response.raceId = kept.id;
        return response;
    }

    private List<EntityUserInfo> RankedUsers()
    {
        List<EntityUserInfo> list = new List<EntityUserInfo>();
        foreach (EntityUserInfo user in users.Values)
        {
            if (!IsBlack(user))
            {
                list.Add(user);
            }
        }
        list.Sort(delegate(EntityUserInfo a, EntityUserInfo b)
        {
            int c = b.skill.Value.CompareTo(a.skill.Value);
            return c != 0 ? c : a.id.Value.CompareTo(b.id.Value);
        });
        return list;
    }

    private ResponseUserQuery QueryUsers(RequestUserQuery request)
    {
        List<EntityUserInfo> ranked = RankedUsers();
        ResponseUserQuery response = new ResponseUserQuery();
        response.userList = Page(ranked, request, response);
        for (int i = 0; i < ranked.Count; i++)
        {
            if (ranked[i].id == request.userId)
            {
                response.myPosition = i;
            }
        }
        return response;
    }

    private ResponseRecordQuery QueryRecords(RequestRecordQuery request)
    {
        List<EntityRecord> all = new List<EntityRecord>();
        foreach (EntityRecord r in records)
        {
            EntityUserInfo user = users[r.uid.Value];
            if (r.levelId == request.levelId && (request.carId == null || r.cid == request.carId) && !IsBlack(user))
            {
                r.name = user.name;
                r.icon = user.icon;
                r.skill = user.skill;
                all.Add(r);
            }
        }
        all.Sort(delegate(EntityRecord a, EntityRecord b)
        {
            int c = a.t.Value.CompareTo(b.t.Value);
            return c != 0 ? c : a.id.Value.CompareTo(b.id.Value);
        });
        // the best time of each player on the level
        List<EntityRecord> ranked = new List<EntityRecord>();
        HashSet<int> players = new HashSet<int>();
        foreach (EntityRecord r in all)
        {
            if (players.Add(r.uid.Value))
            {
                ranked.Add(r);
            }
        }
        ResponseRecordQuery response = new ResponseRecordQuery();
        response.recordList = Page(ranked, request, response);
        for (int i = 0; i < ranked.Count; i++)
        {
            if (ranked[i].uid == request.userId)
            {
                response.myPosition = i;
            }
        }
        return response;
    }

    // the page asked for by pageOffset/pageSize
    private static List<T> Page<T>(List<T> all, RequestQueryBase request, ResponseQueryBase response)
    {
        int offset = request.pageOffset.Value;
        int size = request.pageSize.Value;
        List<T> page = new List<T>();
        for (int i = offset; i < all.Count && i < offset + size; i++)
        {
            page.Add(all[i]);
        }
        response.status = 0;
        response.totalCount = all.Count;
        response.pageOffset = offset;
        return page;
    }

    // the state the data file gives, else by its dates: 0 not begun, 1 open, 3 prizes given
    private static int StateOf(ServerMatch m)
    {
        if (m.match.state != null)
        {
            return m.match.state.Value;
        }
        long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        if (now < m.match.begin.GetValueOrDefault())
        {
            return 0;
        }
        return now < m.match.end.GetValueOrDefault() ? 1 : 3;
    }

    private ServerMatch FindMatch(int? matchId)
    {
        foreach (ServerMatch m in settings.matches)
        {
            if (m.match.matchId == matchId)
            {
                return m;
            }
        }
        return null;
    }

    // the prizes with the players holding them, then the asking player's own place (and prize, once given: state 3)
    private List<EntityAwardRankResult> AwardList(ServerMatch m, int? userId)
    {
        List<EntityAwardRankItem> rank = m.rankList;
        int place = rank.FindIndex(delegate(EntityAwardRankItem i) { return i.userId == userId; }) + 1;
        List<EntityAwardRankResult> list = new List<EntityAwardRankResult>();
        EntityAwardRankResult mine = new EntityAwardRankResult();
        mine.awardType = 0;
        foreach (EntityAwardRankResult prize in m.match.awardList)
        {
            EntityAwardRankResult row = CopyPrize(prize);
            row.isUser = false;
            if (prize.matchNo <= rank.Count)
            {
                row.userName = rank[prize.matchNo.Value - 1].userName;
                row.matchTime = rank[prize.matchNo.Value - 1].matchTime;
            }
            list.Add(row);
            if (prize.matchNo == place && StateOf(m) == 3)
            {
                mine = CopyPrize(prize);
            }
        }
        mine.isUser = true;
        mine.matchNo = place;
        if (place > 0)
        {
            mine.userName = rank[place - 1].userName;
            mine.matchTime = rank[place - 1].matchTime;
        }
        list.Add(mine);
        return list;
    }

    private static EntityAwardRankResult CopyPrize(EntityAwardRankResult prize)
    {
        EntityAwardRankResult row = new EntityAwardRankResult();
        row.matchNo = prize.matchNo;
        row.award = prize.award;
        row.awardType = prize.awardType;
        row.awardGid = prize.awardGid;
        row.awardNum = prize.awardNum;
        return row;
    }

    private ResponseAwardRank ListMatches(RequestAwardRankQuery request)
    {
        ResponseAwardRank response = new ResponseAwardRank();
        response.status = 0;
        response.matchList = new List<EntityAwardRank>();
        foreach (ServerMatch m in settings.matches)
        {
            EntityAwardRank e = m.match;
            EntityAwardRank copy = new EntityAwardRank();
            copy.matchId = e.matchId;
            copy.name = e.name;
            copy.begin = e.begin;
            copy.end = e.end;
            copy.costType = e.costType;
            copy.costValue = e.costValue;
            copy.skillPoint = e.skillPoint;
            copy.trackId = e.trackId;
            copy.trackLap = e.trackLap;
            copy.trackDir = e.trackDir;
            copy.carLimitType = e.carLimitType;
            copy.carLimitValue = e.carLimitValue;
            copy.state = StateOf(m);
            copy.awardList = AwardList(m, request.userId);
            response.matchList.Add(copy);
        }
        return response;
    }

    private ResponseAwardRankUpdate ListMatchesNewUser(RequestAwardRankUpdate request)
    {
        ResponseAwardRankUpdate response = new ResponseAwardRankUpdate();
        response.status = 0;
        RequestAwardRankQuery query = request.matchQueryReq;
        if (request.userUpdateReq != null)
        {
            response.userUpdateRsp = UpdateUser(request.userUpdateReq);
            query.userId = response.userUpdateRsp.userId;
        }
        response.matchQueryRsp = ListMatches(query);
        return response;
    }

    // status of a player's request on a match: 0 when the player may race it
    private int MatchStatus(ServerMatch m, int? userId, out EntityUserInfo user)
    {
        user = null;
        if (m == null)
        {
            return (int)OnlineController.Error.RESULT_INVALID_MATCHID;
        }
        if (userId == null || !users.TryGetValue(userId.Value, out user))
        {
            return (int)OnlineController.Error.RESULT_INVALID_USERID;
        }
        if (IsBlack(user))
        {
            return (int)OnlineController.Error.RESULT_BLACK;
        }
        if (StateOf(m) != 1)
        {
            return (int)OnlineController.Error.RESULT_MATCH_FINISHED;
        }
        return 0;
    }

    private ResponseAIInfo StartMatch(RequestAIInfoQuery request)
    {
        ServerMatch m = FindMatch(request.matchId);
        EntityUserInfo user;
        ResponseAIInfo response = new ResponseAIInfo();
        response.status = MatchStatus(m, request.userId, out user);
        if (response.status == 0)
        {
            response.aiList = m.aiList;
        }
        return response;
    }

    private ResponseAwardRankRecode FinishMatch(RequestUploadAwardRankRecode request)
    {
        ServerMatch m = FindMatch(request.matchId);
        EntityUserInfo user;
        ResponseAwardRankRecode response = new ResponseAwardRankRecode();
        response.status = MatchStatus(m, request.userId, out user);
        if (response.status != 0)
        {
            return response;
        }
        List<EntityAwardRankItem> rank = m.rankList;
        EntityAwardRankItem item = rank.Find(delegate(EntityAwardRankItem i) { return i.userId == request.userId; });
        if (item == null || request.matchTime < item.matchTime)
        {
            if (item == null)
            {
                item = new EntityAwardRankItem();
                item.userId = request.userId;
                rank.Add(item);
            }
            item.userName = request.userName;
            item.userIcon = user.icon;
            item.skillPoint = user.skill;
            item.carId = request.carId;
            item.matchTime = request.matchTime;
            item.n2oCount = request.n2oCount;
            item.crashCount = request.crashCount;
            item.replayFile = null;
            item.replaySize = null;
            rank.Sort(delegate(EntityAwardRankItem a, EntityAwardRankItem b) { return a.matchTime.Value.CompareTo(b.matchTime.Value); });
            response.recordPath = m.match.matchId + "_" + request.userId + "_" + request.matchTime + ".z7";
        }
        response.awardList = AwardList(m, request.userId);
        return response;
    }

    private ResponseAwarkRankQuery QueryMatchRank(RequestMatchRank request)
    {
        ResponseAwarkRankQuery response = new ResponseAwarkRankQuery();
        ServerMatch m = FindMatch(request.matchId);
        if (m == null)
        {
            response.status = (int)OnlineController.Error.RESULT_INVALID_MATCHID;
            return response;
        }
        List<EntityAwardRankItem> rank = m.rankList;
        response.rankList = Page(rank, request, response);
        for (int i = 0; i < rank.Count; i++)
        {
            if (rank[i].userId == request.userId)
            {
                response.myPosition = i;
            }
        }
        return response;
    }

    private ResponseQueryBase GetAward(RequestGetAwardQuery request)
    {
        ResponseQueryBase response = new ResponseQueryBase();
        ServerMatch m = FindMatch(request.matchId);
        if (m == null)
        {
            response.status = (int)OnlineController.Error.RESULT_INVALID_MATCHID;
            return response;
        }
        List<EntityAwardRankResult> list = AwardList(m, request.userId);
        EntityAwardRankResult mine = list[list.Count - 1];
        string key = request.matchId + "/" + request.userId;
        if (mine.awardType == 0)
        {
            response.status = (int)OnlineController.Error.RESULT_NO_MATCH;
        }
        else if (!claims.Add(key))
        {
            response.status = (int)OnlineController.Error.RESULT_ALREADY_AWARD;
        }
        else
        {
            response.status = 0;
        }
        return response;
    }

    // keeps an uploaded replay file for the player's ranking row
    private int StoreReplay(string matchId, string userId, string fileName, byte[] file)
    {
        foreach (EntityAwardRankItem item in FindMatch(int.Parse(matchId)).rankList)
        {
            if (item.userId == int.Parse(userId))
            {
                replays[matchId + "/" + fileName] = file;
                item.replayFile = fileName;
                item.replaySize = file.Length;
                return 200;
            }
        }
        return 404;
    }

    // the contents of the first file part of a multipart/form-data body
    private static byte[] FilePart(byte[] body, string contentType)
    {
        string boundary = contentType.Substring(contentType.IndexOf("boundary=") + 9).Trim('"');
        int start = IndexOf(body, System.Text.Encoding.ASCII.GetBytes("\r\n\r\n"), 0) + 4;
        int stop = IndexOf(body, System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary), start);
        byte[] file = new byte[stop - start];
        Array.Copy(body, start, file, 0, file.Length);
        return file;
    }

    private static int IndexOf(byte[] data, byte[] pattern, int from)
    {
        for (int i = from; i <= data.Length - pattern.Length; i++)
        {
            int j = 0;
            while (j < pattern.Length && data[i + j] == pattern[j])
            {
                j++;
            }
            if (j == pattern.Length)
            {
                return i;
            }
        }
        return -1;
    }
}
