using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using Xamarin.Forms;

using Microsoft.AppCenter.Crashes;

using AppStandard.Interfaces;
using AppStandard.Model;

namespace AppStandard.Services
{
    /// <summary>
    /// Flat key/value settings store in the documents folder. The values are held in memory and
    /// every change is appended to a journal file as one escaped line ("+key TAB value" or "-key").
    /// Opening replays the journal and rewrites it without the replaced lines. Every instance
    /// appends to the file on its own, so an instance opened later sees what earlier ones stored.
    /// </summary>
    public class RealmDatabaseService : IDatabase
    {
        #region Fields
        private const string JournalFileName = "AppStandard.db";
        private static readonly Encoding Utf8 = new UTF8Encoding(false);
        // One lock for all instances, as instances on the same folder write the same file.
        private static readonly object dbLock = new object();
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private readonly string journalPath;
        #endregion

        #region Constructors
        public RealmDatabaseService()
        {
            string folder = DependencyService.Get<ISystemHelper>().GetDocumentsDirectory();
            Directory.CreateDirectory(folder);
            journalPath = Path.Combine(folder, JournalFileName);

            lock (dbLock)
            {
                if (File.Exists(journalPath) == false)
                {
                    return;
                }

                string[] lines = File.ReadAllLines(journalPath, Utf8);
                foreach (string line in lines)
                {
                    int tab = line.IndexOf('\t');
                    if (line.StartsWith("+") && tab > 0)
                    {
                        values[Unescape(line.Substring(1, tab - 1))] = Unescape(line.Substring(tab + 1));
                    }
                    else if (line.StartsWith("-"))
                    {
                        values.Remove(Unescape(line.Substring(1)));
                    }
                }

                if (lines.Length > values.Count)
                {
                    string tempPath = journalPath + ".tmp";
                    File.WriteAllLines(tempPath, values.Select(entry => "+" + Escape(entry.Key) + "\t" + Escape(entry.Value)), Utf8);
                    File.Replace(tempPath, journalPath, null);
                }
            }
        }
        #endregion

        #region Interface
        /// <summary>
        /// Returns string.Empty, never null, for a missing key.
        /// </summary>
        public string ReadDBValue(string key)
        {
            lock (dbLock)
            {
                string value;
                return values.TryGetValue(key, out value) ? value : string.Empty;
            }
        }

        public List<string> ReadStartWithDBValue(string key)
        {
            lock (dbLock)
            {
                return KeysStartingWith(key).Select(k => values[k]).ToList();
            }
        }

        public bool SaveDBValue(string key, string value)
        {
            return UpdateDBValue(key, value);
        }

        /// <summary>
        /// Adds or replaces the value; null is stored as string.Empty. Returns false when the
        /// change could not be written.
        /// </summary>
        public bool UpdateDBValue(string key, string value)
        {
            value = value ?? string.Empty;
            lock (dbLock)
            {
                if (AppendToJournal("+" + Escape(key) + "\t" + Escape(value)) == false)
                {
                    return false;
                }

                values[key] = value;
                return true;
            }
        }

        /// <summary>
        /// Returns true when a value was removed.
        /// </summary>
        public bool DeleteDBValue(string key)
        {
            lock (dbLock)
            {
                if (values.ContainsKey(key) == false || AppendToJournal("-" + Escape(key)) == false)
                {
                    return false;
                }

                return values.Remove(key);
            }
        }

        /// <summary>
        /// Returns the entries stored as "&lt;locale&gt;#&lt;element&gt;", keyed by that whole key as the
        /// translation table expects it.
        /// </summary>
        public Dictionary<string, string> ReadTranslationValues(string locale)
        {
            lock (dbLock)
            {
                return KeysStartingWith(locale + "#").ToDictionary(k => k, k => values[k]);
            }
        }

        /// <summary>
        /// Parses each value stored under the prefix, "Name#Street#PostalCode#City#Country", into a
        /// contact; missing fields are empty.
        /// </summary>
        public List<Contact> GetLRUAddressList(string prefix)
        {
            List<string> addressValues = ReadStartWithDBValue(prefix);
            List<Contact> result = new List<Contact>();

            foreach (string addressValue in addressValues)
            {
                string[] parts = addressValue.Split('#');
                Func<int, string> field = i => i < parts.Length ? parts[i] : string.Empty;
                result.Add(new Contact { Name = field(0), FirstAddress = new Address { Street = field(1), PostalCode = field(2), City = field(3), Country = field(4) } });
            }

            return result;
        }
        #endregion

        #region Helpers
        private IEnumerable<string> KeysStartingWith(string prefix)
        {
            return values.Keys.Where(k => k.StartsWith(prefix, StringComparison.Ordinal)).OrderBy(k => k, StringComparer.Ordinal).ToList();
        }

        private bool AppendToJournal(string line)
        {
            try
            {
                File.AppendAllText(journalPath, line + "\n", Utf8);
                return true;
            }
            catch (Exception exc)
            {
                Crashes.TrackError(exc);
                return false;
            }
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private static string Unescape(string text)
        {
            StringBuilder result = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\\' && i + 1 < text.Length)
                {
                    c = text[++i];
                    c = c == 't' ? '\t' : c == 'r' ? '\r' : c == 'n' ? '\n' : c;
                }
                result.Append(c);
            }

            return result.ToString();
        }
        #endregion
    }
}
