// Stand-in of the game's HTTP server: saves, accounts, ranks, statistics and activation codes, kept in memory, on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using LitJson;

namespace GameServer
{
    public class GameServerHost
    {
        public int Port;
        TcpListener listener;
        string key;
        // table name -> rows; a row maps each column to its text
        Dictionary<string, List<Dictionary<string, string>>> tables = new Dictionary<string, List<Dictionary<string, string>>>();
        int lastID;
        // activation code -> its number, each usable once
        Dictionary<string, int> cdKeys = new Dictionary<string, int>();

        // Port 0 takes a free port; the key is GAME_SERVER_KEY's at the start, and the activation codes
        // GAME_SERVER_CD_KEYS's ("code=number" pairs, comma-separated).
        public static GameServerHost Start(int port)
        {
            GameServerHost host = new GameServerHost();
            host.key = Environment.GetEnvironmentVariable("GAME_SERVER_KEY") ?? "";
            foreach (string pair in (Environment.GetEnvironmentVariable("GAME_SERVER_CD_KEYS") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split('=');
                host.cdKeys[parts[0].Trim()] = int.Parse(parts[1]);
            }
            host.listener = new TcpListener(IPAddress.Loopback, port);
            host.listener.Start();
            host.Port = ((IPEndPoint)host.listener.LocalEndpoint).Port;
            Thread accept = new Thread(host.Accept);
            accept.IsBackground = true;
            accept.Start();
            return host;
        }

        public void Stop()
        {
            listener.Stop();
        }

        void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(s => Serve(client));
            }
        }

        // One GET per connection: "GET /path?query HTTP/1.1", headers, empty line.
        void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string[] request = (reader.ReadLine() ?? "").Split(' ');
                    string line;
                    while (!string.IsNullOrEmpty(line = reader.ReadLine())) { }
                    string target = request.Length > 1 ? request[1] : "/";
                    Respond(stream, target);
                }
            }
            catch (IOException)
            {
                // the client went away
            }
        }

        void Respond(Stream stream, string target)
        {
            string code = "200 OK";
            string body;
            try
            {
                int mark = target.IndexOf('?');
                body = Answer(mark < 0 ? target : target.Substring(0, mark), Query(mark < 0 ? "" : target.Substring(mark + 1)));
            }
            catch (Exception e)
            {
                code = "400 Bad Request";
                body = e.Message;
            }
            if (body == null)
            {
                code = "404 Not Found";
                body = "";
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + code + "\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: "
                + bytes.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(bytes, 0, bytes.Length);
        }

        // The values are unescaped as the text the client signed ("+" stays "+").
        static Dictionary<string, string> Query(string query)
        {
            Dictionary<string, string> q = new Dictionary<string, string>();
            foreach (string pair in query.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                {
                    q[pair.Substring(0, eq)] = Uri.UnescapeDataString(pair.Substring(eq + 1));
                }
            }
            return q;
        }

        static string Get(Dictionary<string, string> q, string name)
        {
            string value;
            return q.TryGetValue(name, out value) ? value : "";
        }

        // The token is the MD5 of the named values in order, then the key.
        bool Signed(Dictionary<string, string> q, params string[] names)
        {
            StringBuilder text = new StringBuilder();
            foreach (string name in names)
            {
                text.Append(Get(q, name));
            }
            text.Append(key);
            using (MD5 md5 = MD5.Create())
            {
                string hex = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text.ToString()))).Replace("-", "").ToLowerInvariant();
                return hex == Get(q, "token").ToLowerInvariant();
            }
        }

        static string Reply(object status, object data)
        {
            Dictionary<string, object> reply = new Dictionary<string, object>();
            reply["status"] = status;
            reply["data"] = data;
            return JsonMapper.ToJson(reply);
        }

        string Answer(string path, Dictionary<string, string> q)
        {
            switch (path)
            {
                case "/set_save_date":
                    if (!Signed(q, "TableName", "Where", "Data", "time"))
                        return Reply(0, "token error");
                    lock (tables)
                        return SetSaveDate(Get(q, "TableName"), JsonMapper.ToObject(Get(q, "Where")), JsonMapper.ToObject(Get(q, "Data")));
                case "/get_save_date":
                    if (!Signed(q, "TableName", "Where", "time"))
                        return Reply(0, "token error");
                    lock (tables)
                        return Reply(1, Rows(Get(q, "TableName"), JsonMapper.ToObject(Get(q, "Where"))));
                case "/createrole":
                    if (!Signed(q, "AccountName", "time"))
                        return Reply(0, "token error");
                    lock (tables)
                        return CreateRole(Get(q, "AccountName"));
                case "/get_rank":
                    if (!Signed(q, "AccountID", "GameID", "time"))
                        return Reply(false, "token error");
                    lock (tables)
                        return Reply(true, Rank(Get(q, "GameID")));
                case "/statistic_user_info":
                    return Reply(1, null);
                case "/static_cd_key":
                    lock (tables)
                        return CdKey(Get(q, "code"));
            }
            return null;
        }

        string CdKey(string code)
        {
            int number;
            if (!cdKeys.TryGetValue(code, out number))
                return Reply(false, "unknown code");
            cdKeys.Remove(code);
            return Reply(true, number);
        }

        List<Dictionary<string, string>> Table(string name)
        {
            List<Dictionary<string, string>> rows;
            if (!tables.TryGetValue(name, out rows))
            {
                rows = new List<Dictionary<string, string>>();
                tables[name] = rows;
            }
            return rows;
        }

        static string Text(JsonData value)
        {
            return value == null ? null : value.ToString();
        }

        static bool Matches(Dictionary<string, string> row, JsonData where)
        {
            foreach (string column in where.Keys)
            {
                string value;
                if (!row.TryGetValue(column, out value) || value != Text(where[column]))
                    return false;
            }
            return true;
        }

        List<Dictionary<string, string>> Rows(string table, JsonData where)
        {
            return Table(table).FindAll(row => Matches(row, where));
        }

        // Data goes into every row that Where picks; when none does, into a new row that also takes
        // Where's columns (all but ID, which the server gives).
        string SetSaveDate(string table, JsonData where, JsonData data)
        {
            List<Dictionary<string, string>> rows = Rows(table, where);
            if (rows.Count == 0)
            {
                Dictionary<string, string> row = NewRow(table);
                foreach (string column in where.Keys)
                {
                    if (column != "ID")
                        row[column] = Text(where[column]);
                }
                rows.Add(row);
            }
            foreach (Dictionary<string, string> row in rows)
            {
                foreach (string column in data.Keys)
                    row[column] = Text(data[column]);
            }
            return Reply(1, null);
        }

        Dictionary<string, string> NewRow(string table)
        {
            Dictionary<string, string> row = new Dictionary<string, string>();
            row["ID"] = (++lastID).ToString();
            Table(table).Add(row);
            return row;
        }

        string CreateRole(string accountName)
        {
            if (Table("account").Exists(row => Get(row, "AccountName") == accountName))
                return Reply(-2, null);
            Dictionary<string, string> account = NewRow("account");
            account["AccountID"] = account["ID"];
            account["AccountName"] = accountName;
            account["NickName"] = "";
            Dictionary<string, string> data = new Dictionary<string, string>();
            data["accountID"] = account["AccountID"];
            return Reply(1, data);
        }

        // The accounts' challenge scores for the game id, highest first.
        List<Dictionary<string, string>> Rank(string gameID)
        {
            List<Dictionary<string, string>> scores = Table("challenge").FindAll(row => Get(row, "GameID") == gameID);
            scores.Sort((a, b) => Score(b).CompareTo(Score(a)));
            List<Dictionary<string, string>> rank = new List<Dictionary<string, string>>();
            foreach (Dictionary<string, string> score in scores)
            {
                string accountID = Get(score, "AccountID");
                Dictionary<string, string> account = Table("account").Find(row => Get(row, "AccountID") == accountID);
                Dictionary<string, string> line = new Dictionary<string, string>();
                line["Rank"] = (rank.Count + 1).ToString();
                line["AccountID"] = accountID;
                line["NickName"] = account == null ? "" : Get(account, "NickName") ?? "";
                line["Score"] = Score(score).ToString();
                rank.Add(line);
            }
            return rank;
        }

        static int Score(Dictionary<string, string> row)
        {
            int score;
            int.TryParse(Get(row, "Score"), out score);
            return score;
        }
    }
}
