using System;

namespace com.velvotec.api.enums {
    public enum Action {
        NONE,                                           // No Action
        GUI,                                            // Calling GUI for Command-Line args
        NEXT_BR_IN_SAME_STMT_HAS_TOKEN_LIST,            // SMT is STD | SAME.toLower() | SVA, Next SSTP BR inside same Statement has TokenList
        NEXT_BR_IN_SAME_STMT_HAS_SP_PARMLIST,           // SMT is SPCF | SPH, Next SSTP BR inside Statement has specification
        PRIMARY_INDENT_NULL                             // Primary Action, setPrimarySQLIndent is calculated = 0, reset primary indent
    }
}
