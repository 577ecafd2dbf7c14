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

    private static JSONParameters jsonParam = new JSONParameters { UseExtensions = false, SerializeNullValues = false };

    private ServerSettings settings;
    private HttpListener listener;
    private Thread thread;
    private object stateLock = new object();

    private Dictionary<int, EntityUserInfo> users = new Dictionary<int, EntityUserInfo>();
    private List<EntityRecord> records = new List<EntityRecord>();
    private int nextUserId = 1;
    private int nextRaceId = 1;

    public GameServer(ServerSettings settings)
    {
        this.settings = settings;
    }

    public void Start()
    {
        listener = new HttpListener();
        listener.Prefixes.Add("http://" + Host + ":" + PORT_API + "/");
        listener.Prefixes.Add("http://" + Host + ":" + PORT_REPLAY_UPLOAD + "/");
        listener.Prefixes.Add("http://" + Host + ":" + PORT_REPLAY_DOWNLOAD + "/");
        listener.Start();
        thread = new Thread(Serve);
        thread.IsBackground = true;
        thread.Start();
    }

    public void Dispose()
    {
        if (listener != null)
        {
            listener.Close();
            listener = null;
        }
    }

    private void Serve()
    {
        HttpListener l = listener;
        while (l != null && l.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = l.GetContext();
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
        if (req.Url.Port == PORT_API && path.StartsWith("/d2/"))
        {
            string json = Utils.ConvertBytes2String(body, true);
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
        return user != null && user.name != null && settings.blackUsers.Contains(user.name);
    }

    private ResponseUserUpdate UpdateUser(RequestUserUpdate request)
    {
        EntityUserInfo user = null;
        if (request.id == null || !users.TryGetValue(request.id.Value, out user))
        {
            user = new EntityUserInfo();
            user.id = request.id ?? nextUserId;
            nextUserId = Math.Max(nextUserId, user.id.Value + 1);
            users[user.id.Value] = user;
        }
        user.name = request.name ?? user.name;
        user.icon = request.icon ?? user.icon;
        user.imei = request.imei ?? user.imei;
        user.imsi = request.imsi ?? user.imsi;
        user.phonenum = request.phonenum ?? user.phonenum;
        user.skill = request.skillPoint ?? user.skill;
        user.star = request.starCount ?? user.star;
        user.exam = request.examPassCount ?? user.exam;
        user.coin = request.coinCount ?? user.coin;
        user.n2o = request.n2oCount ?? user.n2o;
        user.wealth = request.wealth ?? user.wealth;
        user.smsPay = request.smsPay ?? user.smsPay;
        user.thirdPay = request.thirdPay ?? user.thirdPay;
        if (request.carIds != null)
        {
            user.car = request.carIds.Length;
        }
        if (request.paintIds != null)
        {
            user.paint = request.paintIds.Length;
        }

        ResponseUserUpdate response = new ResponseUserUpdate();
        response.userId = user.id;
        response.status = IsBlack(user) ? -1 : 0;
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
            int c = (b.skill ?? 0).CompareTo(a.skill ?? 0);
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
        List<EntityRecord> ranked = new List<EntityRecord>();
        foreach (EntityRecord r in records)
        {
            EntityUserInfo user;
            if (r.levelId == request.levelId && (request.carId == null || r.cid == request.carId)
                && users.TryGetValue(r.uid.Value, out user) && !IsBlack(user))
            {
                // best time of each player on the level
                EntityRecord same = null;
                foreach (EntityRecord o in ranked)
                {
                    if (o.uid == r.uid)
                    {
                        same = o;
                    }
                }
                if (same != null && same.t <= r.t)
                {
                    continue;
                }
                if (same != null)
                {
                    ranked.Remove(same);
                }
                EntityRecord row = new EntityRecord();
                row.id = r.id;
                row.uid = r.uid;
                row.name = user.name;
                row.icon = user.icon;
                row.skill = user.skill ?? 0;
                row.levelId = r.levelId;
                row.cid = r.cid;
                row.t = r.t;
                row.n2o = r.n2o;
                row.crash = r.crash;
                ranked.Add(row);
            }
        }
        ranked.Sort(delegate(EntityRecord a, EntityRecord b)
        {
            int c = a.t.Value.CompareTo(b.t.Value);
            return c != 0 ? c : a.id.Value.CompareTo(b.id.Value);
        });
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
        int offset = Math.Max(0, request.pageOffset ?? 0);
        int size = request.pageSize ?? 10;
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
}
