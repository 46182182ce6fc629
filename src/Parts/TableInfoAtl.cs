/*
 * Specializes the base table part: a new table's border line gets no start or end cap. Beyond
 * that, it adds only its own clone, copy and serialization hooks around the base behaviour.
 * Serialization writes one extra version entry after the base data and reads it back after the
 * base constructor has loaded its part.
 */
using System;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Common;

namespace EvvoDex.Template.Parts
{
    [Serializable]
    public class TableInfoAtl : TableInfo
    {
        #region Construuctors

        public TableInfoAtl()
            : base()
        {
            this.BorderStyle.StartCap = LineCap.None;
            this.BorderStyle.EndCap = LineCap.None;
        }
        /// <summary>
        /// No state of its own is added, so copying is left entirely to the base.
        /// </summary>
        protected TableInfoAtl(TableInfoAtl source)
            : base(source)
        {
        }

        #endregion

        #region ICloneable メンバ

        /// <summary>
        /// オブジェクトのディープコピーを作成します
        /// </summary>
        /// <returns></returns>
        public virtual new TableInfoAtl Clone()
        {
            // Clone is declared with new, so a call through a TableInfo reference runs the base
            // Clone, not this one.
            return new TableInfoAtl(this);
        }
        /// <summary>
        /// 指定したオブジェクトのデータをコピーします
        /// </summary>
        /// <param name="sender"></param>
        public override void Copy(object sender)
        {
            TableInfoAtl src = sender as TableInfoAtl;
            if (src == null)
                throw new System.InvalidCastException();

            // Non-TableInfoAtl input, including null, throws before the update bracket opens; the
            // bracket then wraps the base copy and closes with EndUpdate(false).
            BeginUpdate();
            base.Copy(src);
            EndUpdate(false);
        }

        #endregion

        #region ISerializable メンバ

        public Version CurrentVersion
        {
            get { return new Version(1, 0); }
        }
        /// <summary>
        /// シリアライズ用のコンストラクタ
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected TableInfoAtl(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Reading the key makes a stream that lacks "TableInfoAtl_Version" fail with
            // SerializationException.
            Version ver = (Version)info.GetValue("TableInfoAtl_Version",
                typeof(Version));
        }
        /// <summary>
        /// シリアライズ用のメソッド
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.LinkDemand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);

            // The entry is added after the base has written its own values.
            info.AddValue("TableInfoAtl_Version", this.CurrentVersion);
        }

        #endregion
    }
}
