/*
 * Holds the keyword classification of one token: every keyword match recorded for it, one current
 * match chosen from that list, a separate slot for a STRUCTURE_TEMP match, and the token's
 * structure and alignment state. Every addMatchedKeyword overload builds a MatchedKeyword bound to
 * the owning token and passes it to the MatchedKeyword overload. That overload drops matches the
 * token already reports, then re-picks the current match by the declaration order of the KG enum.
 * The replace methods rewrite an existing entry in place and make it current. When TokenDebug
 * reports debug mode, most setters push the new value onto the token's dbg stack before storing
 * it.
 */
using System;
using System.Collections.Generic;
using com.velvotec.api;
using com.velvotec.api.enums;
using com.velvotec.api.parser.regex;
using com.velvotec.utilities.java;
namespace com.velvotec.api.tokens.token
{
	using Status = com.velvotec.api.enums.Status;
		
	/// <summary>
	/// Keyword state belonging to exactly one Token, which is fixed at construction and used for
	/// the duplicate check, debug output and the isKeyword fallback.
	/// </summary>
	public class TokenKeyword
	{
		private bool surroundedByBracket;
		private MatchedKeyword matchedKeyword;
		/// <summary>
		/// Kept apart from matchedKeywords, so a STRUCTURE_TEMP match never becomes the current
		/// match and is never seen by the isAlso or eq queries.
		/// </summary>
		private MatchedKeyword tempMatchedKeyword;
  
        /// <summary>
        /// Starts as OUTSIDE; isAStructToken treats every other Status value as being part of a
        /// structure.
        /// </summary>
        private Status inStructure = Status.OUTSIDE;

        public bool isStructPos(Status st) 
        { 
            return inStructure == st; 
        }
        public bool isAStructToken()
        { 
            return !(inStructure == Status.OUTSIDE );
        }
        public void setStructStatus(Status sta)
        {
            if( TokenDebug.isDebug())
                token.dbg.addStack(sta);
            inStructure = sta;
        }

        /// <summary>
        /// Null means the token is not aligned; it may also point back at the owning token, which
        /// isAlignedToItself detects.
        /// </summary>
        private Token alignToken;

        private Token endStructToken;

        private Token lastStructToken;
        public void setLastStructTokenNestingLevel( short s)
        {
            if( TokenDebug.isDebug())
                token.dbg.addStack(s);     
            
            lastStructTokenNestingLevel = s;
        }
        
        private short lastStructTokenNestingLevel;
        public short getLastStructTokenNestingLevel()    { return lastStructTokenNestingLevel; }
        
        private int alignIncrement;
        
        /// <summary>
        /// Entries in insertion order; identifyMatchedKeyword and the lookup methods rely on this
        /// order to break ties between entries.
        /// </summary>
        private IList<MatchedKeyword> matchedKeywords = new List<MatchedKeyword>();

        private int lengthKeyStatement;

        private readonly Token token;

        public TokenKeyword(in Token t)
        {
            this.token = t;
            // Both slots start as empty MatchedKeyword objects rather than null, so getKG, getKN
            // and the eq queries can be called before any match is added.
            this.matchedKeyword = new MatchedKeyword(this.token);
            this.tempMatchedKeyword = new MatchedKeyword(this.token);
            this.inStructure = Status.OUTSIDE;

        }
        
        public Token getLastStructToken()
        {
            return lastStructToken;
        }

        public void setLastStructToken(Token t)
        {
            if (TokenDebug.isDebug())
                    token.dbg.addStack(t.getText() + " ix: " + t.getIndex());
            lastStructToken = t;
        }
        
        public virtual void addMatchedKeyword(MatchResult matchResult)
        {
            // The group, name and actions are copied from the match result; the MatchResult itself
            // is kept only in testing mode, so otherwise getKeywordMatchResult reports whatever a
            // new MatchedKeyword holds by default.
            var mk = new MatchedKeyword(this.token);
            if (TokenDebug.isTesting())
                mk.setMatchResult(matchResult);
            mk.setGroup(matchResult.getKeywordGroup());
            mk.setKName(matchResult.getKeywordName());
            mk.setMatchActions(matchResult.getMatchActions());
            addMatchedKeyword(mk);
        }

		public virtual void addMatchedKeyword(MatchedKeyword mk)
        {
            
            // Each STRUCTURE_TEMP match overwrites the previous one and leaves the list and the
            // current match untouched.
            if (mk.eq(KG.STRUCTURE_TEMP))
            {
                tempMatchedKeyword = mk;
                return;
            }

            // A group and name pair the token already reports is ignored, so adding the same
            // keyword twice leaves one entry.
            if ( token.isAlso( mk.getGroup(), mk.getKName()) ) 
                return;

            if (TokenDebug.isDebug())
                token.dbg.addStack(mk.getGroup()  + ":"+ mk.getKName());

            matchedKeywords.Add(mk);

            // The current match is recomputed on every accepted add, so a later add can displace
            // an earlier current match.
            identifyMatchedKeyword();

        }
        
        /// <summary>
        /// The outer loop follows KG declaration order and the inner loop follows insertion order,
        /// so the winner is the first-added entry of the earliest-declared group. For example, if
        /// entries of groups B then A were added and A is declared before B, the A entry becomes
        /// current. If no entry's group equals any KG value, matchedKeyword keeps its previous
        /// value.
        /// </summary>
        private void identifyMatchedKeyword()
        {

            foreach (KG kg in (KG[])Enum.GetValues(typeof(KG)))
            {


                foreach (MatchedKeyword mk in matchedKeywords)
                {
                    if (mk.getGroup() == kg )
                    {
                        matchedKeyword = mk;
                        if (TokenDebug.isDebug())
                            token.dbg.addStack(matchedKeyword.getGroup() + ":"+ matchedKeyword.getKName());
                        
                        return;
                    }
                }
            }
        }

		public virtual void addMatchedKeyword(KG kwg)
        {
            addMatchedKeyword(kwg, KN.UNDEF);
        }

		public virtual void addMatchedKeyword(KG kwg, KN kwn )
        {
            var mk = new MatchedKeyword(this.token);
            mk.setGroup(kwg);
            mk.setKName(kwn);
            mk.setMatchResult(null);
            mk.setMatchActions( null);
            addMatchedKeyword(mk);
        }

        public virtual MatchedKeyword addMatchedKeyword(KG kwg, KN kwn, MatchAction ma)
        {
            var mk = new MatchedKeyword(this.token);
            
            mk.setGroup(kwg);
            mk.setKName(kwn);
            mk.setMatchResult(null);
            mk.setMatchActions( ma);
            addMatchedKeyword(mk);
            // The created entry is returned so the caller can adjust it after it has been added
            // and identified.
            return mk;
        }
        
        public virtual void addMatchedKeyword(KG kwg, KN kwn, int? lbBefore, int? lbAfter, int? indentBefore, int? indentAfter, params RegexAction[] values)
        {
            MatchedKeyword mk = new MatchedKeyword( this.token);
            mk.setGroup( kwg);
            mk.setKName(kwn);
            mk.setMatchActions( lbBefore, lbAfter, indentBefore, indentAfter, values);
            addMatchedKeyword(mk);
        }
        
        /// <summary>
        /// Only the first entry with that name is rewritten, and its actions and result are
        /// cleared. The rewritten entry becomes current directly, without identifyMatchedKeyword,
        /// so it can win even when another entry has an earlier group. If no entry has that name,
        /// nothing is changed or added.
        /// </summary>
        public virtual void replace(KN knOld, KG kwgNew, KN knNew)
        {
            foreach (MatchedKeyword mk in matchedKeywords)
            {

                if (mk.getKName() == knOld)
                {
                    mk.setGroup(kwgNew);
                    mk.setKName(knNew);
                    mk.setMatchActions( null);
                    mk.setMatchResult(null);
                    matchedKeyword = mk;
                    if (TokenDebug.isDebug() )
                    {
                        token.dbg.addStack(getAllKeywordGroupsInString() + ":" + getAllKNamesInString());
                        token.dbg.addStack(matchedKeyword.getGroup()  + ":"+ matchedKeyword.getKName());
                    }
                    return;
                }
            }
        }

		/// <summary>
		/// Matches on both group and name; unlike the three-argument replace, a miss adds the new
		/// pair as a fresh match through the normal add path.
		/// </summary>
		public virtual void replace(KG kwgOld, KN knOld, KG kwgNew, KN knNew)
        {
            foreach( MatchedKeyword mk in matchedKeywords)
            {
                if( mk.getGroup() == kwgOld && mk.getKName() == knOld)
                {
                    mk.setGroup( kwgNew);
                    mk.setKName( knNew);
                    mk.setMatchActions( null);
                    mk.setMatchResult(null);
                    matchedKeyword = mk;
                    if (TokenDebug.isDebug() )                        
                    {
                        token.dbg.addStack( getAllKeywordGroupsInString() + ":"+ getAllKNamesInString());
                        token.dbg.addStack(matchedKeyword.getGroup()  + ":"+ matchedKeyword.getKName());
                    }
                    return;
                }
            }
		    addMatchedKeyword(kwgNew, knNew);
        }
		
	    /// <summary>
	    /// The keyword is added first and the alignment is set after it; setAlignToken reads
	    /// tStack's text and index in debug mode, so tStack must not be null then.
	    /// </summary>
	    public virtual void addAlignedKeyword(KG kwg, KN kwn, Token tStack, int alignIncrement, MatchAction ma)
	    {
	        addMatchedKeyword(kwg, kwn, ma);
            setAlignToken(tStack);
	        setAlignIncrement(alignIncrement);
	    }
		
        public virtual KG getKG()
        {
            return this.matchedKeyword.getGroup();
        }

		public virtual KN getKN()
        {
            return matchedKeyword.getKName();
        }

		public virtual string getAllKeywordGroupsInString()
        {
            string s = "";
            foreach (MatchedKeyword mk in matchedKeywords)
            {
                s += mk.getGroup() + " ";
            }
            return s;
        }

        public string getAllKNamesInString()
        {
            string s = "";
            foreach (MatchedKeyword mk in matchedKeywords)
            {
                s += mk.getKName() + " ";
            }
            return s;
        }
        
        /// <summary>
        /// Is keyword if it is a match or if it is not first in its token group.
        /// </summary>
        protected internal virtual bool isKeyword()
        {
            // A match counts whenever either the group or the name of the current match differs
            // from NONE.
            if (matchedKeyword.getGroup() != KG.NONE || matchedKeyword.getKName() != KN.NONE)
                return true;

            // An unmatched token still counts when it sits in a token group but not first, unless
            // its role marks it as a name.
            if (token.roleToken.isInTokenGroupNotFirst() && !token.roleToken.isName() )
                return true;

            return false;
        }


		/// <summary>
		/// Searches all entries in insertion order, not only the current match, and returns null
		/// when no entry has the group.
		/// </summary>
		public virtual MatchAction getKeywordMatchActions(KG kwg)
        {
            foreach (MatchedKeyword mk in matchedKeywords)
            {
                if (mk.getGroup() == kwg)
                {
                    return mk.getMatchActions();
                }
            }
            return null;
        }
		
        public virtual MatchAction getMatchedKeywordActions()
        {

            return matchedKeyword.getMatchActions();

        }

		public virtual MatchResult getKeywordMatchResult()
        {
            return matchedKeyword.getMatchResult();
        }

		/// <summary>
		/// Returns the internal list itself, so changes made through it skip the duplicate check
		/// and do not re-pick the current match.
		/// </summary>
		public virtual IList<MatchedKeyword> getMatchedKeywords()
        {
            return matchedKeywords;
        }
		
        public virtual IList<MatchResult> getMatchedResults()
        {
            // Yields one result per entry in insertion order, including null results for entries
            // added by group and name only.
            IList<MatchResult> matchResults = new List<MatchResult>();
            foreach (MatchedKeyword mk in matchedKeywords)
            {
                matchResults.Add(mk.getMatchResult());
            }
            return matchResults;
        }

        protected internal virtual bool eq( KN value)
        {
            return matchedKeyword.eq( value);
        }
        
        /// <summary>
        /// When the current name is KN.NONE this returns false for every argument, so eq(KN.NONE,
        /// other) is false even though the current name equals KN.NONE.
        /// </summary>
        protected internal virtual bool eq(params KN[] values)
        {
            if( matchedKeyword.eq( KN.NONE))
                return false;
            
            foreach (KN value in values)
            {
                if( matchedKeyword.eq( value))
                    return true;
            }

            return false;
        }
        
        /// <summary>
        /// The guard tests the current name, not the group, so a current match with any group but
        /// name KN.NONE returns false.
        /// </summary>
        protected internal virtual bool eq(params KG[] values)
        {
            if( matchedKeyword.eq( KN.NONE))
                return false;
            
            foreach (KG value in values)
            {
                if( matchedKeyword.eq( value))
                    return true;
            }

            return false;
        }

		protected internal virtual bool eq( KG value)
        {
            return matchedKeyword.eq( value);
        }
		
        /// <summary>
        /// Unlike eq, any entry in the list can satisfy the test; it returns false early only when
        /// the current match's group is KG.NONE.
        /// </summary>
        protected internal virtual bool isAlso(params KG[] values)
        {
            if( matchedKeyword.eq( KG.NONE))
                return false;
            
            foreach (KG value in values)
            {
                foreach (MatchedKeyword mk in matchedKeywords)
                {
                    if( mk.eq( value))
                        return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Group and name must both match on the same entry; a group from one entry and a name from
        /// another do not count.
        /// </summary>
        protected internal virtual bool isAlso(KG kg, KN kn)
        {
			if (matchedKeyword.eq(KG.NONE))
                return false;

            foreach (MatchedKeyword mk in matchedKeywords)
            {
                if (mk.eq(kg) && mk.eq(kn))
                    return true;
            }

            return false;
        }
        
        protected internal virtual bool isAlso(params KN[] values)
        {
            if( matchedKeyword.eq( KN.NONE))
                return false;
            
            foreach (KN value in values)
            {
                foreach (MatchedKeyword mk in matchedKeywords)
                {
                    if( mk.eq( value))
                        return true;
                }
            }

            return false;
        }

		public virtual bool isSurroundedByBracket()
        {
            return surroundedByBracket;
        }

        public virtual void setSurroundedByBracket(bool b)
        {
            if (TokenDebug.isDebug())
                token.dbg.addStack(b);
            surroundedByBracket = b;
        }
		
		public virtual Token getAlignToken()
        {
            return alignToken;
        }

		public virtual void setAlignIncrement(int i)
        {
            if (TokenDebug.isDebug())
                token.dbg.addStack(i);
            alignIncrement = i;
        }

		public virtual int getAlignIncrement()
        {
            return alignIncrement;
        }

		public virtual void setAlignToken(Token t)
        {
            if( TokenDebug.isDebug())
                    token.dbg.addStack(t.getText() + " ix: " + t.getIndex());
            alignToken = t;
        }

		public virtual bool isAlignedToAToken()
        {
            return this.alignToken != null;
        }
        
		/// <summary>
		/// False when the alignment points back at the owning token, which is the case
		/// isAlignedToItself reports.
		/// </summary>
		public virtual bool isAlignedToAnotherToken()
        {
            return this.alignToken != null && this.alignToken != token;
        }

		public virtual bool isAlignedToItself()
        {
            return alignToken == token && token != null;
        }
		
        public virtual MatchedKeyword getTempMatchedKeyword()
        {
            return tempMatchedKeyword;
        }

		public virtual MatchedKeyword getMatchedKeyword()
        {
            return matchedKeyword;
        }
		
        public virtual Token getEndToken()
        {
            return endStructToken;
        }

		/// <summary>
		/// t is read in debug mode before it is stored, so passing null fails there.
		/// </summary>
		public virtual void setEndToken(Token t)
        {
            if( TokenDebug.isDebug())
                token.dbg.addStack(t.getText() + " ix: " + t.getIndex());
            endStructToken = t;
        }

		public virtual int getLengthKeyStatement()
        {
            return lengthKeyStatement;
        }

		/// <summary>
		/// Unlike the other setters, this one pushes nothing onto the debug stack.
		/// </summary>
		public virtual void setLengthKeyStatement(int lengthKeyStatement)
        {
            this.lengthKeyStatement = lengthKeyStatement;
        }
    }
}
