using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace MyLibrary.CreateSQL;

/// <summary>
///     A join between a field of the main table and a field of a second table; TypeJointure is null
///     for a plain comma join.
/// </summary>
public class JointureSQL
{
    public string Table1;
    public string Champ1;
    public string Table2;
    public string Champ2;
    public string Operateur;
    public string TypeJointure;
}

/// <summary>
///     The SQL text toolkit of the workbench and the builder dialogs: names, statement kinds,
///     variables, the parts of the statements that the builders write, and query files.
/// </summary>
public class ReqManager
{
    private const string Operators = @"is\s+not|<>|<=|>=|=|<|>|is|like";
    private const string Identifier = @"(?:""[^""]*""|\[[^\]]*\]|`[^`]*`|[^\s.()""\[`,]+)";
    private static readonly Regex PlainName = new(@"^[A-Za-z_][A-Za-z0-9_]*$");
    private static readonly Regex Variable = new(@"#([^#\r\n]+)#");
    private static readonly Regex Condition = new(@"^\s*(?<champ>" + Identifier + @"(?:\." + Identifier + @")*)\s*(?<op>" + Operators + @")\s*(?<val>.*?)\s*$",
        RegexOptions.IgnoreCase | RegexOptions.Singleline);
    private static readonly Regex JoinCondition = new(@"^\s*(?<t1>" + Identifier + @")\.(?<c1>" + Identifier + @")\s*(?<op>\S+)\s*(?<t2>" + Identifier + @")\.(?<c2>" + Identifier + @")\s*$");
    private static readonly Regex Function = new(@"^(?<nom>\w+)\s*\((?<champ>.*)\)$", RegexOptions.Singleline);
    // What FrmReqSelect quotes in a filter value (frmReqInsUpDel quotes what is not a number).
    private static readonly Regex SelectNumber = new("\\b\\d[.,]?\\d*\\b");

    // The keyword that FrmReqSelect writes for each join type, and the IS NULL clause some add
    // ({0} is Table1.Champ1, {1} Table2.Champ2).
    private static readonly string[,] TypedJoins =
    {
        { "INNER JOIN", "INNER JOIN", "" }, { "CROSS JOIN", "LEFT JOIN", "" }, { "JOIN", "RIGHT JOIN", "" },
        { "LEFT OUTER JOIN", "FULL OUTER JOIN", "" }, { "RIGHT JOIN", "LEFT JOIN", "{1} IS NULL" },
        { "RIGHT OUTER JOIN", "RIGHT JOIN", "{0} IS NULL" }, { "FULL JOIN", "FULL OUTER JOIN", "{0} IS NULL OR {1} IS NULL" },
        { "NATURAL JOIN", "NATURAL JOIN", "" }, { "NATURAL LEFT JOIN", "NATURAL LEFT JOIN", "" },
        { "NATURAL RIGHT JOIN", "NATURAL RIGHT JOIN", "" }
    };

    #region Names and kinds

    /// <summary>The identifier as written into SQL: quoted unless it is a plain name or already quoted.</summary>
    public string CheckName(string name)
    {
        if (string.IsNullOrEmpty(name) || PlainName.IsMatch(name) || IsQuoted(name)) return name;
        return "\"" + name.Replace("\"", "\"\"") + "\"";
    }

    /// <summary>The table name of a schema-tree node, without its quotes and schema (dbo.T gives T).</summary>
    public string EpurerTableSqlServer(string name)
    {
        var parts = SplitAt(name, @"\.");
        return Unquote(parts[parts.Count - 1]);
    }

    /// <summary>The statement without its -- and /* */ comments.</summary>
    public string EpurerChaineCommentaire(string sql)
    {
        var result = new StringBuilder();
        for (int i = 0; i < sql.Length; i++)
        {
            char c = sql[i];
            if (c == '\'' || c == '"' || c == '`' || c == '[')
            {
                int end = ClosingQuote(sql, i);
                result.Append(sql, i, end - i + 1);
                i = end;
            }
            else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
            {
                while (i < sql.Length && sql[i] != '\n') i++;
                if (i < sql.Length) result.Append('\n');
            }
            else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
            {
                int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                i = end < 0 ? sql.Length : end + 1;
                result.Append(' ');
            }
            else
                result.Append(c);
        }
        return result.ToString().Trim();
    }

    /// <summary>"Select" for a SELECT; the upper-case keyword (INSERT, UPDATE, DELETE, ...) otherwise.</summary>
    public string DetecterTypeRequete(string sql)
    {
        var word = Regex.Match(EpurerChaineCommentaire(sql ?? string.Empty), @"^\W*(\w+)").Groups[1].Value.ToUpperInvariant();
        return word == "SELECT" ? "Select" : word;
    }

    #endregion

    #region Variables

    /// <summary>The variables (#name#) of the statement, with the values already known for them.</summary>
    public Dictionary<string, string> AjouterVariables(string sql, Dictionary<string, string> known)
    {
        var variables = new Dictionary<string, string>();
        foreach (Match m in Variable.Matches(sql))
        {
            string name = m.Groups[1].Value;
            if (!variables.ContainsKey(name))
                variables[name] = known != null && known.TryGetValue(name, out var value) ? value : string.Empty;
        }
        return variables;
    }

    /// <summary>True when every variable has a value.</summary>
    public bool VerifierVariable(Dictionary<string, string> variables)
    {
        return variables.Values.All(v => !string.IsNullOrEmpty(v));
    }

    /// <summary>The statement with each #name# replaced by its value.</summary>
    public string GetQuery(string sql, Dictionary<string, string> variables)
    {
        return Variable.Replace(sql, m => variables.TryGetValue(m.Groups[1].Value, out var value) ? value : m.Value);
    }

    #endregion

    #region SELECT

    public string[] GetColumnsFromSelectQuery(string sql)
    {
        return SplitList(SelectList(sql)).ToArray();
    }

    public string GetTableFromSelectQuery(string sql)
    {
        var from = SplitList(FromTables(sql));
        return from.Count == 0 ? string.Empty : Unquote(from[0]);
    }

    public bool isThereDistinct(string sql)
    {
        return Regex.IsMatch(Clause(sql, "SELECT"), @"^\s*DISTINCT\b", RegexOptions.IgnoreCase);
    }

    public bool isThereSelectAll(string sql)
    {
        return SplitList(SelectList(sql)).Contains("*");
    }

    /// <summary>The plain joins (one per table after the first in FROM, with its WHERE condition) and the typed one.</summary>
    public ArrayList GetJoinsFromSelectQuery(string sql)
    {
        var joins = new ArrayList();
        var tables = SplitList(FromTables(sql));
        var conditions = WhereTerms(sql).Where(t => t.Type == "WHERE" && JoinCondition.IsMatch(t.Text)).ToList();
        for (int i = 1; i < tables.Count && i - 1 < conditions.Count; i++)
            joins.Add(Join(conditions[i - 1].Text));

        string from = Clause(sql, "FROM");
        var typed = Regex.Match(from, @"\s(?<kw>(?:NATURAL\s+)?(?:INNER|LEFT|RIGHT|FULL\s+OUTER|FULL)?\s*JOIN)\s+(?<t2>" + Identifier + @")(?:\s+ON\s+(?<on>.*))?$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        if (typed.Success)
        {
            string keyword = Regex.Replace(typed.Groups["kw"].Value.ToUpperInvariant(), @"\s+", " ");
            string where = Clause(sql, "WHERE");
            var join = typed.Groups["on"].Success ? Join(typed.Groups["on"].Value) : new JointureSQL { Table1 = tables[0], Table2 = typed.Groups["t2"].Value };
            string specific = null, plain = null;
            for (int i = 0; i < TypedJoins.GetLength(0); i++)
            {
                if (TypedJoins[i, 1] != keyword) continue;
                string isNull = string.Format(TypedJoins[i, 2], join.Table1 + "." + join.Champ1, join.Table2 + "." + join.Champ2);
                if (isNull.Length == 0) plain = TypedJoins[i, 0];
                else if (where.StartsWith(isNull, StringComparison.OrdinalIgnoreCase)) specific = TypedJoins[i, 0];
            }
            join.TypeJointure = specific ?? plain ?? keyword;
            joins.Add(join);
        }
        return joins;
    }

    public ArrayList GetGroupByFromSelectQuery(string sql)
    {
        return new ArrayList(SplitList(Clause(sql, "GROUP BY")));
    }

    /// <summary>Element 0 is the direction of the sort (ASC, DESC, or empty with no ORDER BY), then the sorted columns.</summary>
    public ArrayList GetOrderByFromSelectQuery(string sql)
    {
        var items = SplitList(Clause(sql, "ORDER BY"));
        // a column with no direction sorts ascending
        string direction = items.Count > 0 ? "ASC" : string.Empty;
        if (items.Count > 0)
        {
            var last = Regex.Match(items[items.Count - 1], @"^(.*?)\s+(ASC|DESC)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (last.Success)
            {
                items[items.Count - 1] = last.Groups[1].Value;
                direction = last.Groups[2].Value.ToUpperInvariant();
            }
        }
        var result = new ArrayList { direction };
        result.AddRange(items);
        return result;
    }

    public ArrayList GetFunctionsFromSelectQuery(string sql)
    {
        var functions = new ArrayList();
        foreach (string column in SplitList(SelectList(sql)))
        {
            var m = Function.Match(column);
            if (m.Success) functions.Add(new FonctionSQL(m.Groups["nom"].Value, m.Groups["champ"].Value.Trim()));
        }
        return functions;
    }

    /// <summary>
    ///     The filters (col op value) of the WHERE clause. Their Type is what each builder tests:
    ///     WHERE (SELECT) or UPDATE (UPDATE, DELETE) for the conditions joined by AND, OR for the
    ///     others. With several tables, the join conditions (table.col op other.col) are left out.
    /// </summary>
    public ArrayList GetFiltersFromQuery(string sql, string table, bool isMonoTable)
    {
        var filters = new ArrayList();
        bool select = DetecterTypeRequete(sql) == "Select";
        foreach (var term in WhereTerms(sql))
        {
            string text = term.Text.Trim();
            bool parenthesized = text.StartsWith("(") && text.EndsWith(")");
            if (parenthesized) text = text.Substring(1, text.Length - 2);
            else if (!isMonoTable) continue;
            var m = Condition.Match(text);
            if (!m.Success) continue;
            string op = Regex.Replace(m.Groups["op"].Value, @"\s+", " ");
            bool first = term.Type == "WHERE";
            string value = m.Groups["val"].Value;
            bool quotedByBuilder = !select || !(first && op == "like") && SelectNumber.IsMatch(Inner(value));
            if (IsLiteral(value) && quotedByBuilder) value = Inner(value);
            filters.Add(new FiltreSQL(m.Groups["champ"].Value, op, value, first ? (select ? "WHERE" : "UPDATE") : "OR"));
        }
        return filters;
    }

    #endregion

    #region INSERT, UPDATE, DELETE

    public string GetTableFromInsertQuery(string sql)
    {
        return TableAfter(sql, @"INSERT\s+INTO");
    }

    public string GetTableFromUpdateQuery(string sql)
    {
        return TableAfter(sql, "UPDATE");
    }

    public string GetTableFromDeleteQuery(string sql)
    {
        return TableAfter(sql, @"DELETE\s+FROM");
    }

    /// <summary>Each column of the INSERT with its value, as the builder's grid holds it.</summary>
    public Dictionary<string, string> GetColumnsFromInsertQuery(string sql)
    {
        var columns = new Dictionary<string, string>();
        var m = Regex.Match(Mask(sql), @"^\s*INSERT\s+INTO\s+\S+\s*(?<cols>_+)\s*VALUES\s*(?<vals>_+)", RegexOptions.IgnoreCase);
        if (!m.Success) return columns;
        var names = SplitList(Inside(sql, m.Groups["cols"]));
        var values = SplitList(Inside(sql, m.Groups["vals"]));
        for (int i = 0; i < names.Count && i < values.Count; i++)
            columns[names[i]] = GridValue(values[i]);
        return columns;
    }

    /// <summary>Each column of the UPDATE's SET with its value, as the builder's grid holds it.</summary>
    public Dictionary<string, string> GetColumnsFromUpdateQuery(string sql)
    {
        var columns = new Dictionary<string, string>();
        foreach (string assignment in SplitList(Clause(sql, "SET")))
        {
            var m = Regex.Match(assignment, @"^(?<col>.+?)\s*=\s*(?<val>.*)$", RegexOptions.Singleline);
            if (m.Success) columns[m.Groups["col"].Value] = GridValue(m.Groups["val"].Value);
        }
        return columns;
    }

    #endregion

    #region Files

    public string LireFichierSql(string path)
    {
        try
        {
            return File.ReadAllText(path);
        }
        catch
        {
            return "Impossible de lire";
        }
    }

    public string EcrireFichierSql(string path, string text)
    {
        try
        {
            File.WriteAllText(path, text);
            return Erreur.No;
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }

    #endregion

    #region Parsing

    private static bool IsQuoted(string name)
    {
        return name.Length > 1 && ((name[0] == '"' && name[name.Length - 1] == '"') || (name[0] == '[' && name[name.Length - 1] == ']')
                                   || (name[0] == '`' && name[name.Length - 1] == '`'));
    }

    private static string Unquote(string name)
    {
        return IsQuoted(name) ? name.Substring(1, name.Length - 2).Replace("\"\"", "\"") : name;
    }

    private static int ClosingQuote(string sql, int start)
    {
        char close = sql[start] == '[' ? ']' : sql[start];
        for (int i = start + 1; i < sql.Length; i++)
        {
            if (sql[i] != close) continue;
            // a doubled quote stands for itself
            if (close != ']' && i + 1 < sql.Length && sql[i + 1] == close) { i++; continue; }
            return i;
        }
        return sql.Length - 1;
    }

    /// <summary>The statement with quoted text and parenthesized parts turned into '_', keeping positions.</summary>
    private static string Mask(string sql)
    {
        var mask = new StringBuilder(sql);
        int depth = 0;
        for (int i = 0; i < sql.Length; i++)
        {
            char c = sql[i];
            if (c == '\'' || c == '"' || c == '`' || c == '[')
            {
                int end = ClosingQuote(sql, i);
                for (int j = i; j <= end; j++) mask[j] = '_';
                i = end;
            }
            else if (c == '(' || (c == ')' && depth > 0))
            {
                depth += c == '(' ? 1 : -1;
                mask[i] = '_';
            }
            else if (depth > 0)
                mask[i] = '_';
        }
        return mask.ToString();
    }

    private static string Inside(string sql, Group parenthesized)
    {
        return sql.Substring(parenthesized.Index + 1, parenthesized.Length - 2);
    }

    private static readonly string[] Clauses = { "SELECT", "FROM", "WHERE", "GROUP BY", "ORDER BY", "SET", "VALUES" };

    /// <summary>The text after a top-level keyword, up to the next clause keyword.</summary>
    private static string Clause(string sql, string keyword)
    {
        sql = sql.Trim();
        string mask = Mask(sql);
        var start = Regex.Match(mask, @"\b" + keyword.Replace(" ", @"\s+") + @"\b", RegexOptions.IgnoreCase);
        if (!start.Success) return string.Empty;
        int from = start.Index + start.Length, end = sql.Length;
        foreach (string other in Clauses)
        {
            var next = new Regex(@"\b" + other.Replace(" ", @"\s+") + @"\b", RegexOptions.IgnoreCase).Match(mask, from);
            if (next.Success && next.Index < end) end = next.Index;
        }
        return sql.Substring(from, end - from).Trim();
    }

    private static string SelectList(string sql)
    {
        return Regex.Replace(Clause(sql, "SELECT"), @"^DISTINCT\s+", string.Empty, RegexOptions.IgnoreCase);
    }

    /// <summary>The comma-separated tables of FROM, without a typed join.</summary>
    private static string FromTables(string sql)
    {
        string from = Clause(sql, "FROM");
        var join = Regex.Match(Mask(from), @"\s(?:NATURAL\s+)?(?:INNER|LEFT|RIGHT|FULL)?(?:\s+OUTER)?\s*JOIN\s", RegexOptions.IgnoreCase);
        return join.Success ? from.Substring(0, join.Index) : from;
    }

    /// <summary>The items of a list at its top-level commas.</summary>
    private static List<string> SplitList(string list)
    {
        return SplitAt(list, @",").Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
    }

    private static List<string> SplitAt(string text, string separator)
    {
        var parts = new List<string>();
        int last = 0;
        foreach (Match m in Regex.Matches(Mask(text), separator, RegexOptions.IgnoreCase))
        {
            parts.Add(text.Substring(last, m.Index - last));
            last = m.Index + m.Length;
        }
        parts.Add(text.Substring(last));
        return parts;
    }

    private struct Term
    {
        public string Text;
        public string Type;
    }

    /// <summary>The conditions of WHERE with how each is joined: WHERE for the first and AND, OR otherwise.</summary>
    private static List<Term> WhereTerms(string sql)
    {
        var terms = new List<Term>();
        string where = Clause(sql, "WHERE");
        if (where.Length == 0) return terms;
        string type = "WHERE";
        int last = 0;
        foreach (Match m in Regex.Matches(Mask(where), @"\s+(AND|OR)\s+", RegexOptions.IgnoreCase))
        {
            terms.Add(new Term { Text = where.Substring(last, m.Index - last), Type = type });
            type = m.Groups[1].Value.ToUpperInvariant() == "AND" ? "WHERE" : "OR";
            last = m.Index + m.Length;
        }
        terms.Add(new Term { Text = where.Substring(last), Type = type });
        return terms;
    }

    private static JointureSQL Join(string condition)
    {
        var m = JoinCondition.Match(condition);
        return new JointureSQL
        {
            Table1 = m.Groups["t1"].Value, Champ1 = m.Groups["c1"].Value, Operateur = m.Groups["op"].Value,
            Table2 = m.Groups["t2"].Value, Champ2 = m.Groups["c2"].Value
        };
    }

    private static string TableAfter(string sql, string keywords)
    {
        var m = Regex.Match(sql.Trim(), @"^" + keywords + @"\s+(?<t>" + Identifier + ")", RegexOptions.IgnoreCase);
        return m.Success ? Unquote(m.Groups["t"].Value) : string.Empty;
    }

    private static bool IsLiteral(string value)
    {
        return value.Length > 1 && value[0] == '\'' && value[value.Length - 1] == '\'';
    }

    private static string Inner(string value)
    {
        return IsLiteral(value) ? value.Substring(1, value.Length - 2).Replace("''", "'") : value;
    }

    /// <summary>A value as frmReqInsUpDel's grid holds it: the quotes it adds taken off.</summary>
    private static string GridValue(string value)
    {
        value = value.Trim();
        return Inner(value);
    }

    #endregion
}
