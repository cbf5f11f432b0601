// Stand-in helper (not SQL Server code): turns the T-SQL that this project sends into SQLite's
// dialect. Shared by the SQL Server Compact stand-in and the SQL Server (TDS) stand-in.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace MustahsilWin.Stubs
{
    internal static class TSql
    {
        const RegexOptions IC = RegexOptions.IgnoreCase;

        static readonly string[,] Degisimler =
        {
            { @"\bSET\s+DATEFORMAT\s+\w+", "" },
            { @"\[dbo\]\.|\bdbo\.", "" },
            { @"\[(\w+)\]", "$1" },
            { @"\bGETDATE\s*\(\s*\)", "datetime('now','localtime')" },
            { @"\bINFORMATION_SCHEMA\.TABLES\b", "(SELECT name AS TABLE_NAME, 'BASE TABLE' AS TABLE_TYPE FROM sqlite_master WHERE type IN ('table','view'))" },
            { @"\bINFORMATION_SCHEMA\.COLUMNS\b", "(SELECT m.name AS TABLE_NAME, p.name AS COLUMN_NAME, p.type AS DATA_TYPE FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type='table')" },
            { @"\b(NON)?CLUSTERED\b", "" },
            { @"\)\s*WITH\s*\([^()]*\)", ")" },
            { @"\b(TEXTIMAGE_)?ON\s+PRIMARY\b", "" },
        };

        /// <summary>T-SQL in, SQLite out. String literals are left as they are.</summary>
        public static string Cevir(string sql)
        {
            // Literals are set aside first, so that no rule below touches their text.
            var literaller = new List<string>();
            string s = Regex.Replace(sql, @"(?<![\w])N?'(?:[^']|'')*'", m =>
            {
                literaller.Add(m.Value.StartsWith("N") ? m.Value.Substring(1) : m.Value);
                return "\u0001" + (literaller.Count - 1) + "\u0001";
            });
            // '+' beside a string is concatenation.
            s = Regex.Replace(s, @"(\u0001\d+\u0001)\s*\+", "$1 ||");
            s = Regex.Replace(s, @"\+\s*(\u0001\d+\u0001)", "|| $1");
            for (int i = 0; i < Degisimler.GetLength(0); i++)
                s = Regex.Replace(s, Degisimler[i, 0], Degisimler[i, 1], IC);

            // An IDENTITY column numbers itself as SQLite's rowid, so any other primary key of
            // the table stays unique instead.
            var kimlik = new Regex(@"\bINT\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+NOT\s+FOR\s+REPLICATION)?", IC);
            if (kimlik.IsMatch(s))
            {
                s = Regex.Replace(s, @"\bPRIMARY\s+KEY\b", "UNIQUE", IC);
                s = kimlik.Replace(s, "INTEGER PRIMARY KEY AUTOINCREMENT");
            }

            Match top = Regex.Match(s, @"^(\s*SELECT\s+)TOP\s+(\d+)\s+", IC);
            if (top.Success)
                s = top.Groups[1].Value + s.Substring(top.Length) + " LIMIT " + top.Groups[2].Value;
            s = SecimAdlari(s);

            return Regex.Replace(s, @"\u0001(\d+)\u0001", m => literaller[int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)]);
        }

        static readonly Regex From = new Regex(@"\G\sFROM\b", IC);

        /// <summary>SELECT name=expression, ... becomes SELECT expression AS name, ...</summary>
        static string SecimAdlari(string s)
        {
            Match select = Regex.Match(s, @"^\s*SELECT\s+", IC);
            if (!select.Success) return s;
            int derinlik = 0, bas = select.Length, i = bas;
            var ogeler = new List<string>();
            for (; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '(') derinlik++;
                else if (c == ')') derinlik--;
                else if (derinlik == 0 && c == ',') { ogeler.Add(s.Substring(bas, i - bas)); bas = i + 1; }
                else if (derinlik == 0 && From.IsMatch(s, i)) break;
            }
            ogeler.Add(s.Substring(bas, i - bas));
            var sonuc = new StringBuilder(s.Substring(0, select.Length));
            for (int k = 0; k < ogeler.Count; k++)
            {
                Match ad = Regex.Match(ogeler[k], @"^\s*(\w+)\s*=\s*(.+)$", RegexOptions.Singleline);
                sonuc.Append(k > 0 ? "," : "").Append(ad.Success ? ad.Groups[2].Value + " AS " + ad.Groups[1].Value : ogeler[k]);
            }
            return sonuc.Append(s.Substring(i)).ToString();
        }
    }
}
