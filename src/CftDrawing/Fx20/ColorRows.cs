/*
 * Holds one named row colour for a colour table, with a flag that turns true when the name or
 * colour is set to a different value. New instances start with an empty name and white. Clone
 * copies both values into a fresh instance. Serialization writes a version tag and the two values
 * under fixed keys, and the protected constructor reads them back when the stored version is 1.0
 * or later.
 */
using System;
using System.Timers;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Microsoft.Win32;
using EvvoDex.Template;
using EvvoDex.Core;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Tables;
using Color = System.Drawing.Color;

namespace EvvoDex.Template.CftDrawing.Fx20
{
	/// <summary>
	/// ColorRows の概要の説明です。
	/// </summary>
    [Serializable]
    public class ColorRows : ObjectBase
    {
        #region インスタンス変数
        // 変更あったか
        private bool isModified = false;
        // 対象とするフィールド名
        private string _name;
        // 色設定
        private System.Drawing.Color _rowColor;

        #endregion
        #region プロパティ
        /// <summary>
        /// 変更があったかプロパティ
        /// </summary>
        public bool IsModified
        {
            // Nothing in this class resets the flag. An instance restored by the serialization
            // constructor starts with it false, because that constructor assigns the fields
            // directly.
            get { return this.isModified; }
        }
        /// <summary>
        /// 条件名プロパティ
        /// </summary>
        public string Name
        {
            get { return this._name; }
            set
            {
                // The flag is raised only on an actual change, by ordinal string comparison, so
                // assigning the same string again leaves it as it was.
                if (this._name != value)
                {
                    this.isModified = true;
                }
                this._name = value;
            }
        }
        /// <summary>
        /// 色設定プロパティ
        /// </summary>
        public Color RowColor
        {
            get { return this._rowColor; }
            set
            {
                // Color equality also compares how the colour was named, so Color.White and the
                // same ARGB value built with FromArgb count as different and raise the flag.
                if (this._rowColor != value)
                {
                    this.isModified = true;
                }
                this._rowColor = value;
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public ColorRows()
        {
            this._name = string.Empty;
            this._rowColor = Color.White;
        }

        /// <summary>
        /// クローンメソッド
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public ColorRows Clone(ColorRows source)
        {
            ColorRows m_colorRows = new ColorRows();
            // The copy is filled through the setters, so it reports IsModified whenever a copied
            // value differs from the constructor defaults; a source named "A" gives a copy with
            // IsModified true.
            m_colorRows.Name = source.Name;
            m_colorRows.RowColor = source.RowColor;
            return m_colorRows;
        }
        #endregion

        #region シリアライズ関連
        /// <summary>
        /// ファイルバージョン
        /// </summary>
        public System.Version CurrentVersion
        {
            get { return new System.Version(1, 0); }
        }
        /// <summary>
        /// OnDeserializationメソッドです。
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ColorRows(SerializationInfo info, StreamingContext context)
        {
            System.Version loadVersion = (System.Version)info.GetValue("ColorRows_Version", typeof(System.Version));
            // For data tagged below 1.0, nothing is assigned, so the name stays null and the
            // colour stays Color.Empty.
            if (loadVersion >= new System.Version(1, 0))
            {
                this._name = (String)info.GetValue("Name", typeof(String));
                this._rowColor = (Color)info.GetValue("Color", typeof(Color));
            }
        }
        /// <summary>
        /// GetObjectDataメソッドです。
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These keys must match the ones read in the serialization constructor.
            info.AddValue("ColorRows_Version", this.CurrentVersion);
            info.AddValue("Name", this._name);
            info.AddValue("Color", this._rowColor);
        }
        #endregion
    }
}
