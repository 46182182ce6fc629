/*
 * Describes one colour table: a target field name, a TableSetItem value, an array of ColorRows
 * entries and a separate default entry. A new table has 40 blank rows and a default entry that is
 * black with an empty name. Clone clones every row and the default entry, so the copy shares no
 * ColorRows object with the source. Loading tolerates data without a default entry by rebuilding
 * the black default. Change tracking is split: IsModified covers Field changes and explicit sets,
 * while CheckColorRowModified asks each row.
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
	/// ColorTable の概要の説明です。
	/// </summary>
    [Serializable]
    public class ColorTable : ObjectBase
    {
        #region 定数定義
        // 色情報テーブルの最大数
        public const int colorRowsMax = 40;
        #endregion

        #region インスタンス変数
        // 変更あったか
        private bool isModified = false;
        // テーブルセット対象
        private TableSetItem _tableset;
        // 対象とするフィールド名
        private string _field;
        // テーブル
        private ColorRows[] _table = new ColorRows[colorRowsMax];
        // デフォルトカラー
        private ColorRows _defaultColor;

        #endregion
        #region プロパティ
		/// <summary>
		/// 変更があったかプロパティ
		/// </summary>
		public bool IsModified
		{
			get{return this.isModified;}
            // Unlike ColorRows, this flag can be cleared from outside; the serialization
            // constructor uses that to drop the flag raised by its own Field assignment.
            set { this.isModified = value; }
		}
		/// <summary>
        /// テーブルセット対象プロパティ
		/// </summary>
        public TableSetItem TableSet
		{
			get{return this._tableset;}
			set{this._tableset = value;}
		}
		/// <summary>
		/// 対象とするフィールド名プロパティ
		/// </summary>
        public string Field
		{
			get{return this._field;}
            set
            {
                // Uses ordinal comparison, so re-assigning the same field name keeps the flag
                // unchanged.
                if (this._field != value)
                {
                    this.isModified = true;
                }
                this._field = value;
            }
		}
		/// <summary>
        /// 色情報テーブルプロパティ
		/// </summary>
        public ColorRows[] Table
		{
			get{return this._table;}
            // The array is stored as given with no length check, so after a set, clone or load,
            // Table.Length may differ from colorRowsMax.
            set { this._table = value; }
		}
        /// <summary>
        /// デフォルトカラープロパティ
        /// </summary>
        public ColorRows DefaultColor
        {
            get { return this._defaultColor; }
            set { this._defaultColor = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public ColorTable()
        {
            this._tableset = TableSetItem._a;
            this._field = String.Empty;
            for (int i = 0; i < _table.Length; i++)
			{
                // Each slot gets its own ColorRows, so a new table has no null rows.
                this._table[i] = new ColorRows();
			}
            this._defaultColor = new ColorRows();
            this._defaultColor.Name = String.Empty;
            // Going from white to black through the setter marks the default entry as modified.
            // CheckColorRowModified does not see this, because it only looks at Table.
            this._defaultColor.RowColor = Color.Black;
        }

        /// <summary>
        /// クローンメソッド
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public ColorTable Clone(ColorTable source)
        {
            ColorTable colortable = new ColorTable();
            // The copy's length follows the source array, not colorRowsMax; the 40 rows built by
            // the constructor call above are discarded when Table is replaced.
            ColorRows[] table = new ColorRows[source.Table.Length];
                        for (int i = 0; i < source.Table.Length; i++)
            {
                table[i] = source.Table[i].Clone(source.Table[i]);
            }
            // Field goes through its setter, so the copy reports IsModified true whenever the
            // source field name is not empty.
            colortable.Field = source.Field;
            colortable.Table = table;
            colortable.TableSet = source.TableSet;
            // DefaultColor is cloned as well, so the copy and the source each hold their own
            // ColorRows object.
            colortable.DefaultColor = source.DefaultColor.Clone(source.DefaultColor);
            
            return colortable;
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
        protected ColorTable(SerializationInfo info, StreamingContext context)
        {
            System.Version loadVersion = (System.Version)info.GetValue("ColorTable_Version", typeof(System.Version));
            if (loadVersion >= new System.Version(1, 0))
            {
                this.TableSet = (TableSetItem)info.GetValue("TableSet", typeof(TableSetItem));
                this.Field = (String)info.GetValue("Field", typeof(String));
                // Table is taken as loaded, so a saved table keeps its own row count instead of
                // 40.
                this.Table = (ColorRows[])info.GetValue("Table", typeof(ColorRows[]));
                try
                {
                    // GetValue throws when the key is absent, as in data saved without a default
                    // entry. The catch then rebuilds the same black default that the public
                    // constructor creates.
                    this.DefaultColor = (ColorRows)info.GetValue("DefaultColor", typeof(ColorRows));
                }
                catch
                {
                    this.DefaultColor = new ColorRows();
                    this.DefaultColor.Name = String.Empty;
                    this.DefaultColor.RowColor = Color.Black;
                }

            }
            // This is cleared last because the Field setter above raises the flag whenever the
            // loaded name is not null, since _field starts as null here.
            this.IsModified = false;
        }
        /// <summary>
        /// GetObjectDataメソッドです。
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ColorTable_Version", this.CurrentVersion);
            info.AddValue("TableSet", this.TableSet);
            info.AddValue("Field", this.Field);
            info.AddValue("Table", this.Table);
            // DefaultColor is written on every save, so data saved by this method loads without
            // the fallback branch.
            info.AddValue("DefaultColor", this.DefaultColor);
        }
        #endregion
        #region 色情報関連
        /// <summary>
        /// 色情報の設定が変更されているか
        /// </summary>
        /// <returns></returns>
        internal bool CheckColorRowModified()
        {
            //色テーブルに編集があれば変更ありとして返す。
            for (int i = 0; i < Table.Length; i++)
            {
                // Returns on the first modified row; if no row is edited, or the array is empty,
                // the result is false.
                if (this.Table[i].IsModified)
                {
                    return true;
                }
            }
            return false;
        }
    #endregion

}
}
