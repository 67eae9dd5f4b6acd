/*
 * Represents one SQL statement in a token list. It holds the statement's length, nesting level and
 * structure widths, and links to its master keyword token, end token and root statement. When a
 * link is unset, the getters fall back to the list's zero entry. In debug mode each setter logs
 * its value onto the master keyword token's debug stack. getAutoIndent uses the statement's
 * structure widths and the GUI auto-indent option to choose a continuation indent for a token.
 */
using com.velvotec.api.enums;
using com.velvotec.api.enums.gui;
using com.velvotec.api.options;
using com.velvotec.api.tokens.token;
using com.velvotec.utilities.java;

using System;
using System.Linq;

namespace com.velvotec.api.tokens
{
	public class SQL
	{

		private int length = 0;
		private int structureLengthLong = 0;
		private int structureLengthSmall = 0;
		private int level = 0;

		/// <summary>
		/// Null until set. While null, getMasterKeyword returns the zero entry's token instead.
		/// </summary>
		private Token masterKeywordToken = null;
		private Token endToken = null;

		/// <summary>
		/// Null means the root falls back to the zero entry's statement.
		/// </summary>
		private SQL rootSql = null;
		private SQLList sqllist;

		public SQLNow now = new SQLNow();

		private SQL()
		{
		}

		/// <returns> Token0 </returns>
		private Token getT0()
		{
			return sqllist.getZero().t0;
		}

		/// <returns> SQL0 </returns>
		private SQL getSQL0()
		{
			return sqllist.getZero().sql0;
		}


		/// <param name="s"> SQLList </param>
		public SQL(SQLList s)
		{
			this.sqllist = s;
			now = new SQLNow();
		}

		public virtual int getLength()
		{
			return length;
		}

		/// <returns> TRUE if (sql == getRootSQL()) </returns>
		public virtual bool isEqualRootSQL()
		{
			return this == getRootSQL();
		}

		/// <returns> TRUE if (sql !== getRootSQL()) </returns>
		public virtual bool isNotRootSQL()
		{
			return !(this == getRootSQL());
		}

		public virtual void setLength(int i)
		{
			if (TokenDebug.isDebug())
			{
				masterKeywordToken.dbg.addStack(i);
			}
			this.length = i;
		}


		public virtual void increaseLength(int i)
		{

			length += i;

			if (TokenDebug.isDebug())
			{
				masterKeywordToken.dbg.addStack("+" + i + "=" + length);
			}
		}

		public virtual int getLevel()
		{
			return level;
		}

		public virtual void setLevel(int i)
		{

			if (TokenDebug.isDebug())
			{
				masterKeywordToken.dbg.addStack(i);
			}

			this.level = i;
		}

		/// <returns> RootSQL </returns>

		public virtual SQL getRootSQL()
		{
			// An unlinked statement reports the zero entry's statement as its root, so
			// isEqualRootSQL is true only on that shared entry.
			return ((rootSql == null) ? getSQL0() : rootSql);
		}

		public virtual void setRootSql(SQL sql)
		{
			if (TokenDebug.isDebug())
			{
				masterKeywordToken.dbg.addStack("SQLix:" + sql.getIndex());
			}
			this.rootSql = sql;
		}

		public virtual int getIndex()
		{
			// IndexOf yields -1 when this statement is not in the list; the value is then narrowed
			// through short.
			return (short)sqllist.getSqlTokenList().IndexOf(this);
		}

		/// <returns> endToken </returns>

		public virtual Token getEndToken()
		{
			return ((endToken == null) ? getT0() : endToken);
		}

		/// <param name="t"> endToken </param>
		public virtual void setEndToken(Token t)
		{
			if (TokenDebug.isDebug())
			{
				masterKeywordToken.dbg.addStack("Tokenix:" + t.getIndex());
			}
			this.endToken = t;
		}

		/// <returns> masterKeywordToken </returns>
		public virtual Token getMasterKeyword()
		{
			return ((masterKeywordToken == null) ? getT0() : masterKeywordToken);
		}

		/// <param name="t"> masterKeywordToken </param>
		public virtual void setMasterKeywordToken(Token t)
		{
			// The field is assigned first because the debug logging below reads it.
			this.masterKeywordToken = t;

			if (TokenDebug.isDebug())
			{
				masterKeywordToken.dbg.addStack("Tokenix:" + t.getIndex());
			}
		}

		public override string ToString()
		{
			if (masterKeywordToken == null)
			{
				return "null";
			}
			else
			{
				return "SQL ix:" + getIndex() + " : Keyword : " + masterKeywordToken.getText() + " :RootSQL Token ix: " + rootSql.getMasterKeyword().getIndex() + " : " + rootSql.getMasterKeyword().getText() + " : Keyword :";
			}
		}


		public virtual int getStructureLengthLong()
		{
			return structureLengthLong;
		}

		public virtual void setStructureLengthLong(int i)
		{
			// Only ever grows: setting 8 and then 5 leaves 8, so callers can feed every candidate
			// width.
			structureLengthLong = Math.Max(i, structureLengthLong);
		}

		public virtual int getStructureLengthSmall()
		{
			return structureLengthSmall;
		}

		public virtual void setStructureLengthSmall(int i)
		{
			structureLengthSmall = Math.Max(i, structureLengthSmall);
		}

		public virtual int getAutoIndent(Token token)
		{
			TokenList tl = token.getTokenlist();
			OptionsApi ops = tl.getGui();

			if (token.roleStmt.isInSQL())
			{
				// Tokens in a CASE, THEN, WHEN or ELSE zone get a fixed indent of 5 unless
				// auto-indent is NONE.
				if (tl.getLastNonFrozenZone(token).isAlso(KN.CASE, KN.THEN_CASE, KN.WHEN_CASE, KN.ELSE_CASE))
				{
					if (ops.ist(SQLAutoIndent.InnerEnum.NONE))
					{
						return ops.getSpacesPerLvl();
					}
					else
					{
						return 5;
					}
				}
				else if (token.isAlso(KN.AND_OR_CASE))
				{
					if (ops.ist(SQLAutoIndent.InnerEnum.NONE))
					{
						return ops.getSpacesPerLvl();
					}
					else
					{
						return 5;
					}
				}
				else
				{

					SQL sql = token.getSQL();

					// Structure-based indenting applies only when the token shares its statement
					// keyword's primary indent.
					if (sql.getMasterKeyword().ind.getPrimaryIndent() == token.ind.getPrimaryIndent())
					{
						switch (SQLAutoIndent.getFromString(ops.get(Option.GEN_SQL_AUTO_IND)).innerEnumValue)
						{
							case SQLAutoIndent.InnerEnum.NONE:
								return ops.getSpacesPerLvl(); //Auto OFF

							case SQLAutoIndent.InnerEnum.BIG:
								// The extra column lines text up one past the widest structure,
								// e.g. a long width of 6 gives 7.
								return sql.getStructureLengthLong() + 1;

							case SQLAutoIndent.InnerEnum.SMALL:
								return sql.getStructureLengthSmall() + 1;

							default:
								return ops.getSpacesPerLvl();
						}
					}
				}
			}
			// Reached for tokens outside SQL and for tokens whose primary indent differs from the
			// keyword's.
			return ops.getSpacesPerLvl();
		}

	}
}
