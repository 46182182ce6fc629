/*
 * Lets the user turn management mode on or off and configure it: an administrator password, the
 * column that holds user IDs, where passwords come from, and which columns users may edit or see
 * in search results. The AuthorityManagement passed to the constructor supplies the column list
 * and any saved settings, which Load copies into the controls. OK runs the input checks in a fixed
 * order and, only if all pass, writes the values back into that same object and records whether
 * anything changed. The closeCancel and cancelNone flags carry the outcome of the OK click into
 * FormClosing, which cancels the close after a failed check, or during a card-tool import when no
 * valid OK was given. Callers set Table and DbColumns before OK is pressed, because the
 * duplicate-ID and column-count checks read them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using EvvoDex.Template.Database;
using EvvoDex.Template.Properties;
using EvvoDex.Template;



namespace EvvoDex.Template.Authority
{
    public partial class AuthoritySettingForm : Form
    {
        /// <summary>
        /// テンプレートデータベースの項目数。
        /// この項目数以下なら調整は不要と判断する。
        /// </summary>
        private const int dbColLimit = 62;
        /// <summary>
        /// テンプレートデータベースの項目数の上限値
        /// </summary>
        private const int dbColMax = 64;

        private enum ColumnAttrib
        {
            Name,
            Set,
        }
                
        /// <summary>
        /// Holds the data rows that IdValueDuplicateCheck reads through Table, so it must be set
        /// before OK is pressed with management mode on.
        /// </summary>
        private DataTable table;

        /// <summary>
        /// 更新フラグ
        /// </summary>
        private bool isModified;
        /// <summary>
        /// 管理者設定管理クラスのインスタンス
        /// </summary>
        private AuthorityManagement aManage;

        /// <summary>
        /// 管理者設定管理クラスのインスタンス
        /// 取得専用
        /// </summary>
        public AuthorityManagement AManage
        {
            get { return aManage; }
        }

        /// <summary>
        /// 名刺発行支援ツールからのインポートフラグ
        /// </summary>
        private bool cardToolImport;
        /// <summary>
        /// Names of the columns ticked in the search-display grid when RefrectUI loaded the saved
        /// settings; ColumnAttribDiff compares the current ticks against this list to decide
        /// whether the column settings changed.
        /// </summary>
        private List<string> viewCol = new List<string>();
        /// <summary>
        /// The same load-time baseline as viewCol, for the user-edit grid.
        /// </summary>
        private List<string> editCol = new List<string>();
        /// <summary>
        /// Set by the caller when the form is opened for a card-tool import; while it is true the
        /// cancel button is disabled and IsRegistAuthority refuses any close that no successful OK
        /// preceded.
        /// </summary>
        public bool CardToolImport
        {
            get { return cardToolImport; }
            set
            {
                cardToolImport = value;
                cancelButton.Enabled = (cardToolImport) ? false : true;
            }
        }


        /// <summary>
        /// Set when the pending close must be cancelled, either by a failed OK check or by
        /// IsRegistAuthority; FormClosing copies it into e.Cancel and then clears it, so it affects
        /// only one close attempt.
        /// </summary>
        private bool closeCancel;

        /// <summary>
        /// Set once OK has passed its checks and written the settings, so that IsRegistAuthority
        /// lets an import-mode close go through; it is also cleared after every close attempt.
        /// </summary>
        private bool cancelNone;


        /// <summary>
        /// Column names that IsNeedDBAdjustment counts; this list is separate from
        /// aManage.DbColmns, which fills the combo boxes and grids.
        /// </summary>
        private List<string> dbColumns = new List<string>();

        /// <summary>
        /// DataTableを取得・設定する。
        /// </summary>
        public DataTable Table
        {
            get { return table; }
            set { table = value; }
        }

        /// <summary>
        /// データベース項目
        /// </summary>
        public List<string> DbColumns
        {
            get { return dbColumns; }
            set { dbColumns = value; }
        }

        /// <summary>
        /// 更新フラグを取得する。
        /// </summary>
        public bool IsModified
        {
            // Becomes true in CheckDiff when OK finds any setting that differs from what aManage
            // held; nothing in this form sets it back to false.
            get { return isModified; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AuthoritySettingForm(AuthorityManagement _aManage)
        {
            // Must run first because it creates halfCharTextBox and the other controls used below
            // and by every handler.
            InitializeComponent();
            aManage = _aManage;

            // The closing handler decides whether a close started by OK, cancel or the title bar
            // actually goes through.
            this.FormClosing += new FormClosingEventHandler(AuthoritySettingForm_FormClosing);

            //アイコンセット
            UtilityResource.SetIcon(this);

            // The administrator password box starts in alphanumeric IME mode.
            halfCharTextBox.ImeMode = System.Windows.Forms.ImeMode.Alpha;
        }

        /// <summary>
        /// クローズ時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AuthoritySettingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // After a failed OK, closeCancel is already true and the import check is skipped;
            // otherwise IsRegistAuthority may still set it.
            if (closeCancel == false)
            {
                IsRegistAuthority();
            }
            e.Cancel = closeCancel;
            // Both flags are reset so the next close attempt starts fresh, whatever happened this
            // time.
            closeCancel = false;
            cancelNone = false;
        }

        private void authorityCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            AuthorityCheckEvent();
        }

        private void AuthorityCheckEvent()
        {
            // The user-settings group and the password panel both follow the checkbox, so
            // unticking it disables all inputs but keeps their values.
            userSettingGroupBox.Enabled = authorityCheckBox.Checked;
            authoritySettingPanel.Enabled = authorityCheckBox.Checked;

            if (authorityCheckBox.Checked == true)
            {
                // With no database columns, the ID, password and grid controls stay disabled
                // because there is nothing to choose from.
                bool dbExist = (aManage.DbColmns.Count == 0) ? false : true;

                dbControlPanel.Enabled = dbExist;

                // One row is added to each grid and at once removed again, so the row counts end
                // where they began; any exception from the removal is ignored.
                userEditSettingDataGridView.Rows.Add();
                searchSetDataGridView.Rows.Add();
                try
                {
                    userEditSettingDataGridView.Rows.RemoveAt(userEditSettingDataGridView.Rows.Count - 1);
                    searchSetDataGridView.Rows.RemoveAt(searchSetDataGridView.Rows.Count - 1);
                }
                catch
                {
                }

                // The card-tool password option is available only when aManage reports
                // PassDBExist.
                cardToolPassRadioButton.Enabled = aManage.PassDBExist;
            }
        }

        /// <summary>
        /// フォームロード時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AuthoritySettingForm_Load(object sender, EventArgs e)
        {
            // Combo items and grid rows must exist before RefrectUI runs, because it selects and
            // ticks only entries already present.
            SetDefaultUI();

            // Without a saved column collection the form stays at the defaults from SetDefaultUI,
            // and viewCol and editCol stay empty.
            if (aManage.CCollection != null &&
                aManage.CCollection.Count != 0)
            {
                RefrectUI();
            }
        }

        private void RefrectUI()
        {
            // Changing Checked raises CheckedChanged, which runs AuthorityCheckEvent and enables
            // or disables the panels to match.
            authorityCheckBox.Checked = aManage.ManagementMode;

            halfCharTextBox.Text = aManage.Adps;

            string column = aManage.CCollection.GetColumnName(EvvoDex.Template.Authority.ColumnAttrib.UserID);

            // A saved ID column that is no longer in the combo list stays unselected, so
            // BaseInputCheck will reject OK until the user picks one.
            if (column != null)
            {
                if (idColumnComboBox.Items.Contains(column))
                {
                    idColumnComboBox.Text = column;
                }
            }

            string passColumn;

            if (aManage.UseDBPass)
            {
                dbPassUseRadioButton.Checked = aManage.UseDBPass;
                passColumn = aManage.CCollection.GetColumnName(EvvoDex.Template.Authority.ColumnAttrib.Pass);

                // As with the ID column, a saved password column missing from the list leaves the
                // combo unselected.
                if (passColumnComboBox.Items.Contains(passColumn))
                {
                    passColumnComboBox.Text = passColumn;
                }
            }
            else
            {
                // When the saved settings do not use a database password, the card-tool radio
                // button is chosen instead.
                cardToolPassRadioButton.Checked = true;
            }

            List<string> viewColumns = aManage.CCollection.GetColumnNames(ColumnType.VIEW);
            List<string> editColumns = aManage.CCollection.GetColumnNames(ColumnType.EDIT);
            

            try
            {
                // Uses the user-edit grid's row count for both grids, relying on SetDefaultUI
                // having given them one row per column in the same order. Each ticked row also
                // records its name in viewCol or editCol. Any exception, such as one from a null
                // name cell, ends the marking for all remaining rows and is swallowed.
                for (int i = 0; i < userEditSettingDataGridView.Rows.Count; i++)
                {
                    for (int j = 0; j < viewColumns.Count; j++)
                    {
                        if (searchSetDataGridView.Rows[i].Cells[0].Value.ToString() 
                            == viewColumns[j])
                        {
                            searchSetDataGridView.Rows[i].Cells[1].Value = true;
                            
                            viewCol.Add(searchSetDataGridView.Rows[i].Cells[0].Value.ToString());
                        }
                    }

                    for (int j = 0; j < editColumns.Count; j++)
                    {
                        if (userEditSettingDataGridView.Rows[i].Cells[0].Value.ToString() 
                            == editColumns[j])
                        {
                            userEditSettingDataGridView.Rows[i].Cells[1].Value = true;

                            editCol.Add(userEditSettingDataGridView.Rows[i].Cells[0].Value.ToString());
                        }

                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 管理者情報ユーザインタフェースをデフォルト値に設定する。
        /// </summary>
        private void SetDefaultUI()
        {
            // Both combo boxes get the same column list; the items are appended, not replaced.
            idColumnComboBox.Items.AddRange(aManage.DbColmns.ToArray());
            passColumnComboBox.Items.AddRange(aManage.DbColmns.ToArray());

            userEditSettingDataGridView.Rows.Clear();
            searchSetDataGridView.Rows.Clear();

            try
            {
                // Row i of both grids names column i of aManage.DbColmns, and every method that
                // walks the grids by index depends on this pairing. For example, columns A, B and
                // C give three rows in each grid, with row 1 naming B in both.
                for (int i = 0; i < aManage.DbColmns.Count; i++)
                {
                    userEditSettingDataGridView.Rows.Add();
                    searchSetDataGridView.Rows.Add();

                    userEditSettingDataGridView.Rows[i].Cells[0].Value = aManage.DbColmns[i];
                    searchSetDataGridView.Rows[i].Cells[0].Value = aManage.DbColmns[i];
                }
            }
            catch
            {}
        }

        /// <summary>
        /// 管理者設定OKボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // With okButton's DialogResult set to OK, a click on it in a dialog always leads to a
            // close; the outcome of this handler reaches FormClosing only through closeCancel and
            // cancelNone.
            bool inputRet = InputCheck();

            if (inputRet)
            {
                // Settings are written into aManage only after every check has passed.
                SetAuthority();
                cancelNone = true;
            }
            else
            {
                // A failed check leaves aManage untouched and makes FormClosing cancel the close,
                // keeping the dialog open for correction.
                closeCancel = true;
            }
        }

        /// <summary>
        /// テンプレートデータベースの項目数を調整しなれば代行者設定が行なえないかどうかを確かめる。
        /// </summary>
        /// <returns>データベースの項目数を調整しなければ代行者設定が行えないと判断した場合はtrue</returns>
        private bool IsNeedDBAdjustment()
        {
            // At dbColLimit or fewer columns, even adding both representation columns stays within
            // dbColMax: 62 + 2 = 64.
            if (DbColumns.Count <= dbColLimit)
            {
                // 代行者設定を使っても項目数を超えることはないのでfalseを返す。
                return false;
            }

            // Counts how many of Representation1 and Representation2 are missing from DbColumns,
            // so it ends as 0, 1 or 2.
            int adjustmentNum = 0;
            // データベースの項目数を確認する。

            if (DbColumns.IndexOf(Resources.Representation1) == -1)
            {
                // 代行者設定で追加される項目がテンプレートデータベースにないので調整が必要な項目数が1つ増える。
                adjustmentNum++;
            }
            if (DbColumns.IndexOf(Resources.Representation2) == -1)
            {
                // 代行者設定で追加される項目がテンプレートデータベースにないので調整が必要な項目数が1つ増える。
                adjustmentNum++;
            }

            // 調整項目数とテンプレートデータベースにある項目数を足す。
            // もし、その結果がdbColMaxを超えるなら調整が必要と判断する。
            if (adjustmentNum + DbColumns.Count <= dbColMax)
            {
                // データベースの項目数調整の必要ない。
                return false;
            }

            // Reached only when the missing columns would push the total past dbColMax. For
            // example, 63 columns with both missing gives 2 + 63 = 65 > 64, so this warning
            // reports 2; with one of them already present, 1 + 63 = 64 passes instead.
            MessageBox.Show(string.Format(
                "代行者設定項目を追加するとデータベースの登録可能項目数を超えてしまいます。\r\n" +
                "代行者設定を行う場合は{0}項目以上の項目減らしてから再設定してください。", adjustmentNum),
                "警告",
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);

            return true;
        }

        /// <summary>
        /// 管理者設定を反映させる。
        /// </summary>
        private void SetAuthority()
        {
            // CheckDiff compares aManage's current values with the controls, so it must run before
            // the lines below overwrite them; afterwards every comparison would match.
            CheckDiff();

            aManage.ManagementMode = authorityCheckBox.Checked;

            aManage.Adps = halfCharTextBox.Text;
            aManage.CCollection.CancellationAttrib();

            // TargetColumns yields one entry per named grid row, carrying its view and edit ticks.
            aManage.SetColumns(TargetColumns());

            aManage.SetIDColumn(idColumnComboBox.Text);

            // Without a database password, the password column becomes
            // Resources.LoginPassColumnName and the password combo's value is not used.
            if (dbPassUseRadioButton.Checked)
            {
                aManage.SetPassColumn(passColumnComboBox.Text);

                aManage.UseDBPass = true;
            }
            else
            {
                aManage.UseDBPass = false;
                aManage.SetPassColumn(Resources.LoginPassColumnName);
            }

            // These two steps run on every successful OK, including when management mode is
            // unticked.
            aManage.SetRepColumn();

            aManage.RColumn = RepColumn.Add;
        }

        private void CheckDiff()
        {
            // Any single difference, including a change in the ticked grid columns, marks the
            // settings modified; the password combo is compared even when the card-tool option is
            // chosen.
            if (aManage.ManagementMode != authorityCheckBox.Checked
                || aManage.Adps != halfCharTextBox.Text
                || aManage.GetIdColumnName() != idColumnComboBox.Text
                || aManage.GetPassColumnName() != passColumnComboBox.Text
                || aManage.UseDBPass != dbPassUseRadioButton.Checked
                || ColumnAttribDiff())
            {
                isModified = true;
            }

        }

        /// <summary>
        /// Returns true at the first ticked cell whose column was not ticked at load; otherwise it
        /// counts the ticked cells that were, and a count below viewCol or editCol means a column
        /// was unticked. Example: viewCol holds A and B, the user leaves only A ticked, tmp holds 1
        /// against 2, so the result is true. After an exception the count comparison still decides.
        /// </summary>
        private bool ColumnAttribDiff()
        {
            List<string> tmp = new List<string>();
            List<string> tmp2 = new List<string>();

            try
            {
                for (int i = 0; i < userEditSettingDataGridView.Rows.Count; i++)
                {
                    // A null value means the check cell was never set; only a true value counts as
                    // ticked.
                    if (userEditSettingDataGridView.Rows[i].Cells[1].Value != null
                        && (bool)userEditSettingDataGridView.Rows[i].Cells[1].Value)
                    {
                        if (!editCol.Contains(userEditSettingDataGridView.Rows[i].Cells[0].Value.ToString()))
                        {
                            return true;
                        }
                        else
                        {
                            tmp2.Add(userEditSettingDataGridView.Rows[i].Cells[0].Value.ToString());
                        }
                    }
                    if (searchSetDataGridView.Rows[i].Cells[1].Value != null
                        && (bool)searchSetDataGridView.Rows[i].Cells[1].Value)
                    {
                        if (!viewCol.Contains(searchSetDataGridView.Rows[i].Cells[0].Value.ToString()))
                        {
                            return true;
                        }
                        else
                        {
                            tmp.Add(searchSetDataGridView.Rows[i].Cells[0].Value.ToString());
                        }
                    }
                }
            }
            catch
            {
            }

            if (tmp.Count != viewCol.Count
                || tmp2.Count != editCol.Count)
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// Each row index yields a ColumnSetting named from the search grid, with view and edit
        /// assigned only when the matching cell is ticked, so unticked fields keep whatever
        /// ColumnSetting starts with. Rows with an empty name are dropped, and an exception ends
        /// the loop and returns the entries gathered so far.
        /// </summary>
        private List<ColumnSetting> TargetColumns()
        {
            List<ColumnSetting> ls = new List<ColumnSetting>();

            try
            {
                for (int i = 0; i < searchSetDataGridView.RowCount; i++)
                {
                    ColumnSetting setting = new ColumnSetting();

                    setting.name = searchSetDataGridView.Rows[i].Cells[0].Value.ToString();

                    if (searchSetDataGridView.Rows[i].Cells[1].Value != null
                        && (bool)searchSetDataGridView.Rows[i].Cells[1].Value)
                    {
                        setting.view = (bool)searchSetDataGridView.Rows[i].Cells[1].Value;
                    }

                    if (userEditSettingDataGridView.Rows[i].Cells[1].Value != null
                        && (bool)userEditSettingDataGridView.Rows[i].Cells[1].Value)
                    {
                        setting.edit = (bool)userEditSettingDataGridView.Rows[i].Cells[1].Value;
                    }

                    if (!string.IsNullOrEmpty(setting.name))
                    {
                        ls.Add(setting);
                    }
                }
            }
            catch
            {
            }
            return ls;
        }

        /// <summary>
        /// 管理者設定の入力チェック
        /// </summary>
        /// <returns></returns>
        private bool InputCheck()
        {
            // With management mode off, every check is skipped and OK always succeeds, so
            // SetAuthority still writes the current values.
            bool inputRet = true;

            if (authorityCheckBox.Checked)
            {

                // The checks run in this order and stop at the first failure, each showing its own
                // warning, so the user sees one problem per OK press. BaseInputCheck comes first
                // because the later checks read combo text that it requires to be chosen.
                inputRet = BaseInputCheck();
                if (!inputRet)
                {
                    return false;
                }

                inputRet = VisibleColumnSelectCheck();
                if (!inputRet)
                {
                    return false;
                }

                inputRet = IDColumnCheck();
                if (!inputRet)
                {
                    return false;
                }

                inputRet = IdPassDupulicateCheck();
                if (!inputRet)
                {
                    return false;
                }

                inputRet = PassColumnAttribCheck();
                if (!inputRet)
                {
                    return false;
                }

                inputRet = IdValueDuplicateCheck();
                if (!inputRet)
                {
                    return false;
                }

                inputRet = IsNeedDBAdjustment();

                if (inputRet)
                {
                    // データベースの項目数に問題があるので通知された。
                    // 入力チェックエラー扱いにする。
                    return false;
                }
            }

            closeCancel = false;

            return true;
        }

        private bool IdValueDuplicateCheck()
        {
            DBOperation dbEnv = new DBOperation();

            // The ID column's index is looked up from the combo text; a false result from
            // IsValueDuplicateCheck on Table is reported as duplicate user IDs.
            int index = AManage.GetIDColmnIndex(idColumnComboBox.Text);

            bool result = dbEnv.IsValueDuplicateCheck(this.Table, index);

            if (!result)
            {
                MessageBox.Show("ユーザーID項目に設定したデータに、重複したデータがあります。", Resources.Message_Warning,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return result;
        }

        /// <summary>
        /// 管理者設定ユーザーID項目とパスワード項目の重複チェックを行う
        /// </summary>
        /// <returns></returns>
        private bool IdPassDupulicateCheck()
        {
            // With the card-tool option there is no database password column, so nothing can clash
            // with the ID column.
            if (cardToolPassRadioButton.Checked)
            {
                return true;
            }

            bool result = (idColumnComboBox.Text != passColumnComboBox.Text) ? true : false;

            if (!result)
            {
                MessageBox.Show(
                    "ユーザーIDとパスワードは同じ項目名を設定できません。", "警告",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }
            return result;
        }

        /// <summary>
        /// The ID column may not be user-editable. On a clash the tick is removed for the user and
        /// false returned, so the next OK passes this check; an exception fails the check without
        /// any message.
        /// </summary>
        private bool IDColumnCheck()
        {
            try
            {
                for (int i = 0; i < userEditSettingDataGridView.Rows.Count; i++)
                {
                    if (userEditSettingDataGridView.Rows[i].Cells[0].Value.ToString() 
                        == idColumnComboBox.Text)
                    {
                        if (userEditSettingDataGridView.Rows[i].Cells[1].Value != null
                            && (bool)userEditSettingDataGridView.Rows[i].Cells[1].Value)
                        {
                            MessageBox.Show(
                                "ID項目には編集設定が出来ません。", "警告",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                            userEditSettingDataGridView.Rows[i].Cells[1].Value = false;

                            return false;
                        }

                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The password column may not be shown in search results; a clash clears its tick and
        /// fails the check once, and an exception fails it silently.
        /// </summary>
        private bool PassColumnAttribCheck()
        {
            try
            {
                for (int i = 0; i < searchSetDataGridView.Rows.Count; i++)
                {
                    if (searchSetDataGridView.Rows[i].Cells[0].Value.ToString() == passColumnComboBox.Text)
                    {
                        if (searchSetDataGridView.Rows[i].Cells[1].Value != null
                            && (bool)searchSetDataGridView.Rows[i].Cells[1].Value)
                        {
                            MessageBox.Show(
                                "パスワード項目には表示設定が出来ません。", "警告",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                            searchSetDataGridView.Rows[i].Cells[1].Value = false;

                            return false;
                        }

                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// At least one search-display column must be ticked; the loop stops at the first one
        /// found, and an exception fails the check without a message.
        /// </summary>
        private bool VisibleColumnSelectCheck()
        {
            bool isSelect = false;
            try
            {
                for (int i = 0; i < searchSetDataGridView.RowCount; i++)
                {
                    if (searchSetDataGridView.Rows[i].Cells[1].Value != null
                        && (bool)searchSetDataGridView.Rows[i].Cells[1].Value )
                    {
                        isSelect = true;
                        break;
                    }
                }
            }
            catch
            {
                return false;
            }

            if (!isSelect)
            {
                MessageBox.Show(
                    "表示対象が選択されていません。設定し直してください。", "警告",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }

            return true;
        }

        /// <summary>
        /// The password text must be non-empty and an ID column chosen; a password column is
        /// required only when dbPassUseRadioButton is checked.
        /// </summary>
        private bool BaseInputCheck()
        {
            //パスワード、ユーザーID項目、パスワード項目
            if (halfCharTextBox.Text == string.Empty
                || idColumnComboBox.SelectedIndex == -1
                || idColumnComboBox.Text == string.Empty
                || (dbPassUseRadioButton.Checked && (passColumnComboBox.SelectedIndex == -1 || passColumnComboBox.Text == string.Empty)))
            {
                MessageBox.Show(
                    "必須項目(パスワード、ID項目、パスワード項目)中に設定されていない項目があります。", "警告",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }
            
            return true;
        }

        private void IsRegistAuthority()
        {
            // During a card-tool import, a close that no successful OK preceded, such as one from
            // the title bar while the cancel button is disabled, is refused.
            if (CardToolImport && !cancelNone)
            {
                MessageBox.Show(
                    "名刺発行支援ツールのコンバート時には、管理モードの設定が必須になります。", "警告",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                //警告をだすだけで終了しない
                closeCancel = true;
            }
        }
    }
}
