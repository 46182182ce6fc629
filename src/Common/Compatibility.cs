/*
 * Describes compatibility checks, one subclass per item, each with the version to compare against,
 * the comparison condition, what is examined, and whether the item may be read. The base class
 * holds the settings and their defaults. Each subclass constructor fills them according to the
 * running product type in Program.pType. The switches have no default case, so for any other
 * product type the defaults stay: readable, empty version, Equals, the enum's zero value for the
 * target, and CompatibilityItem.Count as the item. Because the item field is private, the
 * subclasses set it through the Item property, while the other fields are set directly.
 */
namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 内規対象項目基底クラス
    /// </summary>
    public class SubjectInfo
    {
        //  集計対象
        protected ExaminationTarget target;
        //  読み取り可否
        protected bool readPermission = true;
        //  チェックバージョン
        protected string verificationVersion = string.Empty;
        //  条件
        protected Condition checkCondition = Condition.Equals;
        //  項目
        CompatibilityItem item = CompatibilityItem.Count;

        /// <summary>
        /// 読み取り可否
        /// </summary>
        public bool ReadPermission
        {
            // Defaults to true; only TableQuerySubject sets it to false.
            get { return readPermission; }
            set { readPermission = value; }
        }
        /// <summary>
        /// チェックバージョン
        /// </summary>
        public string VertifiCationVersion
        {
            // The version string is compared using CheckCondition; it stays empty unless a
            // subclass constructor sets it.
            get { return verificationVersion; }
            set { verificationVersion = value; }
        }
        /// <summary>
        /// チェック条件
        /// </summary>
        public Condition CheckCondition
        {
            // The three product types listed set Under for text newlines and MoVaD for table
            // queries.
            get { return checkCondition; }
            set { checkCondition = value; }
        }
        /// <summary>
        /// 集計条件
        /// </summary>
        public ExaminationTarget Target
        {
            // Left unassigned in the base class, so it holds the enum's zero value unless a
            // subclass sets it.
            get { return target; }
            set { target = value; }
        }
        /// <summary>
        /// 項目
        /// </summary>
        public CompatibilityItem Item
        {
            // Starts as CompatibilityItem.Count, which is the value that remains when no case
            // matches.
            get { return item; }
            set { item = value; }
        }
    }

    /// <summary>
    /// フィールド内数行テキスト項目
    /// </summary>
    public class TextNewLineSubject : SubjectInfo
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TextNewLineSubject()
        {
            // All three product cases assign the same values, so a change for one product has to
            // be made in each case that should follow it.
            switch (Program.pType)
            {
                case PRODUCT_TYPE.CARD_SE:
                    verificationVersion = "1.2.0.0";
                    checkCondition = Condition.Under;
                    target = ExaminationTarget.DocVersion;
                    Item = CompatibilityItem.TextNewLine;
                    readPermission = true;
                    break;
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                    verificationVersion = "1.2.0.0";
                    checkCondition = Condition.Under;
                    target = ExaminationTarget.DocVersion;
                    Item = CompatibilityItem.TextNewLine;
                    readPermission = true;
                    break;
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    verificationVersion = "1.2.0.0";
                    checkCondition = Condition.Under;
                    target = ExaminationTarget.DocVersion;
                    Item = CompatibilityItem.TextNewLine;
                    readPermission = true;
                    break;
            }
        }
    }

    /// <summary>
    /// テーブルのクエリ内規項目
    /// </summary>
    public class TableQuerySubject : SubjectInfo
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TableQuerySubject()
        {
            // Unlike the text newline item, this item examines both versions and is marked as not
            // readable for every listed product.
            switch (Program.pType)
            {
                case PRODUCT_TYPE.CARD_SE:
                    verificationVersion = "1.3.0.0";
                    checkCondition = Condition.MoVaD;
                    target = ExaminationTarget.BothVersion;
                    Item = CompatibilityItem.TableQuery;
                    // Marks the table query item as not readable for this product type.
                    readPermission = false;
                    break;
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                    verificationVersion = "1.3.0.0";
                    checkCondition = Condition.MoVaD;
                    target = ExaminationTarget.BothVersion;
                    Item = CompatibilityItem.TableQuery;
                    readPermission = false;
                    break;
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    verificationVersion = "1.3.0.0";
                    checkCondition = Condition.MoVaD;
                    target = ExaminationTarget.BothVersion;
                    Item = CompatibilityItem.TableQuery;
                    readPermission = false;
                    break;
            }
        }
    }
}
