/*
 * Builds an enum-like class with one static instance per color group, each holding a name, an
 * ordinal and a matching InnerEnum value. The private constructor takes ordinals from a static
 * counter, so they follow the order of the fields below: DUMMY_00 gets 0 and ADDEDINDENT_15 gets
 * 15. The static constructor then fills valueList in the same order. values, getFromOrdinal and
 * valueOf search that list one item at a time. An unknown ordinal falls back to DEFAULT_04, while
 * an unknown name throws.
 */
using System.Collections.Generic;

namespace com.velvotec.api.enums
{
    public sealed class TokenColorGroup
    {
        /// <summary>
        /// Each ordinal comes from where its field sits here, so reordering these lines changes
        /// which group getFromOrdinal returns for a stored byte.
        /// </summary>
        public static readonly TokenColorGroup DUMMY_00 = new TokenColorGroup("DUMMY_00", InnerEnum.DUMMY_00);
        public static readonly TokenColorGroup DUMMY_01 = new TokenColorGroup("DUMMY_01", InnerEnum.DUMMY_01);
        public static readonly TokenColorGroup RESERVEDWORD_02 = new TokenColorGroup("RESERVEDWORD_02", InnerEnum.RESERVEDWORD_02);
        public static readonly TokenColorGroup LINECOMMENT_03 = new TokenColorGroup("LINECOMMENT_03", InnerEnum.LINECOMMENT_03);
        public static readonly TokenColorGroup DEFAULT_04 = new TokenColorGroup("DEFAULT_04", InnerEnum.DEFAULT_04);
        public static readonly TokenColorGroup BLOCKCOMMENT_05 = new TokenColorGroup("BLOCKCOMMENT_05", InnerEnum.BLOCKCOMMENT_05);
        public static readonly TokenColorGroup MASTERKEYWORD_06 = new TokenColorGroup("MASTERKEYWORD_06", InnerEnum.MASTERKEYWORD_06);
        public static readonly TokenColorGroup GROUPLITERAL_07 = new TokenColorGroup("GROUPLITERAL_07", InnerEnum.GROUPLITERAL_07);
        public static readonly TokenColorGroup STRUCTUREKEYWORD_08 = new TokenColorGroup("STRUCTUREKEYWORD_08", InnerEnum.STRUCTUREKEYWORD_08);
        public static readonly TokenColorGroup COLUMN_09 = new TokenColorGroup("COLUMN_09", InnerEnum.COLUMN_09);
        public static readonly TokenColorGroup SPKEYWORD_10 = new TokenColorGroup("SPKEYWORD_10", InnerEnum.SPKEYWORD_10);
        public static readonly TokenColorGroup CASE_11 = new TokenColorGroup("CASE_11", InnerEnum.CASE_11);
        public static readonly TokenColorGroup RESERVEDWORDS_12 = new TokenColorGroup("RESERVEDWORDS_12", InnerEnum.RESERVEDWORDS_12);
        public static readonly TokenColorGroup ADDEDWHITESPACE_13 = new TokenColorGroup("ADDEDWHITESPACE_13", InnerEnum.ADDEDWHITESPACE_13);
        public static readonly TokenColorGroup ADDEDLINEBREAK_14 = new TokenColorGroup("ADDEDLINEBREAK_14", InnerEnum.ADDEDLINEBREAK_14);
        public static readonly TokenColorGroup ADDEDINDENT_15 = new TokenColorGroup("ADDEDINDENT_15", InnerEnum.ADDEDINDENT_15);

        /// <summary>
        /// This initializer runs after the sixteen instances are built but before the static
        /// constructor body, so the list already exists when the Add calls run.
        /// </summary>
        private static readonly List<TokenColorGroup> valueList = new List<TokenColorGroup>();
        public readonly InnerEnum innerEnumValue;
        private readonly string nameValue;
        private readonly int ordinalValue;
        /// <summary>
        /// Field initializers run in text order, so this one runs after the instances above. The
        /// constructor therefore counted up from the default 0, giving ordinals 0 to 15, and this
        /// line then sets the counter back to 0.
        /// </summary>
        private static int nextOrdinal = 0;

        static TokenColorGroup()
        {
            valueList.Add(DUMMY_00);
            valueList.Add(DUMMY_01);
            valueList.Add(RESERVEDWORD_02);
            valueList.Add(LINECOMMENT_03);
            valueList.Add(DEFAULT_04);
            valueList.Add(BLOCKCOMMENT_05);
            valueList.Add(MASTERKEYWORD_06);
            valueList.Add(GROUPLITERAL_07);
            valueList.Add(STRUCTUREKEYWORD_08);
            valueList.Add(COLUMN_09);
            valueList.Add(SPKEYWORD_10);
            valueList.Add(CASE_11);
            valueList.Add(RESERVEDWORDS_12);
            valueList.Add(ADDEDWHITESPACE_13);
            valueList.Add(ADDEDLINEBREAK_14);
            valueList.Add(ADDEDINDENT_15);
        }

        private TokenColorGroup(string name, InnerEnum innerEnum)
        {
            nameValue = name;
            ordinalValue = nextOrdinal++;
            innerEnumValue = innerEnum;
        }

        public int getOrdinal()
        {
            return ordinal();
        }

        /// <summary>
        /// Example: 4 returns DEFAULT_04, and so do 16 or -1, because no instance matches them.
        /// </summary>
        public static TokenColorGroup getFromOrdinal(int i)
        {
            foreach (TokenColorGroup c in values())
            {
                if (c.ordinal() == i)
                    return c;
            }
            return DEFAULT_04;
        }

        /// <summary>
        /// ToArray returns a new array on each call, so callers cannot change valueList through it.
        /// </summary>
        public static TokenColorGroup[] values()
        {
            return valueList.ToArray();
        }

        public int ordinal()
        {
            return ordinalValue;
        }

        public override string ToString()
        {
            return nameValue;
        }

        /// <summary>
        /// The name must match exactly, case included. "default_04" throws an ArgumentException
        /// whose message is that name.
        /// </summary>
        public static TokenColorGroup valueOf(string name)
        {
            foreach (TokenColorGroup enumInstance in TokenColorGroup.valueList)
            {
                if (enumInstance.nameValue == name)
                    return enumInstance;
            }
            throw new System.ArgumentException(name);
        }

        /// <summary>
        /// The members match the static instances in the same order. Each one's underlying number
        /// therefore equals that instance's ordinal, from DUMMY_00 as 0 to ADDEDINDENT_15 as 15.
        /// </summary>
        public enum InnerEnum
        {
            DUMMY_00,
            DUMMY_01,
            RESERVEDWORD_02,
            LINECOMMENT_03,
            DEFAULT_04,
            BLOCKCOMMENT_05,
            MASTERKEYWORD_06,
            GROUPLITERAL_07,
            STRUCTUREKEYWORD_08,
            COLUMN_09,
            SPKEYWORD_10,
            CASE_11,
            RESERVEDWORDS_12,
            ADDEDWHITESPACE_13,
            ADDEDLINEBREAK_14,
            ADDEDINDENT_15
        }
    }
}
