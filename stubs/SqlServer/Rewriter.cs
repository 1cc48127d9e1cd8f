// Stand-in of Microsoft SQL Server for the project's tests and runs: rewrites the T-SQL forms the
// project sends (G4 §3.2/§3.3) into PostgreSQL. A statement that needs none passes through.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServer
{
    enum K { Str, Word, QIdent, Param, Num, Punct, Raw }

    sealed class Tok
    {
        public K Kind; public string Text;
        public Tok(K kind, string text) { Kind = kind; Text = text; }
        public string L { get { return Text.ToLowerInvariant(); } }
        public bool Is(string word) { return (Kind == K.Word || Kind == K.Punct) && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
        public bool IsName { get { return Kind == K.Word || Kind == K.QIdent; } }
        public override string ToString() { return Text; }
    }

    /// <summary>One PostgreSQL statement to run, or a USE, or nothing (a SET option T-SQL needs and PostgreSQL does not).</summary>
    sealed class Stmt
    {
        public string Sql, UseDb;
        public List<string> Names = new List<string>(); // spellings of created names, for the catalog
    }

    static class Rewriter
    {
        static readonly HashSet<string> Starters = new HashSet<string> { "select", "insert", "update", "delete", "create", "alter", "drop", "if", "use", "declare", "exec", "execute", "print", "grant", "revoke", "truncate", "begin", "commit", "rollback", "set" };
        static readonly HashSet<string> Continuers = new HashSet<string> { "(", ",", "on", "for", "as", "union", "all", "except", "intersect", "grant", "revoke", "of", "instead", "after", "before", "exists", "not", "and", "or", "then", "else", "when", "=", "in" };
        static readonly HashSet<string> IfContinuers = new HashSet<string> { "table", "view", "function", "schema", "index", "column", "constraint", "sequence", "database", "procedure", "trigger", "type", "exists", "extension", "not" };
        /// <summary>
        /// Hints in this set are removed by Generic, so the stub takes no locks for them. In SQL
        /// Server, hints such as UPDLOCK, HOLDLOCK or SERIALIZABLE change how rows are locked.
        /// </summary>
        static readonly HashSet<string> Hints = new HashSet<string> { "serializable", "nolock", "updlock", "holdlock", "rowlock", "readpast", "tablock", "tablockx", "xlock", "readcommitted", "repeatableread", "readuncommitted", "paglock", "nowait" };
        static readonly HashSet<string> Keywords = new HashSet<string> { "select", "from", "where", "and", "or", "not", "null", "create", "table", "alter", "add", "column", "constraint", "primary", "foreign", "key", "references", "drop", "view", "as", "if", "exists", "database", "on", "default", "insert", "into", "values", "update", "set", "delete", "order", "by", "desc", "asc", "inner", "join", "left", "right", "outer", "cross", "full", "clustered", "nonclustered", "unique", "check", "with", "returns", "return", "begin", "end", "function", "procedure", "declare", "is", "in", "like", "between", "case", "when", "then", "else", "distinct", "group", "having", "union", "all", "index", "schema", "cascade", "objectproperty", "object_id", "sysobjects", "sysdatabases", "dbo", "master", "go" };
        /// <summary>
        /// tinyint becomes smallint, so values outside 0 to 255 are stored here, where SQL Server
        /// rejects them. nchar becomes varchar, so values are not padded with spaces to the
        /// declared length as they are in SQL Server.
        /// </summary>
        static readonly Dictionary<string, string> Types = new Dictionary<string, string> {
            { "nvarchar", "varchar" }, { "varchar", "varchar" }, { "nchar", "varchar" }, { "char", "char" }, { "ntext", "text" }, { "text", "text" },
            { "sysname", "varchar(128)" }, { "int", "integer" }, { "integer", "integer" }, { "smallint", "smallint" }, { "tinyint", "smallint" },
            { "bigint", "bigint" }, { "float", "double precision" }, { "real", "real" }, { "datetime", "timestamp" }, { "smalldatetime", "timestamp" },
            { "datetime2", "timestamp" }, { "date", "date" }, { "bit", "boolean" }, { "money", "numeric(19,4)" }, { "smallmoney", "numeric(10,4)" },
            { "decimal", "numeric" }, { "numeric", "numeric" }, { "uniqueidentifier", "uuid" }, { "varbinary", "bytea" }, { "binary", "bytea" },
            { "image", "bytea" }, { "xml", "xml" } };
        static readonly HashSet<string> StringTypes = new HashSet<string> { "nvarchar", "varchar", "nchar", "char", "ntext", "text", "sysname" };

        // ---------------------------------------------------------------- tokens

        public static List<Tok> Tokenize(string s)
        {
            var list = new List<Tok>();
            int i = 0, n = s.Length;
            bool lineStart = true;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { if (c == '\n') lineStart = true; i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; continue; }
                bool atLineStart = lineStart; lineStart = false;
                int start = i;
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; start = i; }
                if (c == '\'')
                {
                    i++;
                    while (i < n) { if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') i += 2; else break; } else i++; }
                    i = Math.Min(i + 1, n);
                    list.Add(new Tok(K.Str, s.Substring(start, i - start)));
                }
                else if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"'; var sb = new StringBuilder(); i++;
                    while (i < n) { if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; } else break; } else sb.Append(s[i++]); }
                    i++;
                    list.Add(new Tok(K.QIdent, sb.ToString()));
                }
                else if (c == '@')
                {
                    i++; while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
                    list.Add(new Tok(K.Param, s.Substring(start, i - start)));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '.' || ((s[i] == '+' || s[i] == '-') && (s[i - 1] == 'e' || s[i - 1] == 'E')))) i++;
                    list.Add(new Tok(K.Num, s.Substring(start, i - start)));
                }
                else if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$')) i++;
                    string w = s.Substring(start, i - start);
                    int j = i; while (j < n && (s[j] == ' ' || s[j] == '\t' || s[j] == '\r')) j++;
                    // A line holding only GO, or GO followed by a count, ends a statement here and
                    // the count is dropped. SQL Server itself does not accept GO. Only client
                    // tools such as sqlcmd understand it, and there a count repeats the batch.
                    if (atLineStart && w.Equals("go", StringComparison.OrdinalIgnoreCase) && (j >= n || s[j] == '\n' || char.IsDigit(s[j])))
                    { list.Add(new Tok(K.Punct, ";")); while (i < n && s[i] != '\n') i++; }
                    else list.Add(new Tok(K.Word, w));
                }
                else
                {
                    string two = i + 1 < n ? s.Substring(i, 2) : "";
                    if (two == "<>" || two == "!=" || two == ">=" || two == "<=" || two == "::" || two == "||" || two == "!<" || two == "!>") i += 2; else i++;
                    list.Add(new Tok(K.Punct, s.Substring(start, i - start)));
                }
            }
            return list;
        }

        public static string Emit(IList<Tok> toks, Func<Tok, string> param = null)
        {
            var sb = new StringBuilder();
            Tok prev = null;
            foreach (var t in toks)
            {
                string text;
                switch (t.Kind)
                {
                    case K.Word: text = t.L; break;
                    case K.QIdent: text = "\"" + t.L.Replace("\"", "\"\"") + "\""; break;
                    case K.Param: text = param != null ? param(t) : t.Text; break;
                    default: text = t.Text; break;
                }
                bool noSpace = prev == null || prev.Text == "." || prev.Text == "(" || t.Text == "." || t.Text == "," || t.Text == ")"
                    || (t.Text == "(" && prev.Kind == K.Word && !Keywords.Contains(prev.L));
                if (!noSpace) sb.Append(' ');
                sb.Append(text);
                prev = t;
            }
            return sb.ToString();
        }

        // ---------------------------------------------------------------- batches

        /// <summary>Splits a T-SQL batch into statements (by ';', GO, or where a new statement starts) and rewrites each.</summary>
        public static List<Stmt> Translate(string batch)
        {
            var result = new List<Stmt>();
            foreach (var st in Split(Tokenize(batch)))
            {
                var s = TranslateStatement(st);
                if (s != null) result.Add(s);
            }
            return result;
        }

        static List<List<Tok>> Split(List<Tok> toks)
        {
            var all = new List<List<Tok>>();
            var cur = new List<Tok>();
            int depth = 0, block = 0; bool ifPending = false, routine = false;
            Action flush = () => { if (cur.Count > 0) all.Add(cur); cur = new List<Tok>(); depth = 0; block = 0; ifPending = false; routine = false; };
            foreach (var t in toks)
            {
                if (t.Kind == K.Punct && t.Text == ";" && depth == 0 && block == 0) { flush(); continue; }
                if (t.Kind == K.Word && depth == 0 && block == 0 && cur.Count > 0 && Starters.Contains(t.L))
                {
                    var prev = cur[cur.Count - 1];
                    bool cont = Continuers.Contains(prev.L) && prev.Kind != K.QIdent && prev.Kind != K.Str
                        || (t.Is("if") && prev.Kind == K.Word && IfContinuers.Contains(prev.L))
                        || (t.Is("select") && cur[0].Is("insert") && !cur.Any(x => x.Is("values") || x.Is("select")))
                        || ((t.Is("alter") || t.Is("drop")) && cur[0].Is("alter") && cur.Count > 1 && cur[1].Is("table"))
                        || (t.Is("set") && (cur[0].Is("update") || cur[0].Is("alter") || prev.Is("delete") || prev.Is("update")))
                        || ((t.Is("begin") || t.Is("declare") || t.Is("set") || t.Is("select") || t.Is("if")) && routine);
                    if (cur[0].Is("set") && (prev.Is("on") || prev.Is("off")) && !cur.Any(x => x.Text == "=")) cont = false;
                    if (!cont)
                    {
                        if (ifPending) ifPending = false; else flush();
                    }
                }
                if (cur.Count == 0) ifPending = t.Is("if");
                if (cur.Count == 1 && (cur[0].Is("create") || cur[0].Is("alter")) && (t.Is("function") || t.Is("procedure") || t.Is("trigger"))) routine = true;
                if (t.Text == "(") depth++; else if (t.Text == ")") depth--;
                cur.Add(t);
                if (routine && t.Kind == K.Word && (t.Is("begin") || t.Is("case"))) block++;
                else if (routine && t.Is("end")) { block--; if (block == 0) flush(); }
            }
            flush();
            return all;
        }

        static Stmt TranslateStatement(List<Tok> t)
        {
            if (t.Count == 0) return null;
            var st = new Stmt();
            if (t[0].Is("use") && t.Count >= 2) { st.UseDb = t[1].Text; return st; }
            if (t[0].Is("set") && t.Count >= 2)
            {
                if (t[1].Is("transaction"))
                    return new Stmt { Sql = "set session characteristics as " + Emit(t.Skip(1).ToList()) };
                return null; // SET NOCOUNT / ANSI_NULLS / QUOTED_IDENTIFIER ... : nothing to do in PostgreSQL
            }
            if (t.Any(x => x.Is("create") || x.Is("alter")))
                foreach (var x in t)
                    if (x.IsName && x.Text != x.L && !Keywords.Contains(x.L) && !Types.ContainsKey(x.L)) st.Names.Add(x.Text);
            t = Generic(t);
            st.Sql = Statement(t);
            return st;
        }

        // ---------------------------------------------------------------- token-level rewriting

        static List<Tok> Generic(List<Tok> t)
        {
            var r = new List<Tok>(t);
            // db..table and db.dbo.table -> db.table; dbo.x -> x
            for (int i = 0; i < r.Count; i++)
            {
                if (r[i].Text == "." && i + 1 < r.Count && r[i + 1].Text == "." && i > 0 && r[i - 1].IsName) r.RemoveAt(i + 1);
                if (r[i].IsName && r[i].L == "dbo" && i + 1 < r.Count && r[i + 1].Text == ".") { r.RemoveRange(i, 2); i--; }
            }
            for (int i = 0; i < r.Count; i++)
            {
                // master.sysdatabases, INFORMATION_SCHEMA.* -> the sqlsrv catalog; master.x -> public.x
                if (r[i].IsName && i + 2 < r.Count && r[i + 1].Text == "." && r[i + 2].IsName && (i == 0 || r[i - 1].Text != "."))
                {
                    string a = r[i].L, b = r[i + 2].L;
                    if ((a == "master" && b == "sysdatabases") || (a == "sys" && b == "databases")) { r[i] = W("sqlsrv"); r[i + 2] = W("sysdatabases"); }
                    else if (a == "information_schema" && (b == "schemata" || b == "columns" || b == "tables" || b == "constraint_column_usage")) { r[i] = W("sqlsrv"); r[i + 2] = W("is_" + b); }
                    else if (a == "master") r[i] = W("public");
                    else if (a == "sys" && b == "objects") { r[i] = W("sqlsrv"); r[i + 2] = W("sysobjects"); }
                }
                // table hints: WITH ( SERIALIZABLE ), WITH (NOLOCK) ...
                if (r[i].Is("with") && i + 2 < r.Count && r[i + 1].Text == "(")
                {
                    int j = i + 2; bool hints = true;
                    while (j < r.Count && r[j].Text != ")") { if (!(r[j].Text == "," || (r[j].Kind == K.Word && Hints.Contains(r[j].L)))) hints = false; j++; }
                    if (hints && j < r.Count && j > i + 2) { r.RemoveRange(i, j - i + 1); i--; continue; }
                }
                if (r[i].Kind != K.Word) continue;
                string w = r[i].L;
                bool call = i + 1 < r.Count && r[i + 1].Text == "(";
                // CLUSTERED and NONCLUSTERED are dropped, so no clustered index fixes the order in
                // which a table's rows are stored, as it does in SQL Server.
                if (w == "clustered" || w == "nonclustered") { r.RemoveAt(i); i--; continue; }
                if (call && (w == "getdate" || w == "getutcdate" || w == "newid") && i + 2 < r.Count && r[i + 2].Text == ")")
                {
                    r.RemoveRange(i, 3);
                    r.Insert(i, new Tok(K.Raw, w == "getdate" ? "localtimestamp" : w == "newid" ? "gen_random_uuid()" : "(now() at time zone 'utc')"));
                    continue;
                }
                if (call && w == "isnull") r[i] = W("coalesce");
                // LEN becomes length, which counts trailing spaces. SQL Server's LEN leaves them
                // out, so LEN('ab  ') is 2 there and 4 here.
                if (call && w == "len") r[i] = W("length");
                // Only the type and the expression of CONVERT are kept. A third style argument is
                // dropped, whereas SQL Server uses it to choose the date or number format of the
                // result.
                if (call && w == "convert")
                {
                    int close = Close(r, i + 1), comma = TopComma(r, i + 2, close);
                    if (comma > 0)
                    {
                        var type = MapType(r.GetRange(i + 2, comma - i - 2));
                        int comma2 = TopComma(r, comma + 1, close);
                        var expr = r.GetRange(comma + 1, (comma2 > 0 ? comma2 : close) - comma - 1);
                        var repl = new List<Tok> { W("cast"), P("(") }; repl.AddRange(expr); repl.Add(W("as")); repl.AddRange(type); repl.Add(P(")"));
                        r.RemoveRange(i, close - i + 1); r.InsertRange(i, repl);
                    }
                    continue;
                }
                if (call && w == "cast")
                {
                    int close = Close(r, i + 1);
                    for (int j = i + 2, d = 0; j < close; j++)
                    {
                        if (r[j].Text == "(") d++; else if (r[j].Text == ")") d--;
                        else if (d == 0 && r[j].Is("as")) { var type = MapType(r.GetRange(j + 1, close - j - 1)); r.RemoveRange(j + 1, close - j - 1); r.InsertRange(j + 1, type); break; }
                    }
                }
                if (call && w == "count" && !(i >= 2 && r[i - 2].Kind == K.Raw && r[i - 2].Text == "cast"))
                {
                    // COUNT is int in T-SQL (bigint in PostgreSQL)
                    int close = Close(r, i + 1);
                    r.InsertRange(close + 1, new[] { W("as"), R("integer"), P(")") });
                    r.Insert(i, P("(")); r.Insert(i, R("cast"));
                    i += 2;
                }
            }
            // '+' next to a string literal concatenates in T-SQL
            for (int i = 1; i + 1 < r.Count; i++)
                if (r[i].Text == "+" && r[i].Kind == K.Punct && (r[i - 1].Kind == K.Str || r[i + 1].Kind == K.Str)) r[i] = P("||");
            return r;
        }

        static Tok W(string s) { return new Tok(K.Word, s); }
        static Tok P(string s) { return new Tok(K.Punct, s); }
        static Tok R(string s) { return new Tok(K.Raw, s); }

        static int Close(List<Tok> r, int open)
        {
            for (int j = open, d = 0; j < r.Count; j++)
            {
                if (r[j].Text == "(" && r[j].Kind == K.Punct) d++;
                else if (r[j].Text == ")" && r[j].Kind == K.Punct && --d == 0) return j;
            }
            throw new FormatException("unbalanced parentheses");
        }

        static int TopComma(List<Tok> r, int from, int to)
        {
            for (int j = from, d = 0; j < to; j++)
            {
                if (r[j].Text == "(") d++; else if (r[j].Text == ")") d--;
                else if (d == 0 && r[j].Text == ",") return j;
            }
            return -1;
        }

        /// <summary>A T-SQL type (with its "(n)", "(max)" or "(p,s)") as a PostgreSQL type.</summary>
        static List<Tok> MapType(List<Tok> type)
        {
            if (type.Count == 0 || type[0].Kind != K.Word && type[0].Kind != K.QIdent) return type;
            string mapped;
            if (!Types.TryGetValue(type[0].L, out mapped)) return type;
            var args = type.Skip(1).ToList();
            var res = new List<Tok> { R(mapped) };
            bool max = args.Any(a => a.Is("max"));
            if (max && (mapped == "varchar" || mapped == "char")) res[0] = R("text");
            else if (!max && args.Count > 0 && args[0].Text == "(" && (mapped == "varchar" || mapped == "char" || mapped == "numeric")) res.AddRange(args);
            return res;
        }

        /// <summary>Maps the type that starts at index i (a word followed maybe by a parenthesised list); returns the index after it.</summary>
        static int MapTypeAt(List<Tok> r, int i)
        {
            if (i >= r.Count || !r[i].IsName || !Types.ContainsKey(r[i].L)) return i;
            int end = i + 1;
            if (end < r.Count && r[end].Text == "(") end = Close(r, end) + 1;
            var mapped = MapType(r.GetRange(i, end - i));
            r.RemoveRange(i, end - i); r.InsertRange(i, mapped);
            return i + mapped.Count;
        }

        // ---------------------------------------------------------------- statement-level rewriting

        static string Statement(List<Tok> t)
        {
            string w0 = t[0].L, w1 = t.Count > 1 ? t[1].L : "";
            if (w0 == "if") return If(t);
            // Any transaction name after TRAN is dropped. A ROLLBACK TRAN naming a savepoint
            // therefore rolls back the whole transaction here, while SQL Server rolls back only to
            // that savepoint.
            if ((w0 == "begin" || w0 == "commit" || w0 == "rollback") && (w1 == "tran" || w1 == "transaction")) return w0;
            // Only the token after DATABASE is kept, so any options that follow the name are
            // ignored.
            if (w0 == "create" && w1 == "database") return "create schema " + Emit(t.Skip(2).Take(1).ToList());
            if (w0 == "drop" && w1 == "database") return "drop schema " + Emit(t.Skip(2).ToList()) + " cascade";
            if (w0 == "create" && (w1 == "function" || (w1 == "or" && t.Count > 3 && t[3].Is("function")))) return Function(t);
            if (w0 == "create" && w1 == "table")
            {
                int open = t.FindIndex(x => x.Text == "(");
                if (open > 0)
                {
                    int close = Close(t, open);
                    for (int j = open + 1; j < close; j++)
                    {
                        if (!t[j].IsName || t[j].Kind == K.Word && (t[j].Is("constraint") || t[j].Is("primary") || t[j].Is("foreign") || t[j].Is("unique") || t[j].Is("check") || t[j].Is("index"))) { j = NextElement(t, j, ref close); continue; }
                        int before = t.Count; MapTypeAt(t, j + 1); close += t.Count - before;
                        j = NextElement(t, j, ref close);
                    }
                }
                return Emit(t);
            }
            if (w0 == "alter" && w1 == "table") return AlterTable(t);
            // CASCADE also drops views and foreign keys that depend on the table. SQL Server
            // instead refuses to drop a table that a foreign key references.
            if (w0 == "drop" && w1 == "table") return Emit(t) + " cascade";
            if (w0 == "create" && w1 == "view")
            {
                // As SQL Server: a view's ORDER BY needs TOP; TOP 100 PERCENT keeps every row.
                int top = t.FindIndex(x => x.Is("top"));
                if (top < 0 && t.Any(x => x.Is("order"))) throw new FormatException("The ORDER BY clause is invalid in views unless TOP is also specified.");
                if (top > 0 && t[top + 2].Is("percent")) t.RemoveRange(top, 3);
            }
            if (w0 == "declare")
                for (int j = 1; j < t.Count; j++) if (t[j].Kind == K.Param) MapTypeAt(t, t[j + 1].Is("as") ? j + 2 : j + 1);
            return Emit(t);
        }

        static int NextElement(List<Tok> t, int j, ref int close)
        {
            int d = 0;
            for (; j < close; j++)
            {
                if (t[j].Text == "(") d++; else if (t[j].Text == ")") d--;
                else if (d == 0 && t[j].Text == ",") return j;
            }
            return j;
        }

        static string AlterTable(List<Tok> t)
        {
            // ALTER TABLE t ADD c <type> ...; ALTER TABLE t ALTER COLUMN c <type> [NULL | NOT NULL]
            int i = 3;
            if (i < t.Count && t[i].Is("add") && i + 2 < t.Count && !(t[i + 1].Is("constraint") || t[i + 1].Is("primary") || t[i + 1].Is("foreign") || t[i + 1].Is("unique") || t[i + 1].Is("check")))
            {
                int c = t[i + 1].Is("column") ? i + 2 : i + 1;
                MapTypeAt(t, c + 1);
                return Emit(t);
            }
            if (i + 3 < t.Count && t[i].Is("alter") && t[i + 1].Is("column") && t[i + 3].IsName && Types.ContainsKey(t[i + 3].L))
            {
                var col = t[i + 2];
                int end = MapTypeAt(t, i + 3);
                var type = Emit(t.GetRange(i + 3, end - i - 3));
                string colName = Emit(new[] { col });
                var sb = new StringBuilder(Emit(t.GetRange(0, i + 3)));
                sb.Append(" type ").Append(type).Append(" using cast(").Append(colName).Append(" as ").Append(type).Append(')');
                var rest = t.Skip(end).Where(x => !x.Is("collate")).ToList();
                // If neither NULL nor NOT NULL follows the type, the column keeps its current
                // nullability here. In SQL Server, an ALTER COLUMN without either makes the column
                // nullable.
                if (rest.Count >= 2 && rest[0].Is("not") && rest[1].Is("null")) sb.Append(", alter column ").Append(colName).Append(" set not null");
                else if (rest.Count >= 1 && rest[0].Is("null")) sb.Append(", alter column ").Append(colName).Append(" drop not null");
                return sb.ToString();
            }
            return Emit(t);
        }

        static readonly HashSet<string> BodyStarters = new HashSet<string> { "select", "insert", "update", "delete", "create", "drop", "alter", "exec", "execute", "print", "set", "declare", "begin", "return", "truncate" };

        /// <summary>IF &lt;condition&gt; &lt;statement&gt; (no ELSE).</summary>
        static string If(List<Tok> t)
        {
            int b = 1;
            for (int d = 0; b < t.Count; b++)
            {
                if (t[b].Text == "(") d++; else if (t[b].Text == ")") d--;
                else if (d == 0 && t[b].Kind == K.Word && BodyStarters.Contains(t[b].L) && b > 1) break;
            }
            if (b >= t.Count) throw new FormatException("IF without a statement");
            var cond = t.GetRange(1, b - 1);
            var body = t.GetRange(b, t.Count - b);
            string w1 = body.Count > 1 ? body[1].L : "";
            // Under IF, CREATE DATABASE or SCHEMA and any DROP become IF NOT EXISTS or IF EXISTS
            // forms, and the IF condition itself is never evaluated. SQL Server runs the statement
            // only when that condition holds.
            if (body[0].Is("create") && (w1 == "database" || w1 == "schema"))
                return "create schema if not exists " + Emit(body.GetRange(2, 1));
            if (body[0].Is("drop") && body.Count >= 3)
            {
                string kind = w1 == "database" ? "schema" : w1;
                return "drop " + kind + " if exists " + Emit(body.Skip(2).ToList()) + (kind == "table" || kind == "schema" ? " cascade" : "");
            }
            int values = body.FindIndex(x => x.Is("values"));
            if (body[0].Is("insert") && values > 0)
            {
                int open = values + 1, close = Close(body, open);
                return Emit(body.GetRange(0, values)) + " select " + Emit(body.GetRange(open + 1, close - open - 1)) + " where " + Emit(cond);
            }
            if (body[0].Is("update") || body[0].Is("delete"))
            {
                int where = body.FindIndex(x => x.Is("where"));
                if (where < 0) return Emit(body) + " where " + Emit(cond);
                return Emit(body.GetRange(0, where + 1)) + " (" + Emit(cond) + ") and (" + Emit(body.Skip(where + 1).ToList()) + ")";
            }
            if (t.Any(x => x.Kind == K.Param)) throw new FormatException("IF with parameters is only supported around INSERT ... VALUES, UPDATE or DELETE");
            return "do $sqlsrv$ begin if " + Emit(cond) + " then " + Statement(body) + "; end if; end $sqlsrv$";
        }

        /// <summary>
        /// The scalar T-SQL function form accepted (the project's fn_BeginWith):
        ///   CREATE FUNCTION [dbo.]name (@a nvarchar(4000), @b nvarchar(4000)) RETURNS bit AS
        ///   BEGIN IF @a LIKE @b + '%' RETURN 1 [ELSE] RETURN 0 END
        /// or a body of a single RETURN expression; it becomes a PostgreSQL SQL function.
        /// </summary>
        static string Function(List<Tok> t)
        {
            int f = t.FindIndex(x => x.Is("function"));
            int open = t.FindIndex(f, x => x.Text == "("), close = Close(t, open);
            string name = Emit(t.GetRange(f + 1, open - f - 1));
            var pars = new List<string>(); var stringPars = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var sig = new List<string>();
            for (int j = open + 1; j < close; j++)
            {
                if (t[j].Kind != K.Param) continue;
                int ty = t[j + 1].Is("as") ? j + 2 : j + 1;
                if (StringTypes.Contains(t[ty].L)) stringPars.Add(t[j].Text);
                pars.Add(t[j].Text);
                int end = MapTypeAt(t, ty);
                var mapped = Emit(t.GetRange(ty, end - ty));
                sig.Add(mapped.StartsWith("varchar") || mapped.StartsWith("char") ? "text" : mapped);
                close = Close(t, open);
            }
            int ret = t.FindIndex(close, x => x.Is("returns"));
            int retEnd = MapTypeAt(t, ret + 1);
            string retType = Emit(t.GetRange(ret + 1, retEnd - ret - 1));
            int bodyStart = t.FindIndex(retEnd, x => x.Is("begin"));
            var body = t.GetRange(bodyStart + 1, t.Count - bodyStart - 2).Where(x => x.Text != ";").ToList();
            for (int i = 1; i + 1 < body.Count; i++)
                if (body[i].Text == "+" && (stringPars.Contains(body[i - 1].Text) || stringPars.Contains(body[i + 1].Text))) body[i] = P("||");
            Func<Tok, string> param = p => { int k = pars.FindIndex(x => x.Equals(p.Text, StringComparison.OrdinalIgnoreCase)); return k >= 0 ? "$" + (k + 1) : p.Text; };
            string expr;
            var returns = Enumerable.Range(0, body.Count).Where(i => body[i].Is("return")).ToList();
            if (body.Count > 0 && body[0].Is("return"))
                expr = Emit(body.Skip(1).ToList(), param);
            else if (body.Count > 0 && body[0].Is("if") && returns.Count == 2)
            {
                int r1 = returns[0], r2 = returns[1];
                int r1End = r2; if (body[r2 - 1].Is("else")) r1End--;
                expr = "case when " + Emit(body.GetRange(1, r1 - 1), param) + " then " + Emit(body.GetRange(r1 + 1, r1End - r1 - 1), param)
                     + " else " + Emit(body.Skip(r2 + 1).ToList(), param) + " end";
            }
            else throw new FormatException("unsupported CREATE FUNCTION body: only RETURN <expr> or IF <cond> RETURN <a> [ELSE] RETURN <b>");
            if (retType == "boolean") expr = "cast((" + expr + ") as integer) <> 0";
            // The function is created with create or replace, so an existing function of that name
            // and signature is overwritten. In SQL Server, CREATE FUNCTION fails when the name
            // already exists.
            return "create or replace function " + name + "(" + string.Join(", ", sig) + ") returns " + retType
                + " language sql stable as $sqlsrv$ select " + expr + " $sqlsrv$";
        }
    }
}
