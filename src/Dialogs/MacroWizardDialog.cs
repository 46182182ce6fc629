/*
 * Shows a dialog where the user composes a macro expression in a text box, helped by a fixed table
 * of macro descriptions shown in a read-only grid. On load the grid is filled from MacroDatas and
 * the caller's MacroExpression is copied into the text box. Picking a row shows that entry's
 * comment and example, and the add button, a double-click or the field dialog inserts text at the
 * caret through MacroText. The MacroExpression field is written back only when OK is clicked. The
 * wizard button is enabled only while the macro text box has focus, and it opens a further wizard
 * that receives this dialog and the field lists.
 */
using System ;
using System.Drawing ;
using System.Windows.Forms ;
using EvvoDex.Template.MacroWizard ;

namespace EvvoDex.Template.Dialogs
{
    /// <summary>
    /// マクロ入力ダイアログ
    /// </summary>
    public class MacroWizardDialog : Form
    {
        /// <summary>
        /// Field names handed to MacroWizardFieldDialog in btnAddField_Click; the caller must set
        /// this before the add-field button is used.
        /// </summary>
        public string[] ColumnNames ;           // 差込データの項目名リスト
        /// <summary>
        /// Input and output of the dialog: it is copied into the text box on Load and overwritten
        /// from the text box only in the OK click handler, so Cancel leaves the caller's value
        /// unchanged.
        /// </summary>
        public string MacroExpression;          // マクロ入力欄

        //--------------------------------------------------------------
        /// <summary>
        /// ONE-LINE-DATAのフィールド名リスト
        /// </summary>
	    public System.Collections.Generic.List<string> OneLineData
	    {
            get { return oneLineData; }
            set { oneLineData = value; }
	    }
    	
        /// <summary>
        /// Starts as an empty list, so the wizard dialog gets a non-null list unless a caller
        /// assigns null.
        /// </summary>
        System.Collections.Generic.List<string> oneLineData = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Stays null until a caller assigns it; the reference is only passed on to
        /// MacroWizardMainDialog.
        /// </summary>
        private System.Collections.ArrayList _fieldNames;
        /// <summary>
        /// フィールド名リスト
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual System.Collections.ArrayList FieldNames
        {
            get { return _fieldNames; }
            set { _fieldNames = value; }
        }

        /// <summary>
        /// Like _fieldNames, this is null until assigned and is only forwarded to
        /// MacroWizardMainDialog.
        /// </summary>
        private System.Collections.ArrayList _fieldDatas;
        /// <summary>
        /// フィールドデータリスト
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual System.Collections.ArrayList FieldDatas
        {
            get { return _fieldDatas; }
            set { _fieldDatas = value; }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tbxComment;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tbxEx;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnAddField;
        private System.Windows.Forms.Button btnAddMacro;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbxMacro;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.Button macroWizardButton;
        public System.Windows.Forms.Panel panel3;
        public System.Windows.Forms.Panel panel4;

        public MacroWizardDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Runs after InitializeComponent so that the form is fully built before the icon is
            // applied.
            UtilityResource.SetIcon( this );
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Most captions, sizes and positions come from the form's resources through
        /// ApplyResources, keyed by each control's name, so renaming a control also needs its
        /// resource keys renamed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MacroWizardDialog));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbxComment = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbxEx = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAddField = new System.Windows.Forms.Button();
            this.btnAddMacro = new System.Windows.Forms.Button();
            this.tbxMacro = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.macroWizardButton = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            //
            // groupBox1
            //
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.tbxComment);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            //
            // tbxComment
            //
            resources.ApplyResources(this.tbxComment, "tbxComment");
            this.tbxComment.Name = "tbxComment";
            this.tbxComment.ReadOnly = true;
            this.tbxComment.Enter += new System.EventHandler(this.tbxComment_Enter);
            //
            // groupBox2
            //
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.tbxEx);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            //
            // tbxEx
            //
            resources.ApplyResources(this.tbxEx, "tbxEx");
            this.tbxEx.Name = "tbxEx";
            this.tbxEx.ReadOnly = true;
            this.tbxEx.Enter += new System.EventHandler(this.tbxEx_Enter);
            //
            // groupBox3
            //
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.dataGridView1);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            //
            // dataGridView1
            //
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ColumnHeadersVisible = false;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Enter += new System.EventHandler(this.dataGridView1_Enter);
            this.dataGridView1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDoubleClick);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            //
            // Column1
            //
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            //
            // Column2
            //
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            //
            // btnAddField
            //
            resources.ApplyResources(this.btnAddField, "btnAddField");
            this.btnAddField.Name = "btnAddField";
            this.btnAddField.Click += new System.EventHandler(this.btnAddField_Click);
            //
            // btnAddMacro
            //
            resources.ApplyResources(this.btnAddMacro, "btnAddMacro");
            this.btnAddMacro.Name = "btnAddMacro";
            this.btnAddMacro.UseVisualStyleBackColor = true;
            this.btnAddMacro.Click += new System.EventHandler(this.btnAddMacro_Click);
            //
            // tbxMacro
            //
            resources.ApplyResources(this.tbxMacro, "tbxMacro");
            this.tbxMacro.Name = "tbxMacro";
            this.tbxMacro.Enter += new System.EventHandler(this.tbxMacro_Enter);
            //
            // label2
            //
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            //
            // okButton
            //
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.button1_Click);
            //
            // cancelButton
            //
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            //
            // macroWizardButton
            //
            resources.ApplyResources(this.macroWizardButton, "macroWizardButton");
            this.macroWizardButton.Name = "macroWizardButton";
            this.macroWizardButton.UseVisualStyleBackColor = true;
            this.macroWizardButton.Click += new System.EventHandler(this.macroWizardButton_Click);
            //
            // panel3
            //
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Name = "panel3";
            //
            // panel4
            //
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(157)))), ((int)(((byte)(161)))));
            this.panel4.Name = "panel4";
            //
            // MacroWizardDialog
            //
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.macroWizardButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbxMacro);
            this.Controls.Add(this.btnAddMacro);
            this.Controls.Add(this.btnAddField);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MacroWizardDialog";
            this.Load += new System.EventHandler(this.MacroWizardDialog_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Rows are added in array order, and the grid forbids adding or deleting rows and hides
        /// its column headers, so a row's index always equals its index in MacroDatas; the
        /// selection and add handlers rely on this.
        /// </summary>
        private void MacroWizardDialog_Load(object sender, System.EventArgs e)
        {
            int      i ;
            int      j ;

            // マクロ一覧の内容をクリア
            dataGridView1.Rows.Clear();

            // マクロ一覧を追加
            j = MacroDatas.GetUpperBound(0) + 1;
            // j is the array length, because GetUpperBound(0) returns the last index; with the 19
            // entries below it is 18, so j is 19.
            for ( i = 0 ; i < j ; i++ )
            {
                dataGridView1.Rows.Add( new object[]{
                        MacroDatas[i].Func,
                        MacroDatas[i].Format} ) ;
            }

            // Setting the current cell selects the first row, which raises SelectionChanged and
            // fills the description and example boxes; this needs at least one row, which the
            // static table guarantees.
            dataGridView1.CurrentCell = dataGridView1[0, 0];

            // マクロ一覧表示欄の幅を指定
            dataGridView1.Columns[0].Width = 150;
            // The second column gets whatever width the first leaves; for example, a grid 400
            // pixels wide gives 400 − 150 = 250.
            this.dataGridView1.Columns[1].Width = dataGridView1.Width - dataGridView1.Columns[0].Width;

            // マクロ輸式の表示
            tbxMacro.Text =  MacroExpression ;
        }

        /// <summary>
        /// Maps the selected row back to MacroDatas by index. The add button is enabled only for
        /// entries that have insertion text, so the operator entries, whose SrcCode is empty, can
        /// be read but not inserted.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, System.EventArgs e)
        {
            // マクロ一覧が選択されたらマクロの説明を表示する
            if(this.dataGridView1.SelectedRows.Count >0)
            {

                // マクロ一覧の選択行
                int index = this.dataGridView1.SelectedRows[0].Index;

                // マクロの説明
                this.tbxComment.Text = MacroWizardDialog.MacroDatas[ index ].Comment ;

                // マクロの使用例 
                this.tbxEx.Text = MacroWizardDialog.MacroDatas[ index ].Example ;

                // 選択したマクロに挿入書式がある場合は「追加」ボタンを使用可能にする。
                if ( MacroWizardDialog.MacroDatas[ index ].SrcCode == "" )
                {
                    btnAddMacro.Enabled = false ;
                }
                else
                {
                    btnAddMacro.Enabled = true ;
                }
            }
            else
            { 
                btnAddMacro.Enabled = false ;
            }

            // Selecting in the grid means the macro text box is no longer the focus, so the wizard
            // button is turned off here, as in every other handler except tbxMacro_Enter.
            macroWizardButton.Enabled = false;

        }

        /// <summary>
        /// Opens the field picker, and on OK with a non-empty name inserts a FLD call at the caret;
        /// for example, choosing 列１ inserts FLD( "列１" ).
        /// </summary>
        private void btnAddField_Click(object sender, System.EventArgs e)
        {
            MacroWizardFieldDialog dlg ;
            // 差込データの「フィールドリスト」をダイアログに溜めた後、 マクロ輸式にフィールドを追加する

            
            dlg              = new MacroWizardFieldDialog();
            dlg.ColumnNames = this.ColumnNames ;

            if ( dlg.ShowDialog() == DialogResult.OK )
            {
                // An empty name, or Cancel, leaves the macro text untouched.
                if ( dlg.FieldName != "" )
                {
                    this.MacroText = "FLD( \"" + dlg.FieldName + "\" )" ;
                }
            }

            macroWizardButton.Enabled = false;
        }

        /// <summary>
        /// Inserts the selected entry's SrcCode at the caret after trimming; for example,
        /// "ADDSECONDS( , )" followed by tabs is inserted as "ADDSECONDS( , )". The row-count check
        /// matters because the double-click handler calls this directly, whatever the button's
        /// Enabled state.
        /// </summary>
        private void btnAddMacro_Click(object sender, System.EventArgs e)
        {
            if(this.dataGridView1.SelectedRows.Count >0)
            {
                // マクロ一覧の選択行のマクロ挿入書式をマクロ輸式に追加
                int index = this.dataGridView1.SelectedRows[0].Index;
                
                // 選択したマクロをマクロ輸式に追加
                MacroText = MacroWizardDialog.MacroDatas[ index ].SrcCode.Trim() ;

                macroWizardButton.Enabled = false;
            }
        }

        /// <summary>
        /// マクロ輸式
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            // okButton has DialogResult OK, so the form closes after this handler returns; the
            // value must be captured here, because nothing else updates MacroExpression.
            MacroExpression = this.tbxMacro.Text ;

            macroWizardButton.Enabled = false;
        }

        private void macroWizardButton_Click(object sender, EventArgs e)
        {
            // The caret and selection are saved before the modal wizard takes focus, and restored
            // afterwards so that insertions go where the user left the cursor.
            SelectionStartIndex = this.tbxMacro.SelectionStart;
            SelectionLength = this.tbxMacro.SelectionLength;

            // The lists are passed by reference, and the wizard also receives this dialog itself.
            MacroWizardMainDialog dlg = new MacroWizardMainDialog(this) { OneLineData = this.OneLineData, FieldNames = this.FieldNames, FieldDatas = this.FieldDatas };
            dlg.ShowDialog();

            // Focus goes back to the text box first, which fires tbxMacro_Enter and turns the
            // wizard button back on before the selection is restored.
            this.tbxMacro.Focus();
            this.tbxMacro.SelectionStart = SelectionStartIndex;
            this.tbxMacro.SelectionLength = SelectionLength;
            
        }

        private int fSelectionStartIndex;
        /// <summary>
        /// Set only in macroWizardButton_Click in this class, and used there to restore the caret
        /// after the wizard closes.
        /// </summary>
        public int SelectionStartIndex
        {
            get { return fSelectionStartIndex; }
            set { fSelectionStartIndex = value; }
        }

        private int fSelectionLength;
        /// <summary>
        /// Saved and restored together with SelectionStartIndex.
        /// </summary>
        public int SelectionLength
        {
            get { return fSelectionLength; }
            set { fSelectionLength = value; }
        }

        /// <summary>
        /// マクロ輸式
        /// </summary>
        public string MacroText
        {
            // The getter and setter are not symmetric: reading returns the whole text box, but
            // assigning inserts the value at the caret or over the current selection.
            get { return tbxMacro.Text; }
            set 
            {
                // 種らの取得を明示してみる
                System.Windows.Forms.Clipboard.Clear(); // 一応クリップボードをクリアしてから本題に入る
                // The insertion goes through the system clipboard, so any earlier clipboard
                // contents are replaced by the inserted text, and the call needs an STA thread as
                // Windows Forms clipboard access does.
                System.Windows.Forms.Clipboard.SetDataObject(value);
                tbxMacro.Paste();
            }
        }

        private void tbxEx_Enter(object sender, EventArgs e)
        {
            macroWizardButton.Enabled = false;
        }

        private void tbxComment_Enter(object sender, EventArgs e)
        {
            macroWizardButton.Enabled = false;
        }

        private void tbxMacro_Enter(object sender, EventArgs e)
        {
            // The only place that enables the wizard button, so it is usable only while the macro
            // text box has focus.
            macroWizardButton.Enabled = true;
        }

        private void dataGridView1_Enter(object sender, EventArgs e)
        {
            macroWizardButton.Enabled = false;
        }

        /// <summary>
        /// A double-click does the same as the add button, including its check for a selected row.
        /// </summary>
        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //マクロ一覧をダブルクリックされたら「マクロ輸式」に追加ボタンをクリックする
            btnAddMacro_Click(sender, e);
        }



        /// <summary>
        /// マクロ一覧の要素構造体
        /// </summary>
        internal struct MacroData
        {
            /// <summary>
            /// One entry of the macro list: Func and Format fill the two grid columns, Comment and
            /// Example fill the read-only boxes, and SrcCode is the text inserted; an empty SrcCode
            /// marks an entry that cannot be inserted.
            /// </summary>
            internal string Func;       //関数
            internal string SrcCode;    //マクロ挿入用
            internal string Format;     //書式
            internal string Comment;    //説明
            internal string Example;    //実施例

            internal MacroData(string func, string srcCode, string format, string comment, string example)
            {
                this.Func    = func;
                this.SrcCode = srcCode;
                this.Format  = format;
                this.Comment = comment;
                this.Example = example;
            }
        }

        /// <summary>
        /// マクロ一覧の要素の実装
        /// </summary>
        internal static readonly MacroData[] MacroDatas = new MacroData[] { 
            new MacroData("フィールド指定",			"FLD( )",						"FLD ( 「フィールド名」)",		
            "差込データの「フィールド名」で指定されたフィールドの値を返す。",	
            "FLD(\"列１\") \r\n →差込データの列１という名のフィールドの値を返す。"),	

            new MacroData("文字列の抽出（左）",		"LEFT( , )",					"LEFT ( 「文字列」 , 「文字数」 )",		
            "「文字列」の左から「文字数」分切り出す。",	
            "LEFT(\"あいうえお\",2) \r\n→ 結果：\"あい\""),	

            new MacroData("文字列の抽出（右）",		"RIGHT( , )",					"RIGHT ( 「文字列」 , 「文字数」 )",		
            "「文字列」の右から「文字数」分切り出す。",	
            "RIGHT(\"あいうえお\",2) \r\n→ 結果：\"えお\""),	

            new MacroData("文字列の抽出（中）",		"MID( , , )",					"MID ( 「文字列」 , 「位置」 , 「文字数」 )\t",		
            "「文字列」の指定された「位置」から「文字数」分切り出す。",
            "MID(\"あいうえお\",2,3) \r\n→ 結果：\"いうえ\""),	

            new MacroData("文字列の置換",			"REPLACE( , , )",	"REPLACE ( 「文字列」 , 「検索文字列」 , 「置換文字列」 )",
            "「文字列」内の「検索文字列」に合致する文字を「置換文字列」に置き換える。",	
            "REPLACE(\"あいうえお\",\"あい\",\"アイ\") \r\n→ \"アイうえお\""),	

            new MacroData("条件分岐",		        "IF( , , )",					
            "IF ( 「論理値」 , 「真値」 , 「偽値」 )",	
            "「論理値」の真偽(1,0)によって、「真値」、「偽値」を返す。",	
            "IF(1,\"真\",\"偽\")\r\n　→　\"真\"を表示。\r\n" + 
            "IF(0,\"真\",\"偽\")\r\n　→　\"偽\"を表示。\r\n\r\n" + 
            "IF( FLD(\"合計\") > 80 , \"OK\",\"NG\") \r\n" + 
            "→列\"合計\"の値が80より大きい時、\"OK\",以下の場合\"NG\"が表示されます。"),	

            new MacroData("年の加算",				"ADDYEARS( , )",		    "ADDYEARS ( 「日時文字列」 , 「数値」 )",	
            "「日時文字列」において、年に「数値」を加算する。",	
            "ADDYEARS(\"2001/1/1 01:01:01\",1)\r\n　→　\"2002/1/1 01:01:01.0000000\""),	

            new MacroData("月の加算",				"ADDMONTHS( , )",		    "ADDMONTHS ( 「日時文字列」 , 「数値」 )",
            "「日時文字列」において、月に「数値」を加算する。",
            "ADDMONTHS(\"2001/1/1 01:01:01\",1)\r\n　→　\"2001/2/1 01:01:01.0000000\""),	

            new MacroData("日の加算",				"ADDDAYS( , )",			"ADDDAYS ( 「日時文字列」 , 「数値」 )",
            "「日時文字列」において、日に「数値」を加算する。",
            "ADDDAYS(\"2001/1/1 01:01:01\",1)\r\n　→　\"2001/1/2 01:01:01.0000000\""),	

            new MacroData("時の加算",				"ADDHOURS( , )",		    "ADDHOURS ( 「日時文字列」 , 「数値」 )\t",
            "「日時文字列」において、時に「数値」を加算する。",
            "ADDHOURS(\"2001/1/1 01:01:01\",1)\r\n　→　\"2001/1/1 02:01:01.0000000\""),	

            new MacroData("分の加算",				"ADDMINUTES( , )",	        "ADDMINUTES ( 「日時文字列」 , 「数値」 )",	
            "「日時文字列」において、分に「数値」を加算する。",
            "ADDMINUTES(\"2001/1/1 01:01:01\",1)\r\n　→　\"2001/1/1 01:02:01.0000000\""),	

            new MacroData("秒の加算",				"ADDSECONDS( , )\t\t\t\t",		    "ADDSECONDS ( 「日時文字列」 , 「数値」 )",			
            "「日時文字列」において、秒に「数値」を加算する。",
            "ADDSECONDS(\"2001/1/1 01:01:01\",1)\r\n　→　\"2001/1/1 01:01:02.0000000\""),	

            new MacroData("書式による日時編集",		"DATEFORMAT( , , )",							
            "DATEFORMAT ( 「日時文字列」 , 「日時書式」 , 「和暦区分」 )", 
            "「日時文字列」において、「日時書式」に合わせた編集を行う。「和暦区分」が0以外であれば和暦で処理を行う。\r\n\r\n■フォーマット書式\r\ng    元号\r\nyyyy 年\r\nMM   月（０埋め）\r\ndd   日（０埋め）\r\nhh   時（０埋め）\r\nmm   分（０埋め）\r\nss   秒（０埋め）\r\n\r\ny    年（０サプレス）\r\nM    月（０サプレス）\r\nd    日（０サプレス）\r\nh    時（０サプレス）\r\nm    分（０サプレス）\r\ns    秒（０サプレス）", 
            "DATEFORMAT(\"2000/1/1\",\"yyyy/MM/dd hh:mm:ss\")\r\n　→　\"2000/01/01 12:00:00\"\r\nDATEFORMAT(\"2000/1/1\",\"g y/M/d\",1)\r\n　→\"平成 12年1月\""),	

            new MacroData("書式による数値編集",		"FORMAT( , )",			
            "FORMAT ( 「数値」 , 「書式」 )\t", 
            "数値を書式に合わせて編集する。\r\n\r\n■フォーマット書式\r\n# 数値（０サプレス）\r\n0 数値（０埋め）\r\n,（カンマ)　三桁ずつのカンマ区切り\r\n.（ピリオド） 小数点",
            "FORMAT(1234,\"#,###\") → \"1,234\"\r\n" + 
            "FORMAT(123,\"000000\") → \"000123\"\r\n" + 
            "FORMAT(0.1234,\"0.###\") → \"0.123\"\r\n"),	

            new MacroData("現在時刻",				"NOW( , )",		
            "NOW( 「日時書式」 , 「和暦区分」 )",
            "現在時刻において、「日時書式」に合わせた編集を行う。「和暦区分」が0以外であれば和暦で処理を行う（省略可能）。\r\n\r\n■フォーマット予約語\r\nn →" + 
            " \"yyyy/MM/dd hh:mm:ss\"\tNOW(\"n\") → 2000/01/01 12:00:00\r\n" +
            "d →" +
            " \"yyyy/MM/dd\"\t\tNOW(\"d\") → 2000/01/01\r\n" +
            "t →" +
            " \"hh:mm:ss\"\t\t"+
            "NOW(\"t\") → 12:00:00\r\n" +            
            "\r\n■フォーマット書式\r\n" +
            "g    元号\r\n" +
            "yyyy 年\r\n" +
            "MM   月（０埋め）\r\n" +
            "dd   日（０埋め）\r\n" +
            "hh   時（０埋め）\r\n" +
            "mm   分（０埋め）\r\n" +
            "ss   秒（０埋め）\r\n" +
            "\r\n"+
            "y    年（０サプレス）\r\n" +
            "M    月（０サプレス）\r\n" +
            "d    日（０サプレス）\r\n" +
            "h    時（０サプレス）\r\n" +
            "m    分（０サプレス）\r\n" +
            "s    秒（０サプレス）",
            "NOW(\"n\")\r\n　→　\"2000/01/01 12:00:00\"\r\n" +
            "NOW(\"d\")\r\n　→　\"2000/01/01\r\n" +
            "NOW(\"t\")\r\n　→　\"12:00:00\"\r\n" +
            "\r\n" +
            "NOW(\"yyyy/MM/dd hh:mm:ss\")\r\n　→　\"2000/01/01 12:00:00\"\r\n" +
            "NOW(\"g y/M/d\",1)\r\n　→\"平成 12年1月\""),	
            
            new MacroData("改行",					"BR",							"BR",					
            "改行を行う。",																
            "\"A\"&　BR & \"B\"\r\n↓\r\nA\r\nB"),	

            new MacroData("四則演算子",			    "",	
            "「値」　{ + , - , * , / , % }　「値」",					
            "値の四則演算結果を返す。\r\n注:\"%\"は剰余",															
            "-2 + 13 →　11\r\n" +
            "12 + 0.5 →　13  ・・・※１\r\n" + 
            "11 % 7 →　5 \r\n\r\n" + 
            "※1：最終表示時に小数点以下は四捨五入される。\r\n" +
            "小数点以下を表示したい場合はFORMAT関数を使用する。"),	

            new MacroData("比較演算子",				"",				
            "「値」　{ > , < , = , >= , <= }　「値」",		
            "値の比較結果を論理値(偽=０，真=1)で返す。",			
            "FLD(\"点数\" = 100）\r\n→データの点数列の値が100の時に\"1\"、それ以外の時に\"0\"を返す。"),	

            new MacroData("文字列の結合",			    "",						"「文字列」 & 「文字列」",		
            "「文字列」と「文字列」を結合する。",								
            "\"A\"&\"B\" →　\"AB\"")
        };
    }
}
