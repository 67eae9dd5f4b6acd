using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using com.velvotec.api;
using com.velvotec.api.enums;
using com.velvotec.api.options;
using com.velvotec.utilities.java;
using Xunit;

namespace TellaLin.Tests
{
    // The formatter library as the program uses it: new SQLFormatter(options).formatSQL(sql), then getFormattedSQLinString().
    public static class Fmt
    {
        public static SQLFormatter Formatter(string sql, params string[] opts)
        {
            OptionsApi o = new OptionsApi();
            foreach (string s in opts)
            {
                int i = s.IndexOf('=');
                o.set(Option.valueOf(s.Substring(0, i)), s.Substring(i + 1));
            }
            SQLFormatter f = new SQLFormatter(o);
            f.formatSQL(sql);
            return f;
        }

        public static string Run(string sql, params string[] opts) => Formatter(sql, opts).getFormattedSQLinString();

        public static string Run(OptionsApi options, string sql)
        {
            SQLFormatter f = new SQLFormatter(options);
            f.formatSQL(sql);
            return f.getFormattedSQLinString();
        }

        // words and single signs, lower case: what a formatting run must keep in order
        public static List<string> Tokens(string s) => Regex.Matches(s, @"\w+|[^\s\w]").Cast<Match>().Select(m => m.Value.ToLowerInvariant()).ToList();

        public static string[] Lines(string s) => s.Replace("\r", "").Split('\n');

        public static int Indent(string line) => line.Length - line.TrimStart().Length;

        public static string Line(string output, string start) => Lines(output).First(l => l.TrimStart().StartsWith(start, StringComparison.Ordinal));

        public static string Util(string name) => (string)typeof(TellaLin.Util).GetField(name).GetValue(null);

        // every line between BEGIN and its END is deeper than BEGIN; END stands at BEGIN's column
        public static void AssertBeginEndBlocks(string output)
        {
            Stack<int> begins = new Stack<int>();
            int checkedLines = 0;
            foreach (string l in Lines(output).Where(l => l.Trim().Length > 0))
            {
                string t = l.Trim().ToUpperInvariant();
                if (t == "BEGIN") { if (begins.Count > 0) Assert.True(Indent(l) > begins.Peek(), l); begins.Push(Indent(l)); continue; }
                if (Regex.IsMatch(t, @"^END(;|\s+\w+;?)?$") && !Regex.IsMatch(t, @"^END\s+(IF|LOOP|WHILE|CASE)\b"))
                {
                    Assert.Equal(begins.Pop(), Indent(l));
                    continue;
                }
                if (begins.Count > 0) { Assert.True(Indent(l) > begins.Peek(), "not inside BEGIN: " + l); checkedLines++; }
            }
            Assert.Empty(begins);
            Assert.True(checkedLines > 0);
        }
    }

    public class FormatterTests
    {
        private const string TSqlNested =
            "CREATE PROCEDURE p AS\nBEGIN\n  IF @a = 1\n  BEGIN\n    SELECT a FROM t;\n    SET @b = 2;\n  END\n  ELSE\n  BEGIN\n    SET @b = 3;\n  END\n" +
            "  WHILE @i < 10\n  BEGIN\n    SET @i = @i + 1;\n  END\nEND\n";

        private const string PlSql =
            "CREATE OR REPLACE PROCEDURE raise_salary (p_emp_id IN NUMBER, p_pct IN NUMBER) IS\n  v_sal NUMBER;\nBEGIN\n" +
            "  SELECT salary INTO v_sal FROM employees WHERE employee_id = p_emp_id;\n  IF v_sal < 5000 THEN\n" +
            "    UPDATE employees SET salary = salary * (1 + p_pct / 100) WHERE employee_id = p_emp_id;\n  ELSE\n    v_sal := v_sal + 1;\n  END IF;\n  COMMIT;\nEND raise_salary;\n";

        private const string MySqlProc =
            "CREATE PROCEDURE add_bonus(IN p_id INT, IN p_amount DECIMAL(10,2))\nBEGIN\n  DECLARE v_total DECIMAL(10,2);\n" +
            "  SELECT salary INTO v_total FROM employees WHERE id = p_id;\n  IF v_total > 1000 THEN\n    UPDATE employees SET bonus = p_amount WHERE id = p_id;\n  END IF;\n" +
            "  SET v_total = v_total + p_amount;\nEND;\n";

        private const string MySqlFunction =
            "CREATE FUNCTION f(a INT) RETURNS INT DETERMINISTIC\nBEGIN\n  DECLARE x INT DEFAULT 0;\n  BEGIN\n    SET x = a;\n  END;\n  RETURN x;\nEND;\n";

        private const string SnowflakeProc = "CREATE PROCEDURE p() RETURNS VARCHAR LANGUAGE SQL AS\nBEGIN\n  BEGIN WORK;\n  DELETE FROM t;\n  COMMIT;\nEND;\nSELECT 1;\n";

        private const string SybaseExec = "IF @a = 1\nBEGIN\n  EXEC p1 @a\n  SELECT 1\nEND\nELSE\nBEGIN\n  EXEC p2\nEND\nSELECT 2\n";

        private const string Mixed = "Select a, B , c As x, Count(*) From tab t Inner Join u On t.id=u.id Where a = 1 And b  =  'It''s' Order By a;\nselect c from u;";

        public static IEnumerable<object[]> UtilExamples() =>
            typeof(TellaLin.Util).GetFields().Where(f => f.FieldType == typeof(string) && (f.Name.StartsWith("p") || f.Name == "Colors")).Select(f => new object[] { f.Name });

        // Job 1
        [Theory]
        [MemberData(nameof(UtilExamples))]
        public void Job1_EveryUtilExampleKeepsItsTokensInOrder(string name)
        {
            string sql = Fmt.Util(name);
            Assert.Equal(Fmt.Tokens(sql), Fmt.Tokens(Fmt.Run(sql)));
        }

        [Fact]
        public void Job1_ClausesAndJoinsOnOwnLinesListsAndConditionsIndented()
        {
            string[] lines = Fmt.Lines(Fmt.Run(Fmt.Util("pSQLSelect")));
            foreach (string clause in new[] { "select", "into", "from", "inner join", "left outer join", "right outer join", "where", "group by", "having", "order by" })
                Assert.Contains(clause, lines);
            Assert.Contains("        dept_nbr      ,", lines);
            Assert.Contains("        temp_table", lines);
            Assert.Contains("and     dept_nbr       = 'A4711'", lines);
            Assert.Contains("        account_nbr ,", lines);
        }

        // a script whose output passes 32767 lines
        [Fact]
        public void Job1_LongScriptKeepsEveryLine()
        {
            string sql = string.Concat(Enumerable.Repeat("select a from t;\n", 8200));
            Assert.Equal(4 * 8200, Fmt.Lines(Fmt.Run(sql)).Count(l => l.Trim().Length > 0));
        }

        [Fact]
        public void Job1_SelectTopListsItsColumnsAsSelectDoes()
        {
            string[] lines = Fmt.Lines(Fmt.Run("select top 10 a, b from t", "SRCE_DB=SQL Server"));
            Assert.Equal(new[] { "select top 10", "        a,", "        b", "from", "        t" }, lines);
        }

        // DESC in ORDER BY is no DESCRIBE statement
        [Fact]
        public void Job1_TrinoOrderByDescStaysWithItsColumn()
        {
            string[] lines = Fmt.Lines(Fmt.Run("select a from t order by a desc, b", "SRCE_DB=Trino"));
            Assert.Equal(new[] { "order by", "        a desc,", "        b" }, lines.Skip(4));
        }

        // Job 2
        public static IEnumerable<object[]> Procedures() => new[]
        {
            new object[] { "SQL Server", Fmt.Util("pSPPArms") }, new object[] { "SQL Server", Fmt.Util("pSPVars") },
            new object[] { "SQL Server", Fmt.Util("pSPCond") }, new object[] { "SQL Server", TSqlNested },
            new object[] { "Oracle", PlSql }, new object[] { "MySQL", MySqlProc }, new object[] { "MySQL", MySqlFunction },
            new object[] { "Snowflake", SnowflakeProc }, new object[] { "Sybase", SybaseExec },
        };

        [Theory]
        [MemberData(nameof(Procedures))]
        public void Job2_StatementsBetweenBeginAndEndIndentedDeeper(string db, string sql)
        {
            string output = Fmt.Run(sql, "SRCE_DB=" + db);
            Assert.Equal(Fmt.Tokens(sql), Fmt.Tokens(output));
            Fmt.AssertBeginEndBlocks(output);
        }

        [Fact]
        public void Job2_StatementsWithoutBlockFormatWithSqlServer()
        {
            string sql = Fmt.Util("pSPStatements");
            string output = Fmt.Run(sql, "SRCE_DB=SQL Server");
            Assert.Equal(Fmt.Tokens(sql), Fmt.Tokens(output));
            Assert.Equal(8, Fmt.Indent(Fmt.Line(output, "@SQL2")));
            // the one command after IF without BEGIN is indented on all its lines
            output = Fmt.Run("if @a = 1\nselect a from t\nelse\nset @x = 1", "SRCE_DB=SQL Server");
            Assert.Equal(new[] { 8, 16, 8, 16, 0, 8 }, Fmt.Lines(output).Skip(1).Select(Fmt.Indent));
            // the command ends at its semicolon: a comment after it stays outside
            Assert.Equal(new[] { 8, 0, 0 }, Fmt.Lines(Fmt.Run("if @a = 1\nset @x = 1;\n-- c\nset @y = 2", "SRCE_DB=SQL Server")).Skip(1).Select(Fmt.Indent));
        }

        // Job 3
        [Fact]
        public void Job3_CreateTableColumnsOnePerLineInsideBrackets()
        {
            string[] lines = Fmt.Lines(Fmt.Run(Fmt.Util("pDDLCreate")));
            int open = Array.IndexOf(lines, "CREATE TABLE example_table") + 1;
            Assert.Equal("(", lines[open].Trim());
            string[] cols = lines.Skip(open + 1).TakeWhile(l => l.Trim() != ")").ToArray();
            Assert.Equal(new[] { "id", "name", "description", "age", "salary", "created_date", "is_active", "CONSTRAINT" }, cols.Select(l => l.Trim().Split(' ')[0]));
            Assert.All(cols, l => Assert.True(Fmt.Indent(l) > Fmt.Indent(lines[open])));
            Assert.All(cols.Take(cols.Length - 1), l => Assert.EndsWith(",", l));
        }

        [Fact]
        public void Job3_TriggerEventStartsItsLine()
        {
            string output = Fmt.Run("create trigger trg1 no cascade before insert on t1 for each row set a = 1;", "SRCE_DB=DB2 zOS/UDB");
            Assert.Contains("no cascade before insert", Fmt.Lines(output));
        }

        // Job 4
        [Theory]
        [InlineData("UPPER")]
        [InlineData("LOWER")]
        public void Job4_CaseKeywordsChangesOnlyKeywords(string mode)
        {
            string plain = Fmt.Run(Mixed), cased = Fmt.Run(Mixed, "CASE_KEYWORDS=" + mode);
            Assert.Equal(plain.ToLowerInvariant(), cased.ToLowerInvariant());
            Func<string, string> c = s => mode == "UPPER" ? s.ToUpperInvariant() : s.ToLowerInvariant();
            foreach (string kw in new[] { "select", "from", "inner join", "where", "order by" })
                Assert.Contains(c(kw), Fmt.Lines(cased));
            Assert.StartsWith(c("and") + "     b", Fmt.Line(cased, c("and")));
            Assert.Contains("c " + c("as") + " x,", cased);
            Assert.Contains("        B ", cased);
            Assert.Contains("'It''s'", cased);
        }

        // a Turkish culture changes neither keyword matching nor the case of i
        [Fact]
        public void Job4_CaseAndKeywordsDoNotDependOnTheCulture()
        {
            string expected = Fmt.Run("insert into t (id) values (1)", "CASE_STATEMENT=UPPER");
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
                Assert.Equal(expected, Fmt.Run("Insert INTO T (Id) values (1)", "CASE_STATEMENT=UPPER"));
                Assert.Equal("Id", Fmt.Run("select iD from t", "CASE_NONKEYWORDS=CAMEL").Split('\n')[1].Trim());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Job4_TeradataReservedWordResultIsCased()
        {
            Assert.Contains("        RESULT", Fmt.Lines(Fmt.Run("select result from t", "SRCE_DB=Teradata", "CASE_KEYWORDS=UPPER")));
        }

        [Theory]
        [InlineData("WHSP_COMMA=NONE", "f(a,b , c)", "t.id=u.id")]
        [InlineData("WHSP_COMMA=NOAROUND", "f(a,b,c)", "t.id=u.id")]
        [InlineData("WHSP_COMMA=ONEAROUND", "f(a , b , c)", "t.id=u.id")]
        [InlineData("WHSP_COMMA=ONEAFTER", "f(a, b, c)", "t.id=u.id")]
        [InlineData("WHSP_COMMA=ONEBEFORE", "f(a ,b ,c)", "t.id=u.id")]
        [InlineData("WHSP_EQUAL=ONEAROUND", "f(a,b , c)", "t.id = u.id")]
        [InlineData("WHSP_EQUAL=NOAROUND", "f(a,b , c)", "t.id=u.id")]
        public void Job4_SpacesAtCommasAndEquals(string option, string call, string join)
        {
            string output = Fmt.Run("select f(a,b , c) from t join u on t.id=u.id where x = 1", option);
            Assert.Contains("        " + call, Fmt.Lines(output));
            Assert.Contains("        " + join, Fmt.Lines(output));
            Assert.Contains(option == "WHSP_EQUAL=NOAROUND" ? "x=1" : "x = 1", output);
        }

        [Fact]
        public void Job4_OneLineSqlPutsTheStatementOnOneLine()
        {
            string sql = Fmt.Util("pSQLCond");
            string[] lines = Fmt.Lines(Fmt.Run(sql, "LB_ONELINESQL=True"));
            Assert.Single(lines);
            Assert.StartsWith("SELECT library.column1 , student.code from library inner join student on library.code = student.code", lines[0].TrimStart());
            Assert.Equal(Fmt.Tokens(sql), Fmt.Tokens(lines[0]));
            // a statement after one that is not SQL is tidied too
            Assert.EndsWith("; select b from u", Fmt.Run("declare @x int;\nselect   b\nfrom   u", "LB_ONELINESQL=True"));
            // a line comment keeps its line end, so no code is pulled into it
            Assert.Equal(new[] { "select c -- note", "from u where x = 1" }, Fmt.Lines(Fmt.Run("select c -- note\nfrom u\nwhere x = 1", "LB_ONELINESQL=True")));
        }

        [Fact]
        public void Job4_NoFormatWholeSqlKeepsInputLines()
        {
            string sql = "select a,\n  b from t\n     where x=1;\nselect c from u;";
            Assert.Equal(Fmt.Lines(sql), Fmt.Lines(Fmt.Run(sql, "NOFORMATWHOLESQL=True", "CASE_KEYWORDS=UPPER")));
        }

        [Fact]
        public void Job4_FormatOffZoneKeepsItsTextAsTyped()
        {
            string sql = Fmt.Util("pOutputFormat");
            string[] zone = Fmt.Lines(sql).SkipWhile(l => !l.Contains("--FORMAT_OFF")).Skip(1).TakeWhile(l => !l.Contains("--FORMAT_ON")).Select(l => l.TrimEnd()).ToArray();
            Assert.Equal(4, zone.Length);
            string[] on = Fmt.Lines(Fmt.Run(sql, "NOFORMATBETWEEN=True")), off = Fmt.Lines(Fmt.Run(sql));
            Assert.All(zone, l => Assert.Contains(l, on));
            Assert.Contains("  , customer_id --FORMAT_ON", on);
            Assert.DoesNotContain("  , employee_nbr", off);
            // without a zone the option changes nothing, the last token included
            Assert.Equal(Fmt.Run("select a, b from t"), Fmt.Run("select a, b from t", "NOFORMATBETWEEN=True"));
        }

        // the user's CREATE keywords start a line; blanks between their words count as one
        [Fact]
        public void Job4_CreateKeywordListStartsLines()
        {
            string output = Fmt.Run("create table t1 (a int, constraint pk1 primary key (a))", "MY_CREATEKEYWORDLIST=primary  key");
            Assert.Contains("                primary key (a)", Fmt.Lines(output));
        }

        // a BigQuery function keeps its brackets when the page width breaks the line
        [Fact]
        public void Job4_PageWidthKeepsBigQueryFunctionWithItsBrackets()
        {
            string output = Fmt.Run("select a from t where x = 1 and created_at_some_long_column_name > current_timestamp('America/Los_Angeles')", "SRCE_DB=BigQuery", "LB_PAGEWIDTH=80");
            Assert.Contains("        current_timestamp('America/Los_Angeles')", Fmt.Lines(output));
            // a line as long as the page width stays whole; the opening bracket counts once
            output = Fmt.Run("select a from t where x = 1 and created_at > current_timestamp('America/Los_Angeles')", "SRCE_DB=BigQuery", "LB_PAGEWIDTH=61");
            Assert.Contains("and     created_at > current_timestamp('America/Los_Angeles')", Fmt.Lines(output));
        }

        // with tabs the initial indent stands once, inside the tab count
        [Fact]
        public void Job4_TabIndentCountsTheInitialIndentOnce()
        {
            string[] lines = Fmt.Lines(Fmt.Run("select a from t", "EDIT_USE_TABS_INDENT=True", "IND_INITIALVALUE=4"));
            Assert.Equal("\tselect", lines[0]);
            Assert.Equal("select", Fmt.Lines(Fmt.Run("select a from t", "IND_INITIALVALUE=4"))[0].Trim());
        }

        // host variables become ?; an assignment := and a cast :: stay
        [Fact]
        public void Job4_HostVariableReplacementKeepsAssignmentsAndCasts()
        {
            string output = Fmt.Run("begin\n  x := :v;\n  select a::int into :h from t;\nend;", "SRCE_DB=PostgreSQL", "EDIT_REPL_HOSTVARIABLE=True");
            Assert.Equal(Fmt.Tokens("begin x := ?; select a::int into ? from t; end;"), Fmt.Tokens(output));
        }

        // a plain input does not switch the enclosed-SQL option off for the next run
        [Fact]
        public void Job4_EnclosedSqlOptionOutlivesAPlainInput()
        {
            OptionsApi options = new OptionsApi();
            options.set(Option.SRCE_IS_ENCLOSED, "True");
            string enclosed = Fmt.Run(options, "x = \"select a, b from t\"");
            Fmt.Run(options, "select a from t");
            Assert.Equal(enclosed, Fmt.Run(options, "x = \"select a, b from t\""));
            Assert.True(options.ist(Option.SRCE_IS_ENCLOSED));
        }

        // 0 commas per line in a function list breaks at every comma, as 1 does
        [Fact]
        public void Job4_ZeroCommasPerFunctionListLineBreaksAtEveryComma()
        {
            string sql = "select a from t where x in ('a','b','c','d')";
            Assert.Equal(Fmt.Run(sql, "LB_NBR_COMMASINFUNCTIONLIST=1"), Fmt.Run(sql, "LB_NBR_COMMASINFUNCTIONLIST=0"));
        }

        // the PATH words of an XMLTABLE's columns stand in one column
        [Fact]
        public void Job4_XmlTablePathsAreAligned()
        {
            string[] lines = Fmt.Lines(Fmt.Run("select x.id from t, xmltable('/rows/row' passing t.doc columns id number path 'id', longer_name varchar2(30) path 'name') x", "SRCE_DB=Oracle"));
            Assert.Equal(lines[6].IndexOf(" path "), lines[7].IndexOf(" path "));
        }

        // Job 5
        [Fact]
        public void Job5_StringCodeLanguageWrapsEveryLine()
        {
            string[] lines = Fmt.Lines(Fmt.Run("select \"dq\" as x, 'a' from t;", "OUTPUT_LANGUAGE=VB String"));
            Assert.Equal("SQL = \"\"", lines[0]);
            string[] body = lines.Skip(1).Where(l => l.Length > 0).ToArray();
            Assert.Equal(5, body.Length);
            Assert.All(body, l => { Assert.StartsWith("SQL = SQL & \"", l); Assert.EndsWith("\" & vbCrLf", l); });
            Assert.Contains("SQL = SQL & \"        \"\"dq\"\" as x,\" & vbCrLf", body);
            // a double quote in a literal or a comment is doubled too
            Assert.Contains("SQL = SQL & \"        'a\"\"b' -- \"\"c\"\"\" & vbCrLf", Fmt.Lines(Fmt.Run("select 'a\"b' -- \"c\"\nfrom t", "OUTPUT_LANGUAGE=VB String")));
        }

        // Job 6
        [Fact]
        public void Job6_NppTokensJoinToOutputWithColoursAndBytePositions()
        {
            SQLFormatter f = Fmt.Formatter("select 'Müller' as name, a from t where x = 'é';");
            NppTokenList list = new OutputSQLNpp(f.getTokenlist()).getFormattedSQLinNppTokenList();
            string output = f.getFormattedSQLinString();
            Assert.Equal(output, string.Concat(list.Select(t => t.getText())));
            var sb = new StringBuilder();
            foreach (NppToken t in list)
            {
                Assert.Equal(Encoding.Default.GetByteCount(sb.ToString()), t.getPosition(0));
                Assert.Equal(Encoding.UTF8.GetByteCount(sb.ToString()), t.getPosition(1));
                Assert.Equal(Encoding.UTF8.GetByteCount(t.getText()), t.getLength(1));
                sb.Append(t.getText());
            }
            Func<string, TokenColorGroup> colour = s => TokenColorGroup.getFromOrdinal(list.First(t => t.getText() == s).getColor());
            foreach (string kw in new[] { "select", "from", "where", "as" })
                Assert.NotEqual(TokenColorGroup.DEFAULT_04, colour(kw));
            Assert.Equal(TokenColorGroup.GROUPLITERAL_07, colour("'Müller'"));
            Assert.Equal(TokenColorGroup.DEFAULT_04, colour("name"));
            // a comment that ends the input keeps one colour to its end
            NppTokenList trailing = new OutputSQLNpp(Fmt.Formatter("select a from t /* c */").getTokenlist()).getFormattedSQLinNppTokenList();
            Assert.Equal(trailing.First(t => t.getText() == "/*").getColor(), trailing.First(t => t.getText() == "*/").getColor());
            // a literal of more than 32767 bytes keeps its length
            string literal = "'" + new string('x', 40000) + "'";
            NppTokenList longLiteral = new OutputSQLNpp(Fmt.Formatter("select " + literal + " from t").getTokenlist()).getFormattedSQLinNppTokenList();
            Assert.Equal(literal.Length, longLiteral.Single(t => t.getText() == literal).getLength(0));
        }

        // Job 7
        [Fact]
        public void Job7_DebugTraceListsEveryTokenWithSteps()
        {
            SQLFormatter f = new SQLFormatter(new OptionsApi());
            try
            {
                f.formatSQL("select a, b from t where x = 1", true);
                string trace = com.velvotec.utilities.debug.Debug.outputDebugInfo(f);
                int i = 1;
                foreach (string tok in new[] { "select", "a", ",", "b", "from", "t", "where", "x", "=", "1" })
                    Assert.Contains(": " + i++ + " : " + tok + " :", trace);
                Assert.Contains("InputSQL.extractSQL", trace);
                Assert.Contains("RulesIndention.applyFinal", trace);
                // WHERE's rule: line break before and after, indent after (lbB:lbA:indB:indA)
                Assert.Matches(@"\*\*\* \d+ \*\*\* 1:1:0:1 +MatchedKeyword\.setMatchActions", trace);
            }
            finally
            {
                TokenDebug.setDebugOff();
            }
        }

        // Every option switched away from its default keeps the tokens (options that rewrite text by design excluded).
        [Theory]
        [InlineData("SQL Server", "pSPCond")]
        [InlineData("ANSI SQL", "pGeneral")]
        [InlineData("Oracle", "pSQLCase")]
        public void EveryOptionSwitchKeepsTokens(string db, string example)
        {
            string sql = Fmt.Util(example);
            var rewrite = new[] { Option.EDIT_REPL_PARACOMMENT, Option.SRCE_IS_ENCLOSED, Option.EDIT_DEL_COMMENT, Option.EDIT_REPL_COMMENT, Option.EDIT_REPL_HOSTVARIABLE,
                Option.EDIT_REPL_SINGLEQUOTE, Option.EDIT_REMOVEBRACKETS, Option.COMMENTHOSTVARIABLE };
            foreach (Option o in Option.values().Where(o => !rewrite.Contains(o)))
            {
                string d = o.getDefault();
                if (!d.Equals("true", StringComparison.OrdinalIgnoreCase) && !d.Equals("false", StringComparison.OrdinalIgnoreCase)) continue;
                string v = d.Equals("true", StringComparison.OrdinalIgnoreCase) ? "False" : "True";
                Assert.True(Fmt.Tokens(sql).SequenceEqual(Fmt.Tokens(Fmt.Run(sql, "SRCE_DB=" + db, o + "=" + v))), o + "=" + v);
            }
        }

        // END is locked to its BEGIN; the statement before it (SELECT, SET) must not move it
        [Theory]
        [InlineData("True", "                END", "        ELSE")]
        [InlineData("False", "        END", "        ELSE")]
        public void SqlServerEndStandsAtItsBeginAndElseAtItsIf(string indBeginEnd, string end, string els)
        {
            string[] lines = Fmt.Lines(Fmt.Run(TSqlNested, "SRCE_DB=SQL Server", "IND_BEGIN_END=" + indBeginEnd));
            Assert.Equal(new[] { end, els, end, end }, lines.Where(l => l.Trim() == "END" && l.StartsWith(" ") || l.Trim() == "ELSE"));
            Assert.Equal("END", lines.Last(l => l.Length > 0));
        }

        // BEGIN after IF EXISTS (sub-select): the closing bracket belongs to the IF statement
        [Fact]
        public void SqlServerBeginAfterSubSelectConditionIsIndentedUnderIf()
        {
            string output = Fmt.Run(Fmt.Util("pSPCond"), "SRCE_DB=SQL Server");
            string[] lines = Fmt.Lines(output);
            int ifExists = Array.FindIndex(lines, l => l.Trim() == "IF EXISTS");
            int begin = Array.FindIndex(lines, ifExists, l => l.Trim() == "BEGIN");
            Assert.Equal(Fmt.Indent(lines[ifExists]) + 8, Fmt.Indent(lines[begin]));
            Assert.Equal(Fmt.Indent(lines[ifExists]), Fmt.Indent(Fmt.Line(output, "ELSE")));
        }

        // the SP parameter list is the bracket after the name, not a type's bracket nor the root bracket
        [Fact]
        public void ParmListCategoryOnlyOnARealParmBracket()
        {
            string output = Fmt.Run(Fmt.Util("pSPVars"), "SRCE_DB=SQL Server");
            Assert.Contains("        @PerformanceRating DECIMAL(3, 2)", Fmt.Lines(output));
            SQLFormatter view = Fmt.Formatter("create view v as select a, b from t where x = 1", "SRCE_DB=SQL Server");
            var b0 = view.getTokenlist().getZero().b0;
            Assert.False(b0.isSurroundsCommaList() || b0.isSurroundsSPParms() || b0.hasLbb() || b0.hasLba());
            string oracle = Fmt.Run(PlSql, "SRCE_DB=Oracle");
            Assert.Contains("        (p_emp_id IN NUMBER,", Fmt.Lines(oracle));
        }

        // '#' starts a line comment in the MySQL family: the next line's column stays out of it
        [Fact]
        public void HashCommentEndsAtItsLineForMariaDb()
        {
            string output = Fmt.Run("SELECT a, # the a column\n b FROM t WHERE x = 1", "SRCE_DB=MariaDB");
            Assert.Contains("        b", Fmt.Lines(output));
        }

        // a loop inside another loop's body opens a block of its own
        [Fact]
        public void TeradataLoopInsideWhileIndentsItsBody()
        {
            string output = Fmt.Run("REPLACE PROCEDURE p()\nBEGIN\n  WHILE i < 10 DO\n    LOOP\n      SET i = i + 1;\n    END LOOP;\n  END WHILE;\nEND;", "SRCE_DB=Teradata");
            Assert.Equal(Fmt.Indent(Fmt.Line(output, "LOOP")) + 8, Fmt.Indent(Fmt.Line(output, "SET i")));
        }

        // a packaged function closes at its END: the package's END and the next statement stand at the left margin
        [Fact]
        public void OracleSubstitutionVariableStaysInItsCondition()
        {
            Assert.Contains("        b = &val", Fmt.Lines(Fmt.Run("select a from t where b = &val", "SRCE_DB=Oracle")));
        }

        [Fact]
        public void OraclePackagedFunctionEndsAtItsEnd()
        {
            string output = Fmt.Run("CREATE OR REPLACE PACKAGE BODY pk AS\n  FUNCTION f1 RETURN NUMBER IS\n  BEGIN\n    RETURN 1;\n  END;\nEND pk;\n/\nSELECT a FROM t;\n", "SRCE_DB=Oracle");
            Assert.Equal(new[] { "END;", "END pk;", "/", "SELECT" }, Fmt.Lines(output).SkipWhile(l => l.Trim() != "END;").Take(4));
        }

        [Fact]
        public void HyperSqlEndIfStandsAtItsIf()
        {
            string output = Fmt.Run("CREATE PROCEDURE p(IN a INT) MODIFIES SQL DATA BEGIN ATOMIC\n  IF a > 1 THEN\n    SET a = 2;\n  END IF;\n  SET a = 3;\nEND", "SRCE_DB=HyperSQL");
            Assert.Equal(Fmt.Indent(Fmt.Line(output, "IF a")), Fmt.Indent(Fmt.Line(output, "END IF;")));
            Assert.Equal(Fmt.Indent(Fmt.Line(output, "IF a")), Fmt.Indent(Fmt.Line(output, "SET a = 3;")));
        }

        // ALTER FUNCTION opens no block in PostgreSQL: the next statement stands at the left margin
        [Fact]
        public void PostgreSqlAlterFunctionOpensNoBlock()
        {
            string[] lines = Fmt.Lines(Fmt.Run("ALTER FUNCTION f(int) OWNER TO bob;\nSELECT a FROM t;\n", "SRCE_DB=PostgreSQL"));
            Assert.Equal(new[] { "ALTER FUNCTION f(int) OWNER TO bob;", "SELECT" }, lines.Take(2));
        }

        [Fact]
        public void MergeWhenClausesAlignWithEachOther()
        {
            string[] whens = Fmt.Lines(Fmt.Run(Fmt.Util("pSQLMerge"))).Where(l => l.TrimStart().StartsWith("WHEN")).ToArray();
            Assert.Equal(3, whens.Length);
            Assert.All(whens, l => Assert.Equal(0, Fmt.Indent(l)));
        }

        [Fact]
        public void CaseStructureAndBracketsInCase()
        {
            string output = Fmt.Run(Fmt.Util("pSQLCase"));
            string[] lines = Fmt.Lines(output);
            int caseCol = Fmt.Indent(Fmt.Line(output, "CASE"));
            foreach (string kw in new[] { "WHEN", "THEN", "ELSE", "END" })
                Assert.All(lines.Where(l => l.Trim().Split(' ')[0] == kw), l => Assert.True(Fmt.Indent(l) == caseCol || Fmt.Indent(l) == caseCol + 8, l));
            Assert.Contains(lines, l => l.Trim() == "(e.salary BETWEEN 60000 AND 90000");
            Assert.Contains(lines, l => l.Trim() == "e.yearsofexperience BETWEEN 5 AND 10");
            Assert.Equal(Fmt.Indent(Fmt.Line(output, "'Senior Level'")), Fmt.Indent(Fmt.Line(output, "WHEN")) + 8);
            Assert.Equal("END) AS total_pay", Fmt.Line(output, "END)").Trim());
        }
    }
}
