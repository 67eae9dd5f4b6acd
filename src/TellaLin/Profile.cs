using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using com.velvotec.api;
using com.velvotec.api.options;

namespace TellaLin
{
    /// <summary>
    /// The options of one of the five profiles, stored as profile{id}.json in IniFile.getProfilePath().
    /// A profile whose file is missing holds the Option defaults.
    /// </summary>
    public class Profile : OptionsApi
    {
        internal static readonly Regex pair = new Regex("\"((?:[^\"\\\\]|\\\\.)*)\"\\s*:\\s*\"((?:[^\"\\\\]|\\\\.)*)\"");

        public int Id { get; }

        public Profile(int id)
        {
            Id = id;
            load();
        }

        public string getFileName()
        {
            return Path.Combine(IniFile.getProfilePath(), $"profile{Id}.json");
        }

        public void load()
        {
            foreach (Option o in Option.values())
            {
                set(o, o.getDefault());
            }
            if (!File.Exists(getFileName())) return;
            foreach (Match m in pair.Matches(File.ReadAllText(getFileName())))
            {
                Option o = Option.getFromString(Regex.Unescape(m.Groups[1].Value));
                if (o != null) set(o, Regex.Unescape(m.Groups[2].Value));
            }
        }

        public string toJson()
        {
            StringBuilder sb = new StringBuilder("{");
            foreach (Option o in Option.values())
            {
                sb.Append(sb.Length > 1 ? "," : "").Append("\n    \"").Append(o).Append("\": \"")
                  .Append(get(o).Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n")).Append('"');
            }
            return sb.Append("\n}").ToString();
        }

        public void save()
        {
            File.WriteAllText(getFileName(), toJson());
        }

        public void copyTo(Profile target)
        {
            foreach (Option o in Option.values())
            {
                target.set(o, get(o));
            }
            target.save();
        }
    }
}
