/*
 * Holds one token's color group, which starts as DEFAULT_04 and can be set directly or by ordinal.
 */
namespace com.velvotec.api.tokens.token
{
    using com.velvotec.api.enums;

    public class TokenColor
    {
        private readonly Token token;
        private TokenColorGroup colorGroup = TokenColorGroup.DEFAULT_04;    // color set to default

        public TokenColor(Token t)
        {
            this.token = t;
        }

        public virtual TokenColorGroup getColorGroup()
        {
            return colorGroup;
        }

        /// <summary>
        /// A byte with no matching ordinal, such as 20 or any negative value, gives DEFAULT_04
        /// through getFromOrdinal.
        /// </summary>
        public virtual void setColorGroup(sbyte b)
        {
            colorGroup = TokenColorGroup.getFromOrdinal(b);
        }

        public virtual void setColorGroup(TokenColorGroup c)
        {
            colorGroup = c;
        }
    }
}
