/*
 * Extends the base print settings with paper-cut options, label and card form choices, a printer
 * device-property buffer and some display and state flags. Clone builds a new instance and Marge
 * overwrites this one from another instance; both walk the same properties in the same order, so
 * the two lists need to stay matched. OutDbClone starts from Clone and then drops the record-range
 * and per-record copy state. AllInitialize resets the cut options here first and then lets the
 * base class reset its own settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Xml.Serialization;

namespace EvvoDex.Template.Printing {
    /// <summary>
    /// 帳票による拡張用印刷設定クラス
    /// </summary>
    [Serializable]
    public class CustomSettingInfo : PrintSettingInfo
    {
        private bool virtualDuplicate = false;
        private string printerNameTemp = string.Empty;
        private bool exFuncUserSet = false;
        private bool copyModePrint = true;
        private bool backPrintMsg = false;
        private LABEL_FORM_SELECT labelFormSelectEnum = LABEL_FORM_SELECT.CURRENT;
        /// <summary>
        /// Has no initializer, so it starts at the enum's zero value, and because its property is
        /// XmlIgnore it is also at that value after XML deserialization.
        /// </summary>
        private CARD_FORM_SELECT cardFormSelectEnum;
        /// <summary>
        /// CutSettingInitialize writes elements 0 and 1 directly, so any array assigned through the
        /// setter needs at least two elements.
        /// </summary>
        private bool[] bCutPositionList = new bool[9];   // 設定可能な切り取り位置の数
        /// <summary>
        /// Cut counts start at 1. CutSettingInitialize puts the record and page counts back to 1
        /// but leaves the group count as it is.
        /// </summary>
        private int cutNumRecord = 1;
        private int cutNumPage = 1;
        private int cutNumGroup = 1;
        private bool bJobEnd = false;
        private bool bJobStart = false;
        private bool bJobMiddle = false;
        private bool labelCut = false;
        private bool bPageUnit = false;
        private bool bRecordUnitCut = false;
        private bool bGroupUnit = false;
        private bool bRecordInnerCut = false;
        private bool bGroupInnerCut = false;
        private bool bGroupEnable = false;
        private bool bFormCut = false;

        /// <summary>
        /// 印刷プリンタの設定
        /// </summary>
        private byte[] PDevPropatySet;

        /// <summary>
        /// 列挙情報
        /// </summary>
        public uint DevPropatySize;
        /// <summary>
        /// 列挙情報
        /// </summary>
        public string PropatyDeviceName;

        // ラベルの判定状態などやはり保持状態に関わる判定を追加格納
        #region ラベルの判定状態などやはり保持状態に関わる判定を追加格納
        private bool verhoriTrasFormSet = false;
        #endregion

        /// <summary>
        /// 仮想領域使用時の対象外オブジェクトあるかのプロパティ
        /// </summary>
        [XmlIgnore]
        public bool VirtualDuplicate
        {
            // XmlIgnore keeps this out of XmlSerializer output, so a deserialized instance comes
            // back with false here.
            get { return virtualDuplicate; }
            set { virtualDuplicate = value; }
        }

        /// <summary>
        /// 表示用プリンタ名の保持
        /// </summary>
        public string PrinterNameTemp
        {
            get { return printerNameTemp; }
            set { printerNameTemp = value; }
        }
        /// <summary>
        /// 背景色など、フォームに存在する拡張情報の存在有効をユーザーが判定したか状態を保持するプロパティ
        /// </summary>
        public bool ExFuncUserSet
        {
            get { return exFuncUserSet; }
            set { exFuncUserSet = value; }
        }

        /// <summary>
        /// 部数プロパティ有効で単数レコードが用紙複数枚に渡って印刷モードの印刷する可能性がある印制かどの判定
        /// </summary>
        public bool CopyModePrint
        {
            // This is the only flag in this class that starts as true.
            get { return copyModePrint; }
            set { copyModePrint = value; }
        }

        /// <summary>
        /// バックグラウンド印刷有効保持プロパティ
        /// </summary>
        public bool BackPrintMsg
        {
            get { return backPrintMsg; }
            set { backPrintMsg = value; }
        }

        /// <summary>
        /// ラベル印刷形状選択
        /// </summary>
        public LABEL_FORM_SELECT LabelFormSelectEnum
        {
            get { return labelFormSelectEnum; }
            set { labelFormSelectEnum = value; }
        }

        /// <summary>
        /// カード印刷タイプ選択
        /// </summary>
        [XmlIgnore]
        public CARD_FORM_SELECT CardFormSelectEnum
        {
            // Not written by XmlSerializer, so XML round trips lose the selection. Clone and Marge
            // still copy it.
            get { return cardFormSelectEnum; }
            set { cardFormSelectEnum = value; }
        }

        /// <summary>
        /// 切り取り位置取得
        /// </summary>
        public bool[] BCutPositionList
        {
            // The setter stores the caller's array itself. No copy is made, so later writes to
            // that array show up here.
            get { return bCutPositionList; }
            set { bCutPositionList = value; }
        }

        /// <summary>
        /// 処理終了後切り取りを行うかのプロパティ
        /// </summary>
        public bool BJobEnd
        {
            get { return bJobEnd; }
            set { bJobEnd = value; }
        }

        /// <summary>
        /// 開始時切り取りを行うかのプロパティ
        /// </summary>
        public bool BJobStart
        {
            get { return bJobStart; }
            set { bJobStart = value; }
        }

        /// <summary>
        /// 途中排出の際切り取りを行うかのプロパティ
        /// </summary>
        public bool BJobMiddle
        {
            get { return bJobMiddle; }
            set { bJobMiddle = value; }
        }

        /// <summary>
        /// 切り取りタイプ選択
        /// </summary>
        public bool LabelCut
        {
            get { return labelCut; }
            set { labelCut = value; }
        }

        /// <summary>
        /// 切り取りメディア数プロパティ
        /// </summary>
        public int CutNumRecord
        {
            get { return cutNumRecord; }
            set { cutNumRecord = value; }
        }

        /// <summary>
        /// 切り取りページ数プロパティ
        /// </summary>
        public int CutNumPage
        {
            get { return cutNumPage; }
            set { cutNumPage = value; }
        }

        /// <summary>
        /// 切り取りGroup数プロパティ
        /// </summary>
        public int CutNumGroup
        {
            get { return cutNumGroup; }
            set { cutNumGroup = value; }
        }

        /// <summary>
        /// ページ単位で切り取りを行うかどうかのプロパティ
        /// </summary>
        public bool BPageUnit
        {
            get { return bPageUnit; }
            set { bPageUnit = value; }
        }

        /// <summary>
        /// レコード単位で切り取りを行うかどうかのプロパティ
        /// </summary>
        public bool BRecordUnitCut
        {
            get { return bRecordUnitCut; }
            set { bRecordUnitCut = value; }
        }

        /// <summary>
        /// グループ単位で切り取りを行うかどうかのプロパティ
        /// </summary>
        public bool BGroupUnit
        {
            get { return bGroupUnit; }
            set { bGroupUnit = value; }
        }

        /// <summary>
        /// レコード単位で切り取りを行う指定がされたかのプロパティ
        /// </summary>
        public bool BRecordInnerCut
        {
            get { return bRecordInnerCut; }
            set { bRecordInnerCut = value; }
        }

        /// <summary>
        /// グループ単位で切り取りを行う指定がされたかのプロパティ
        /// </summary>
        public bool BGroupInnerCut
        {
            get { return bGroupInnerCut; }
            set { bGroupInnerCut = value; }
        }

        /// <summary>
        /// グループ切り取り指定有効指定状態プロパティ
        /// </summary>
        [XmlIgnore]
        public bool BGroupEnable
        {
            // XmlIgnore, so it is false after XML deserialization, and CutSettingInitialize also
            // sets it back to false.
            get { return bGroupEnable; }
            set { bGroupEnable = value; }
        }

        /// <summary>
        /// 切り取ることが帳票状態で可能になったかの判定プロパティ
        /// </summary>
        public bool BFormCut
        {
            get { return bFormCut; }
            set { bFormCut = value; }
        }

        /// <summary>
        /// プリンタのデバイス属性設定保持用バイト配列
        /// </summary>
        public byte[] pDevPropatySet
        {
            // The capitalized name is the private backing field and the lowercase name is the
            // public property. The array is stored and returned by reference.
            get { return PDevPropatySet; }
            set { PDevPropatySet = value; }
        }

        /// <summary>
        /// Backed by the field in the region above. Clone and Marge copy it, and neither reset
        /// touches it.
        /// </summary>
        public bool VerhoriTrasFormSet
        {
            get { return verhoriTrasFormSet; }
            set { verhoriTrasFormSet = value; }
        }

        /// <summary>
        /// Writes the backing fields directly, not through the properties. Label and card
        /// selections, device data, display flags and the group cut count keep their values.
        /// </summary>
        internal void CutSettingInitialize()
        {
            labelCut = false;
            bGroupInnerCut = false;
            bGroupUnit = false;
            bGroupEnable = false;
            bJobEnd = false;
            bJobMiddle = false;
            bJobStart = false;
            bPageUnit = false;
            bRecordInnerCut = false;
            bRecordUnitCut = false;
            bFormCut = false;

            cutNumPage = 1;
            cutNumRecord = 1;
            // Only the first two cut positions are cleared. Elements 2 to 8 keep whatever was set
            // before.
            bCutPositionList[0] = false;
            bCutPositionList[1] = false;
        }
        /// <summary>
        /// Cut state is reset before the base reset runs. The base part clears printer, mask,
        /// overlay and record-range settings and empties CopiesTemp in place.
        /// </summary>
        public override void AllInitialize()
        {
            CutSettingInitialize();
            base.AllInitialize();
        }

        /// <summary>
        /// Builds a fresh instance and copies settings onto it through the property setters.
        /// Because paired setters in the base class mirror each other, the copy's partner
        /// properties end up with matching values too.
        /// </summary>
        internal CustomSettingInfo Clone()
        {
            CustomSettingInfo item = new CustomSettingInfo();
            item.BackPrintMsg = this.BackPrintMsg;
            // The setter also sets BCopiesSelectPrint on the copy, since the two are mirrored. For
            // example, true here gives true for both.
            item.CopiesFromDBNum = this.CopiesFromDBNum;
            // The array is handed over by reference, so the original and the copy share the same
            // nine flags.
            item.BCutPositionList = this.BCutPositionList;
            item.BExistForms = this.BExistForms;
            item.BFormCut = this.BFormCut;
            item.BGroupEnable = this.BGroupEnable;
            item.BGroupInnerCut = this.BGroupInnerCut;
            item.BGroupUnit = this.BGroupUnit;
            item.BJobEnd = this.BJobEnd;
            item.BJobMiddle = this.BJobMiddle;
            item.BJobStart = this.BJobStart;
            item.BPageUnit = this.BPageUnit;
            item.BRecordInnerCut = this.BRecordInnerCut;
            item.FixObjRecordPrint = this.FixObjRecordPrint;
            item.CopiesFromRecordNum = this.CopiesFromRecordNum;
            item.BRecordUnitCut = this.BRecordUnitCut;
            item.CardFormSelectEnum = this.CardFormSelectEnum;
            item.Collate = this.Collate;
            item.Copies = this.Copies;
            // The new instance's own list receives the elements, so the two lists can change
            // independently. Calling ToArray on a null source list throws NullReferenceException.
            item.CopiesTemp.AddRange(this.CopiesTemp.ToArray());
            item.CurrentIndex = this.CurrentIndex;
            item.CutNumGroup = this.CutNumGroup;
            item.CutNumPage = this.CutNumPage;
            item.CutNumRecord = this.CutNumRecord;
            item.DataCount = this.DataCount;
            // The device byte array is shared by reference between the original and the copy.
            item.Dev = this.Dev;
            item.FormPrintTurnChange = this.FormPrintTurnChange;
            item.FormSelect = this.FormSelect;
            item.LabelCut = this.LabelCut;
            item.LabelFormSelectEnum = this.LabelFormSelectEnum;
            item.Mask = this.Mask;
            // QueryCollection.Clone supplies a separate collection for the copy. A null source
            // collection throws here.
            item.OldQueryCol = this.OldQueryCol.Clone();
            item.Overlay = this.Overlay;
            item.PerFormPages.AddRange(this.PerFormPages.ToArray());
            item.PrintAutoSave = this.PrintAutoSave;
            item.PrinterName = this.PrinterName;
            item.PrintPerFormat = this.PrintPerFormat;
            item.QueryCol = this.QueryCol.Clone();
            // Setting RecordRangeWord forces RecordSelectCheckState to whether the word is
            // non-empty. The explicit state copied two lines later therefore has the final say.
            // Reversing the order would let the range word override the copied flag.
            item.RecordRangeWord = this.RecordRangeWord;
            item.DbPrintTargetColmun = this.DbPrintTargetColmun;
            item.RecordSelectCheckState = this.RecordSelectCheckState;
            item.SelectedForms.AddRange(this.SelectedForms.ToArray());
            // Also sets SheetNumIndex on the copy through the mirrored setter.
            item.DBPrintCIndex = this.DBPrintCIndex;
            item.TurnList.AddRange(this.TurnList.ToArray());
            item.CopyModePrintByDBorRecord = this.CopyModePrintByDBorRecord;
            item.DevPropatySize = this.DevPropatySize;
            item.PropatyDeviceName = this.PropatyDeviceName;
            item.CopyModePrint = this.CopyModePrint;
            item.ExFuncUserSet = this.ExFuncUserSet;
            item.PrinterNameTemp = this.PrinterNameTemp;
            item.VerhoriTrasFormSet = this.VerhoriTrasFormSet;
            return item;
        }

        /// <summary>
        /// Overwrites this instance's settings from the source, in the same order as Clone. The
        /// four lists keep their own instances: each is cleared and refilled from the source, or
        /// created if this side is null. If the source list is null, this side's list is left
        /// unchanged.
        /// </summary>
        internal void Marge(CustomSettingInfo source)
        {
            BackPrintMsg = source.BackPrintMsg;
            CopiesFromDBNum = source.CopiesFromDBNum;
            // Like Clone, this shares the source's cut-position array by reference.
            BCutPositionList = source.BCutPositionList;
            BExistForms = source.BExistForms;
            BFormCut = source.BFormCut;
            BGroupEnable = source.BGroupEnable;
            BGroupInnerCut = source.BGroupInnerCut;
            BGroupUnit = source.BGroupUnit;
            BJobEnd = source.BJobEnd;
            BJobMiddle = source.BJobMiddle;
            BJobStart = source.BJobStart;
            BPageUnit = source.BPageUnit;
            BRecordInnerCut = source.BRecordInnerCut;
            FixObjRecordPrint = source.FixObjRecordPrint;
            CopiesFromRecordNum = source.CopiesFromRecordNum;
            BRecordUnitCut = source.BRecordUnitCut;
            CardFormSelectEnum = source.CardFormSelectEnum;
            Collate = source.Collate;
            Copies = source.Copies;
            if (source.CopiesTemp != null)
            {
                if (CopiesTemp != null)
                {
                    CopiesTemp.Clear();
                }
                else
                {
                    CopiesTemp = new List<int>();
                }
                CopiesTemp.AddRange(source.CopiesTemp.ToArray());
            }
            CurrentIndex = source.CurrentIndex;
            CutNumGroup = source.CutNumGroup;
            CutNumPage = source.CutNumPage;
            CutNumRecord = source.CutNumRecord;
            DataCount = source.DataCount;
            Dev = source.Dev;
            FormPrintTurnChange = source.FormPrintTurnChange;
            FormSelect = source.FormSelect;
            LabelCut = source.LabelCut;
            LabelFormSelectEnum = source.LabelFormSelectEnum;
            Mask = source.Mask;
            // The query collections are replaced by clones of the source's collections. A null
            // source collection throws.
            OldQueryCol = source.OldQueryCol.Clone();
            Overlay = source.Overlay;
            if (source.PerFormPages != null)
            {
                if (PerFormPages != null)
                {
                    PerFormPages.Clear();
                }
                else
                {
                    PerFormPages = new List<int>();
                }
                PerFormPages.AddRange(source.PerFormPages.ToArray());
            }
            PrintAutoSave = source.PrintAutoSave;
            PrinterName = source.PrinterName;
            PrintPerFormat = source.PrintPerFormat;
            QueryCol = source.QueryCol.Clone();
            // Same ordering rule as in Clone: the range word is set first, then the explicit
            // RecordSelectCheckState overrides the flag the word derived.
            RecordRangeWord = source.RecordRangeWord;
            DbPrintTargetColmun = source.DbPrintTargetColmun;
            RecordSelectCheckState = source.RecordSelectCheckState;
            if (source.SelectedForms != null)
            {
                if (SelectedForms != null)
                {
                    SelectedForms.Clear();
                }
                else
                {
                    SelectedForms = new List<string>();
                }
                SelectedForms.AddRange(source.SelectedForms.ToArray());
            }
            DBPrintCIndex = source.DBPrintCIndex;
            if (source.TurnList != null)
            {
                if (TurnList != null)
                {
                    TurnList.Clear();
                }
                else
                {
                    TurnList = new List<string>();
                }
                TurnList.AddRange(source.TurnList.ToArray());
            }
            CopyModePrintByDBorRecord = source.CopyModePrintByDBorRecord;
            DevPropatySize = source.DevPropatySize;
            PropatyDeviceName = source.PropatyDeviceName;
            CopyModePrint = source.CopyModePrint;
            ExFuncUserSet = source.ExFuncUserSet;
            PrinterNameTemp = source.PrinterNameTemp;
            VerhoriTrasFormSet = source.VerhoriTrasFormSet;
        }

        /// <summary>
        /// Returns a Clone with record-range and per-record copy settings cleared, leaving this
        /// instance untouched.
        /// </summary>
        internal CustomSettingInfo OutDbClone()
        {
            CustomSettingInfo info = this.Clone();
            // Replaces the list Clone just filled, so the result starts with no spare copy counts.
            info.CopiesTemp = new List<int>();
            // Setting false also clears BRecordSelectPrint. The empty range word on the next line
            // then sets RecordSelectCheckState to false again.
            info.RecordSelectCheckState = false;
            info.RecordRangeWord = string.Empty;
            // Through the mirrored setter this also sets BCopyNumDBRecord to false.
            info.CopiesFromRecordNum = false;
            return info;
        }

    }

}
