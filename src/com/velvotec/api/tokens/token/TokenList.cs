/*
 * Keeps an indexed, in-order list of tokens and provides positional operations over it: merging
 * neighbouring tokens, grouping regex matches, searching backward and forward by role, and a
 * cursor-style iteration. Each token's index equals its slot in the list, and every search reads
 * that index and walks the list from there, skipping tokens whose text has been emptied. Searches
 * return the shared sentinel from the Zero object (t0 or b0) when nothing qualifies. The shared
 * cursor loopIndex is moved by addToken, getT, the activate methods and the
 * hasMoreTokens/getNextAfterHasMore pair. Callers must call resetLoopIndex before iterating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using com.velvotec.api.enums;
using com.velvotec.api.parser.regex;
using com.velvotec.utilities.java;

namespace com.velvotec.api.tokens.token
{
	using MatchResult = com.velvotec.api.parser.regex.MatchResult;

	public class TokenList
	{
		/// <summary>
		/// Position found by the last hasMoreTokens call; getNextAfterHasMore moves the cursor
		/// there.
		/// </summary>
		private int hasMoreIndex;
		private OptionsApi gui;
		/// <summary>
		/// Shared cursor. It starts at -1 so that the first added token gets index 0, and it is
		/// reused as the iteration position afterwards.
		/// </summary>
		private int loopIndex;

		private bool lineCommentReplaced;

		/// <summary>
		/// Highest index searched by the scans; finaliseTokenList lowers it by one so the last
		/// added token is left out.
		/// </summary>
		private int maxNbrOfTokens;

		private int indentSpaces1stLine;

		private int nbrOfBracketsRemoved;

		private int nbrOfHostVariableReplaced;
		private int nbrOfLiteralsReplaced;
		private readonly IList<Token> tokenArrayList;

		private BracketList bracketlist;
		private readonly SQLList sqllist;
		private Zero zero;
		private readonly LineList linelist;
		/// <summary>
		/// The helper lists get this instance so they can reach the tokens; loopIndex -1 means the
		/// list is empty.
		/// </summary>
		public TokenList(OptionsApi c)
		{
			linelist = new LineList();
			tokenArrayList = new List<Token>();
			loopIndex = -1;
			zero = new Zero(this);
			bracketlist = new BracketList(this);
			sqllist = new SQLList(this);
			gui = c;
		}

		public Token getNewTokenFromList()
		{
			Token token = new Token(this);
			addToken(token);
			return token;
		}

		/// <summary>
		/// Keeps index and list position equal: token n is at tokenArrayList[n]. Adding a token
		/// also moves the cursor and widens the search range to include it.
		/// </summary>
		private void addToken(Token token)
		{
			loopIndex++;
			maxNbrOfTokens = loopIndex;
			tokenArrayList.Add(token);
			token.setIndex(loopIndex);
		}

		public Token addToken(String text)
		{
			Token token = new Token(this, text);
			addToken(token);
			return token;
		}

		/// <summary>
		/// Restarts the cursor, then visits every non-empty token in order, passing only print
		/// tokens to the line list.
		/// </summary>
		public virtual void createLineList()
		{
			resetLoopIndex();
			while (hasMoreTokens())
			{
				Token token = getNextAfterHasMore();
				if (token.isPrintToken())
				{
					linelist.addToken(token);
				}
			}
		}

		public virtual void concat(Token token, int nbrOfTokens, ConcatMode gap)
		{
			switch (gap)
			{
				case ConcatMode.FIX_TOKENNBR_WITHOUT_BLANKS:
					concatTokensWithoutBlanks(token, nbrOfTokens);
					break;
				case ConcatMode.FIX_TOKENNBR_WITH_THEIRBLANKS:
					concatTokensWithTheirBlanks(token, nbrOfTokens);
					break;
				case ConcatMode.FIX_TOKENNBR_WITH_ONE_BLANK:
					concatTokensWithOneBlank(token, nbrOfTokens);
					break;
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Appends the next nbrOfTokens-1 non-empty tokens, one blank before each, and empties them
		/// with setToNull; the outer counter i skips emptied slots. Example: "ORDER" followed by
		/// "BY" with nbrOfTokens 2 gives "ORDER BY". It stops early when the list ends.
		/// </summary>
		private void concatTokensWithOneBlank(Token token, int nbrOfTokens)
		{
			int i = token.getIndex() + 1;
			string s = token.getText();

			for (int j = 1; j < nbrOfTokens; i++)
			{
				if (i > maxNbrOfTokens)
				{
					break;
				}
				Token t = tokenArrayList[i];
				if (t.isNotEmpty())
				{
					s += " " + t.getText();
					t.setToNull();
					j++;
				}
			}
			token.setText(s);
		}

		/// <summary>
		/// Same walk as the one-blank variant, but each appended token keeps its own total blank
		/// count. The joined text is stored on the token at the current cursor position.
		/// </summary>
		private void concatTokensWithTheirBlanks(Token token, int nbrOfTokens)
		{
			int i = token.getIndex() + 1;
			string s = token.getText();

			for (int j = 1; j < nbrOfTokens; i++)
			{
				if (i > maxNbrOfTokens)
				{
					break;
				}
				Token t = tokenArrayList[i];
				if (t.isNotEmpty())
				{
					s += StringUtil.repeat(' ', t.spa.getTotalNbrOfBlanks()) + t.getText();
					t.setToNull();
					j++;
				}
			}

			tokenArrayList[loopIndex].setText(s);
		}

		/// <summary>
		/// Joins the next nbrOfTokens-1 non-empty tokens with no gap, e.g. "a","_","b" with 3 gives
		/// "a_b"; the result goes to the token at the cursor.
		/// </summary>
		private void concatTokensWithoutBlanks(Token token, int nbrOfTokens)
		{
			string s = token.getText();

			for (int i = 1, ixword = token.getIndex() + 1; i < nbrOfTokens; ixword++)
			{
				if (ixword > maxNbrOfTokens)
				{
					break;
				}
				Token t = tokenArrayList[ixword];
				if (t.isNotEmpty())
				{
					s += t.getText();
					t.setToNull();
					i++;
				}
			}

			tokenArrayList[loopIndex].setText(s);
		}

		/// <summary>
		/// The length of s is used as the token count, so this fits operators built from
		/// one-character tokens, e.g. "&lt;=" compares "&lt;" and "=" joined when adjacent.
		/// </summary>
		public virtual bool areNextAdjacentTokensEq(Token token, string s)
		{
			return s.Equals(getNextAdjacent(token, s.Length));
		}

		/// <summary>
		/// Counts following non-empty tokens while they stay adjacent; the first separated one ends
		/// the search with false, so true means nbrSearch consecutive adjacent tokens exist.
		/// </summary>
		public virtual bool areNextTokensAdjacent(Token token, int nbrSearch)
		{
			int fnd = 0;
			for (int i = token.getIndex() + 1; i <= maxNbrOfTokens; i++)
			{
				Token t = tokenArrayList[i];
				if (t.isNotEmpty())
				{
					if (t.isAdjacent())
					{
						fnd++;
						if (fnd == nbrSearch)
						{
							return true;
						}
					}
					else
					{
						return false;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Pulls every directly following adjacent "-" token into token's text and empties each
		/// one, e.g. "-" "-" "-" becomes "---".
		/// </summary>
		public virtual void concatAllDashTokens(Token token)
		{
			int ixword = token.getIndex() + 1;
			Token t = tokenArrayList[ixword];

			while ((ixword <= maxNbrOfTokens) && (t.eq("-")) && (t.isAdjacent()))
			{
				token.setText(token.getText() + t.getText());
				t.setToNull();
				ixword++;
				t = tokenArrayList[ixword];
			}
		}

		/// <summary>
		/// Grows token's text from the following tokens until it equals the matched string (case
		/// ignored), reaches its length, or the list ends. A token that would overshoot is split:
		/// only the missing characters are taken and the rest stays in that token. Example in
		/// adjacent mode: "ab" with match "abcd" and next token "cdef" gives "abcd", and the next
		/// token becomes "ef".
		/// </summary>
		public virtual void concat(Token token, MatchResult result, ConcatMode gapSpaces)
		{
			string s = result.getMatchedString();

			string gapSpaceStr = " ";

			if (gapSpaces == ConcatMode.ALL_ADJACENT_TOKENS)
			{
				gapSpaceStr = "";
			}

			string tokenText2Concat = token.getText();

			// The loop stops as soon as the text matches or is long enough. Emptied tokens are
			// only skipped and do not count.
			for (int i = token.getIndex() + 1; !tokenText2Concat.Equals(s, StringComparison.OrdinalIgnoreCase) && (tokenText2Concat.Length < s.Length) && (i <= maxNbrOfTokens); i++)
			{
				Token t = tokenArrayList[i];
				if (t.isNotEmpty())
				{
					if (tokenText2Concat.Length + t.getText().Length - s.Length > 0)
					{
						int numberOfCharsToConcat = s.Length - tokenText2Concat.Length;
						tokenText2Concat = tokenText2Concat + gapSpaceStr + t.getText().Substring(0, numberOfCharsToConcat);
						t.setText(t.getText().Substring(numberOfCharsToConcat));
					}
					else
					{
						tokenText2Concat = tokenText2Concat + gapSpaceStr + t.getText();
						t.setToNull();
					}
				}
			}

			token.setText(tokenText2Concat);
		}

		/// <summary>
		/// groups the tokens matched by a regexp: the group is created on the
		/// first token of the group and attached to the following tokens.
		/// All group attributes
		/// are attached to the first token
		/// </summary>
		/// <param name="t"> - first token of the group </param>
		/// <param name="mr"> - params for group </param>
		public virtual void groupTokens(Token t, MatchResult mr)
		{
			// A group needs at least two tokens; fewer leaves every token untouched.
			short i = mr.getNbrOfTokensToConcat();

			if (i < 2)
			{
				return;
			}
			if (TokenDebug.isDebug())
			{
				t.dbg.addStack(i.ToString() + " tokens");
			}

			// The group object lives on the first token. Its length starts with the first token's
			// text and grows with each member's length including blanks.
			t.setGr(new TokenGroup(t));
			t.group.setNbrOfTokensInGroup(i);
			t.group.setGroupLength((short)t.getText().Length);

			t.roleToken.setStartTokenGroup();
			i--;
			int ixword = t.getIndex() + 1;
			string[] capturedNames = mr.getCapturedNamesArray();
			Token t1 = tokenArrayList[ixword];

			// Attaches the next i-1 non-empty tokens. Each member needs at least one blank before
			// it, and a member whose text equals a captured name, case ignored, is flagged as a
			// name.
			for (; (i >= 1) && (ixword <= maxNbrOfTokens); ixword++)
			{
				t1 = tokenArrayList[ixword];
				if (t1.isNotEmpty())
				{
					t1.setGr(t.group);
					t1.spa.setNbrOfBlanksMin(1);
					t.group.addGroupLength(t1.getLengthWithBlanks());
					t1.roleToken.setInTokenGroup();

					foreach (string capturedName in capturedNames)
					{
						if (capturedName.Equals(t1.getText(), StringComparison.OrdinalIgnoreCase))
						{
							t1.roleToken.setName(true);
						}
					}

					i--;
				}
			}
			// t1 is the last token the loop visited, which normally is the last member attached,
			// so it carries the end mark.
			t1.roleToken.setEndTokenGroup();
		}

		/// <summary>
		/// Copies each token's input blank count into its spacing, then drops the last added token
		/// from the search range and cursor. The first-line indent is read from token 1, since
		/// index 0 is outside every search.
		/// </summary>
		public virtual void finaliseTokenList()
		{
			foreach (Token token in tokenArrayList)
			{
				token.spa.setNbrOfBlanks(token.inp.getNbrOfBlanks());
			}

			maxNbrOfTokens--;
			loopIndex--;
			indentSpaces1stLine = getToken(1).inp.getNbrOfBlanks();
		}

		/// <summary>
		/// Finds the last non-empty token before the opening token of the bracket that token
		/// belongs to.
		/// </summary>
		public virtual Token getFirstBeforeBracket(Token token)
		{
			return getLastNonEmpty(token.getBracket().getStartToken());
		}

		public virtual Token getFirstNoCommentBeforeBracket(Token token)
		{
			return getLastNoComment(token.getBracket().getStartToken());
		}

		/// <summary>
		/// Backward searches like this one stop at index 1, so slot 0 is never examined; t0 means
		/// no keyword was found.
		/// </summary>
		public virtual Token getLastKeywordToken(Token token)
		{
			int ixword = token.getIndex();
			while (ixword > 1)
			{
				ixword--;
				Token t = tokenArrayList[ixword];
				if (!t.isEmpty())
				{
					if (t.isKeyword())
					{
						return t;
					}
				}
			}
			return zero.t0;
		}

		/// <summary>
		/// Sums the widths of earlier tokens back to the first one on the current line. That token
		/// counts without its blanks and the others with them. Example: "SELECT" starting the line,
		/// then " a", gives 2 + 6 = 8.
		/// </summary>
		public virtual int getLengthofTokensAhead(Token token)
		{
			int ixword = token.getIndex();
			int i = 0;
			while (ixword > 1)
			{
				ixword--;
				Token t = tokenArrayList[ixword];
				if (!t.isEmpty())
				{
					if (t.lbr.getNbrOfLinebreaksBeforeT() > 0)
					{
						i += t.getLengthWithoutBlanks();
						return i;
					}
					i += t.getLengthWithBlanks();
				}
			}
			return i;
		}

		/// <summary>
		/// Returns the nearest earlier token with a linebreak before it. If none exists, it returns
		/// the last slot checked (index 1), or the token itself when its index is 1 or less.
		/// </summary>
		public virtual Token getFirstTokenOfLine(Token token)
		{
			int ixword = token.getIndex();
			Token t = tokenArrayList[ixword];
			while (ixword > 1)
			{
				ixword--;
				t = tokenArrayList[ixword];
				if (!t.isEmpty())
				{
					if (t.lbr.getNbrOfLinebreaksBeforeT() > 0)
					{
						return t;
					}
				}
			}
			return t;
		}

		/// <summary>
		/// Like the keyword search above, but matches one specific keyword kn.
		/// </summary>
		public virtual Token getLastKeywordToken(Token token, KN kn)
		{
			int ixword = token.getIndex();
			while (ixword > 1)
			{
				ixword--;
				Token t = tokenArrayList[ixword];
				if (!t.isEmpty())
				{
					if (t.eq(kn))
					{
						return t;
					}
				}
			}
			return zero.t0;
		}

		public virtual Token getMaxToken()
		{
			return tokenArrayList[maxNbrOfTokens];
		}

		public virtual BracketList getBracketlist()
		{
			return bracketlist;
		}

		public virtual int getMaxNbrOfTokens()
		{
			return maxNbrOfTokens;
		}

		public virtual SQLList getSqllist()
		{
			return sqllist;
		}

		/// <summary>
		/// Finds the first token where the snippet's words follow in order among non-empty tokens,
		/// then returns the tokenTogetIndex-th of them, counted from 1. Underscores in a word stand
		/// for spaces, e.g. "order_by" matches one token "order by". The word at position 0 is
		/// compared with t itself, because getNextNonEmpty with 0 falls back to the token at the
		/// cursor, and the cursor is t. This method leaves loopIndex moved.
		/// </summary>
		public virtual Token getT(string sqlSnippet, int tokenTogetIndex)
		{
			string s2 = "";
			IList<string> varsarr = StringUtil.Split(sqlSnippet.Trim(), " \\s*");
			if (tokenTogetIndex > varsarr.Count)
			{
				throw new InvalidOperationException("index specified > number of strings");
			}

			int ixword = 0;
			loopIndex = 1;
			while (loopIndex <= maxNbrOfTokens)
			{
				Token t = getToken(loopIndex);
				if (!t.isEmpty())
				{
					ixword = 0;

					bool @foreach = true;
					foreach (string s in varsarr)
					{
						s2 = s.Replace('_', ' ');
						if (!getNextNonEmpty(t, ixword).getTextLower().Equals(s2, StringComparison.OrdinalIgnoreCase))
						{
							@foreach = false;
						}
						ixword++;
					}
					if (@foreach)
					{
						return getNextNonEmpty(t, tokenTogetIndex - 1);
					}
				}
				loopIndex++;
			}
			// Reached when no position matches; s2 and ixword hold the last comparison for the
			// message.
			throw new InvalidOperationException("No Token matches the string: " + s2 + " maxNbrOfTokens:" + maxNbrOfTokens + " ixword:" + ixword);
		}

		/// <summary>
		/// Clamps pos into 0..max+1, so out-of-range positions return the first token or the one
		/// excluded by finaliseTokenList.
		/// </summary>
		public virtual Token getToken(int pos)
		{
			return tokenArrayList[Math.Max(0, Math.Min(pos, maxNbrOfTokens + 1))];
		}
		private Token getCurrent()
		{
			return tokenArrayList[loopIndex];
		}

		/// <summary>
		/// The nearest earlier non-empty token, or t0.
		/// </summary>
		protected internal virtual Token getLastNonEmpty(Token token)
		{
			int ixword = token.getIndex();
			while (ixword > 1)
			{
				ixword--;
				Token t = tokenArrayList[ixword];
				if (t.isNotEmpty())
				{
					return t;
				}
			}
			return zero.t0;
		}

		/// <summary>
		/// Looks ahead on the same line only. A following token with a linebreak ends the search
		/// with false.
		/// </summary>
		public virtual bool checkIfIndent2CursorLaterOnSameLine(Token token)
		{
			for (int ixword = token.getIndex() + 1; ixword <= maxNbrOfTokens; ixword++)
			{
				Token t = tokenArrayList[ixword];
				if (!t.isEmpty())
				{
					if (t.hasLinebreak())
					{
						return false;
					}
					if (t.ind.isIndent2Cursor())
					{
						return true;
					}
				}
			}
			return false;
		}

		public virtual Token getLastNonFrozenZone(Token token)
		{
			int ixword = token.getIndex();
			while (ixword > 1)
			{
				ixword--;
				Token t = tokenArrayList[ixword];
				if (!t.isEmpty())
				{
					if (!t.roleToken.isInFrozenZone())
					{
						return t;
					}
				}
			}
			return zero.t0;
		}

		/// <summary>
		/// Unlike getLastLogical, this checks token itself first. Group members other than the
		/// group's first token are skipped, so the whole group counts as one.
		/// </summary>
		public virtual Token getCurrentOrLastLogical(Token token)
		{
			int ixword = token.getIndex();
			while (ixword >= 1)
			{
				Token t = tokenArrayList[ixword];
				if (!t.isEmpty())
				{
					if (!t.roleToken.isInTokenGroup())
					{
						return t;
					}
					else if (t.roleToken.isStartTokenGroup())
					{
						return t;
					}

				}
				ixword--;
			}
			return zero.t0;
		}

		public virtual Token getLastLogical(Token token)
		{
			int ixword = token.getIndex();
			while (ixword > 1)
			{
				ixword--;
				Token t = tokenArrayList[ixword];
				if (!t.isEmpty())
				{
					if (!t.roleToken.isInTokenGroup())
					{
						return t;
					}
					else if (t.roleToken.isStartTokenGroup())
					{
						return t;
					}
				}
			}
			return zero.t0;
		}

		/// <summary>
		/// search forward skipping all comments
		/// </summary>
		public virtual Token getNextNonEmptyNonComment(Token token)
		{
			for (int ixword = token.getIndex() + 1; ixword <= maxNbrOfTokens; ixword++)
			{
				Token t = tokenArrayList[ixword];
				if (!t.isEmpty())
				{
					if (!t.roleToken.isInComment())
					{
						if (!t.roleToken.isInTokenGroup())
						{
							return t;
						}
						else if (t.roleToken.isStartTokenGroup())
						{
							return t;
						}
					}
				}
			}
			return zero.t0;
		}

		/// <summary>
		/// Searches backward, including token, for a token belonging to any listed keyword group.
		/// Reaching an end-of-SP or end-of-DDL token before token stops the search with t0, keeping
		/// the search inside one statement.
		/// </summary>
		public virtual Token searchLastTokenWithKwg(Token token, params KG[] varKwg)
		{
			for (int ixword = token.getIndex(); ixword >= 1; ixword--)
			{
				Token t = tokenArrayList[ixword];
				if (t.isNotEmpty())
				{
					if (ixword < token.getIndex())
					{
						if (t.roleStmt.isEndSP() || t.roleStmt.isEndDDL())
						{
							//we shouldn't find the end tag of the SP.
							return zero.t0;
						}
					}
					foreach (KG kwg in varKwg)
					{
						if (t.isAlso(kwg))
						{
							return t;
						}
					}
				}
			}

			return zero.t0;
		}

		/// <summary>
		/// The nearest earlier non-comment token that is not "(".
		/// </summary>
		public virtual Token getLastNoBracketNoComment(Token token)
		{
			int ixword = token.getIndex();
			while (ixword > 1)
			{
				ixword--;
				Token t = tokenArrayList[ixword];
				if (!t.isEmpty())
				{
					if (!t.roleToken.isInComment())
					{
						if (!t.eq("("))
						{
							return t;
						}
					}
				}
			}
			return zero.t0;
		}

		public virtual Token getLastNoComment(Token token)
		{
			int ixword = token.getIndex();
			while (ixword > 1)
			{
				ixword--;
				Token t = tokenArrayList[ixword];
				if (!t.isEmpty())
				{
					if (!t.roleToken.isInComment())
					{
						return t;
					}
				}
			}
			return zero.t0;
		}

		/// <summary>
		/// Returns the nbrToFind-th earlier non-comment token, counted from 1, or t0 if there are
		/// fewer.
		/// </summary>
		public virtual Token getLastNoComment(Token token, int nbrToFind)
		{
			int ixword = token.getIndex();
			int i = 0;
			while (ixword > 1)
			{
				ixword--;
				Token t = tokenArrayList[ixword];

				if (!t.isEmpty())
				{
					if (!t.roleToken.isInComment())
					{
						i++;
						if (i == nbrToFind)
						{
							return t;
						}
					}
				}
			}
			return zero.t0;
		}
		/// <summary>
		/// Returns t0 when nothing follows, unlike the counted overload below.
		/// </summary>
		protected internal virtual Token getNextNonEmpty(Token token)
		{
			int ixword = token.getIndex();
			ixword++;
			while (ixword <= maxNbrOfTokens)
			{
				Token t = tokenArrayList[ixword];
				if (t.isNotEmpty())
				{
					return t;
				}
				ixword++;
			}
			return zero.t0;
		}

		/// <summary>
		/// Returns the nbrSearch-th following non-empty token, counted from 1. When there are too
		/// few, or nbrSearch is 0 or less, it returns the token at the cursor instead of t0.
		/// </summary>
		public virtual Token getNextNonEmpty(Token token, int nbrSearch)
		{
			int i = 0;
			int ixword = token.getIndex();
			ixword++;
			while (ixword <= maxNbrOfTokens)
			{
				Token t = tokenArrayList[ixword];
				if (!t.isEmpty())
				{
					i++;
					if (i == nbrSearch)
					{
						return t;
					}
				}
				ixword++;
			}
			return getCurrent();
		}

		/// <summary>
		/// Starts from the text of the token at the cursor and adds up to nbrOfTokens-1 following
		/// non-empty tokens, stopping at the first one with a gap before it.
		/// </summary>
		protected internal virtual string getNextAdjacent(Token token, int nbrOfTokens)
		{
			if (nbrOfTokens <= 0)
			{
				return "";
			}
			string s = tokenArrayList[loopIndex].getText();
			for (int ixword = token.getIndex() + 1, i = 1; i < nbrOfTokens; ixword++)
			{
				if (ixword > maxNbrOfTokens)
				{
					break;
				}
				Token t = tokenArrayList[ixword];
				if (t.isNotEmpty())
				{
					if (t.isNotAdjacent())
					{
						return s;
					}
					s += t.getText();
					i++;
				}
			}
			return s;
		}

		/// <summary>
		/// Builds a lower-case text from token and its next non-empty tokens, up to nbrToConcat
		/// tokens in all. The mode chooses the separator: one blank, each token's own blanks, or
		/// none. In adjacent mode the first non-adjacent slot ends the text, and that check runs
		/// even on empty slots.
		/// </summary>
		public virtual string getNextNonEmpty(Token token, int nbrToConcat, ConcatMode concatMode)
		{
			if (nbrToConcat <= 0)
			{
				return "";
			}
			else if (nbrToConcat == 1)
			{
				return token.getTextLower();
			}
			else
			{
				StringBuilder sb = new StringBuilder(token.getTextLower());
				int ixword = token.getIndex() + 1;
				int i = 1;
				while (i < nbrToConcat)
				{
					if (ixword > maxNbrOfTokens)
					{
						return sb.ToString();
					}
					Token t = tokenArrayList[ixword];
					if ((concatMode == ConcatMode.ALL_ADJACENT_TOKENS) && (t.isNotAdjacent()))
					{
						return sb.ToString();
					}
					if (t.isNotEmpty())
					{
						switch (concatMode)
						{
							case ConcatMode.FIX_TOKENNBR_WITH_ONE_BLANK:
								sb.Append(" ");
								break;
							case ConcatMode.FIX_TOKENNBR_WITH_THEIRBLANKS:
								sb.Append(StringUtil.repeat(' ', t.spa.getTotalNbrOfBlanks()));
								break;
							case ConcatMode.FIX_TOKENNBR_WITHOUT_BLANKS:
							case ConcatMode.ALL_ADJACENT_TOKENS:
								break;
							default:
								throw new NotSupportedException("Not supported yet.");
						}
						sb.Append(t.getTextLower());
						i++;
					}
					ixword++;
				}
				return sb.ToString();
			}
		}

		/// <summary>
		/// The nearest following non-comment token that is not "(".
		/// </summary>
		public virtual Token getNextNoBracketNoComment(Token token)
		{
			int ixword = token.getIndex();
			ixword++;
			while (ixword <= maxNbrOfTokens)
			{
				Token t = tokenArrayList[ixword];
				if (!t.isEmpty())
				{
					if (!t.roleToken.isInComment())
					{
						if (!t.eq("("))
						{
							return t;
						}
					}
				}
				ixword++;
			}
			return zero.t0;
		}

		/// <summary>
		/// Returns the bracket opened by the next "(" in a format zone. A delimiter, or any token
		/// that starts or ends an SP, SQL or DDL statement, or belongs to a DDL or SP header
		/// structure group, stops the search with the b0 sentinel.
		/// </summary>
		public virtual Bracket getNextBracketInSameStmt(Token token)
		{
			for (int ixword = token.getIndex() + 1; ixword <= maxNbrOfTokens; ixword++)
			{
				Token t = tokenArrayList[ixword];
				if (!t.isEmpty())
				{
					if (t.roleToken.isInFormatZone() && t.eq("("))
					{
						return t.getBracket();
					}
					if (t.roleToken.isDelimiter())
					{
						return zero.b0;
					}
					if ((t.roleStmt.isStartSP())
						 || (t.roleStmt.isEndSP())
						 || (t.roleStmt.isStartSQL())
						 || (t.roleStmt.isEndSQL())
						 || (t.roleStmt.isStartDDL())
						 || (t.roleStmt.isEndDDL())
						 || (t.eq(KG.DDL_STRUCTURE, KG.SP_HEADER_STRUCTURE)))
					{
						return zero.b0;
					}
				}
			}

			return zero.b0;
		}

		/// <summary>
		/// Counts commas at token's own bracket level in format zones, up to the first end-of-SP
		/// token. Commas inside nested brackets are not counted.
		/// </summary>
		public virtual int countNbrCommasSPStatement(Token token)
		{
			int i = 0;
			for (int ixword = token.getIndex() + 1; ixword <= maxNbrOfTokens; ixword++)
			{
				Token t = tokenArrayList[ixword];
				if (t.roleStmt.isEndSP())
				{
					break;
				}
				if (!t.isEmpty())
				{
					if (!t.roleToken.isNotInFormatZone())
					{
						if (t.getBracketLevel() == token.getBracketLevel())
						{
							if (t.eq(","))
							{
								i++;
							}
						}
					}
				}
			}

			return i;
		}

		public virtual Token getNextNoComment(Token token)
		{
			int ixword = token.getIndex();
			ixword++;
			while (ixword <= maxNbrOfTokens)
			{
				Token t = tokenArrayList[ixword];
				if (!t.isEmpty())
				{
					if (!t.roleToken.isInComment())
					{
						return t;
					}
				}
				ixword++;
			}
			return zero.t0;
		}

		/// <summary>
		/// Skips comments and every group member except the group's first token.
		/// </summary>
		public virtual Token getNextNoCommentNoGroup(Token token)
		{
			int ixword = token.getIndex();
			ixword++;
			while (ixword <= maxNbrOfTokens)
			{
				Token t = tokenArrayList[ixword];
				if (t.isNotEmpty())
				{
					if (!t.roleToken.isInComment())
					{
						if (!t.roleToken.isInTokenGroup())
						{
							return t;
						}
						else if (t.roleToken.isStartTokenGroup())
						{
							return t;
						}
					}
				}
				ixword++;
			}
			return zero.t0;
		}

		/// <summary>
		/// The search includes t itself.
		/// </summary>
		public virtual Token getNextSQLMasterKeyword(Token t)
		{
			for (int ixword = t.getIndex(); ixword <= maxNbrOfTokens; ixword++)
			{
				Token t2 = tokenArrayList[ixword];
				if (!t2.isEmpty())
				{
					if (t2.eq(KG.SQL_MASTER))
					{
						return t2;
					}
				}
			}
			return zero.t0;
		}

		/// <summary>
		/// Collects non-empty tokens from token (inclusive) through the first ")" after it,
		/// whatever the nesting. If none is found, it collects everything to the end.
		/// </summary>
		public virtual IList<Token> getTokensinBrackets(Token token)
		{
			IList<Token> al = new List<Token>();
			for (int ixword = token.getIndex(); ixword <= maxNbrOfTokens; ixword++)
			{
				Token t = tokenArrayList[ixword];
				if (t.isNotEmpty())
				{
					al.Add(t);
					if (t.eq(")"))
					{
						return al;
					}
				}
			}
			return al;
		}

		/// <summary>
		/// Part of the iteration pair: this finds the next non-empty slot after the cursor and
		/// remembers it, and getNextAfterHasMore moves there. It does not move the cursor itself,
		/// so calling it twice in a row finds the same slot.
		/// </summary>
		public virtual bool hasMoreTokens()
		{
			for (int i = loopIndex + 1; i <= maxNbrOfTokens; i++)
			{
				if (tokenArrayList[i].isNotEmpty())
				{
					hasMoreIndex = i;
					return true;
				}
			}
			hasMoreIndex = 0;
			return false;
		}

		public virtual bool hasNoMoreTokens()
		{
			return !hasMoreTokens();
		}

		public virtual void increaseNbrOfBracketsRemoved()
		{
			nbrOfBracketsRemoved++;
		}

		public virtual void increaseNbrOfHostVariableReplaced()
		{
			nbrOfHostVariableReplaced++;
		}

		public virtual void increaseNbrOfLiteralsReplaced()
		{
			nbrOfLiteralsReplaced++;
		}

		public virtual bool isLineCommentReplaced()
		{
			return lineCommentReplaced;
		}

		public virtual void setLineCommentReplaced(bool b)
		{
			lineCommentReplaced = b;
		}

		/// <summary>
		/// iterator for next token, after hasMoreTokens(), ignoring certain tokens
		/// </summary>
		/// <param name="skipRules"> - skiprules must list tokens to be SKIPPED by the
		/// algo </param>

		public virtual Token getNextAfterHasMore(params Skip[] skipRules)
		{
			// The token at hasMoreIndex was already found non-empty, so only the skip rules are
			// checked before the scan goes forward. When every remaining token is skipped, t0
			// comes back and the cursor ends past the last index, so the next hasMoreTokens
			// returns false.
			loopIndex = hasMoreIndex;
			Token ti = tokenArrayList[loopIndex];

			if (!skipToken(skipRules, ti))
			{
				return ti;
			}
			loopIndex++;
			while (loopIndex <= maxNbrOfTokens)
			{
				ti = tokenArrayList[loopIndex];
				if (ti.isNotEmpty())
				{
					if (!skipToken(skipRules, ti))
					{
						return ti;
					}
				}
				loopIndex++;
			}
			return zero.t0;
		}

		/// <summary>
		/// The activate methods give t0 and every non-empty token from index 1 a fresh helper
		/// object, replacing any earlier state. They leave the cursor past the last index, so
		/// iteration needs resetLoopIndex first.
		/// </summary>
		public virtual void activateTokenRoleToken()
		{
			zero.t0.roleToken = new TokenRoleToken(zero.t0);
			loopIndex = 1;
			while (loopIndex <= maxNbrOfTokens)
			{
				Token ti = tokenArrayList[loopIndex];
				if (ti.isNotEmpty())
				{
					ti.roleToken = new TokenRoleToken(ti);
				}
				loopIndex++;
			}
		}

		public virtual void activateLinebreakIndent()
		{
			zero.t0.lbr = new TokenLinebreak(zero.t0);
			zero.t0.ind = new TokenPrimaryIndent(zero.t0);
			loopIndex = 1;
			while (loopIndex <= maxNbrOfTokens)
			{
				Token ti = tokenArrayList[loopIndex];
				if (ti.isNotEmpty())
				{
					ti.lbr = new TokenLinebreak(ti);
					ti.ind = new TokenPrimaryIndent(ti);
				}
				loopIndex++;
			}
		}

		/// <summary>
		/// Besides the new statement role, each token's SQL, DDL and SP links are reset to the Zero
		/// sentinels.
		/// </summary>
		public virtual void activateTokenRoleSqlSp()
		{
			zero.t0.roleStmt = new TokenRoleStatement(zero.t0);
			loopIndex = 1;
			while (loopIndex <= maxNbrOfTokens)
			{
				Token ti = tokenArrayList[loopIndex];
				if (ti.isNotEmpty())
				{
					ti.roleStmt = new TokenRoleStatement(ti);
					ti.setSQL(zero.sql0);
					ti.setDDL(zero.t0);
					ti.setSPS(zero.t0);
				}
				loopIndex++;
			}
		}

		public virtual void activateTokenRoleSQLStruct()
		{
			zero.t0.roleStruct = new TokenRoleStructure(zero.t0);
			loopIndex = 1;
			while (loopIndex <= maxNbrOfTokens)
			{
				Token ti = tokenArrayList[loopIndex];
				if (ti.isNotEmpty())
				{
					ti.roleStruct = new TokenRoleStructure(ti);
				}
				loopIndex++;
			}
		}

		public virtual void activateTokenAlign()
		{
			zero.t0.ali = new TokenAlign(zero.t0);
			loopIndex = 1;
			while (loopIndex <= maxNbrOfTokens)
			{
				Token ti = tokenArrayList[loopIndex];
				if (ti.isNotEmpty())
				{
					ti.ali = new TokenAlign(ti);
				}
				loopIndex++;
			}
		}

		/// <summary>
		/// A token is skipped when any one rule matches, so rules combine as OR. An empty rule list
		/// skips nothing, and an unknown rule throws.
		/// </summary>
		private bool skipToken(Skip[] skipRules, Token ti)
		{
			foreach (Skip skip in skipRules)
			{
				switch (skip)
				{
					case Skip.NIFZ:
						if (ti.roleToken.isNotInFormatZone())
						{
							return true;
						}
						break;
					case Skip.IS_DDL_MASTER_KEYWORD:
						if (ti.isAlso(KG.DDL_MASTER))
						{
							return true;
						}
						break;
					case Skip.IS_DDL_STRUCT_KEYWORD:
						if (ti.isAlso(KG.DDL_STRUCTURE))
						{
							return true;
						}
						break;
					case Skip.IS_SP_HEADER:
						if (ti.isAlso(KG.SP_HEADER))
						{
							return true;
						}
						break;
					case Skip.IS_SQL_MASTER_KEYWORD:
						if (ti.isAlso(KG.SQL_MASTER))
						{
							return true;
						}
						break;
					case Skip.IS_SQL_STRUCTURE_KEYWORD:
						if (ti.isAlso(KG.SQL_STRUCTURE))
						{
							return true;
						}
						break;
					case Skip.IS_IN_TOKEN_GROUP:
						if (ti.roleToken.isInTokenGroup())
						{
							return true;
						}
						break;
					case Skip.IS_IN_COMMENT:
						if (ti.roleToken.isInComment())
						{
							return true;
						}
						break;
					case Skip.IS_IN_SQL:
						if (ti.roleStmt.isInSQL())
						{
							return true;
						}
						break;
					case Skip.IS_NOT_IN_DDL:
						if (!ti.roleStmt.isInDDL())
						{
							return true;
						}
						break;
					case Skip.IS_NOT_IN_SQL_SEMICOLON:
						if (!ti.roleStmt.isInSQLSemicolon())
						{
							return true;
						}
						break;
					case Skip.IS_IN_SQL_SEMICOLON:
						if (ti.roleStmt.isInSQLSemicolon())
						{
							return true;
						}
						break;
					case Skip.IS_IN_DDL:
						if (ti.roleStmt.isInDDL())
						{
							return true;
						}
						break;
					case Skip.IS_DDL:
						if (ti.roleStmt.isInDDLAndNotInSQL())
						{
							return true;
						}
						break;
					case Skip.IS_SQL:
						if (ti.roleStmt.isSQL())
						{
							return true;
						}
						break;
					case Skip.IS_SP:
						if (ti.roleStmt.isSP())
						{
							return true;
						}
						break;
					case Skip.IS_IN_FROZEN_ZONE:
						if (ti.roleToken.isInFrozenZone())
						{
							return true;
						}
						break;
					case Skip.IS_NOT_IN_SQL:
						if (ti.roleStmt.isNotInSQL())
						{
							return true;
						}
						break;
					case Skip.IS_NOT_IN_SP:
						if (ti.roleStmt.isNotInSP())
						{
							return true;
						}
						break;
					case Skip.IS_NOT_KEYWORD:
						if (!ti.isKeyword())
						{
							return true;
						}
						break;
					case Skip.IS_KEYWORD:
						if (ti.isKeyword())
						{
							return true;
						}
						break;
					case Skip.NOT_1ST_IN_GROUP:
						if (ti.roleToken.isInTokenGroupNotFirst())
						{
							return true;
						}
						break;
					default:
						throw new NotSupportedException();
				}
			}
			return false;
		}

		/// <summary>
		/// Zero makes the next hasMoreTokens start at index 1, past the unsearched slot 0.
		/// </summary>
		public virtual void resetLoopIndex()
		{
			loopIndex = 0;
		}

		public virtual IList<Token> getTokenArrayList()
		{
			return tokenArrayList;
		}

		public virtual Zero getZero()
		{
			return zero;
		}

		public virtual void setZero(Zero z)
		{
			zero = z;
		}

		public virtual OptionsApi getGui()
		{
			return gui;
		}

		public virtual void setGui(OptionsApi c)
		{
			gui = c;
		}

		public virtual LineList getLinelist()
		{
			return linelist;
		}
		public virtual int getIndentSpaces1stLine()
		{
			return indentSpaces1stLine;
		}


		public virtual void setIndentSpaces1stLine(int indentSpaces1stLine)
		{
			this.indentSpaces1stLine = indentSpaces1stLine;
		}
		/// <summary>
		/// Output is built by OutputSQL from this list's current state, so it reflects all merges
		/// and roles applied so far.
		/// </summary>
		public virtual string getFormattedSQLinString()
		{
			return new OutputSQL(this).getFormattedSQLinString();

		}
	}

}
