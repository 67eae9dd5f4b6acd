using com.velvotec.api.tokens.token;

namespace com.velvotec.api.tokens
{
	/// <summary>
	/// The zero objects of a token list: token t0 (index 0, empty, before the first token), the bracket b0
	/// (level 0, outside of all brackets) and the root SQL sql0 (made by SQLList). Searches that find nothing return them.
	/// </summary>
	public class Zero
	{
		public Token t0;
		public Bracket b0;
		public SQL sql0;

		public Zero(TokenList tl)
		{
			t0 = tl.getNewTokenFromList();
			b0 = new Bracket(t0, 0, null);
		}
	}
}
