using com.velvotec.api.tokens.token;
using com.velvotec.utilities.java;

using System.Collections.Generic;


namespace com.velvotec.api.tokens
{
	public class SQLList
	{

		private readonly IList<SQL> sqlTokenList;
		private Zero zero;

		/// <summary>
		/// SQL List constructor.
		/// </summary>
		/// <param name="tl">TokenList</param>
		public SQLList(TokenList tl)
		{
			this.zero = tl.getZero();
			this.sqlTokenList = new List<SQL>();
			zero.sql0 = addSql(this.zero.t0, true);
		}

		/// <summary>
		/// Adds a new SQL whose master keyword is the given token.
		/// </summary>
		/// <param name="token">the master keyword</param>
		/// <param name="isStartRootSql">is the new SQL its own root SQL?</param>
		/// <returns></returns>
		public SQL addSql(Token token, bool isStartRootSql)
		{
			if (TokenDebug.isDebug())
			{
				token.dbg.addStack("tix:" + token.getIndex() + " " + isStartRootSql);
			}

			SQL sql = new SQL(this);
			this.sqlTokenList.Add(sql);

			sql.setMasterKeywordToken(token);
			sql.setLevel(token.getBracket().getLevel());
			sql.setEndToken(token.getTokenlist().getMaxToken());

			if (isStartRootSql)
			{
				sql.setRootSql(sql);
			}
			else
			{
				sql.setRootSql(getRootSQL(sql));
			}

			return sql;

		}

		private SQL getRootSQL(SQL sql)
		{
			SQL prevSQL = ((sql.getIndex() > 0) ? getSqlTokenList()[sql.getIndex() - 1] : getSqlTokenList()[0]);
			return ((prevSQL.getRootSQL().getEndToken().getIndex() < sql.getMasterKeyword().getIndex()) ? sql : prevSQL.getRootSQL());
		}

		public virtual void finaliseSQLList()
		{
			getSqlTokenList().Add(getSqlTokenList()[0]);
		}

		public virtual IList<SQL> getSqlTokenList()
		{
			return this.sqlTokenList;
		}

		public virtual Zero getZero()
		{
			return zero;
		}

	}
}
