// Stand-in for the Parse client SDK: ParseObject and ParseUser, on a local JSON file in place of the Parse server.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace Parse
{
    /// <summary>A row of a class on the server: fields set here are written by SaveAsync (only the changed ones).</summary>
    public class ParseObject
    {
        internal readonly string className;
        readonly Dictionary<string, object> fields = new Dictionary<string, object>();
        readonly HashSet<string> dirty = new HashSet<string>();

        public ParseObject(string className) { this.className = className; }
        public string ObjectId { get; private set; }

        public object this[string key]
        {
            get { return fields[key]; }
            set { fields[key] = value; dirty.Add(key); }
        }

        public bool ContainsKey(string key) { return fields.ContainsKey(key); }

        /// <summary>The field converted to T (numbers between numeric types, arrays to a list); a missing key throws KeyNotFoundException.</summary>
        public T Get<T>(string key)
        {
            object v = fields[key];
            if (v is T t) return t;
            if (v != null && ParseStore.IsNumber(v.GetType()) && ParseStore.IsNumber(typeof(T)))
                return (T)Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture);
            if (v is IEnumerable e && !(v is string) && typeof(T).IsAssignableFrom(typeof(List<object>)))
                return (T)(object)e.Cast<object>().ToList();
            return (T)v;
        }

        public static ParseQuery<ParseObject> GetQuery(string className) { return new ParseQuery<ParseObject>(className); }
        public static ParseObject CreateWithoutData(string className, string objectId) { return new ParseObject(className) { ObjectId = objectId }; }

        internal static ParseObject FromRecord(string className, string objectId, JsonObject record)
        {
            var o = CreateWithoutData(className, objectId);
            foreach (var p in record)
                if (p.Key != "createdAt" && p.Key != "updatedAt") o.fields[p.Key] = ParseStore.FromNode(p.Value);
            return o;
        }

        /// <summary>In the background: a new object gets a fresh id and is added; an existing one has its changed fields written.
        /// Faults if the object's id is not in the store.</summary>
        public Task SaveAsync()
        {
            var changes = dirty.ToDictionary(k => k, k => ParseStore.ToNode(fields[k]));
            dirty.Clear();
            return ParseStore.Start(Task.Run(() =>
            {
                lock (ParseStore.Gate)
                {
                    JsonObject root = ParseStore.Load();
                    if (!(root[className] is JsonObject table)) root[className] = table = new JsonObject();
                    string now = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture);
                    JsonObject record;
                    if (ObjectId == null)
                    {
                        string id;
                        do id = new string(Enumerable.Range(0, 10).Select(i => ParseStore.Chars[Random.Shared.Next(ParseStore.Chars.Length)]).ToArray());
                        while (table.ContainsKey(id));
                        table[id] = record = new JsonObject();
                        record["createdAt"] = now;
                        ObjectId = id;
                    }
                    else if ((record = table[ObjectId] as JsonObject) == null)
                        throw new InvalidOperationException("Object not found: " + className + " " + ObjectId);
                    else if (changes.Count == 0) return;
                    foreach (var c in changes) record[c.Key] = c.Value;
                    record["updatedAt"] = now;
                    ParseStore.Save(root);
                }
            }));
        }
    }

    /// <summary>The signed-in user: nobody signs in, so CurrentUser is null.</summary>
    public class ParseUser : ParseObject
    {
        ParseUser() : base("_User") { }
        public static ParseUser CurrentUser { get { return null; } }
    }

    /// <summary>The file named by PARSE_STORE (default parse.json in the data path): { class: { objectId: { field: value } } }.</summary>
    internal static class ParseStore
    {
        internal static readonly object Gate = new object();
        internal const string Chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PARSE_STORE");
                return Path.GetFullPath(string.IsNullOrEmpty(path) ? Path.Combine(UnityEngine.Application.persistentDataPath, "parse.json") : path);
            }
        }

        internal static JsonObject Load()
        {
            string file = FilePath;
            return File.Exists(file) ? (JsonObject)JsonNode.Parse(File.ReadAllText(file)) : new JsonObject();
        }

        internal static void Save(JsonObject root)
        {
            string file = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, root.ToJsonString(options));
        }

        /// <summary>A call to the server runs in the background and has answered by the next frame.</summary>
        internal static T Start<T>(T task) where T : Task { UnityEngine.Engine.Background(task); return task; }

        internal static bool IsNumber(Type t)
        {
            return t == typeof(int) || t == typeof(long) || t == typeof(float) || t == typeof(double) || t == typeof(short)
                || t == typeof(byte) || t == typeof(uint) || t == typeof(ulong) || t == typeof(decimal);
        }

        /// <summary>A file value as the SDK hands it out: int when integral (long if too big), else double; string; bool; List&lt;object&gt;; a pointer as a ParseObject.</summary>
        internal static object FromNode(JsonNode n)
        {
            if (n is JsonArray a) return a.Select(FromNode).ToList();
            if (n is JsonObject o)
                return (string)o["__type"] == "Pointer" ? ParseObject.CreateWithoutData((string)o["className"], (string)o["objectId"])
                    : o.ToDictionary(p => p.Key, p => FromNode(p.Value));
            if (n == null) return null;
            switch (n.GetValueKind())
            {
                case JsonValueKind.String: return n.GetValue<string>();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                case JsonValueKind.Number:
                    string text = n.ToJsonString();
                    double d = double.Parse(text, CultureInfo.InvariantCulture);
                    if (d == Math.Floor(d) && d >= int.MinValue && d <= int.MaxValue) return (int)d;
                    return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l) ? l : d;
            }
            return null;
        }

        internal static JsonNode ToNode(object v)
        {
            if (v == null) return null;
            if (v is string s) return JsonValue.Create(s);
            if (v is bool b) return JsonValue.Create(b);
            if (v is float f) return JsonValue.Create(f);
            if (v is double || v is decimal) return JsonValue.Create(Convert.ToDouble(v, CultureInfo.InvariantCulture));
            if (IsNumber(v.GetType())) return JsonValue.Create(Convert.ToInt64(v, CultureInfo.InvariantCulture));
            if (v is ParseObject p) return new JsonObject { ["__type"] = "Pointer", ["className"] = p.className, ["objectId"] = p.ObjectId };
            if (v is IEnumerable e) return new JsonArray(e.Cast<object>().Select(ToNode).ToArray());
            throw new ArgumentException("Parse cannot store a value of type " + v.GetType());
        }
    }
}
