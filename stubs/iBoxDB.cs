// Small working replacement for iBoxDB.LocalServer (not served by any registry): tables of rows
// keyed by one field, kept as JSON in one file under the Root folder, written on every change and
// read back by the next new DB(). Each SelectKey returns a fresh copy of the row.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace iBoxDB.LocalServer
{
    public class DB : IDisposable
    {
        static string rootFolder = ".";
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

        readonly string file;
        readonly Dictionary<string, Dictionary<string, JsonNode>> tables;
        readonly Dictionary<string, string> keyFields = new Dictionary<string, string>();
        readonly Config config;

        public static void Root(string path) { rootFolder = path; }

        public DB()
        {
            file = Path.Combine(rootFolder, "iboxdb.json");
            tables = File.Exists(file)
                ? JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, JsonNode>>>(File.ReadAllText(file))
                : new Dictionary<string, Dictionary<string, JsonNode>>();
            config = new Config(this);
        }

        public Config GetConfig() { return config; }
        public AutoBox Open() { return new AutoBox(this); }
        /// <summary>
        /// Does nothing in this stub, whereas iBoxDB's Dispose closes the database; here Save has
        /// already written every change to the file.
        /// </summary>
        public void Dispose() { }

        void Save()
        {
            Directory.CreateDirectory(rootFolder);
            File.WriteAllText(file, JsonSerializer.Serialize(tables, options));
        }

        Dictionary<string, JsonNode> Rows(string table)
        {
            if (!tables.TryGetValue(table, out Dictionary<string, JsonNode> rows)) throw new ArgumentException("no table " + table);
            return rows;
        }

        static string Key(object key) { return Convert.ToString(key, CultureInfo.InvariantCulture); }

        string KeyOf(string table, object row)
        {
            return Key(row.GetType().GetField(keyFields[table]).GetValue(row));
        }

        public class Config
        {
            readonly DB db;

            internal Config(DB db) { this.db = db; }

            public void EnsureTable<T>(string tableName, string keyField)
            {
                db.keyFields[tableName] = keyField;
                if (!db.tables.ContainsKey(tableName)) db.tables[tableName] = new Dictionary<string, JsonNode>();
            }
        }

        public class AutoBox
        {
            readonly DB db;

            internal AutoBox(DB db) { this.db = db; }

            public bool Insert(string table, object row) { return Write(table, row, false); }
            public bool Update(string table, object row) { return Write(table, row, true); }

            /// <summary>Stores the row when its key is present exactly when it should be.</summary>
            bool Write(string table, object row, bool existing)
            {
                string key = db.KeyOf(table, row);
                Dictionary<string, JsonNode> rows = db.Rows(table);
                if (rows.ContainsKey(key) != existing) return false;
                rows[key] = JsonSerializer.SerializeToNode(row, row.GetType(), options);
                db.Save();
                return true;
            }

            public bool Delete(string table, object key)
            {
                if (!db.Rows(table).Remove(Key(key))) return false;
                db.Save();
                return true;
            }

            public T SelectKey<T>(string table, object key) where T : class
            {
                return db.Rows(table).TryGetValue(Key(key), out JsonNode row) ? row.Deserialize<T>(options) : null;
            }

            /// <summary>Counts the rows of the table named in "from Table".</summary>
            public long SelectCount(string sql)
            {
                // Only the word after from is read, so any where condition in the text is ignored,
                // whereas iBoxDB's SelectCount counts only the rows that match the query.
                string[] words = sql.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                int at = Array.FindIndex(words, w => w.Equals("from", StringComparison.OrdinalIgnoreCase));
                return db.Rows(words[at + 1]).Count;
            }
        }
    }
}
