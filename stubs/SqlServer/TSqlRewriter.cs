// Stand-in for SQL Server: rewrites the T-SQL constructs that the report code uses into MariaDB SQL.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Handles: [names], db..t / db.dbo.t / dbo.t, WITH (NOLOCK), TOP n (as LIMIT, union branches
    /// parenthesised), "alias = expr" in select lists, "col, *" (star qualified), DELETE without
    /// FROM, GETDATE, ISNULL, CHARINDEX, CONVERT(varchar(n), x[, 20|23|111]), + on strings,
    /// -- comments, statements run on without ';', the table function StringConvertToTable and
    /// TOP in an IN subquery. Anything else passes through unchanged.
    /// </summary>
    internal static class TSqlRewriter
    {
        private enum Kind { Space, Word, Name, String, Number, Symbol, Group }

        private class Node
        {
            public Kind Kind;
            public string Text;
            public List<string> Parts;
            public List<Node> Items;

            public bool Is(string word)
            {
                return Kind == Kind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
            }

            public bool IsSymbol(string symbol)
            {
                return Kind == Kind.Symbol && Text == symbol;
            }
        }

        private static readonly string[] Keywords = { "and", "or", "not", "in", "exists", "then", "else", "when", "case", "on", "where", "select", "as", "like", "between", "is", "values", "set" };

        private static readonly string[] ClauseWords = { "from", "where", "group", "order", "having", "union", "into", "join", "inner", "left", "right", "full", "cross", "on", "with", "as" };

        public static string Rewrite(string sql)
        {
            int position = 0;
            List<Node> nodes = Parse(sql, ref position);
            while (position < sql.Length)
            {
                // An unmatched ")" is kept as it is.
                nodes.Add(new Node { Kind = Kind.Symbol, Text = ")" });
                nodes.AddRange(Parse(sql, ref position));
            }
            SeparateStatements(nodes);
            Transform(nodes);
            StringBuilder text = new StringBuilder();
            Render(nodes, text);
            return text.ToString();
        }

        /// <summary>
        /// Parts of a procedure name without brackets and schema: "[dbo].[p]" gives p,
        /// "Lisdb..p" gives Lisdb and p, "[p.v3.1]" gives p.v3.1.
        /// </summary>
        public static List<string> NameParts(string name)
        {
            int position = 0;
            Node node = ReadName(name.Trim(), ref position);
            return node.Kind == Kind.Word ? new List<string> { node.Text } : node.Parts.Select(p => p.Trim('`')).ToList();
        }

        #region Tokens

        private static List<Node> Parse(string sql, ref int i)
        {
            List<Node> nodes = new List<Node>();
            while (i < sql.Length)
            {
                char c = sql[i];
                if (c == ')')
                {
                    i++;
                    return nodes;
                }
                if (c == '(')
                {
                    i++;
                    nodes.Add(new Node { Kind = Kind.Group, Items = Parse(sql, ref i) });
                }
                else if (char.IsWhiteSpace(c))
                {
                    int start = i;
                    while (i < sql.Length && char.IsWhiteSpace(sql[i])) i++;
                    nodes.Add(new Node { Kind = Kind.Space, Text = sql.Substring(start, i - start) });
                }
                else if (c == '-' && At(sql, i + 1) == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    nodes.Add(new Node { Kind = Kind.Space, Text = " " });
                }
                else if (c == '/' && At(sql, i + 1) == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? sql.Length : end + 2;
                    nodes.Add(new Node { Kind = Kind.Space, Text = " " });
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && At(sql, i + 1) == '\''))
                {
                    int start = i;
                    i = sql.IndexOf('\'', i) + 1;
                    while (i < sql.Length)
                    {
                        if (sql[i] == '\'' && At(sql, i + 1) == '\'') i += 2;
                        else if (sql[i] == '\'') break;
                        else i++;
                    }
                    i++;
                    // T-SQL has no backslash escapes; MariaDB reads a lone backslash as one.
                    nodes.Add(new Node { Kind = Kind.String, Text = sql.Substring(start, Math.Min(i, sql.Length) - start).Replace("\\", "\\\\") });
                }
                else if (char.IsDigit(c))
                {
                    int start = i;
                    while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    nodes.Add(new Node { Kind = Kind.Number, Text = sql.Substring(start, i - start) });
                }
                else if (IsNameStart(c) || c == '[' || c == '"')
                {
                    nodes.Add(ReadName(sql, ref i));
                }
                else
                {
                    int length = (c == '<' || c == '>' || c == '!') && (At(sql, i + 1) == '=' || At(sql, i + 1) == '>') ? 2 : 1;
                    nodes.Add(new Node { Kind = Kind.Symbol, Text = sql.Substring(i, length) });
                    i += length;
                }
            }
            return nodes;
        }

        /// <summary>
        /// Reads a word or a dotted name such as a.ybid, lisdb..t, [lis].[dbo].[t] or t.*.
        /// </summary>
        private static Node ReadName(string sql, ref int i)
        {
            List<string> parts = new List<string>();
            bool quoted = false;
            while (true)
            {
                char c = At(sql, i);
                if (c == '[' || c == '"')
                {
                    int end = sql.IndexOf(c == '[' ? ']' : '"', i + 1);
                    parts.Add("`" + sql.Substring(i + 1, end - i - 1) + "`");
                    i = end + 1;
                    quoted = true;
                }
                else if (c == '*' && parts.Count > 0)
                {
                    parts.Add("*");
                    i++;
                }
                else
                {
                    int start = i;
                    while (i < sql.Length && (IsNameStart(sql[i]) || char.IsDigit(sql[i]) || sql[i] == '$')) i++;
                    parts.Add(sql.Substring(start, i - start));
                }
                if (At(sql, i) != '.') break;
                i++;
            }
            if (parts.Count == 1 && !quoted)
                return new Node { Kind = Kind.Word, Text = parts[0] };
            // The schema part (dbo, or empty as in db..t) has no MariaDB counterpart.
            List<string> kept = parts.Where((p, n) => n == parts.Count - 1 || (p.Length > 0 && !p.Trim('`').Equals("dbo", StringComparison.OrdinalIgnoreCase))).ToList();
            return new Node { Kind = Kind.Name, Text = string.Join(".", kept), Parts = kept };
        }

        private static bool IsNameStart(char c)
        {
            return char.IsLetter(c) || c == '_' || c == '@' || c == '#';
        }

        private static char At(string text, int i)
        {
            return i < text.Length ? text[i] : '\0';
        }

        private static void Render(List<Node> nodes, StringBuilder text)
        {
            foreach (Node node in nodes)
            {
                if (node.Kind == Kind.Group)
                {
                    text.Append('(');
                    Render(node.Items, text);
                    text.Append(')');
                }
                else
                {
                    text.Append(node.Text);
                }
            }
        }

        #endregion

        private static void Transform(List<Node> nodes)
        {
            foreach (Node node in nodes)
            {
                if (node.Kind == Kind.Group) Transform(node.Items);
            }
            RemoveNolock(nodes);
            RewriteConcat(nodes);
            RewriteFunctions(nodes);
            RewriteStringConvertToTable(nodes);
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].Is("select")) RewriteSelect(nodes, i);
                else if (nodes[i].Is("delete") && !NextSolid(nodes, i).Is("from"))
                    nodes.Insert(i + 1, new Node { Kind = Kind.Word, Text = " FROM" });
            }
            WrapLimitedInSubqueries(nodes);
        }

        /// <summary>
        /// T-SQL runs statements written one after another; MariaDB needs a ';' before each
        /// INSERT, UPDATE or DELETE that follows another statement.
        /// </summary>
        private static void SeparateStatements(List<Node> nodes)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                int previous = PreviousSolidIndex(nodes, i);
                // Only INSERT, UPDATE and DELETE get a ';' put before them. Two SELECT statements
                // that run on, as in "select 1 select 2", which SQL Server runs as two, reach
                // MariaDB with nothing between them.
                if ((nodes[i].Is("insert") || nodes[i].Is("update") || nodes[i].Is("delete")) && previous >= 0 && !nodes[previous].IsSymbol(";"))
                    nodes.Insert(i++, new Node { Kind = Kind.Symbol, Text = ";" });
            }
        }

        /// <summary>
        /// The table function StringConvertToTable(list, separator, ...) gives a row (fcode) per part
        /// of the list: JSON_TABLE over the list turned into a JSON array.
        /// </summary>
        private static void RewriteStringConvertToTable(List<Node> nodes)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                int arguments = NextSolidIndex(nodes, i);
                string name = nodes[i].Kind == Kind.Name ? nodes[i].Parts.Last().Trim('`') : nodes[i].Text;
                if (arguments < 0 || nodes[arguments].Kind != Kind.Group || !"StringConvertToTable".Equals(name, StringComparison.OrdinalIgnoreCase)) continue;
                List<Node> items = nodes[arguments].Items;
                int[] commas = Enumerable.Range(0, items.Count).Where(n => items[n].IsSymbol(",")).ToArray();
                List<Node> json = new List<Node> { new Node { Kind = Kind.Word, Text = "CONCAT('[\"', REPLACE(" } };
                json.AddRange(items.GetRange(0, commas[1]));
                json.Add(new Node { Kind = Kind.Word, Text = ", '\",\"'), '\"]'), '$[*]' COLUMNS (fcode VARCHAR(200) PATH '$')" });
                nodes[i] = new Node { Kind = Kind.Word, Text = "JSON_TABLE" };
                nodes[arguments].Items = json;
            }
        }

        /// <summary>
        /// MariaDB takes no LIMIT in an IN (SELECT ...) subquery; it takes it one level down:
        /// IN (SELECT * FROM (SELECT ... LIMIT n) AS t).
        /// </summary>
        private static void WrapLimitedInSubqueries(List<Node> nodes)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                int previous = PreviousSolidIndex(nodes, i);
                if (nodes[i].Kind != Kind.Group || previous < 0 || !nodes[previous].Is("in") || !NextSolid(nodes[i].Items, -1).Is("select")
                    || !nodes[i].Items.Any(n => n.Kind == Kind.Word && n.Text.Trim().StartsWith("LIMIT "))) continue;
                nodes[i].Items = new List<Node> { new Node { Kind = Kind.Word, Text = "SELECT * FROM " }, new Node { Kind = Kind.Group, Items = nodes[i].Items }, new Node { Kind = Kind.Word, Text = " AS t" } };
            }
        }

        private static void RemoveNolock(List<Node> nodes)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                Node node = nodes[i];
                if (node.Kind != Kind.Group || node.Items.Count(n => n.Kind != Kind.Space) != 1 || !node.Items.Any(n => n.Is("nolock")))
                    continue;
                int start = i;
                int previous = PreviousSolidIndex(nodes, i);
                if (previous >= 0 && nodes[previous].Is("with")) start = previous;
                // The hint is dropped, so the table is read under the session's own isolation
                // level, not with the uncommitted reads that NOLOCK asks of SQL Server.
                nodes.RemoveRange(start, i - start + 1);
                nodes.Insert(start, new Node { Kind = Kind.Space, Text = " " });
                i = start;
            }
        }

        #region SELECT

        /// <summary>
        /// Handles the select whose keyword is at nodes[start]: TOP n, "alias = expr" items and a
        /// star that follows other items.
        /// </summary>
        private static void RewriteSelect(List<Node> nodes, int start)
        {
            int i = NextSolidIndex(nodes, start);
            if (i < 0) return;
            if (nodes[i].Is("distinct") || nodes[i].Is("all")) i = NextSolidIndex(nodes, i);
            string limit = null;
            // Only TOP right after SELECT, DISTINCT or ALL becomes LIMIT. TOP 10 PERCENT gives
            // LIMIT 10 with PERCENT left at the head of the select list, and TOP in UPDATE, DELETE
            // or INSERT passes through unchanged, though SQL Server takes all of these.
            if (i >= 0 && nodes[i].Is("top"))
            {
                int count = NextSolidIndex(nodes, i);
                StringBuilder value = new StringBuilder();
                Render(nodes[count].Kind == Kind.Group ? nodes[count].Items : new List<Node> { nodes[count] }, value);
                limit = value.ToString();
                nodes.RemoveRange(i, count - i + 1);
            }
            int listStart = i < 0 ? nodes.Count : i;
            int end = StatementEnd(nodes, start);
            int from = listStart;
            while (from < end && !nodes[from].Is("from")) from++;
            RewriteSelectList(nodes, listStart, from, end);
            end = StatementEnd(nodes, start);
            if (limit == null) return;

            nodes.Insert(end, new Node { Kind = Kind.Word, Text = " LIMIT " + limit + " " });
            int before = PreviousSolidIndex(nodes, start);
            if (before >= 0 && nodes[before].Is("all")) before = PreviousSolidIndex(nodes, before);
            bool inUnion = (before >= 0 && nodes[before].Is("union")) || (end + 1 < nodes.Count && NextSolid(nodes, end).Is("union"));
            if (inUnion)
            {
                // MariaDB takes LIMIT inside a union only on a parenthesised branch.
                Node branch = new Node { Kind = Kind.Group, Items = nodes.GetRange(start, end + 1 - start) };
                nodes.RemoveRange(start, end + 1 - start);
                nodes.Insert(start, branch);
            }
        }

        /// <summary>
        /// Index where the select starting at start ends: a ';', a union, or the end of its scope.
        /// </summary>
        private static int StatementEnd(List<Node> nodes, int start)
        {
            // A select at the same level starts a new statement; nested ones sit in groups.
            int i = start + 1;
            while (i < nodes.Count && !nodes[i].IsSymbol(";") && !nodes[i].Is("union") && !nodes[i].Is("select")) i++;
            return i;
        }

        private static void RewriteSelectList(List<Node> nodes, int listStart, int from, int end)
        {
            string table = from < end ? FirstTable(nodes, from, end) : null;
            List<int> itemStarts = new List<int> { listStart };
            for (int i = listStart; i < from; i++)
            {
                if (nodes[i].IsSymbol(",")) itemStarts.Add(i + 1);
            }
            for (int n = itemStarts.Count - 1; n >= 0; n--)
            {
                int itemStart = itemStarts[n];
                int itemEnd = n + 1 < itemStarts.Count ? itemStarts[n + 1] - 1 : from;
                int first = NextSolidIndex(nodes, itemStart - 1);
                if (first < 0 || first >= itemEnd) continue;
                Node head = nodes[first];
                int eq = NextSolidIndex(nodes, first);
                if ((head.Kind == Kind.Word || (head.Kind == Kind.Name && head.Parts.Count == 1)) && !head.Text.StartsWith("@")
                    && eq > 0 && eq < itemEnd && nodes[eq].IsSymbol("="))
                {
                    // alias = expr  ->  expr AS alias
                    nodes.Insert(itemEnd, new Node { Kind = Kind.Word, Text = " AS " + head.Text + " " });
                    nodes.RemoveRange(first, eq - first + 1);
                }
                else if (n > 0 && table != null && head.IsSymbol("*") && NextSolidIndex(nodes, first) >= itemEnd)
                {
                    // MariaDB takes a bare * only as the first item.
                    head.Kind = Kind.Word;
                    // In SQL Server a * after other items covers every table of the FROM clause,
                    // joins included. Here it becomes only the first table's (or its alias's)
                    // columns, so "select a.x, * from a join b on ..." drops b's columns.
                    head.Text = table + ".*";
                }
            }
        }

        private static string FirstTable(List<Node> nodes, int from, int end)
        {
            int table = NextSolidIndex(nodes, from);
            int alias = NextSolidIndex(nodes, table);
            if (alias > 0 && alias < end && nodes[alias].Is("as")) alias = NextSolidIndex(nodes, alias);
            if (alias > 0 && alias < end && nodes[alias].Kind == Kind.Word && !ClauseWords.Any(w => nodes[alias].Is(w)))
                return nodes[alias].Text;
            return nodes[table].Kind == Kind.Name ? nodes[table].Parts.Last() : nodes[table].Text;
        }

        #endregion

        #region Expressions

        /// <summary>
        /// a + 'x' + b  ->  CONCAT(a, 'x', b) when any operand is a string.
        /// </summary>
        private static void RewriteConcat(List<Node> nodes)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                if (!nodes[i].IsSymbol("+")) continue;
                int start = OperandStart(nodes, PreviousSolidIndex(nodes, i));
                if (start < 0) continue;
                List<int[]> operands = new List<int[]> { new[] { start, PreviousSolidIndex(nodes, i) } };
                int plus = i;
                while (plus >= 0)
                {
                    int first = NextSolidIndex(nodes, plus);
                    if (first < 0) break;
                    int last = OperandEnd(nodes, first);
                    operands.Add(new[] { first, last });
                    int next = NextSolidIndex(nodes, last);
                    plus = next >= 0 && nodes[next].IsSymbol("+") ? next : -1;
                }
                // Only an operand seen as a string (a literal, CONCAT, a CONVERT to a character
                // type, or a CASE with a string THEN/ELSE) makes this a CONCAT. Two varchar
                // columns a + b stay a +, which MariaDB adds as numbers, where SQL Server joins
                // the strings. Once a string is present, '1' + 1 gives '11' here, where SQL Server
                // converts '1' to int and gives 2.
                if (!operands.Any(o => IsString(nodes, o[0], o[1]))) continue;

                List<Node> arguments = new List<Node>();
                foreach (int[] operand in operands)
                {
                    if (arguments.Count > 0) arguments.Add(new Node { Kind = Kind.Symbol, Text = ", " });
                    arguments.AddRange(nodes.GetRange(operand[0], operand[1] - operand[0] + 1));
                }
                RewriteFunctions(arguments);
                int end = operands.Last()[1];
                nodes.RemoveRange(start, end - start + 1);
                nodes.Insert(start, new Node { Kind = Kind.Word, Text = "CONCAT" });
                nodes.Insert(start + 1, new Node { Kind = Kind.Group, Items = arguments });
                i = start + 1;
            }
        }

        private static int OperandStart(List<Node> nodes, int last)
        {
            if (last < 0) return -1;
            if (nodes[last].Is("end"))
            {
                int depth = 0;
                for (int i = last; i >= 0; i--)
                {
                    if (nodes[i].Is("end")) depth++;
                    else if (nodes[i].Is("case") && --depth == 0) return i;
                }
                return -1;
            }
            int name = PreviousSolidIndex(nodes, last);
            if (nodes[last].Kind == Kind.Group && name >= 0 && IsFunctionName(nodes[name]))
                return name;
            return nodes[last].Kind == Kind.Symbol || nodes[last].Kind == Kind.Space ? -1 : last;
        }

        private static int OperandEnd(List<Node> nodes, int first)
        {
            if (nodes[first].Is("case"))
            {
                int depth = 0;
                for (int i = first; i < nodes.Count; i++)
                {
                    if (nodes[i].Is("case")) depth++;
                    else if (nodes[i].Is("end") && --depth == 0) return i;
                }
            }
            int arguments = NextSolidIndex(nodes, first);
            if (IsFunctionName(nodes[first]) && arguments > 0 && nodes[arguments].Kind == Kind.Group)
                return arguments;
            return first;
        }

        private static bool IsFunctionName(Node node)
        {
            return (node.Kind == Kind.Word || node.Kind == Kind.Name) && !Keywords.Any(node.Is);
        }

        private static bool IsString(List<Node> nodes, int first, int last)
        {
            Node head = nodes[first];
            if (head.Kind == Kind.String || head.Is("concat")) return true;
            if (head.Is("convert")) return nodes[last].Items.Any(n => n.Is("varchar") || n.Is("nvarchar") || n.Is("char") || n.Is("nchar"));
            if (head.Is("case"))
            {
                for (int i = first; i < last; i++)
                {
                    if ((nodes[i].Is("then") || nodes[i].Is("else")) && nodes[NextSolidIndex(nodes, i)].Kind == Kind.String) return true;
                }
                return false;
            }
            if (head.Kind == Kind.Group && first == last)
            {
                int inner = NextSolidIndex(head.Items, -1);
                return inner >= 0 && IsString(head.Items, inner, OperandEnd(head.Items, inner));
            }
            return false;
        }

        private static void RewriteFunctions(List<Node> nodes)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                Node name = nodes[i];
                int arguments = NextSolidIndex(nodes, i);
                if (name.Kind != Kind.Word || arguments < 0 || nodes[arguments].Kind != Kind.Group) continue;
                // SQL Server's ISNULL returns the type of its first argument, so ISNULL(c,
                // 'abcdef') with c a varchar(2) gives 'ab'. IFNULL does not cut the replacement to
                // that length.
                if (name.Is("isnull")) name.Text = "IFNULL";
                else if (name.Is("getdate")) name.Text = "NOW";
                else if (name.Is("charindex")) name.Text = "LOCATE";
                else if (name.Is("convert")) RewriteConvert(name, nodes[arguments]);
            }
        }

        /// <summary>
        /// CONVERT(varchar(n), x[, style])  ->  CAST(x AS CHAR(n)), with x formatted by style.
        /// </summary>
        private static void RewriteConvert(Node name, Node arguments)
        {
            List<List<Node>> parts = new List<List<Node>> { new List<Node>() };
            foreach (Node node in arguments.Items)
            {
                if (node.IsSymbol(",")) parts.Add(new List<Node>());
                else parts.Last().Add(node);
            }
            int typeIndex = NextSolidIndex(parts[0], -1);
            Node type = parts[0][typeIndex];
            // CONVERT to anything other than a character type throws NotSupportedException here,
            // as does any style other than 20, 120, 23 or 111. SQL Server converts to other types
            // and accepts many more styles.
            if (!(type.Is("varchar") || type.Is("nvarchar") || type.Is("char") || type.Is("nchar")))
                throw new NotSupportedException("CONVERT to " + type.Text);
            StringBuilder length = new StringBuilder("30");
            if (typeIndex + 1 < parts[0].Count && parts[0][typeIndex + 1].Kind == Kind.Group)
            {
                length.Clear();
                Render(parts[0][typeIndex + 1].Items, length);
            }
            List<Node> value = parts[1];
            if (parts.Count > 2)
            {
                string style = string.Concat(parts[2].Select(n => n.Text)).Trim();
                string format = style == "20" || style == "120" ? "%Y-%m-%d %H:%i:%s"
                    : style == "23" ? "%Y-%m-%d"
                    : style == "111" ? "%Y/%m/%d"
                    : throw new NotSupportedException("CONVERT style " + style);
                value = new List<Node> { new Node { Kind = Kind.Word, Text = "DATE_FORMAT" }, new Node { Kind = Kind.Group, Items = value.Concat(new[] { new Node { Kind = Kind.String, Text = ", '" + format + "'" } }).ToList() } };
            }
            name.Text = "CAST";
            arguments.Items = value.Concat(new[] { new Node { Kind = Kind.Word, Text = " AS CHAR(" + length.ToString().Trim() + ")" } }).ToList();
        }

        #endregion

        private static int NextSolidIndex(List<Node> nodes, int i)
        {
            for (i++; i < nodes.Count; i++)
            {
                if (nodes[i].Kind != Kind.Space) return i;
            }
            return -1;
        }

        private static Node NextSolid(List<Node> nodes, int i)
        {
            int next = NextSolidIndex(nodes, i);
            return next < 0 ? new Node { Kind = Kind.Space } : nodes[next];
        }

        private static int PreviousSolidIndex(List<Node> nodes, int i)
        {
            for (i--; i >= 0; i--)
            {
                if (nodes[i].Kind != Kind.Space) return i;
            }
            return -1;
        }
    }
}
