/*
 * Holds one compatibility-check rule: whether the value is read, the version string to compare
 * against, the comparison condition, the target and the item, each exposed through a plain get/set
 * property. The class uses custom binary serialization. GetObjectData writes the five properties
 * under fixed key names, storing the three enums as integers, and the serialization constructor
 * reads the same keys back. Each key is read in its own try/catch, so a missing or unreadable
 * entry resets only that property to its default while the others still load.
 */
using System;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 互換性判定の対象要素クラスです。このクラスは共通版で編集が行われている設定値のみ読み込みます。
    /// </summary>
    [Serializable]
    public class CompatibilitySubject : ObjectBase
    {
        #region メンバー変数を定義しています。

        /// <summary>
        /// 互換性判定で、読み込みかどうか指示するフラグです。
        /// </summary>
        bool readPermission = true;

        /// <summary>
        /// 比較する値のバージョン情報です。
        /// </summary>
        protected string verificationVersion = string.Empty;

        /// <summary>
        /// 条件式を入れるクラスです。
        /// </summary>
        protected Condition checkCondition = Condition.Equals;

        /// <summary>
        /// 比較対象を入れるクラスです。
        /// </summary>
        protected ExaminationTarget target;

        /// <summary>
        /// 比較項目のクラスです。
        /// </summary>
        CompatibilityItem item = CompatibilityItem.Count;

        #endregion

        #region クラスのメソッドを定義しています。

        #region プロパティ

        /// <summary>
        /// 読み込みかどうか指示するフラグを取得します。
        /// </summary>
        public bool ReadPermission
        {
            get { return readPermission; }
            set { readPermission = value; }
        }

        /// <summary>
        /// 比較する値のバージョン情報を取得、格納します。
        /// </summary>
        public string VertifiCationVersion
        {
            get { return verificationVersion; }
            set { verificationVersion = value; }
        }

        /// <summary>
        /// 条件式を取得、格納します。
        /// </summary>
        public Condition CheckCondition
        {
            get { return checkCondition; }
            set { checkCondition = value; }
        }

        /// <summary>
        /// 比較対象を取得、格納します。
        /// </summary>
        public ExaminationTarget Target
        {
            get { return target; }
            set { target = value; }
        }

        /// <summary>
        /// 比較項目を取得、格納します。
        /// </summary>
        public CompatibilityItem Item
        {
            get { return item; }
            set { item = value; }
        }

        #endregion

        #region デシリアライズコンストラクタ

        /// <summary>
        /// デシリアライズを可能にした時に実装します。
        /// </summary>
        public CompatibilitySubject(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                // GetValue throws when the key is absent, which sends control to the catch below
                // and leaves ReadPermission at true.
                this.ReadPermission = (bool)info.GetValue("ReadPermission", typeof(bool));
            }
            catch
            {
                this.ReadPermission = true;
            }
            try
            {
                this.VertifiCationVersion = (string)info.GetValue("VertifiCationVersion", typeof(string));
            }
            catch
            {
                this.VertifiCationVersion = string.Empty;
            }
            try
            {
                // Enums come back as the integers written by GetObjectData; an integer outside the
                // enum's defined values is cast without error rather than rejected.
                this.CheckCondition = (Condition)info.GetInt32("CheckCondition");
            }
            catch
            {
                this.CheckCondition = Condition.Equals;
            }
            try
            {
                this.Target = (ExaminationTarget)info.GetInt32("Target");
            }
            catch
            {
                // DocVersion is the fallback here, while an instance built with the parameterless
                // constructor holds the enum's zero value, because the target field has no
                // initializer.
                this.Target = ExaminationTarget.DocVersion;
            }
            try
            {
                this.Item = (CompatibilityItem)info.GetInt32("Item");
            }
            catch
            {
                this.Item = CompatibilityItem.Count;
            }
        }

        #endregion
        /// <summary>
        /// 初期化処理を行います。
        /// </summary>
        public CompatibilitySubject()
            : base()
        {
        }

        /// <summary>
        /// インスタンスのデータをシリアライズ情報に格納します。
        /// </summary>
        /// <param name="info">シリアライズするデータを格納する情報。</param>
        /// <param name="context">要求された転送先または転送元を表すオブジェクト。 指定されていない場合は null。</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These key names must match the strings read in the serialization constructor
            // exactly, including the spelling VertifiCationVersion; changing only one side makes
            // that property silently fall back to its default on load.
            info.AddValue("ReadPermission", ReadPermission);
            info.AddValue("VertifiCationVersion", VertifiCationVersion);
            info.AddValue("CheckCondition", (int)CheckCondition);
            info.AddValue("Target", (int)Target);
            info.AddValue("Item", (int)Item);
        }

        #endregion   
    }
}
