/*
 * Groups several colour tables behind one array property; a new instance starts with five fresh
 * ColorTable instances. Clone produces a copy in which every ColorTable, and through it every row
 * and default entry, is a new object. Serialization stores a version tag and the whole array.
 * Loading replaces the default array with the saved one when the version is 1.0 or later.
 */
using System;
using System.Timers;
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

namespace EvvoDex.Template.CftDrawing.Fx20
{
	/// <summary>
	/// ColorTables の概要の説明です。
	/// </summary>
    [Serializable]
    public class InsertColorTable : ObjectBase
    {
        #region インスタンス変数
        // カラーテーブル
        private ColorTable[] _colortable = {
            new ColorTable(),
            new ColorTable(),
            new ColorTable(),
            new ColorTable(),
            new ColorTable()
        };
        #endregion
        #region プロパティ
        /// <summary>
        /// カラーテーブルプロパティ
        /// </summary>
        public ColorTable[] ColorTable
        {
            get { return this._colortable; }
            // The setter accepts any array, so the table count is five only until it is replaced
            // by a set, a clone or a load.
            set { this._colortable = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public InsertColorTable()
        {
        }

        /// <summary>
        /// クローンメソッド
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public InsertColorTable Clone(InsertColorTable source)
        {
            InsertColorTable colortables = new InsertColorTable();
            // The copy has the same number of tables as the source. The five tables created by
            // this instance's field initializer are dropped by the assignment below.
            ColorTable[] colortable = new ColorTable[source.ColorTable.Length];
            for (int i = 0; i < source.ColorTable.Length; i++)
            {
                // Each table is copied through ColorTable.Clone, so its rows and DefaultColor are
                // copied too.
                colortable[i] = source.ColorTable[i].Clone(source.ColorTable[i]);
            }
            colortables.ColorTable = colortable;

            return colortables;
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
        protected InsertColorTable(SerializationInfo info, StreamingContext context)
        {
            System.Version loadVersion = (System.Version)info.GetValue("InsertColorTable_Version", typeof(System.Version));
            if (loadVersion >= new System.Version(1, 0))
            {
                // The field initializer has already run for this constructor, so data tagged below
                // 1.0 keeps five blank tables.
                this.ColorTable = (ColorTable[])info.GetValue("ColorTable", typeof(ColorTable[]));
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
            info.AddValue("InsertColorTable_Version", this.CurrentVersion);
            // The whole array is written as one value, and each ColorTable in it saves itself
            // through its own GetObjectData.
            info.AddValue("ColorTable", this.ColorTable);
        }
        #endregion

    }
}
