// Stand-in for the Parse client SDK's ParseQuery: reads the local store (see ParseStore) in place of the Parse server.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace Parse
{
    /// <summary>An immutable query on one class: each call returns a new query. Results come in the background.</summary>
    public class ParseQuery<T> where T : ParseObject
    {
        readonly string className;
        readonly List<Func<JsonObject, bool>> wheres = new List<Func<JsonObject, bool>>();
        readonly List<string> descending = new List<string>();
        int limit = 100;

        internal ParseQuery(string className) { this.className = className; }

        ParseQuery<T> With(Action<ParseQuery<T>> change)
        {
            var q = new ParseQuery<T>(className) { limit = limit };
            q.wheres.AddRange(wheres);
            q.descending.AddRange(descending);
            change(q);
            return q;
        }

        public ParseQuery<T> WhereGreaterThan(string key, object value)
        {
            return With(q => q.wheres.Add(r => { object f = Field(r, key); return f != null && Rank(f) == Rank(value) && Compare(f, value) > 0; }));
        }
        public ParseQuery<T> OrderByDescending(string key) { return With(q => { q.descending.Clear(); q.descending.Add(key); }); }
        public ParseQuery<T> ThenByDescending(string key) { return With(q => q.descending.Add(key)); }
        public ParseQuery<T> Limit(int count) { return With(q => q.limit = count); }

        public Task<IEnumerable<T>> FindAsync() { return ParseStore.Start(Task.Run(() => (IEnumerable<T>)Run(null).Take(limit).ToList())); }
        public Task<int> CountAsync() { return ParseStore.Start(Task.Run(() => Run(null).Count())); }

        /// <summary>The object with that id; the task faults if there is none.</summary>
        public Task<T> GetAsync(string objectId)
        {
            // A missing object faults the task with InvalidOperationException in this stub,
            // whereas the Parse SDK faults it with a ParseException whose code is ObjectNotFound.
            return ParseStore.Start(Task.Run(() => Run(objectId).FirstOrDefault() ?? throw new InvalidOperationException("Object not found: " + className + " " + objectId)));
        }

        /// <summary>The matching objects of the class, sorted (stable, so ties keep the file's order).</summary>
        List<T> Run(string objectId)
        {
            lock (ParseStore.Gate)
            {
                var table = ParseStore.Load()[className] as JsonObject;
                if (table == null) return new List<T>();
                var rows = table.Where(p => (objectId == null || p.Key == objectId) && p.Value is JsonObject && wheres.All(w => w((JsonObject)p.Value)));
                if (descending.Count > 0)
                    rows = rows.OrderBy(p => p, Comparer<KeyValuePair<string, JsonNode>>.Create((a, b) =>
                    {
                        foreach (string key in descending)
                        {
                            int c = Compare(Field((JsonObject)b.Value, key), Field((JsonObject)a.Value, key));
                            if (c != 0) return c;
                        }
                        return 0;
                    }));
                return rows.Select(p => (T)ParseObject.FromRecord(className, p.Key, (JsonObject)p.Value)).ToList();
            }
        }

        static object Field(JsonObject record, string key) { return record.TryGetPropertyValue(key, out JsonNode n) ? ParseStore.FromNode(n) : null; }

        /// <summary>Missing/null sorts lowest, then booleans, numbers, strings (ISO dates compare as strings).</summary>
        static int Rank(object v) { return v == null ? 0 : v is bool ? 1 : ParseStore.IsNumber(v.GetType()) ? 2 : v is string ? 3 : 4; }
        static int Compare(object a, object b)
        {
            int ra = Rank(a), rb = Rank(b);
            if (ra != rb) return ra.CompareTo(rb);
            if (ra == 1) return ((bool)a).CompareTo((bool)b);
            if (ra == 2) return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
            if (ra == 3) return string.CompareOrdinal((string)a, (string)b);
            return 0;
        }
    }
}
