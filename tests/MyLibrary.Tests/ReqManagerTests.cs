/*
 * Tests ReqManager, which reads SQL text back into the parts the query builder works with. These
 * parts are quoted names, comments, query kind and #name# variables. They also include the table,
 * columns, joins, grouping, ordering, functions and filters of SELECT, INSERT, UPDATE and DELETE
 * statements. The file further checks cMyChaine.PositionChampsInsertSQL, which pairs an INSERT
 * column with its value, along with the writing and reading of query files; none of this needs a
 * database.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MyLibrary.CreateSQL;
using Xunit;

namespace MyLibrary.Tests
{
    public class ReqManagerTests
    {
        /// <summary>
        /// xUnit builds a new instance of the test class for each test, so each test gets its own
        /// ReqManager.
        /// </summary>
        readonly ReqManager rm = new ReqManager();

        [Fact]
        public void NamesKindsAndComments()
        {
            Assert.Equal("nom", rm.CheckName("nom"));
            // A name with a space is wrapped in double quotes, and quoting it again leaves it
            // unchanged; a name already in brackets is kept as is.
            Assert.Equal("\"ma table\"", rm.CheckName("ma table"));
            Assert.Equal(rm.CheckName("ma table"), rm.CheckName(rm.CheckName("ma table")));
            Assert.Equal("[x y]", rm.CheckName("[x y]"));
            // The schema part and the brackets are dropped from a SQL Server name, while a plain
            // name passes through.
            Assert.Equal("T", rm.EpurerTableSqlServer("[dbo].[T]"));
            Assert.Equal("ma table", rm.EpurerTableSqlServer("ma table"));

            // Block and line comments are removed, but -- inside a quoted string is kept; the
            // space before the removed line comment stays.
            Assert.Equal("SELECT a FROM t \nWHERE b = '--x'", rm.EpurerChaineCommentaire("/* note */ SELECT a FROM t -- fin\nWHERE b = '--x'"));
            // A leading comment is skipped before the kind is detected; a SELECT comes back as
            // "Select", while the other kinds come back in capitals.
            Assert.Equal("Select", rm.DetecterTypeRequete("-- c\n select 1"));
            Assert.Equal("UPDATE", rm.DetecterTypeRequete("Update t Set a = 1"));
            Assert.Equal("INSERT", rm.DetecterTypeRequete("INSERT INTO t (a) Values (1)"));
            Assert.Equal("DELETE", rm.DetecterTypeRequete("Delete From t"));
        }

        [Fact]
        public void VariablesAreFoundCheckedAndReplaced()
        {
            const string sql = "SELECT * FROM t WHERE a = #va# AND b = '#vb#' OR c = #va#";
            // Placeholders are collected in order of first appearance, so va appears once even
            // though it occurs twice. The given value for vb is kept, and old, which the query
            // does not use, is dropped.
            var vars = rm.AjouterVariables(sql, new Dictionary<string, string> { { "vb", "2" }, { "old", "x" } });
            Assert.Equal(new[] { "va", "vb" }, vars.Keys);
            Assert.Equal("2", vars["vb"]);
            // The check fails while va has no value and passes once it is set.
            Assert.False(rm.VerifierVariable(vars));
            vars["va"] = "1";
            Assert.True(rm.VerifierVariable(vars));
            // Every occurrence is replaced, and the quotes written around a placeholder stay in
            // place.
            Assert.Equal("SELECT * FROM t WHERE a = 1 AND b = '2' OR c = 1", rm.GetQuery(sql, vars));
        }

        [Fact]
        public void SelectWrittenByTheBuilderIsReadBack()
        {
            const string sql = "SELECT DISTINCT t.nom , COUNT(t.id) FROM t , u WHERE t.id = u.tid AND (t.qte > '5') AND (t.nom like a%) OR (t.nom = '7') GROUP BY t.nom ORDER BY t.nom , t.qte DESC";
            // The main table is the first one after FROM; the second, u, only shows up in the
            // join.
            Assert.Equal("t", rm.GetTableFromSelectQuery(sql));
            Assert.Equal(new[] { "t.nom", "COUNT(t.id)" }, rm.GetColumnsFromSelectQuery(sql));
            Assert.True(rm.isThereDistinct(sql));
            Assert.False(rm.isThereSelectAll(sql));
            var join = (JointureSQL)rm.GetJoinsFromSelectQuery(sql).Cast<JointureSQL>().Single();
            // The join comes from the t.id = u.tid condition in WHERE, so it has no join type.
            Assert.Equal(new[] { "t", "id", "=", "u", "tid", null }, new[] { join.Table1, join.Champ1, join.Operateur, join.Table2, join.Champ2, join.TypeJointure });
            Assert.Equal(new object[] { "t.nom" }, rm.GetGroupByFromSelectQuery(sql).ToArray());
            // The ORDER BY list starts with its direction, followed by the columns.
            Assert.Equal(new object[] { "DESC", "t.nom", "t.qte" }, rm.GetOrderByFromSelectQuery(sql).ToArray());
            var f = rm.GetFunctionsFromSelectQuery(sql).Cast<FonctionSQL>().Single();
            Assert.Equal(("COUNT", "t.id"), (f.Nom, f.Champ));
            var filters = rm.GetFiltersFromQuery(sql, "t", false).Cast<FiltreSQL>().Select(x => x.Champ + "|" + x.Operateur + "|" + x.Valeur + "|" + x.Type);
            // the quotes the builder put round numbers are taken off, the join condition is left out
            Assert.Equal(new[] { "t.qte|>|5|WHERE", "t.nom|like|a%|WHERE", "t.nom|=|7|OR" }, filters);

            const string all = "select * from \"ma table\" where a = 1";
            Assert.True(rm.isThereSelectAll(all));
            Assert.Equal("ma table", rm.GetTableFromSelectQuery(all));
            // Without ORDER BY, the list holds one empty string rather than nothing.
            Assert.Equal(new object[] { "" }, rm.GetOrderByFromSelectQuery(all).ToArray());
            // The quoted table name is matched without its quotes.
            Assert.Equal("a|=|1|WHERE", rm.GetFiltersFromQuery(all, "ma table", true).Cast<FiltreSQL>().Select(x => x.Champ + "|" + x.Operateur + "|" + x.Valeur + "|" + x.Type).Single());
        }

        [Theory]
        [InlineData("SELECT a.x FROM a LEFT JOIN b ON a.id = b.aid ", "CROSS JOIN")]
        [InlineData("SELECT a.x FROM a LEFT JOIN b ON a.id = b.aid WHERE b.aid IS NULL AND (a.x = '1') ", "RIGHT JOIN")]
        [InlineData("SELECT a.x FROM a FULL OUTER JOIN b ON a.id = b.aid WHERE a.id IS NULL OR b.aid IS NULL ", "FULL JOIN")]
        [InlineData("SELECT a.x FROM a NATURAL JOIN b ", "NATURAL JOIN")]
        public void TypedJoinsAreReadAsTheBuilderNamesThem(string sql, string type)
        {
            // The type read back is the builder's name for the join, not always the SQL keyword. A
            // LEFT JOIN on its own reads as CROSS JOIN, and one filtered on b.aid IS NULL reads as
            // RIGHT JOIN.
            var join = rm.GetJoinsFromSelectQuery(sql).Cast<JointureSQL>().Single();
            Assert.Equal(type, join.TypeJointure);
            Assert.Equal("b", join.Table2);
            Assert.Equal("a", rm.GetTableFromSelectQuery(sql));
        }

        [Fact]
        public void InsertUpdateDeleteAreReadBack()
        {
            const string insert = "INSERT INTO t (id, nom, note) Values (1, 'x', 'l''a, b')";
            Assert.Equal("t", rm.GetTableFromInsertQuery(insert));
            // The doubled quote is read as one quote, and the comma inside the quoted value does
            // not split it; the surrounding quotes are removed.
            Assert.Equal(new Dictionary<string, string> { { "id", "1" }, { "nom", "x" }, { "note", "l'a, b" } }, rm.GetColumnsFromInsertQuery(insert));

            const string update = "UPDATE \"ma table\" Set nom = 'x', qte = NULL Where (id = 5) AND (nom >= 'b')";
            Assert.Equal("ma table", rm.GetTableFromUpdateQuery(update));
            // NULL is kept as the text NULL. Each bracketed WHERE term becomes a filter typed
            // UPDATE, with the quotes taken off b.
            Assert.Equal(new Dictionary<string, string> { { "nom", "x" }, { "qte", "NULL" } }, rm.GetColumnsFromUpdateQuery(update));
            Assert.Equal(new[] { "id|=|5|UPDATE", "nom|>=|b|UPDATE" },
                rm.GetFiltersFromQuery(update, "ma table", true).Cast<FiltreSQL>().Select(x => x.Champ + "|" + x.Operateur + "|" + x.Valeur + "|" + x.Type));

            const string delete = "Delete From t Where (id = 5)";
            Assert.Equal("t", rm.GetTableFromDeleteQuery(delete));
            // The single bracketed term gives exactly one filter.
            Assert.Single(rm.GetFiltersFromQuery(delete, "t", true));
        }

        [Fact]
        public void InsertFieldAtTheCaret()
        {
            const string sql = "INSERT INTO t (id, nom, note) VALUES (1, 'a, b', f(2, 3))";
            int start = 0, end = 0;
            // With the caret inside a column name, start and end bound the value at the same
            // position in VALUES, and end is exclusive, as the Substring shows. The comma inside
            // the quotes does not count as a separator.
            Assert.True(MyLibrary.cMyChaine.PositionChampsInsertSQL(sql, sql.IndexOf("nom") + 1, ref start, ref end));
            Assert.Equal("'a, b'", sql.Substring(start, end - start));
            // The reverse lookup works too: the commas inside f(2, 3) do not shift the count, so
            // it stays the third value and maps to note.
            Assert.True(MyLibrary.cMyChaine.PositionChampsInsertSQL(sql, sql.IndexOf("f(2"), ref start, ref end));
            Assert.Equal("note", sql.Substring(start, end - start));
            // A caret outside both lists, or a statement that is not an INSERT, gives false.
            Assert.False(MyLibrary.cMyChaine.PositionChampsInsertSQL(sql, 2, ref start, ref end));
            Assert.False(MyLibrary.cMyChaine.PositionChampsInsertSQL("SELECT 1", 3, ref start, ref end));
        }

        [Fact]
        public void QueryFilesAreWrittenAndRead()
        {
            string file = TestServers.TempFile(".sql");
            Assert.Equal("Ok", rm.EcrireFichierSql(file, "SELECT 1"));
            Assert.Equal("SELECT 1", rm.LireFichierSql(file));
            // Using the written file as a folder makes the read fail, which returns the fixed
            // message instead of throwing; a write under it returns something other than Ok.
            Assert.Equal("Impossible de lire", rm.LireFichierSql(Path.Combine(file, "missing.sql")));
            Assert.NotEqual("Ok", rm.EcrireFichierSql(Path.Combine(file, "x", "y.sql"), "x"));
        }
    }
}
