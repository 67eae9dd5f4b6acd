/*
 * Collects small static helpers and a set of fixed SQL sample texts. The color helpers convert
 * between "#RRGGBB" strings and System.Drawing.Color. Three methods each pull one channel out of
 * fixed character positions, one formats a color back into that form, and one parses the whole
 * string into an opaque color. SuspendDrawing and ResumeDrawing wrap the Win32 WM_SETREDRAW
 * message, so a control can be changed without repainting and then repainted once; they must be
 * called as a pair. The remaining public static string fields are built at type initialization
 * from literals joined with the platform newline, and hold SQL scripts covering selects, joins,
 * conditions, comments, procedures, DDL and DML.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TellaLin
{
    /// <summary>
    /// Holds no instance state; the sample strings are public static and not readonly, so any
    /// caller can replace one for the whole process, and every later reader sees the replacement.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Win32 message number that switches a window's redraw flag; sent with wParam false to
        /// stop painting and with true to restart it.
        /// </summary>
        private const int WM_SETREDRAW = 11;

        /// <summary>
        /// Direct P/Invoke to the user32 SendMessage entry point, shaped for WM_SETREDRAW: the bool
        /// travels as 1 or 0 in wParam and lParam is passed as 0. The call is synchronous and
        /// returns the window procedure's result, which both drawing helpers ignore.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(nint hWnd, int wMsg, bool wParam, int lParam);

        /// <summary>
        /// Reads the red channel from a string laid out as "#RRGGBB"; the leading character is
        /// skipped by position, not checked, so it may be anything.
        /// </summary>
        public static int getRFromHexString(string rgbString)
        {
            // Characters 1 and 2 are parsed as base 16, giving 0 to 255; for "#1A2B3C" that is
            // "1A", which is 26. A string shorter than three characters throws
            // ArgumentOutOfRangeException, and a pair that is not hex throws FormatException.
            return Convert.ToInt32(rgbString.Substring(1, 2), 16);
        }

        /// <summary>
        /// Green counterpart of getRFromHexString, relying on the same fixed "#RRGGBB" layout and
        /// the same exceptions.
        /// </summary>
        public static int getGFromHexString(string rgbString)
        {
            // Characters 3 and 4: for "#1A2B3C" this is "2B", which is 43. The input needs at
            // least five characters or Substring throws.
            return Convert.ToInt32(rgbString.Substring(3, 2), 16);
        }

        /// <summary>
        /// Blue counterpart of the channel readers, and the only one of the three that needs the
        /// full seven-character form.
        /// </summary>
        public static int getBFromHexString(string rgbString)
        {
            // Characters 5 and 6: for "#1A2B3C" this is "3C", which is 60. Anything after the
            // seventh character, such as a trailing alpha pair, is ignored.
            return Convert.ToInt32(rgbString.Substring(5, 2), 16);
        }

        /// <summary>
        /// Produces the "#RRGGBB" form that the three channel readers and getColorFromHexString
        /// accept, so a color can round-trip through text apart from its alpha.
        /// </summary>
        public static string getHexStringfromColor(Color c)
        {
            // X2 pads each byte to two uppercase hex digits, so R=255, G=8, B=0 gives "#FF0800"
            // rather than "#FF80". The alpha channel is dropped.
            return "#" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
        }

        /// <summary>
        /// Parses a hex color string into a fully opaque Color; unlike the channel readers it does
        /// not depend on character positions.
        /// </summary>
        public static Color getColorFromHexString(string str)
        {
            // Every '#' is removed and the rest is parsed as one hex integer, which
            // Color.FromArgb(int) reads as 0xAARRGGBB. Six digits such as "FF8000" give alpha 0,
            // so the outer FromArgb forces alpha to 255. With eight digits the leading pair is
            // likewise overridden. An empty or non-hex remainder throws FormatException, and more
            // than eight significant digits throw OverflowException.
            return Color.FromArgb(255, Color.FromArgb(int.Parse(str.Replace("#", ""), NumberStyles.HexNumber)));
        }

        /// <summary>
        /// Stops the control from repainting until ResumeDrawing is called on the same control. The
        /// redraw state is a flag, not a counter, so nested suspends are all undone by the first
        /// resume.
        /// </summary>
        public static void SuspendDrawing(Control parent)
        {
            // Reading Handle creates the window handle if the control does not have one yet, so
            // the message always has a window to go to.
            SendMessage(parent.Handle, WM_SETREDRAW, false, 0);
        }

        /// <summary>
        /// Re-enables painting after SuspendDrawing; if it is never called, the control keeps
        /// showing stale content.
        /// </summary>
        public static void ResumeDrawing(Control parent)
        {
            // wParam true sets the redraw flag again but does not by itself repaint what changed
            // while it was off.
            SendMessage(parent.Handle, WM_SETREDRAW, true, 0);
            // Refresh invalidates the control and its children and paints them at once, so the
            // changes made while suspended become visible in one pass.
            parent.Refresh();
        }

        /// <summary>
        /// Platform line break used to join the sample lines, "\r\n" on Windows. It must stay
        /// declared above every field that uses it: static initializers run in textual order, and a
        /// null here would make each concatenation silently lose its line breaks.
        /// </summary>
        private static readonly string NL = System.Environment.NewLine;
        /// <summary>
        /// Second name for the same newline value. Samples use NL or nl interchangeably with
        /// identical results, and the same ordering requirement applies as for NL.
        /// </summary>
        private static readonly string nl = System.Environment.NewLine;

        /// <summary>
        /// General select with a literal containing doubled single quotes, a double-quoted
        /// identifier, a dot decimal and a comma-written "1234,56" number, plus joins, where, order
        /// by and group by. A blank line and a second one-line statement follow, so the text holds
        /// two semicolon-terminated statements.
        /// </summary>
        public static string pGeneral = "  select " + NL +
        "    dept_nbr  , " + NL +
        "    dept_name , " + NL +
        "    employee_name , " + NL +
        "    salary * 1.5 as bonus , " + NL +
        "    'Hello ''World''' as greeting , " + NL +
        "    \"double_quoted\" as dq_col , " + NL +
        "    123.45 as decimal_num , " + NL +
        "    1234,56 as euro_decimal " + NL +
        "from " + NL +
        "    dept " + NL +
        "inner join salary on salary.pn = dept.pn " + NL +
        "left outer join " + NL +
        "    employee " + NL +
        "where " + NL +
        "    dept.dept_name = employee.dept_name and " + NL +
        "    dept.zip = '64521'" + NL +
        "order by " + NL +
        "    dept_nbr , " + NL +
        "    employee_nbr " + NL +
        "group by " + NL +
        "    account_nbr , " + NL +
        "    customer_id " + NL +
        ";" + NL + NL +
        "select * from table2;";

        /// <summary>
        /// Starts with a newline and a one-line select with an aggregate, then a grouped select
        /// whose where clause compares against a parenthesized subquery. Keywords mix upper and
        /// lower case, and column aliases are padded into columns.
        /// </summary>
        public static string pSQL = nl +
        " SELECT AVG(total_amount) FROM orders WHERE p.category = 'Electronics';" + nl +
        "SELECT" + nl +
        "    p.product_id    as id  ," + nl +
        "    p.product_name  as name," + nl +
        "    SUM(o.quantity) AS qty" + nl +
        "FROM" + nl +
        "    products p" + nl +
        "left outer JOIN" + nl +
        "    order_details o" + nl +
        "ON" + nl +
        "    p.product_id        = o.product_id" + nl +
        "WHERE p.category        = 'Electronics'" + nl +
        "and orders.total_amount >" + nl +
        "    ( SELECT" + nl +
        "        AVG(total_amount)" + nl +
        "    FROM" + nl +
        "        orders )" + nl +
        "GROUP BY" + nl +
        "    p.product_id," + nl +
        "    p.product_name" + nl +
        "ORDER BY" + nl +
        "    qty DESC;";

        /// <summary>
        /// Sample whose order by and group by lists sit between a --FORMAT_OFF line comment and a
        /// --FORMAT_ON line comment. Lists use leading commas, and the join lines carry irregular
        /// spacing.
        /// </summary>
        public static string pOutputFormat = NL +
        "select" + NL +
        "    dept_nbr " + NL +
        "  , dept_name " + NL +
        "  , employee_name " + NL +
        "  , max (salary_amount) " + NL +
        "from " + NL +
        "    dept " + NL +
        "            left outer join    employee " + NL +
        "            right outer join orders on order_nbr   dept_nbr " + NL +
        "            inner join salary on dept_name = salary_name" + NL +
        "where " + NL +
        "    dept.dept_name = employee.dept_name " + NL +
        "    and dept_nbr   = 'A4711' " + NL +
        "    and dept_name  = 'Consultants' " + NL +
        "order by --FORMAT_OFF" + NL +
        "    dept_nbr " + NL +
        "  , employee_nbr " + NL +
        "group by " + NL +
        "    account_nbr " + NL +
        "  , customer_id --FORMAT_ON" + NL +
        ";";

        /// <summary>
        /// Sample with one construct per line, each tagged by a trailing line comment naming it,
        /// such as function, number literal or brackets. It also has a leading line comment and a
        /// multi-line block comment in the where clause. Unlike most samples it does not begin with
        /// a newline.
        /// </summary>
        public static string Colors =
        "  -- line comment " + NL +
        "select " + NL +
        "    dept_nbr, -- department number" + NL +
        "    dept_name, -- department name" + NL +
        "    max(salary), -- salary function" + NL +
        "    count(*) as cnt, -- count function" + NL +
        "    substr(name, 1, 10), -- substr function" + NL +
        "    123.45 as number_val, -- number literal" + NL +
        "    (col1 + col2) * col3 as calc -- brackets" + NL +
        "from " + NL +
        "    dept " + NL +
        "left outer join " + NL +
        "    employee " + NL +
        "where " + NL +
        "    /* " + NL +
        "    block comment: filter on dept name and " + NL +
        "    dept number  " + NL +
        "    */ " + NL +
        "    dept.dept_name = employee.dept_name " + NL +
        "    and dept_nbr   = 'A4711' " + NL +
        "    and dept_name  = 'Consultants' " + NL +
        "    and age > 25 " + NL +
        "order by " + NL +
        "    dept_nbr " + NL +
        "  , employee_nbr " + NL +
        "group by " + NL +
        "    account_nbr " + NL +
        "  , customer_id " + NL +
        ";";

        /// <summary>
        /// Lower-case sample with a leading line comment, three join kinds each with an on
        /// condition, a block comment inside where, and string literals in mixed case.
        /// </summary>
        public static string pUpperLower = NL +
        "-- line comment " + NL +
        "select " + NL +
        "    dept_nbr      , " + NL +
        "    dept_name     , " + NL +
        "    employee_name , " + NL +
        "    max (salary_amount) " + NL +
        "from " + NL +
        "    dept " + NL +
        "left outer join employee on dept.dept_nbr = employee.dept_nbr" + NL +
        "right outer join orders on order_nbr = dept_nbr " + NL +
        "inner join salary       on dept_name = salary_name " + NL +
        "where " + NL +
        "    /* " + NL +
        "    block comment line 1 " + NL +
        "    block comment line 2 " + NL +
        "    */ " + NL +
        "    dept.dept_name = employee.dept_name " + NL +
        "    and dept_nbr   = 'A4711' " + NL +
        "    and dept_name  = 'Consultants' " + NL +
        "order by " + NL +
        "    dept_nbr , " + NL +
        "    employee_nbr " + NL +
        "group by " + NL +
        "    account_nbr , " + NL +
        "    customer_id " + NL +
        ";";

        /// <summary>
        /// Sample with a long select list and an in list spread one value per line, with commas at
        /// line ends, aligned under the opening parenthesis.
        /// </summary>
        public static string pSQLLists = NL +
        "select " + NL +
        "    dept_nbr      , " + NL +
        "    dept_name     , " + NL +
        "    employee_name , " + NL +
        "    street_adr1   , " + NL +
        "    street_adr2   , " + NL +
        "    zip_code      , " + NL +
        "    city          , " + NL +
        "    county        , " + NL +
        "    birthday      , " + NL +
        "    birthmonth    , " + NL +
        "    birthyear     , " + NL +
        "    max (salary_amount) " + NL +
        "from " + NL +
        "    dept " + NL +
        "where " + NL +
        "    dept.dept_name = employee.dept_name " + NL +
        "    and dept_nbr in ('A4711' , " + NL +
        "                     'A4712' , " + NL +
        "                     'A4719' , " + NL +
        "                     'A4721' , " + NL +
        "                     'A4722' , " + NL +
        "                     'A4733' , " + NL +
        "                     'A4743' , " + NL +
        "                     'A4744') " + NL +
        "    and dept_name = 'Consultants' " + NL +
        "order by " + NL +
        "    dept_nbr , " + NL +
        "    employee_nbr " + NL +
        "group by " + NL +
        "    account_nbr , " + NL +
        "    customer_id " + NL +
        ";";

        /// <summary>
        /// Script mixing a CREATE TABLE, a three-row INSERT and a SELECT. Line comments appear at
        /// the start of the script, after columns, after separating commas and after semicolons,
        /// and two block comments sit between statements. The trailing comments are padded to
        /// different columns.
        /// </summary>
        public static string pComments = nl +
        "-- This is a single-line comment at the beginning of the script" + nl +
        "/*" + nl +
        "This block comment provides an overview of the" + nl +
        "following SQL operations, including table creation," + nl +
        "data insertion, and a sample query." + nl +
        "*/" + nl +
        "CREATE TABLE Employees" + nl +
        "           (                                      -- Creating the Employees table" + nl +
        "                      EmployeeID INT PRIMARY KEY, -- Primary Key" + nl +
        "                      FirstName  VARCHAR (50)   , -- Employee's first name" + nl +
        "                      LastName   VARCHAR (50)   , -- Employee's last name" + nl +
        "                      Department VARCHAR (50)   ,          -- Department name" + nl +
        "                      SalaryOfEmployee     DECIMAL (10, 2)  -- Employee's salary" + nl +
        "           )" + nl +
        "; -- End of table creation" + nl +
        "-- Inserting sample data into Employees table" + nl +
        "INSERT INTO Employees" + nl +
        "           (" + nl +
        "                      EmployeeID," + nl +
        "                      FirstName ," + nl +
        "                      LastName  ," + nl +
        "                      Department," + nl +
        "                      Salary" + nl +
        "           )" + nl +
        "    VALUES" + nl +
        "           (" + nl +
        "                      1     ," + nl +
        "                      'John'," + nl +
        "                      'Doe' ," + nl +
        "                      'HR'  ," + nl +
        "                      60000.00" + nl +
        "           )" + nl +
        "           , -- First employee" + nl +
        "           (" + nl +
        "                      2      ," + nl +
        "                      'Jane' ," + nl +
        "                      'Smith'," + nl +
        "                      'IT'   ," + nl +
        "                      75000.00" + nl +
        "           )" + nl +
        "           , -- Second employee" + nl +
        "           (" + nl +
        "                      3        ," + nl +
        "                      'Emily'  ," + nl +
        "                      'Jones'  ," + nl +
        "                      'Finance'," + nl +
        "                      72000.00" + nl +
        "           )" + nl +
        "; -- Third employee" + nl +
        "/*" + nl +
        "The following query retrieves all employees" + nl +
        "in the IT department with a salary greater than $70,000." + nl +
        "*/" + nl +
        "    SELECT" + nl +
        "           EmployeeID, -- Employee's ID" + nl +
        "           FirstName , -- Employee's first name" + nl +
        "           LastName  , -- Employee's last name" + nl +
        "           Salary      -- Employee's salary" + nl +
        "      FROM" + nl +
        "           Employees" + nl +
        "     WHERE" + nl +
        "           Department = 'IT'      -- Filtering by IT department" + nl +
        "       AND Salary     > 70000.00; -- Salary condition ";

        /// <summary>
        /// Short select whose only notable part is the multi-line in list, the same list as in
        /// pSQLLists but without the long select list.
        /// </summary>
        public static string pMySQLLists = NL +
        "select " + NL +
        "    dept_nbr       " + NL +
        "from " + NL +
        "    dept " + NL +
        "where " + NL +
        "    dept_nbr in ('A4711' , " + NL +
        "                     'A4712' , " + NL +
        "                     'A4719' , " + NL +
        "                     'A4721' , " + NL +
        "                     'A4722' , " + NL +
        "                     'A4733' , " + NL +
        "                     'A4743' , " + NL +
        "                     'A4744') " + NL +
        "    and dept_name = 'Consultants' " + NL +
        ";";

        /// <summary>
        /// Minimal select with three columns, one table and a single where condition, ending with "
        /// ;" on the same line.
        /// </summary>
        public static string pSQLOutputGenerate = NL +
        "select " + NL +
        "    dept_nbr      , " + NL +
        "    birthyear     , " + NL +
        "    max (salary_amount) " + NL +
        "from " + NL +
        "    dept " + NL +
        "where " + NL +
        "    dept.dept_name = employee.dept_name ;";

        /// <summary>
        /// Sample of nested and/or logic: a join condition mixing and/or, a where clause with two
        /// levels of parenthesized groups, a parenthesized or, a parenthesized in list, and a
        /// having clause. Spacing around comparisons varies, as in "&gt;=100" and "=2" written
        /// without a space.
        /// </summary>
        public static string pSQLCond = NL +
        "SELECT library.column1 , " + NL +
        "       student.code " + NL +
        "  from library " + NL +
        "  inner join student " + NL +
        " on library.code = student.code " + NL +
        "    and student.code > 47000 " + NL +
        "    or library.code = 'abc' " + NL +
        " where library.code         > 111 " + NL +
        "       and library.visitors > 250 " + NL +
        "       or " + NL +
        "       ( " + NL +
        "              qty           > 500 " + NL +
        "              and visitors  > 555 " + NL +
        "              and nbr_days >=100 " + NL +
        "              or " + NL +
        "              ( " + NL +
        "                     library.visitors=2 " + NL +
        "                     and nbr_days    =5 " + NL +
        "              ) " + NL +
        "       )" + NL +
        "       and ( status = 'A' or status = 'B' )" + NL +
        "       and (category in ('X', 'Y', 'Z'))" + NL +
        " having salary > 3333 " + NL +
        "    and age < 55 " + NL +
        "    or booknr > student.code;";

        /// <summary>
        /// Select with a searched CASE whose WHEN branches combine parenthesized AND/OR groups with
        /// BETWEEN, IN and LIKE, followed by a one-line simple CASE and a CASE inside parentheses.
        /// The statement has no trailing semicolon.
        /// </summary>
        public static string pSQLCase = nl +
        "SELECT e.employeeid" + nl +
        "     , e.firstname" + nl +
        "     , e.lastname" + nl +
        "     , e.department" + nl +
        "     , CASE" + nl +
        "             WHEN  (e.salary > 90000" + nl +
        "                    AND e.department = 'IT')" + nl +
        "               OR  (e.salary > 80000" + nl +
        "                    AND e.yearsofexperience > 10)" + nl +
        "               OR  (e.position = 'Team Lead'" + nl +
        "                    AND e.location = 'Berlin')" + nl +
        "             THEN  'Senior Level'" + nl +
        "             WHEN  (e.salary BETWEEN 60000 AND 90000" + nl +
        "                    AND e.department IN ('Finance', 'HR'))" + nl +
        "               OR  (e.yearsofexperience BETWEEN 5 AND 10" + nl +
        "                    AND e.location <> 'Remote')" + nl +
        "             THEN  'Mid Level'" + nl +
        "             WHEN  (e.salary < 60000" + nl +
        "                    AND (e.yearsofexperience < 5" + nl +
        "                     OR e.department = 'Interns'))" + nl +
        "               OR  (e.position LIKE '%Trainee%')" + nl +
        "             THEN  'Junior Level'" + nl +
        "             ELSE  'Uncategorized'" + nl +
        "       END AS employeecategory" + nl +
        "     , CASE status WHEN 'A' THEN 'Active' WHEN 'I' THEN 'Inactive' ELSE 'Unknown' END AS status_text" + nl +
        "     , (CASE WHEN bonus > 0 THEN salary + bonus ELSE salary END) AS total_pay" + nl +
        "  FROM employees e" + nl +
        " WHERE e.active = 1" + nl +
        " ORDER BY e.department";

        /// <summary>
        /// Select of window functions (RANK, SUM, AVG, LAG, LEAD) whose OVER clauses use PARTITION
        /// BY, ORDER BY and a ROWS BETWEEN frame, each kept on one line.
        /// </summary>
        public static string pSQLAnalytic = nl +
        "SELECT employee_id, department_id, salary,   " + nl +
        "   RANK() OVER (PARTITION BY department_id ORDER BY salary DESC) AS rank," + nl +
        "   SUM(salary) OVER (PARTITION BY department_id) AS dept_total," + nl +
        "   AVG(salary) OVER (ORDER BY hire_date ROWS BETWEEN 2 PRECEDING AND CURRENT ROW) AS moving_avg," + nl +
        "   LAG(salary, 1) OVER (PARTITION BY department_id ORDER BY hire_date) AS prev_salary," + nl +
        "   LEAD(salary, 1) OVER (PARTITION BY department_id ORDER BY hire_date) AS next_salary" + nl +
        "    FROM employees;";

        /// <summary>
        /// Already aligned select: expressions and AS aliases are padded into columns, table
        /// aliases and join conditions line up, and where comparisons are aligned on the operator.
        /// </summary>
        public static string pSQLAlignment = nl +
        "SELECT e.employee_id        AS emp_id        ," + nl +
        "       e.first_name         AS fname         ," + nl +
        "       e.last_name          AS lname         ," + nl +
        "       d.department_name    AS dept          ," + nl +
        "       e.salary             AS sal           ," + nl +
        "       e.commission_pct     AS comm          ," + nl +
        "       m.first_name         AS manager_name" + nl +
        "  FROM employees   e" + nl +
        "  LEFT OUTER JOIN departments d ON e.department_id = d.department_id" + nl +
        "  LEFT OUTER JOIN employees   m ON e.manager_id    = m.employee_id" + nl +
        " WHERE e.salary      > 5000" + nl +
        "   AND e.hire_date   > '2020-01-01'" + nl +
        "   AND d.location_id = 1700" + nl +
        " ORDER BY e.department_id ," + nl +
        "          e.salary DESC   ;";

        /// <summary>
        /// Unaligned counterpart to pSQLAlignment. It has aliases of different lengths with
        /// trailing line comments, || concatenations with and without spaces, a block comment
        /// between where conditions, repeated conditions and nested or groups.
        /// </summary>
        public static string pAlignment = NL +
        "SELECT library.col1 as col1 , -- key part 1" + NL +
        "       colum as col203 , -- key part 2" + NL +
        "       library.largecolumn3 as col3fromcol22 , -- key part 3" + NL +
        "       col4||col5||'capturedNamesArray='||col6 as col8 , -- concat alignment" + NL +
        "       prefix || middle || suffix as full_text , -- more concat" + NL +
        "       short as s , -- short alias" + NL +
        "       verylongcolumnname as vlcn -- long alias" + NL +
        "  from library " + NL +
        " where library.code         > 111 " + NL +
        "/* this comment is very useful" + NL +
        "   and is not very long" + NL +
        "*/" + NL +
        "       and library.col1 = 'abcd'" + NL +
        "       and library.col1 = 'abcd'" + NL +
        "       and library.largenumbervisitors > 250 " + NL +
        "       and small = big" + NL +
        "       and a = b" + NL +
        "       and longername = shortname" + NL +
        "       or " + NL +
        "       ( " + NL +
        "              qty           > 500 " + NL +
        "              and visitors  > 555 " + NL +
        "              and nbr_days >=100 " + NL +
        "              or " + NL +
        "              ( " + NL +
        "                     library.visitors=2 " + NL +
        "                     and nbr_days    =5 " + NL +
        "              ) " + NL +
        "       );";

        /// <summary>
        /// Whitespace sample where spacing around operators, commas and parentheses differs between
        /// otherwise equal expressions: calc1 versus calc2, f1 versus f2, col1=col2 versus col3 =
        /// col4. Runs of lines holding only two spaces surround a block comment.
        /// </summary>
        public static string pWhiteSpaces = NL +
        "       SELECT library.col1 as col1 , -- key part 1" + NL +
        "       colum as col203 , -- key part 2" + NL +
        "       library.largecolumn3 as col3fromcol22 , -- key part 3" + NL +
        "       col4   ||    col5   ||   'capturedNamesArray='    ||    col6 as col8 , " + NL +
        "       max(col1), min (col2), substr(col3 , 1 , 5)," + NL +
        "       (a+b)*(c-d) as calc1," + NL +
        "       ( a + b ) * ( c - d ) as calc2," + NL +
        "       func1(param1,param2,param3) as f1," + NL +
        "       func2( param1 , param2 , param3 ) as f2" + NL +
        "  from library " + NL +
        " where library.code         > 111 " + NL +
        "       and col1=col2" + NL +
        "       and col3 = col4" + NL +
        "       and col5 >=100" + NL +
        "       and col6 >= 200" + NL +
        "       and col7<=300" + NL +
        "       and col8 <= 400" + NL +
        "  " + NL +
        "  " + NL +
        "  " + NL +
        "/* this comment is very useful" + NL +
        "   and is not very long" + NL +
        "*/" + NL +
        "  " + NL +
        "  " + NL +
        "  " + NL +
        "       and      library.col1 = 'abcd'" + NL +
        "       ;";

        /// <summary>
        /// Select covering many clauses at once: into; inner, left, right, full and cross joins;
        /// where with and/or; group by; having; and order by.
        /// </summary>
        public static string pSQLSelect = NL +
        "select " + NL +
        "    dept_nbr      , " + NL +
        "    dept_name     , " + NL +
        "    employee_name , " + NL +
        "    max (salary_amount) " + NL +
        "into temp_table " + NL +
        "from " + NL +
        "    dept " + NL +
        "inner join salary on dept.dept_nbr = salary.dept_nbr " + NL +
        "left outer join employee on dept.dept_nbr = employee.dept_nbr" + NL +
        "right outer join orders on order_nbr = dept_nbr " + NL +
        "full outer join archive on archive.id = dept.id " + NL +
        "cross join defaults " + NL +
        "where " + NL +
        "    dept.dept_name = employee.dept_name " + NL +
        "    and dept_nbr   = 'A4711' " + NL +
        "    and dept_name  = 'Consultants' " + NL +
        "    or status = 'active' " + NL +
        "group by " + NL +
        "    account_nbr , " + NL +
        "    customer_id " + NL +
        "having " + NL +
        "    count(*) > 5 " + NL +
        "    and sum(amount) > 1000 " + NL +
        "order by " + NL +
        "    dept_nbr , " + NL +
        "    employee_nbr " + NL +
        ";";

        /// <summary>
        /// Procedure with a parenthesized parameter list whose trailing line comments sit at
        /// varying columns. It includes parameters with defaults and an OUTPUT parameter, and a
        /// body with a select and a SET.
        /// </summary>
        public static string pSPPArms = nl +
        "CREATE PROCEDURE example_procedure" + nl +
        "    (" + nl +
        "    @param1 INT            , -- 1st parameter" + nl +
        "    @param2   VARCHAR(50)    ,   -- 2nd parameter" + nl +
        "    @param3   DATE           ,       -- 3rd parameter" + nl +
        "    @param4   DECIMAL(10, 2) ,  -- 4th parameter" + nl +
        "    @param5   NVARCHAR(MAX)  ,-- 5th parameter" + nl +
        "    @param6   BIT = 0,  -- with default" + nl +
        "    @param7   INT = NULL,  -- nullable with default" + nl +
        "    @param8 VARCHAR(100) OUTPUT  -- output parameter" + nl +
        "    )" + nl +
        "AS" + nl +
        "BEGIN" + nl +
        "    -- Your procedure logic goes here" + nl +
        "    -- Example: Selecting parameters" + nl +
        "    SELECT @param1 AS Parameter1," + nl +
        "        @param2    AS Parameter2," + nl +
        "        @param3    AS Parameter3," + nl +
        "        @param4    AS Parameter4," + nl +
        "        @param5    AS Parameter5," + nl +
        "        @param6    AS Parameter6;" + nl +
        "    -- Additional logic or operations can be added" + nl +
        "    SET @param8 = 'Result: ' + CAST(@param1 AS VARCHAR);" + nl +
        "END;";

        /// <summary>
        /// Procedure whose parameters are not parenthesized. The body has DECLARE statements, a
        /// SELECT assigning a variable, an IF / ELSE IF / ELSE chain, SET arithmetic and an UPDATE,
        /// and nl + nl inserts blank lines between blocks.
        /// </summary>
        public static string pSPVars = nl +
        "-- Stored Procedure to calculate employee bonus" + nl +
        "CREATE PROCEDURE CalculateEmployeeBonus" + nl +
        "    @EmployeeID INT," + nl +
        "    @PerformanceRating DECIMAL(3, 2)" + nl +
        "AS" + nl +
        "BEGIN" + nl +
        "    -- Variable declarations" + nl +
        "    DECLARE @BaseSalary DECIMAL(10, 2);" + nl +
        "    DECLARE @BonusPercentage DECIMAL(5, 2);" + nl +
        "    DECLARE @BonusAmount DECIMAL(10, 2);" + nl +
        "    DECLARE @TotalCompensation DECIMAL(10, 2);" + nl + nl +
        "    -- Retrieve the base salary of the employee" + nl +
        "    SELECT @BaseSalary = Salary" + nl +
        "    FROM Employees" + nl +
        "    WHERE EmployeeID = @EmployeeID;" + nl + nl +
        "    -- Determine bonus percentage based on performance rating" + nl +
        "    IF @PerformanceRating >= 4.5" + nl +
        "        SET @BonusPercentage = 20.00;" + nl +
        "    ELSE IF @PerformanceRating >= 3.5" + nl +
        "        SET @BonusPercentage = 10.00;" + nl +
        "    ELSE" + nl +
        "        SET @BonusPercentage = 5.00;" + nl + nl +
        "    -- Calculate bonus amount" + nl +
        "    SET @BonusAmount = @BaseSalary * (@BonusPercentage / 100.0);" + nl + nl +
        "    -- Calculate total compensation" + nl +
        "    SET @TotalCompensation = @BaseSalary + @BonusAmount;" + nl + nl +
        "    -- Update employee record with bonus information" + nl +
        "    UPDATE Employees" + nl +
        "    SET Bonus = @BonusAmount," + nl +
        "        TotalCompensation = @TotalCompensation" + nl +
        "    WHERE EmployeeID = @EmployeeID;" + nl +
        "END; ";

        /// <summary>
        /// Batch of standalone statements: a DECLARE listing several variables with types and
        /// initial values already aligned, a second DECLARE, a multi-assignment SET, then EXEC,
        /// PRINT and RETURN.
        /// </summary>
        public static string pSPStatements = nl +
        "DECLARE @SQL       VARCHAR( MAX )  = ''               ," + nl +
        "@SQL2          VARCHAR( MAX )  = ''               ," + nl +
        "@Type          VARCHAR( 6 )    = 'F0004'          ," + nl +
        "@LinkToTable   NVARCHAR( 150 ) = 'Something'      ," + nl +
        "@LinkToColumn  NVARCHAR( 150 ) = 'Something else' ," + nl +
        "@LinkValue     NVARCHAR( 150 ) = ''               ," + nl +
        "@Start         VARCHAR( 2 )    = '6'              ," + nl +
        "@NumChars      VARCHAR( 2 )    = '6';" + nl + nl +
        "DECLARE @FirstName NVARCHAR(50) ," + nl +
        "@LastName      NVARCHAR(50) ," + nl +
        "@Age           INT;" + nl + nl +
        "SET @FirstName = 'John', @LastName = 'Doe', @Age = 30;" + nl + nl +
        "EXEC sp_executesql @SQL, N'@param1 INT', @param1 = 100;" + nl + nl +
        "PRINT 'Processing started...';" + nl + nl +
        "RETURN 0;";

        /// <summary>
        /// Procedure with deeply nested BEGIN/END blocks under IF EXISTS, IF and ELSE, with
        /// indentation growing in large steps. A DECIMAL type has its precision split across lines,
        /// and an INSERT ... VALUES sits inside the ELSE branch.
        /// </summary>
        public static string pSPCond = nl +
        "CREATE PROCEDURE UpdateEmployeeDetails @EmployeeID INT," + nl +
        "           @NewSalary                              DECIMAL" + nl +
        "           (          10," + nl +
        "                      2)        = NULL," + nl +
        "           @NewDepartmentID INT = NULL" + nl +
        "AS" + nl +
        "           BEGIN" + nl +
        "                      -- Check if the employee exists" + nl +
        "                      IF EXISTS" + nl +
        "                      (" + nl +
        "                                     SELECT" + nl +
        "                                            1" + nl +
        "                                       FROM" + nl +
        "                                            Employees" + nl +
        "                                      WHERE" + nl +
        "                                            EmployeeID = @EmployeeID" + nl +
        "                      )" + nl +
        "                                 BEGIN" + nl +
        "                                            -- Update salary if a new value is provided" + nl +
        "                                            IF @NewSalary IS NOT NULL" + nl +
        "                                                       BEGIN" + nl +
        "                                                                      UPDATE" + nl +
        "                                                                             Employees" + nl +
        "                                                                         SET" + nl +
        "                                                                             Salary = @NewSalary" + nl +
        "                                                                       WHERE" + nl +
        "                                                                             EmployeeID = @EmployeeID;" + nl +
        "                                                       END" + nl +
        "                                            -- Update department if a new value is provided" + nl +
        "                                            IF @NewDepartmentID IS NOT NULL" + nl +
        "                                                       BEGIN" + nl +
        "                                                                      UPDATE" + nl +
        "                                                                             Employees" + nl +
        "                                                                         SET" + nl +
        "                                                                             DepartmentID = @NewDepartmentID" + nl +
        "                                                                       WHERE" + nl +
        "                                                                             EmployeeID = @EmployeeID;" + nl +
        "                                                       END" + nl +
        "                                 END" + nl +
        "                      ELSE" + nl +
        "                                 BEGIN" + nl +
        "                                            -- Employee does not exist; insert a log entry" + nl +
        "                                            INSERT INTO EmployeeChangeLog" + nl +
        "                                                       (" + nl +
        "                                                                  EmployeeID," + nl +
        "                                                                  ChangeType," + nl +
        "                                                                  ChangeDate" + nl +
        "                                                       )" + nl +
        "                                                VALUES" + nl +
        "                                                       (" + nl +
        "                                                                  @EmployeeID                            ," + nl +
        "                                                                  'Attempted Update - Employee Not Found'," + nl +
        "                                                                  GETDATE()" + nl +
        "                                                       )" + nl +
        "                                            ;" + nl +
        "                                 END" + nl +
        "           END; ";

        /// <summary>
        /// DDL sample: CREATE TABLE with column constraints and a foreign key, plain and unique
        /// CREATE INDEX, CREATE VIEW over a select, ALTER TABLE and DROP TABLE IF EXISTS, separated
        /// by blank lines.
        /// </summary>
        public static string pDDLCreate = nl +
        "CREATE TABLE example_table (" + nl +
        "    id INT PRIMARY KEY," + nl +
        "    name VARCHAR(50) NOT NULL," + nl +
        "    description VARCHAR(255)," + nl +
        "    age INT DEFAULT 0," + nl +
        "    salary DECIMAL(10, 2)," + nl +
        "    created_date DATE," + nl +
        "    is_active BIT," + nl +
        "    CONSTRAINT fk_dept FOREIGN KEY (dept_id) REFERENCES departments(id)" + nl +
        ");" + nl + nl +
        "CREATE INDEX idx_example_name ON example_table (name);" + nl + nl +
        "CREATE UNIQUE INDEX idx_example_id_name ON example_table (id, name);" + nl + nl +
        "CREATE VIEW v_active_employees AS" + nl +
        "SELECT id, name, salary" + nl +
        "FROM example_table" + nl +
        "WHERE is_active = 1;" + nl + nl +
        "ALTER TABLE example_table ADD COLUMN email VARCHAR(100);" + nl + nl +
        "DROP TABLE IF EXISTS old_table;";

        /// <summary>
        /// MERGE with a multi-condition ON and WHEN MATCHED / WHEN NOT MATCHED branches for update,
        /// delete and insert. It begins directly with MERGE rather than with a newline.
        /// </summary>
        public static string pSQLMerge = "MERGE INTO target_table tt " + nl +
        "USING source_table st " + nl +
        "ON (tt.id = st.id " + nl +
        "    AND tt.region = st.region " + nl +
        "    AND tt.year = st.year) " + nl +
        "WHEN MATCHED AND st.status = 'UPDATE' THEN " + nl +
        "  UPDATE SET " + nl +
        "    tt.column1 = st.column1, " + nl +
        "    tt.column2 = st.column2, " + nl +
        "    tt.modified_date = CURRENT_DATE " + nl +
        "WHEN MATCHED AND st.status = 'DELETE' THEN " + nl +
        "  DELETE " + nl +
        "WHEN NOT MATCHED AND st.status = 'INSERT' THEN " + nl +
        "  INSERT (tt.id, tt.column1, tt.column2, tt.region) " + nl +
        "  VALUES (st.id, st.column1, st.column2, st.region);";

        /// <summary>
        /// Three data-change statements: an INSERT with wrapped column and value lists, an UPDATE
        /// whose SET and WHERE EXISTS use correlated subqueries, and a multi-table DELETE with a
        /// join and a long and-chain. Lines built with nl and NL get the same newline, and the
        /// final statement has no semicolon.
        /// </summary>
        public static string pSQLInsUpdDel = nl +
        "INSERT INTO example_table" + nl +
        "    (" + nl +
        "        id    , name, age," + nl +
        "        salary, city, is_active" + nl +
        "    )" + nl +
        "VALUES" + nl +
        "    (" + nl +
        "        1       , 'John Doe', 30," + nl +
        "        50000.00, 'New York', 1" + nl +
        "    )" + nl +
        ";" + NL +
        " " + NL +
        "UPDATE " + NL +
        "       table1 " + NL +
        "   SET supplier_name = " + NL +
        "       ( " + NL +
        "              SELECT table2.customer_name " + NL +
        "                FROM table2 " + NL +
        "               WHERE table2.customer_id = table1.supplier_id " + NL +
        "       ) " + NL +
        " WHERE EXISTS " + NL +
        "       ( " + NL +
        "              SELECT table2.customer_name " + NL +
        "                FROM table2 " + NL +
        "               WHERE table2.customer_id = table1.supplier_id " + NL +
        "       ) " + NL +
        "; " + NL +
        " " + NL +
        "DELETE " + NL +
        "       WorkRecord2 , " + NL +
        "       Employee " + NL +
        "  FROM WorkRecord2 " + NL +
        "        INNER JOIN " + NL +
        "              Employee ON ( " + NL +
        "                            tbl_name.EmployeeRun=tbl_name.EmployeeNo " + NL +
        "                     ) " + NL +
        " WHERE tbl_name.Company  = '1' " + NL +
        "       AND tbl_name.Date = '2013-05-06' " + NL +
        "       and col1          = col2 " + NL +
        "       AND column_1      = small_column " + NL +
        "       AND column_3411  <= column_12_sup " + NL +
        "       and col1          = 'Test Run' " + NL +
        "       AND column_4532   = c1.dert";
    }
}
