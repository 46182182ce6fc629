/*
 * Evaluates a combination of print and cut options held as one flag per ExclusionTarget in
 * targetValue, filled through RegistCtrlValue; flags never registered stay false. ExclusionJudge
 * reports a forbidden combination and checks anything only when the job middle cut flag is set.
 * AdjustCutSetting forces cut options on or off in a CustomSettingInfo and mirrors each change
 * into targetValue, so later checks and GetControlEnable see the adjusted state. GetControlEnable
 * derives an enabled flag for each CutControlEnable entry from the same flags.
 */
namespace EvvoDex.Template
{
    /// <summary>
    ///     除去チェック
    /// </summary>
    public class PrintCombiJudgement
    {
        /// <summary>
        ///     判別対象
        /// </summary>
        public enum ExclusionTarget
        {
            /// <summary>
            /// The members double as indexes into targetValue, and COUNT, as the last member, gives
            /// its length, so a new target must go before COUNT.
            /// </summary>
            OneForm,            // 1フォーム印刷
            OneCopy,            // 1部印刷
            Collate,            // 部単位ソート印刷
            DBRegist,           // 登録データ数指定
            RecordSlectCopies,  // レコード単位部数指定
            RecordCopyPrint,    // レコード単位部数印刷
            DBCopies,           // ＤＢ連動部数指定
            FormPrint,          // 帳票印刷
            RecordPrint,        // 抽出データ印刷
            JobStartCut,        // ジョブ開始部カット
            JobEndCut,          // ジョブ停止部カット
            JobPageCut,         // ページ単位カット
            JobGroupCut,        // 部単位カット
            JobGroupInnerCut,   // 部単位包含部カット
            JobRecordCut,       // レコード単位カット
            JobRecordInnerCut,  // レコード単位包含部カット
            JobFormCut,			// 帳票単位カット
            Overlay,            // 重ね合わせ制御
            JobMiddleCut,		// ジョブ中部一時停止カット
            COUNT				// カウント
        }
        /// <summary>
        ///     カット設定コントロールの状態
        /// </summary>
        public enum CutControlEnable
        {
            /// <summary>
            /// Indexes into the array returned by GetControlEnable, which COUNT sizes the same way.
            /// </summary>
            FormCut,               // 帳票カット
            GroupUnitCut,          // 部単位制御グループ
            GroupInnerCut,         // 部単位包含部カット制御
            RecordUnitCut,         // レコード単位制御
            RecordInnerCut,        // レコード単位包含部カット制御
            PageCut,               // ページ単位制御
			COUNT				   // カウント
        }

        private bool[] targetValue = new bool[(int)ExclusionTarget.COUNT];

        /// <summary>
        /// A later call for the same target overwrites the earlier value. COUNT or any value
        /// outside the enum is out of range and throws IndexOutOfRangeException.
        /// </summary>
        public void RegistCtrlValue(ExclusionTarget target, bool value)
        {
            targetValue[(int)target] = value;
        }

        /// <summary>
        ///     除去チェック
        /// </summary>
        public bool ExclusionJudge()
        {
            // The three checks run in order and the first conflict found decides; without
            // JobMiddleCut the result is false. Example: JobMiddleCut, OneCopy and
            // JobGroupInnerCut set gives true from CopiesJudgement before the other checks run.
            bool Result = false; 

            // ジョブ中部カット判別
            if (targetValue[(int)ExclusionTarget.JobMiddleCut])
            {
                // 部単位部数指定判別
                Result = CopiesJudgement();

                if (Result)
                {
                    return true;
                }

                // 帳票印刷判別
                Result = FormJudgement();
    		    if( Result )
    		    {
    			    return true;
    		    }

                // レコード印刷判別
                Result = RecordJudgement();
            }

            return Result;
        }

        /// <summary>
        ///     除去チェック レコード印刷
        /// </summary>
        private bool RecordJudgement()
        {
            // レコード印刷部数DB指定
            if (targetValue[(int)ExclusionTarget.RecordSlectCopies] ||
                targetValue[(int)ExclusionTarget.DBCopies])
            {
                // 部単位・ページ単位カットが設定されていないこと
                if (targetValue[(int)ExclusionTarget.JobGroupCut] || targetValue[(int)ExclusionTarget.JobPageCut])
                {
                    // Copies taken per record or from the database conflict with a group or page
                    // cut; for example, RecordSlectCopies with JobPageCut returns true.
                    return true;
                }
            }

            // 登録データ数指定なしでレコード単位カットされていたら
            if (targetValue[(int)ExclusionTarget.JobRecordCut] && !targetValue[(int)ExclusionTarget.DBRegist])
            {
                // A record cut needs the registered data count: JobRecordCut with DBRegist false
                // returns true.
                return true;
            }

            // レコード単位包含部カットされていたら
            if (!targetValue[(int)ExclusionTarget.DBCopies] && !targetValue[(int)ExclusionTarget.RecordCopyPrint] &&
                targetValue[(int)ExclusionTarget.JobRecordInnerCut])
            {
                // A record inner cut is only allowed when copies are linked to the database or
                // printed per record.
                return true;
            }

            return false;
        }

        /// <summary>
        ///     除去チェック 帳票印刷
        /// </summary>
        private bool FormJudgement()
        {
            // 抽出データ印刷で帳票カットされていたら不可
            if (targetValue[(int)ExclusionTarget.RecordPrint] &&
                targetValue[(int)ExclusionTarget.JobFormCut])
            {
                return true;
            }

            // 1フォーム印刷で帳票カットがされていたら不可
            if (targetValue[(int)ExclusionTarget.OneForm] &&
                targetValue[(int)ExclusionTarget.JobFormCut])
            {
                return true;
            }

            // Both checks need JobFormCut, so without a form cut this method returns false.
            return false;
        }

        /// <summary>
        ///     除去チェック 部数
        /// </summary>
        private bool CopiesJudgement()
        {
            // 1部印刷で包含部がチェックされていたら不可
            if (targetValue[(int)ExclusionTarget.OneCopy] &&
                targetValue[(int)ExclusionTarget.JobGroupInnerCut])
            {
                return true;
            }

            // 部単位ソート印刷で1部印刷でない
            // かつ部単位カットされていたら不可
            if (targetValue[(int)ExclusionTarget.Collate] &&
                !targetValue[(int)ExclusionTarget.OneCopy] &&
                targetValue[(int)ExclusionTarget.JobGroupCut])
            {
                // Collate with JobGroupCut returns true only when OneCopy is false. With OneCopy
                // also set, the result is false unless JobGroupInnerCut is set.
                return true;
            }

            return false;
        }

        /// <summary>
        ///     選択項目の調整
        /// </summary>
        internal void AdjustCutSetting(Printing.CustomSettingInfo customSettingInfo)
        {
            // 1フォーム印刷されていたら
            if (targetValue[(int)ExclusionTarget.OneForm])
            {
                // Each rule below changes the CustomSettingInfo property and the matching
                // targetValue entry together. The rules run in order, so later ones override
                // earlier ones.
                customSettingInfo.BFormCut = false;
                targetValue[(int)ExclusionTarget.JobFormCut] = false;
            }


            // ＤＢ登録データ数指定がされていなかったら
            if (!targetValue[(int)ExclusionTarget.DBRegist])
            {
                customSettingInfo.BRecordUnitCut = false;
                targetValue[(int)ExclusionTarget.JobRecordCut] = false;

                customSettingInfo.BRecordInnerCut = false;
                targetValue[(int)ExclusionTarget.JobRecordInnerCut] = false;
            }

            // ＤＢ連動部数指定がされていなく、
            // レコード単位部数印刷もされていなかったら
            if (!targetValue[(int)ExclusionTarget.DBCopies] &&
                !targetValue[(int)ExclusionTarget.RecordCopyPrint])
            {
                customSettingInfo.BRecordInnerCut = false;
                targetValue[(int)ExclusionTarget.JobRecordInnerCut] = false;

                // レコード単位カットで選択されていなかったら
                if (!targetValue[(int)ExclusionTarget.JobRecordCut])
                {
                    // Page cut is switched on here, but the last rule switches it off again when
                    // neither OneCopy nor Collate is set. Example: with every flag false, the
                    // method ends with BRecordUnitCut, BRecordInnerCut and BPageUnit all false.
                    customSettingInfo.BPageUnit = true;
                    targetValue[(int)ExclusionTarget.JobPageCut] = true;
                }
            }

            // ＤＢ連動部数指定か、
            // レコード単位部数印刷がされていたら
            if (targetValue[(int)ExclusionTarget.DBCopies] ||
                targetValue[(int)ExclusionTarget.RecordCopyPrint])
            {
                customSettingInfo.BPageUnit = false;
                targetValue[(int)ExclusionTarget.JobPageCut] = false;

                customSettingInfo.BGroupUnit = false;
                targetValue[(int)ExclusionTarget.JobGroupCut] = false;

                // Copies per record or from the database force the record cut on and the page and
                // group cuts off, overriding the record cut cleared earlier when DBRegist is
                // false.
                customSettingInfo.BRecordUnitCut = true;
                targetValue[(int)ExclusionTarget.JobRecordCut] = true;
            }

            // 抽出データ印刷がされていたら
            if (targetValue[(int)ExclusionTarget.RecordPrint])
            {
                customSettingInfo.BFormCut = false;
                targetValue[(int)ExclusionTarget.JobFormCut] = false;
            }

            // １部印刷または部単位ソート印刷されていたら
            if (targetValue[(int)ExclusionTarget.OneCopy] ||
                targetValue[(int)ExclusionTarget.Collate])
            {
                customSettingInfo.BGroupUnit = false;
                targetValue[(int)ExclusionTarget.JobGroupCut] = false;

                customSettingInfo.BGroupInnerCut = false;
                targetValue[(int)ExclusionTarget.JobGroupInnerCut] = false;

                // 部数指定がされていなく、レコード単位カットがされていなかったら
                if (!targetValue[(int)ExclusionTarget.DBCopies] &&
                    !targetValue[(int)ExclusionTarget.RecordCopyPrint] &&
                    !customSettingInfo.BRecordUnitCut)
                {
                    // This reads customSettingInfo.BRecordUnitCut, which already reflects the
                    // earlier rules in this method.
                    targetValue[(int)ExclusionTarget.JobPageCut] = true;
                    customSettingInfo.BPageUnit = true;
                }
            }

            // 部単位が選択されていなかったら
            if (!targetValue[(int)ExclusionTarget.OneCopy] &&
                !targetValue[(int)ExclusionTarget.Collate])
            {
                targetValue[(int)ExclusionTarget.JobPageCut] = false;
                customSettingInfo.BPageUnit = false;
            }
        }

        /// <summary>
        ///     それぞれのコントロールの活性設定を取得
        /// </summary>
        internal bool[] GetControlEnable(Printing.CustomSettingInfo customSettingInfo)
        {
            // The checks fill the entries in this order and later ones may assign an entry again.
            // PageCutCheck runs last and sets PageCut from scratch, so its rules decide that
            // entry.
            bool[] controlEnable = new bool[(int)CutControlEnable.COUNT];

            FormCutCheck(controlEnable);
            DBCutCheck(controlEnable);
            GroupCutCheck(controlEnable);
            PageCutCheck(controlEnable);


            return controlEnable;
        }

        private void PageCutCheck(bool[] controlEnable)
        {
            // PageCut ends up enabled only when JobPageCut is set, DBCopies and RecordCopyPrint
            // are both unset, and OneCopy or Collate is set. For example, JobPageCut with Collate
            // gives true, and adding DBCopies gives false.
            controlEnable[(int)CutControlEnable.PageCut] = targetValue[(int)ExclusionTarget.JobPageCut];
            if (targetValue[(int)ExclusionTarget.DBCopies] || targetValue[(int)ExclusionTarget.RecordCopyPrint])
            {
                controlEnable[(int)CutControlEnable.PageCut] = false;
            }
            if (!targetValue[(int)ExclusionTarget.Collate] && !targetValue[(int)ExclusionTarget.OneCopy])
            {
                controlEnable[(int)CutControlEnable.PageCut] = false;
            }
        }

        private void DBCutCheck(bool[] controlEnable)
        {
            // RecordUnitCut follows DBRegist, while RecordInnerCut ends up enabled exactly when
            // DBCopies or RecordCopyPrint is set, whatever DBRegist holds.
            controlEnable[(int)CutControlEnable.RecordInnerCut] = targetValue[(int)ExclusionTarget.DBRegist];
            controlEnable[(int)CutControlEnable.RecordUnitCut] = targetValue[(int)ExclusionTarget.DBRegist];

            bool value = false;
            if (targetValue[(int)ExclusionTarget.DBCopies] || targetValue[(int)ExclusionTarget.RecordCopyPrint])
            {
                value = true;
            }
            controlEnable[(int)CutControlEnable.RecordInnerCut] = value;
            controlEnable[(int)CutControlEnable.PageCut] = value ? false : true;
        }

        private void FormCutCheck(bool[] controlEnable)
        {
            // The form cut control is enabled only for form printing that is not a single-form
            // print: FormPrint true and OneForm false.
            bool value = false;
            if (!targetValue[(int)ExclusionTarget.OneForm] && targetValue[(int)ExclusionTarget.FormPrint])
            {
                value = true;
            }
            controlEnable[(int)CutControlEnable.FormCut] = value;
        }

        private void GroupCutCheck(bool[] controlEnable)
        {
            // レコード単位印刷and部単位
            bool value = false;
            if (!targetValue[(int)ExclusionTarget.RecordCopyPrint] || !targetValue[(int)ExclusionTarget.DBCopies])
            {
                value = true;
            }
            // The final value depends only on OneCopy and Collate: both group controls are enabled
            // only when neither is set.
            value = targetValue[(int)ExclusionTarget.OneCopy] ? false : true;
            if (targetValue[(int)ExclusionTarget.Collate])
            {
                value = false;    // ソート印刷はかけない
            }
            controlEnable[(int)CutControlEnable.GroupUnitCut] = value;
            controlEnable[(int)CutControlEnable.GroupInnerCut] = value;
        }

    }
}
