/*
 * Fixed choices for building query conditions: display-text lists for comparison, combination and
 * case sensitivity, enums whose members follow the same order, and an enum of condition fields.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvvoDex.Template.Database
{
    public static class QueryDefine
    {
        public enum QueryCollectionError
        {
            None,
            Duplex,
            Not_Exist,   // 存在しないデータを検索している
            Exist,       // 再設定時、当該項目が存在する

        };
        /// <summary>
        /// Entries follow the order of Condition, so a list index equals the enum value, e.g. index
        /// 3 is Over.
        /// </summary>
        public static List<string> ConditionItem = new List<string>
            {
                "一致",
                "～を含む",
                "～を含まない",
                "指定値より大きい(>)",
                "指定値以上(≧)",
                "指定値以下(≦)",
                "指定値未満(<)",

            };

        /// <summary>
        /// Same order as Kind: index 0 is And, 1 is Or.
        /// </summary>
        public static List<string> ConditionKind = new List<string>
            {
                "And",
                "Or",
            };
        /// <summary>
        /// Index 0 means case is not distinguished, index 1 that it is.
        /// </summary>
        public static List<string> CaseSensitivityItem = new List<string>
            {
                "区別しない",
                "区別する",
            };

        public enum Condition
        {
            Equal, // 一致
            Conteine, // ～を含む
            Not_Conteine, // ～を含まない
            Over, // 指定値より大きい(>)
            Above, // 指定値以上(≧)
            Following, // 指定値以下(≦)
            Under,　// 指定値未満(<)

        }

        public enum Kind
        {
            And,
            Or,
        }
        public enum QueryData
        {
            Column,
            Kind,
            Condition,
            Value,
            Check,
            /// <summary>
            /// COUNT has the value 5, the number of members before it.
            /// </summary>
            COUNT,
        }
    }
}
