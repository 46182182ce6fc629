/*
 * A plain holder for one page's print settings, in which each property reads and writes a private
 * field with no checks or side effects. The only non-default starting values are labelPosition at
 * -1 and doPrint at true. The option, the page and all four lists are null until a caller assigns
 * them. Counts and the other indexes start at 0, and both flags start false.
 */
using System.Collections.Generic;
using System.Collections;
using EvvoDex.Template.Tools;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Core.Drawing.Fx20;
using EvvoDex.Template;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Common;
using EvvoDex.Library.Barcode;
using EvvoDex.Core.Common;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;



namespace EvvoDex.Template
{
    #region PrintPageInfo class

    /// <summary>
    /// 印刷用データクラス
    /// </summary>
    public class PrintPageInfo
    {
        /// <summary>印刷済みの数</summary>   
        public int PrintedCount
        {
            set { printedCount = value; }
            get { return this.printedCount; }
        }

        /// <summary>印刷するかどうかのフラグ</summary>   
        public bool DoPrint
        {
            set { doPrint = value; }
            get { return this.doPrint; }
        }

        /// <summary>Recordを含むフレームの個数</summary>   
        public int DfCount
        {
            set { dfCount = value; }
            get { return this.dfCount; }
        }

        public bool RecordIndexPrint
        {
            set { recordIndexPrint = value; }
            get { return this.recordIndexPrint; }
        }

        public bool RecordNumPrint
        {
            set { recordNumPrint = value; }
            get { return this.recordNumPrint; }
        }

        /// <summary>
        /// List setters store the caller's reference, so later changes to that list are visible
        /// here, and the reverse.
        /// </summary>
        public List<int> RecordIndexList
        {
            set { recordIndexList = value; }
            get { return this.recordIndexList; }
        }

        /// <summary>印刷部数</summary>   
        public List<uint> RecordCopiesList
        {
            set { recordCopiesList = value; }
            get { return this.recordCopiesList; }
        }
        
        /// <summary>フィールドそのものデータ</summary>   
        public ArrayList FieldDatas
        {
            // FieldDatas and FieldNames are separate lists; nothing here keeps their lengths or
            // order in step.
            set { fieldDatas = value; }
            get { return this.fieldDatas; }
        }

        /// <summary>フィールド名</summary>
        public ArrayList FieldNames
        {
            set { fieldNames = value; }
            get { return this.fieldNames; }
        }
        
        /// <summary>印刷オプション情報</summary>
        public PrintOption Option
        {
            set { option = value; }
            get { return this.option; }
        }

        /// <summary>ナンバリング印刷スタイルのIndex</summary>
        public int NumberIndex
        {
            set { numberIndex = value; }
            get { return this.numberIndex; }
        }

        /// <summary>印刷に使うフレームIndex</summary>
        public int FrameIndex
        {
            set { frameIndex = value; }
            get { return this.frameIndex; }
        }

        /// <summary>印刷ポジションIndex</summary>
        public int LabelPosition
        {
            set { labelPosition = value; }
            get { return this.labelPosition; }
        }
        
        /// <summary>フォーム情報</summary>
        public Page FormPage
        {
            set { formPage = value; }
            get { return this.formPage; }
        }


        private int printedCount;
        private Page formPage;
        private int dfCount;					        //Recordを含むフレームの個数
        private int frameIndex;						//Recordを含むフレームのIndex
        private int numberIndex;						//Recordを含む印刷スタイルのIndex
        /// <summary>
        /// Starts at -1 rather than 0, unlike the other indexes.
        /// </summary>
        private int labelPosition = -1;					//Recordを含むシートのラベル表示位置

        /// <summary>
        /// Printing is on unless a caller turns it off.
        /// </summary>
        private bool doPrint = true;				            //印刷するかどうか

        private PrintOption option;				            //印刷オプション
 
        /// <summary>
        /// Null until assigned, so readers must set or check these before use.
        /// </summary>
        private ArrayList fieldNames;
        private ArrayList fieldDatas;
        private List<uint> recordCopiesList;
        private List<int> recordIndexList;

        private bool recordNumPrint;
        private bool recordIndexPrint;

    }

    #endregion

}
