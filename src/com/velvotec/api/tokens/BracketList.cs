using com.velvotec.api.tokens.token;
using System.Collections.Generic;

namespace com.velvotec.api.tokens
{
	/// <summary>
	/// The brackets of a token list in the order of their opening tokens; index 0 is the zero bracket b0.
	/// While scanning the tokens, nowBr is the innermost bracket open at the current token.
	/// </summary>
	public class BracketList
	{
		private readonly IList<Bracket> brackets = new List<Bracket>();
		private Bracket nowBr;

		public BracketList(TokenList tl)
		{
			nowBr = tl.getZero().b0;
			brackets.Add(nowBr);
		}

		/// <summary> opens a new bracket inside the current one, starting at token t "(" </summary>
		public virtual void addBracket(Token t)
		{
			Bracket b = new Bracket(t, brackets.Count, nowBr);
			brackets[brackets.Count - 1].nextBracket = b;
			brackets.Add(b);
			nowBr = b;
		}

		/// <summary> ")" closes the current bracket; a surplus ")" leaves b0 open </summary>
		public virtual void closeBracket()
		{
			if (nowBr.getOuterBracket() != null)
			{
				nowBr = nowBr.getOuterBracket();
			}
		}

		public virtual Bracket getNowBr()
		{
			return nowBr;
		}

		/// <summary> brackets left open at the end of the SQL are closed </summary>
		public virtual void finaliseBracketList()
		{
			nowBr = brackets[0];
		}
	}
}
