// SQL Server stand-in: rewrites the T-SQL that the WFP client sends into SQLite's dialect, only as far as
// its SQL texts use T-SQL (GETDATE, DATEADD, DATEDIFF, ISNULL, CONVERT, TOP n, string '+', the old '*=' outer
// join, [names], N'...'), with small token passes rather than a full parser. Also turns the T-SQL CREATE TABLE
// statements of the schema file into SQLite ones.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public static class SqlRewriter
    {
        /// <summary>How datetimes are kept in SQLite, so that text comparison and ORDER BY work.</summary>
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        const string Now = "(strftime('%Y-%m-%d %H:%M:%f','now','localtime'))";
        const string DateOf = "strftime('%Y-%m-%d %H:%M:%f',";

        enum K { Space, Word, Str, Num, Op }

        class Tok
        {
            public K Kind;
            public string Text;
            public Tok(K kind, string text) { Kind = kind; Text = text; }
            public bool Is(string s) { return Kind != K.Str && Kind != K.Space && string.Equals(Text, s, StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>Splits a T-SQL batch into statements and rewrites each one for SQLite.
        /// isStringName tells whether a column name or @parameter holds text (then '+' next to it is a concatenation).</summary>
        public static List<string> Rewrite(string sql, Predicate<string> isStringName)
        {
            List<string> result = new List<string>();
            foreach (List<Tok> stmt in Split(Tokenize(sql)))
            {
                List<Tok> t = OuterJoin(stmt);
                Top(t);
                Plus(t, isStringName);
                result.Add(Emit(t, 0, t.Count).Trim());
            }
            return result;
        }

        /// <summary>The statements of a T-SQL schema script (CREATE TABLE ..., GO) as SQLite statements;
        /// tables already there are kept.</summary>
        public static List<string> RewriteSchema(string sql)
        {
            sql = Regex.Replace(sql, @"^\s*GO\s*$", ";", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            List<string> result = new List<string>();
            foreach (List<Tok> t in Split(Tokenize(sql)))
            {
                t.RemoveAll(x => x.Is("CLUSTERED") || x.Is("NONCLUSTERED"));
                int first = Next(t, -1);
                if (t[first].Is("SET") || t[first].Is("USE")) continue;
                if (t[first].Is("CREATE"))
                {
                    int k = Next(t, first);
                    if (k < t.Count && t[k].Is("TABLE")) { result.Add(CreateTable(t, k)); continue; }
                    int index = FindWord(t, first, t.Count, "INDEX");
                    if (index >= 0 && !t[Next(t, index)].Is("IF")) t.Insert(index + 1, new Tok(K.Word, " IF NOT EXISTS"));
                }
                result.Add(Emit(t, 0, t.Count).Trim());
            }
            return result;
        }

        static string CreateTable(List<Tok> t, int tableWord)
        {
            int open = t.FindIndex(tableWord, x => x.Is("("));
            if (open < 0) return Emit(t, 0, t.Count);
            int close = Close(t, open);
            int name = Next(t, tableWord);
            if (t[name].Is("IF")) name = Next(t, Next(t, Next(t, name)));
            List<string> defs = new List<string>();
            bool identity = false;
            foreach (int[] r in SplitAt(t, open + 1, close, ","))
            {
                List<Tok> d = t.GetRange(r[0], r[1] - r[0]);
                int f = Next(d, -1);
                if (f >= d.Count) continue;
                if (d[f].Is("CONSTRAINT") || d[f].Is("PRIMARY"))
                {
                    // SQLite's auto-increment column is the key itself
                    if (identity && FindWord(d, 0, d.Count, "PRIMARY") >= 0) continue;
                    defs.Add(Emit(d, 0, d.Count).Trim());
                    continue;
                }
                int type = Next(d, f), typeEnd = type + 1;
                if (type >= d.Count) { defs.Add(Emit(d, 0, d.Count).Trim()); continue; }
                int paren = Next(d, type);
                if (paren < d.Count && d[paren].Is("("))
                {
                    typeEnd = Close(d, paren) + 1;
                    if (Text(d, paren, typeEnd).Replace(" ", "").ToLowerInvariant() == "(max)")
                    {
                        d.RemoveRange(paren, typeEnd - paren);     // SQLite takes no (max)
                        typeEnd = paren;
                    }
                }
                string baseType = Unquote(d[type].Text).ToLowerInvariant();
                bool text = baseType.Contains("char") || baseType.Contains("text");
                // SQL Server's usual collation ignores case
                int collate = FindWord(d, 0, d.Count, "COLLATE");
                if (collate >= 0 && text) d[Next(d, collate)] = new Tok(K.Word, "NOCASE");
                else if (collate >= 0) d.RemoveRange(collate, Next(d, collate) + 1 - collate);
                else if (text) d.Insert(typeEnd, new Tok(K.Word, " COLLATE NOCASE"));
                int ident = FindWord(d, 0, d.Count, "IDENTITY");
                if (ident >= 0)
                {
                    identity = true;
                    // IDENTITY(seed, increment) loses its arguments here, so the key always starts
                    // at 1 and steps by 1, unlike SQL Server, which honours the seed and increment
                    // given.
                    int end = ident + 1, p = Next(d, ident);
                    if (p < d.Count && d[p].Is("(")) end = Close(d, p) + 1;
                    d.RemoveRange(ident, end - ident);
                    d.RemoveAll(x => x.Is("PRIMARY") || x.Is("KEY"));
                    d.RemoveRange(type, typeEnd - type);
                    d.Insert(type, new Tok(K.Word, "INTEGER PRIMARY KEY AUTOINCREMENT"));
                }
                defs.Add(Emit(d, 0, d.Count).Trim());
            }
            return "CREATE TABLE IF NOT EXISTS " + Emit(t, name, open).Trim() + " (" + string.Join(", ", defs.ToArray()) + ")";
        }

        // ---- tokens ----

        static List<Tok> Tokenize(string s)
        {
            List<Tok> list = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                int st = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < n && char.IsWhiteSpace(s[i])) i++;
                    list.Add(new Tok(K.Space, s.Substring(st, i - st)));
                }
                else if (c == '-' && i + 1 < n && s[i + 1] == '-')
                {
                    while (i < n && s[i] != '\n') i++;
                    list.Add(new Tok(K.Space, " "));
                }
                else if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int e = s.IndexOf("*/", i + 2);
                    i = e < 0 ? n : e + 2;
                    list.Add(new Tok(K.Space, " "));
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\''))
                {
                    if (c != '\'') st = ++i;                      // N'...' is just '...'
                    i++;
                    while (i < n)
                    {
                        if (s[i] != '\'') i++;
                        else if (i + 1 < n && s[i + 1] == '\'') i += 2;
                        else { i++; break; }
                    }
                    list.Add(new Tok(K.Str, s.Substring(st, i - st)));
                }
                else if (c == '[' || c == '"')
                {
                    int e = s.IndexOf(c == '[' ? ']' : '"', i + 1);
                    if (e < 0) e = n;
                    list.Add(new Tok(K.Word, "\"" + s.Substring(i + 1, e - i - 1).Replace("\"", "\"\"") + "\""));
                    i = Math.Min(e + 1, n);
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '.'
                        || ((s[i] == '+' || s[i] == '-') && (s[i - 1] == 'e' || s[i - 1] == 'E') && char.IsDigit(s[st])))) i++;
                    list.Add(new Tok(K.Num, s.Substring(st, i - st)));
                }
                else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#' || c > 127)
                {
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$'
                        || (s[i] > 127 && !char.IsWhiteSpace(s[i])))) i++;
                    list.Add(new Tok(K.Word, s.Substring(st, i - st)));
                }
                else
                {
                    string two = i + 1 < n ? s.Substring(i, 2) : "";
                    if (two == "*=" || two == "=*" || two == "<>" || two == "!=" || two == ">=" || two == "<=" || two == "||")
                    {
                        list.Add(new Tok(K.Op, two));
                        i += 2;
                    }
                    else
                    {
                        list.Add(new Tok(K.Op, c.ToString()));
                        i++;
                    }
                }
            }
            return list;
        }

        static List<List<Tok>> Split(List<Tok> all)
        {
            List<List<Tok>> result = new List<List<Tok>>();
            List<Tok> cur = new List<Tok>();
            int depth = 0;
            foreach (Tok t in all)
            {
                if (t.Is("(")) depth++;
                else if (t.Is(")")) depth--;
                else if (t.Is(";") && depth <= 0)
                {
                    result.Add(cur);
                    cur = new List<Tok>();
                    continue;
                }
                cur.Add(t);
            }
            result.Add(cur);
            result.RemoveAll(x => !x.Exists(tk => tk.Kind != K.Space));
            return result;
        }

        static int Next(List<Tok> t, int i)
        {
            i++;
            while (i < t.Count && t[i].Kind == K.Space) i++;
            return i;
        }

        static int Prev(List<Tok> t, int i)
        {
            i--;
            while (i >= 0 && t[i].Kind == K.Space) i--;
            return i;
        }

        static int Close(List<Tok> t, int open)
        {
            int d = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].Is("(")) d++;
                else if (t[i].Is(")") && --d == 0) return i;
            }
            return t.Count - 1;
        }

        static int Open(List<Tok> t, int close)
        {
            int d = 0;
            for (int i = close; i >= 0; i--)
            {
                if (t[i].Is(")")) d++;
                else if (t[i].Is("(") && --d == 0) return i;
            }
            return 0;
        }

        static string Text(List<Tok> t, int s, int e)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = s; i < e; i++) sb.Append(t[i].Text);
            return sb.ToString();
        }

        static string Unquote(string s)
        {
            return s.Length > 1 && s[0] == '"' ? s.Substring(1, s.Length - 2) : s;
        }

        /// <summary>First of the words at parenthesis depth 0 of [s,e), or -1.</summary>
        static int FindWord(List<Tok> t, int s, int e, params string[] words)
        {
            int d = 0;
            for (int i = s; i < e; i++)
            {
                if (t[i].Is("(")) d++;
                else if (t[i].Is(")")) d--;
                else if (d == 0 && t[i].Kind == K.Word)
                    foreach (string w in words) if (t[i].Is(w)) return i;
            }
            return -1;
        }

        /// <summary>The ranges of [s,e) between separators at depth 0 (the AND of BETWEEN x AND y is not one).</summary>
        static List<int[]> SplitAt(List<Tok> t, int s, int e, string sep)
        {
            List<int[]> result = new List<int[]>();
            int d = 0, st = s;
            bool between = false;
            for (int i = s; i < e; i++)
            {
                if (t[i].Is("(")) d++;
                else if (t[i].Is(")")) d--;
                else if (d == 0 && t[i].Is("BETWEEN")) between = true;
                else if (d == 0 && t[i].Is(sep))
                {
                    if (sep == "AND" && between) { between = false; continue; }
                    result.Add(new int[] { st, i });
                    st = i + 1;
                }
            }
            result.Add(new int[] { st, e });
            return result;
        }

        // ---- A.x*=B.y: comma-joined FROM with the join in WHERE becomes a LEFT JOIN ----

        static List<Tok> OuterJoin(List<Tok> t)
        {
            if (!t.Exists(x => x.Is("*=") || x.Is("=*"))) return t;
            int from = FindWord(t, 0, t.Count, "FROM");
            int where = from < 0 ? -1 : FindWord(t, from, t.Count, "WHERE");
            if (where < 0) return t;
            int end = FindWord(t, where, t.Count, "GROUP", "ORDER", "HAVING", "UNION");
            if (end < 0) end = t.Count;
            if (FindWord(t, where, end, "OR") >= 0) return t;
            Dictionary<string, string> outerOf = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, List<string>> on = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            List<int[]> plain = new List<int[]>();
            foreach (int[] c in SplitAt(t, where + 1, end, "AND"))
            {
                int op = t.FindIndex(c[0], c[1] - c[0], x => x.Is("*=") || x.Is("=*"));
                if (op < 0) { plain.Add(c); continue; }
                List<string> l = Qualifiers(t, c[0], op), r = Qualifiers(t, op + 1, c[1]);
                if (l.Count != 1 || r.Count != 1) return t;
                string outer = l[0], inner = r[0];
                if (t[op].Is("=*")) { outer = r[0]; inner = l[0]; }
                outerOf[inner] = outer;
                if (!on.ContainsKey(inner)) on[inner] = new List<string>();
                on[inner].Add(Text(t, c[0], op).Trim() + "=" + Text(t, op + 1, c[1]).Trim());
            }
            List<string> rest = new List<string>();
            foreach (int[] c in plain)
            {
                // a condition on the inner table alone is part of the join
                List<string> q = Qualifiers(t, c[0], c[1]);
                if (q.Count == 1 && outerOf.ContainsKey(q[0])) on[q[0]].Add(Text(t, c[0], c[1]).Trim());
                else rest.Add(Text(t, c[0], c[1]).Trim());
            }
            Dictionary<string, string> items = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            List<string> order = new List<string>();
            foreach (int[] r in SplitAt(t, from + 1, where, ","))
            {
                string alias = Unquote(t[Prev(t, r[1])].Text);
                items[alias] = Text(t, r[0], r[1]).Trim();
                order.Add(alias);
            }
            StringBuilder sb = new StringBuilder(Text(t, 0, from + 1));
            bool first = true;
            foreach (string alias in order)
            {
                if (outerOf.ContainsKey(alias)) continue;
                sb.Append(first ? " " : ", ").Append(items[alias]);
                first = false;
                AppendJoins(sb, alias, items, outerOf, on);
            }
            if (rest.Count > 0) sb.Append(" WHERE ").Append(string.Join(" AND ", rest.ToArray()));
            sb.Append(' ').Append(Text(t, end, t.Count));
            return Tokenize(sb.ToString());
        }

        static void AppendJoins(StringBuilder sb, string outer, Dictionary<string, string> items,
            Dictionary<string, string> outerOf, Dictionary<string, List<string>> on)
        {
            foreach (KeyValuePair<string, string> kv in outerOf)
            {
                if (!string.Equals(kv.Value, outer, StringComparison.OrdinalIgnoreCase) || !items.ContainsKey(kv.Key)) continue;
                sb.Append(" LEFT JOIN ").Append(items[kv.Key]).Append(" ON ").Append(string.Join(" AND ", on[kv.Key].ToArray()));
                AppendJoins(sb, kv.Key, items, outerOf, on);
            }
        }

        /// <summary>The table names or aliases that qualify column names (X in X.col) in [s,e).</summary>
        static List<string> Qualifiers(List<Tok> t, int s, int e)
        {
            List<string> q = new List<string>();
            for (int i = s; i < e; i++)
            {
                if (!t[i].Is(".")) continue;
                int p = Prev(t, i);
                if (p < s || t[p].Kind != K.Word) continue;
                string name = Unquote(t[p].Text);
                if (!q.Exists(x => string.Equals(x, name, StringComparison.OrdinalIgnoreCase))) q.Add(name);
            }
            return q;
        }

        // ---- SELECT TOP n ... → SELECT ... LIMIT n ----

        static void Top(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("TOP")) continue;
                int p = Prev(t, i);
                if (p < 0 || !(t[p].Is("SELECT") || t[p].Is("DISTINCT") || t[p].Is("ALL"))) continue;
                int j = Next(t, i), last;
                string n;
                if (j < t.Count && t[j].Is("(")) { last = Close(t, j); n = Text(t, j + 1, last).Trim(); }
                else { last = j; n = j < t.Count ? t[j].Text : "1"; }
                for (int k = i; k <= last && k < t.Count; k++) t[k] = new Tok(K.Space, " ");
                int d = 0, e = last + 1;
                for (; e < t.Count; e++)
                {
                    if (t[e].Is("(")) d++;
                    else if (t[e].Is(")")) { if (d == 0) break; d--; }
                }
                t.Insert(e, new Tok(K.Word, " LIMIT " + n + " "));
            }
        }

        // ---- '+' next to text is '||' ----

        static readonly string[] StringFunctions = { "LTRIM", "RTRIM", "UPPER", "LOWER", "SUBSTRING", "REPLACE", "LEFT", "RIGHT" };
        static readonly string[] TextTypes = { "char", "varchar", "nchar", "nvarchar", "text", "ntext" };

        static void Plus(List<Tok> t, Predicate<string> isStringName)
        {
            List<int> plus = new List<int>();
            List<bool> text = new List<bool>();
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("+")) continue;
                plus.Add(i);
                text.Add(IsText(t, Prev(t, i), false, isStringName) || IsText(t, Next(t, i), true, isStringName));
            }
            // a chain a + b + 'c' with one text operand concatenates throughout
            for (bool changed = true; changed; )
            {
                changed = false;
                for (int k = 0; k + 1 < plus.Count; k++)
                    if (text[k] != text[k + 1] && OneOperand(t, plus[k], plus[k + 1]))
                    {
                        text[k] = text[k + 1] = true;
                        changed = true;
                    }
            }
            for (int k = 0; k < plus.Count; k++)
                if (text[k]) t[plus[k]] = new Tok(K.Op, "||");
        }

        static bool OneOperand(List<Tok> t, int a, int b)
        {
            int d = 0, items = 0;
            for (int i = a + 1; i < b; i++)
            {
                if (t[i].Is("(")) d++;
                else if (t[i].Is(")")) { if (--d < 0) return false; }
                else if (d > 0 || t[i].Kind == K.Space || t[i].Is(".")) continue;
                else if (t[i].Kind == K.Op) return false;
                else if (!t[Prev(t, i) < 0 ? i : Prev(t, i)].Is(".")) items++;
            }
            return d == 0 && items <= 1;
        }

        static bool IsText(List<Tok> t, int i, bool right, Predicate<string> isStringName)
        {
            if (i < 0 || i >= t.Count) return false;
            Tok x = t[i];
            if (x.Kind == K.Str) return true;
            if (x.Kind == K.Word)
            {
                int o = Next(t, i);
                if (right && o < t.Count && t[o].Is("(")) return IsTextCall(t, i, Close(t, o), isStringName);
                return isStringName(Unquote(x.Text));
            }
            if (!right && x.Is(")"))
            {
                int f = Prev(t, Open(t, i));
                return f >= 0 && t[f].Kind == K.Word && IsTextCall(t, f, i, isStringName);
            }
            return false;
        }

        static bool IsTextCall(List<Tok> t, int f, int close, Predicate<string> isStringName)
        {
            string name = t[f].Text.ToUpperInvariant();
            if (Array.IndexOf(StringFunctions, name) >= 0) return true;
            if (name != "ISNULL" && name != "CONVERT" && name != "CAST") return false;
            for (int i = f + 1; i < close; i++)
                if (t[i].Kind == K.Str || (t[i].Kind == K.Word && (Array.IndexOf(TextTypes, t[i].Text.ToLowerInvariant()) >= 0 || isStringName(Unquote(t[i].Text)))))
                    return true;
            return false;
        }

        // ---- output, with the T-SQL functions replaced ----

        static string Emit(List<Tok> t, int s, int e)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = s; i < e; i++)
            {
                Tok x = t[i];
                if (x.Kind == K.Word)
                {
                    int o = Next(t, i);
                    if ((x.Is("dbo") || x.Is("\"dbo\"")) && o < e && t[o].Is(".")) { i = o; continue; }
                    if (o < e && t[o].Is("("))
                    {
                        int c = Close(t, o);
                        List<string> args = new List<string>();
                        foreach (int[] r in SplitAt(t, o + 1, c, ",")) args.Add(Emit(t, r[0], r[1]).Trim());
                        string f = Function(x.Text.ToUpperInvariant(), args);
                        if (f != null) { sb.Append(f); i = c; continue; }
                    }
                }
                sb.Append(x.Text);
            }
            return sb.ToString();
        }

        static string Function(string name, List<string> a)
        {
            switch (name)
            {
                case "GETDATE":
                    return a.Count == 1 && a[0].Length == 0 ? Now : null;
                case "ISNULL":
                    return "ifnull(" + string.Join(", ", a.ToArray()) + ")";
                case "DATEADD":
                    if (a.Count != 3) return null;
                    string n = "(" + a[1] + ")", mod;
                    switch (Unit(a[0]))
                    {
                        case "year": mod = n + "||' years'"; break;
                        // Adding months goes through SQLite's '+N months' modifier, which carries
                        // an overflowing day into the next month (31 January plus one month gives
                        // early March), unlike SQL Server's DATEADD, which clamps to the last day
                        // of the target month (28 or 29 February).
                        case "month": mod = n + "||' months'"; break;
                        case "week": mod = "(" + n + "*7)||' days'"; break;
                        case "day": mod = n + "||' days'"; break;
                        case "hour": mod = n + "||' hours'"; break;
                        case "minute": mod = n + "||' minutes'"; break;
                        case "second": mod = n + "||' seconds'"; break;
                        case "millisecond": mod = "(" + n + "/1000.0)||' seconds'"; break;
                        default: return null;
                    }
                    return DateOf + a[2] + "," + mod + ")";
                case "DATEDIFF":
                    if (a.Count != 3) return null;
                    string x = a[1], y = a[2];
                    switch (Unit(a[0]))
                    {
                        case "year": return "(" + Part("%Y", y) + "-" + Part("%Y", x) + ")";
                        case "month": return "((" + Part("%Y", y) + "*12+" + Part("%m", y) + ")-(" + Part("%Y", x) + "*12+" + Part("%m", x) + "))";
                        // Weeks are the whole-day difference divided by 7 and truncated, unlike
                        // SQL Server, whose DATEDIFF(week) counts the Sunday boundaries crossed.
                        // For example, Saturday to the next Sunday gives 0 here and 1 there.
                        case "week": return "CAST((julianday(date(" + y + "))-julianday(date(" + x + ")))/7 AS INTEGER)";
                        case "day": return "CAST(julianday(date(" + y + "))-julianday(date(" + x + ")) AS INTEGER)";
                        case "hour": return Diff("%Y-%m-%d %H:00:00", x, y, 24);
                        case "minute": return Diff("%Y-%m-%d %H:%M:00", x, y, 1440);
                        case "second": return Diff("%Y-%m-%d %H:%M:%S", x, y, 86400);
                        case "millisecond": return Diff("%Y-%m-%d %H:%M:%f", x, y, 86400000);
                    }
                    return null;
                case "CONVERT":
                    return a.Count < 2 ? null : ConvertTo(a[0], a[1], a.Count > 2 ? a[2] : null);
                case "CAST":
                    Match m = Regex.Match(a[0], @"^(.*)\s+AS\s+(.+)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                    return m.Success ? ConvertTo(m.Groups[2].Value, m.Groups[1].Value, null) : null;
            }
            return null;
        }

        static string Part(string format, string x)
        {
            return "CAST(strftime('" + format + "'," + x + ") AS INTEGER)";
        }

        static string Diff(string format, string x, string y, int perDay)
        {
            return "CAST(round((julianday(strftime('" + format + "'," + y + "))-julianday(strftime('" + format + "'," + x + ")))*" + perDay + ") AS INTEGER)";
        }

        static string Unit(string u)
        {
            switch (Unquote(u).Trim('\'').ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return "year";
                case "month": case "mm": case "m": return "month";
                case "week": case "wk": case "ww": return "week";
                case "day": case "dd": case "d": case "dayofyear": case "dy": case "y": case "weekday": case "dw": return "day";
                case "hour": case "hh": return "hour";
                case "minute": case "mi": case "n": return "minute";
                case "second": case "ss": case "s": return "second";
                case "millisecond": case "ms": return "millisecond";
            }
            return null;
        }

        /// <summary>CONVERT(type, x[, style]) / CAST(x AS type); null leaves the call as written.</summary>
        static string ConvertTo(string type, string x, string style)
        {
            Match m = Regex.Match(type.Trim(), @"^""?(\w+)""?\s*(?:\(\s*(\w+)[^)]*\))?$");
            if (!m.Success) return null;
            switch (m.Groups[1].Value.ToLowerInvariant())
            {
                case "int": case "integer": case "smallint": case "tinyint": case "bigint": case "bit":
                    return "CAST(" + x + " AS INTEGER)";
                // Precision and scale are dropped, so decimal(10,2) becomes a plain REAL with no
                // rounding, unlike SQL Server, which rounds to the declared scale.
                case "float": case "real": case "decimal": case "numeric": case "money":
                    return "CAST(" + x + " AS REAL)";
                case "datetime": case "smalldatetime": case "datetime2":
                    return DateOf + x + ")";
                case "date":
                    // The date keeps a zeroed time in the text so that it still compares against
                    // values in DateFormat. SQL Server's date type has no time part, so converting
                    // it back to text there gives only yyyy-mm-dd.
                    return "strftime('%Y-%m-%d 00:00:00.000'," + x + ")";
                case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext":
                    string s;
                    switch (style == null ? "" : style.Trim())
                    {
                        case "20": case "120": s = "substr(" + x + ",1,19)"; break;
                        // Style 126 keeps the space between date and time, unlike SQL Server,
                        // which writes a 'T' there.
                        case "21": case "121": case "126": s = "substr(" + x + ",1,23)"; break;
                        case "23": s = "substr(" + x + ",1,10)"; break;
                        case "102": s = "replace(substr(" + x + ",1,10),'-','.')"; break;
                        case "111": s = "replace(substr(" + x + ",1,10),'-','/')"; break;
                        case "112": s = "replace(substr(" + x + ",1,10),'-','')"; break;
                        case "108": s = "substr(" + x + ",12,8)"; break;
                        // With no style or an unlisted one, the stored text comes back as it is,
                        // in DateFormat. SQL Server's default datetime-to-text style gives a form
                        // such as 'Jan  1 2020 12:00AM'.
                        default: s = "CAST(" + x + " AS TEXT)"; break;
                    }
                    int len;
                    // When the type has no length, the text is not cut, unlike SQL Server, where
                    // CAST and CONVERT to varchar without a length default to 30 characters.
                    return int.TryParse(m.Groups[2].Value, out len) ? "substr(" + s + ",1," + len + ")" : s;
            }
            return null;
        }
    }
}
