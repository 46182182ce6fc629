/*
 * A dialog for managing a working list of custom papers. Papers are grouped by group name, the
 * selected one is shown as a scaled preview with a details tooltip, and papers can be created,
 * edited, deleted, imported and exported. The caller's papers are cloned into the list through the
 * CustomPapers setter. On Load the group combo box is filled, then the product list for the
 * selected group. Selection handlers keep the pair _selectGroupName/_selectProductName current,
 * and lookup, painting and the button states all work from that pair. Edits and deletions that
 * touch the paper named by ActiveGroupName/ActiveProductName set IsModified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Common;

using EvvoDex.Template.CustomPaper;
using System.Diagnostics;
using EvvoDex.Library.Controls;
using Matrix = System.Drawing.Drawing2D.Matrix;

namespace EvvoDex.Template
{
	/// <summary>
	/// CustomSheetDialog.
	/// </summary>
	public class CustomSheetDialog : Form
	{
		#region メンバー
		/// <summary>
		/// Handed to every CustomSheetEditDialog opened from this dialog.
		/// </summary>
		LabelPrintManager _printManager;
		Paper _refPaper;
		/// <summary>
		/// True only while Load fills the controls, so the selection events raised by that filling
		/// do not re-run UpdateProduct or refresh the preview and tooltip.
		/// </summary>
		bool _initializing = false;
		/// <summary>
		/// Set only when an edit or delete affects the paper whose group and product match
		/// ActiveGroupName and ActiveProductName.
		/// </summary>
		bool _isModified = false;
        PaperProperty paperProperty;
		#endregion

        /// <summary>
        /// Compared with the group of an edited or deleted paper to decide whether IsModified is
        /// set.
        /// </summary>
        public string ActiveGroupName
        {
            get { return activeGroupName; }
            set { activeGroupName = value; }
        }

        public string ActiveProductName
        {
            get { return activeProductName; }
            set { activeProductName = value; }
        }

        string activeGroupName = string.Empty;
        string activeProductName = string.Empty;

        /// <summary>
        /// Distinct group names in the order they are first met in CustomPapers; UpdateGroup
        /// rebuilds it from scratch.
        /// </summary>
        List<string> _groupNameList = new List<string>();
        List<Paper> _customPapers = new List<Paper>();

		/// <summary>
		/// カスタム用紙の取得
		/// </summary>
		public List<Paper> CustomPapers
		{
			// Returns the live list, not a copy. The edit dialog is given this same list, and
			// anything added or removed through it changes what this dialog shows and disposes.
			get
			{ 
				return _customPapers;
			}
			// Appends a clone of each incoming paper without clearing first, so assigning twice
			// accumulates papers; the group names gathered here are rebuilt by UpdateGroup on Load
			// anyway.
			set
			{
				foreach (Paper paper in value)
				{
					string groupName = paper.GroupName;
					if (!_groupNameList.Contains(groupName))
					{
						_groupNameList.Add(groupName);
					}
					_customPapers.Add( paper.Clone());
				}
			}
		}

		/// <summary>
		/// 標準用紙を指定
		/// </summary>
		public Paper RefPaper
		{
			get 
			{
				return _refPaper;
			}
			set
			{
				_refPaper = value;
			}
		}

		/// <summary>
		/// 変更済みか
		/// </summary>
		public bool IsModified
		{
			get
			{
				return _isModified;
			}
		}

        /// <summary>
        /// A paper is identified by its group name and product name together. An empty product name
        /// means nothing is selected, which disables edit, delete and export in buttonMaskCtrl.
        /// </summary>
        string _selectGroupName = string.Empty;
        string _selectProductName = string.Empty;

		#region ダイアログ構築
		public CustomSheetDialog(LabelPrintManager PrintManager)
		{
			InitializeComponent();

			_printManager = PrintManager;
			UtilityResource.SetIcon(this);
		}
        public void SetPaperProperty(PaperProperty _paperProperty)
        {
            paperProperty = _paperProperty;
        }

		/// <summary>
		/// UpdateGroup fills both lists while _initializing blocks the selection handlers.
		/// buttonMaskCtrl then sets the button states for the first selection, and the preview is
		/// repainted once.
		/// </summary>
		private void CustomSheetDialog_Load(object sender, System.EventArgs e)
		{
			_initializing = true;
			UpdateGroup();
			buttonMaskCtrl();
            pictureBox1.Refresh();
			this._initializing = false;
        }

		/// <summary>
		/// The product is cleared so that UpdateProduct selects the first product of the new group.
		/// Setting paperList.SelectedItem there raises paperList_SelectedIndexChanged, which
		/// repaints the preview and updates the tooltip.
		/// </summary>
		private void groupCollection_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

            if (groupCollection.SelectedItem is string)
            {
                _selectGroupName = groupCollection.SelectedItem as string;
                _selectProductName = string.Empty;
                UpdateProduct();
            }

		}

		private void paperList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

            if (this.paperList.SelectedItem is string)
            {
                _selectProductName = paperList.SelectedItem as string;
                pictureBox1.Refresh();
                PaperDetaileView(_selectProductName, _selectGroupName);
            }
		}

        /// <summary>
        /// Uses the first paper matching both names; when none matches, the tooltip is left as it
        /// was. A SurfacesType of 0 shows the stored Margins in left, top, right, bottom order; any
        /// other type derives the margins from label positions.
        /// </summary>
        private void PaperDetaileView(string _selectProductName, string _selectGroupName)
        {
            foreach (Paper paper in CustomPapers)
            {
                if (paper.ProductName != _selectProductName || paper.GroupName != _selectGroupName) continue;
                string paperName = paper.ProductName;
                string size = string.Format(" - 用紙サイズ: {0}mm x {1}mm", paper.Width, paper.Length);
                string fix = string.Empty;
                string margin = string.Empty;
                if (paper.SurfacesType == 0)
                    margin = string.Format(" - 余白: {0}mm,{1}mm,{2}mm,{3}mm (左上右下)", paper.Margins[0].ToString(), paper.Margins[1].ToString(), paper.Margins[2].ToString(), paper.Margins[3].ToString());
                else FixedPaperSizeSetting(paper, ref fix, ref margin);

                string tip = paperName + Environment.NewLine + size + Environment.NewLine + margin;
                if (fix != string.Empty)
                    tip += Environment.NewLine + fix;

                toolTip.SetToolTip(paperList, tip);
                break;
            }
        }

        /// <summary>
        /// GetLabelPosInfo returns the vertical positions and fills width with the horizontal ones;
        /// all three lists must be non-empty. The pitch is the gap between the first two labels,
        /// and is 0 with a single row or column. Example: width positions 5, 55, 105 with label
        /// width 45 give pitchX = 55 - (5 + 45) = 5, and a paper width of 160 gives marginRight =
        /// 160 - (5 + 45*3 + 5*2) = 10. Margins are rounded to one decimal with halves away from
        /// zero, so 2.25 shows as 2.3.
        /// </summary>
        private void FixedPaperSizeSetting(Paper paper, ref string fix, ref string margin)
        {
            List<double> width = new List<double>();
            List<double> height = AppShareCommand.GetLabelPosInfo(paper, ref width);

            SheetLabel label = paper.LabelList[paper.LabelList.Count - 1];
            double pitchX = width.Count > 1 ? (width[1] - (width[0] + label.Width)) : 0;
            double pitchY = height.Count > 1 ? (height[1] - (height[0] + label.Length)) : 0;
            double marginRight = paper.Width - (width[0] + label.Width * width.Count + pitchX * (width.Count - 1));
            double marginBottom = paper.Length - (height[0] + label.Length * height.Count + pitchY * (height.Count - 1));

            margin = string.Format(" - 余白: {0}mm,{1}mm,{2}mm,{3}mm (左上右下)",
                Math.Round(width[0], 1, MidpointRounding.AwayFromZero).ToString(),
                Math.Round(height[0], 1, MidpointRounding.AwayFromZero).ToString(),
                Math.Round(marginRight, 1, MidpointRounding.AwayFromZero).ToString(),
                Math.Round(marginBottom, 1, MidpointRounding.AwayFromZero).ToString());

            // The label size shown here comes from the first label, while the margin arithmetic
            // above uses the last label's size.
            fix = string.Format(" - 固定面付け: {0}, {1}mm x {2}mm",
                paper.SheetSurfaces, paper.LabelList[0].Width.ToString(), paper.LabelList[0].Length.ToString());
        }

		/// <summary>
		/// Stops before showing the editor when its FileReadCheck fails. The editor receives the
		/// live paper list and the currently selected paper.
		/// </summary>
		private void buttonEdit_Click(object sender, EventArgs e)
		{
			CustomSheetEditDialog ds = new CustomSheetEditDialog(_printManager);

            if (!ds.FileReadCheck())
                return;

            // Paper情報を共有
			ds.CustomPapers = this.CustomPapers;
			Paper oldPaper = this.FindPaper(_selectGroupName, string.Empty, _selectProductName);
			ds.EditPaper = oldPaper;
			ds.IsNew = false;

			if (ds.ShowDialog() == DialogResult.OK)
			{
				Paper newPaper = ds.EditPaper.Clone();

				// With the same group and product name, a changed paper replaces the old one at
				// the same index, so list order is kept. A renamed result goes to the else branch
				// and is appended as a further paper, leaving the original entry in place.
				if (_selectGroupName == newPaper.GroupName &&
					_selectProductName == newPaper.ProductName)
				{
					if (!newPaper.IsEqual(oldPaper))
					{
						int index = FindPaperIndex(_selectGroupName, string.Empty, _selectProductName);
						CustomPapers.RemoveAt(index);
						CustomPapers.Insert(index, newPaper);

						UpdateProduct();
						buttonMaskCtrl();
                        pictureBox1.Refresh();

						if (ActiveGroupName == newPaper.GroupName &&
							ActiveProductName == newPaper.ProductName)
						{
							this._isModified = true;
						}
					}
				}
				else
				{
					CustomPapers.Add(newPaper);
					// UpdateGroup always selects the first group, so the previous combo and list
					// indexes are saved and set back afterwards. Setting them raises the selection
					// handlers, which reload the products and the preview.
					int g = groupCollection.SelectedIndex;
					int p = paperList.SelectedIndex;
					UpdateGroup();
					UpdateProduct();
					groupCollection.SelectedIndex = g;
					paperList.SelectedIndex = p;

					buttonMaskCtrl();
                    pictureBox1.Refresh();
				}

			}

			ds.Dispose();
		}

		private void buttonNew_Click(object sender, EventArgs e)
		{
			CustomSheetEditDialog ds = new CustomSheetEditDialog(_printManager);

            if (!ds.FileReadCheck())
                return;
			// Paper情報を共有
			ds.CustomPapers = this.CustomPapers;
			// A new paper starts from the reference paper given through RefPaper.
			ds.RefPaper = _refPaper;
			ds.IsNew = true;

			if (ds.ShowDialog() == DialogResult.OK)
			{
                AddCPaperAction(ds.EditPaper.Clone());
			}

			ds.Dispose();
		}

        /// <summary>
        /// Appends the paper, rebuilds both lists and restores the previous selection by index. An
        /// index of -1 becomes 0 when items exist, and an index past the end is clamped to the last
        /// item; for example, g = 2 with two groups becomes 1. The product index is clamped after
        /// the group is restored, so it is measured against that group's product list. Import calls
        /// this once per paper, rebuilding the lists each time.
        /// </summary>
        private void AddCPaperAction(Paper paper)
        {
            CustomPapers.Add(paper);
            int g = groupCollection.SelectedIndex;
            int p = paperList.SelectedIndex;
            UpdateGroup();
            UpdateProduct();
            if ((groupCollection.Items.Count > 0) && (g == -1))
            {
                g = 0;
            }
            if ((paperList.Items.Count > 0) && (p == -1))
            {
                p = 0;
            }
            if (g >= groupCollection.Items.Count)
            {
                g = groupCollection.Items.Count - 1;
            }
            groupCollection.SelectedIndex = g;
            if (p >= paperList.Items.Count)
            {
                p = paperList.Items.Count - 1;
            }
            paperList.SelectedIndex = p;

            buttonMaskCtrl();
            pictureBox1.Refresh();
        }

		/// <summary>
		/// The designer gives this button DialogResult OK and makes it both AcceptButton and
		/// CancelButton, so a click, Enter or Escape closes the dialog with OK without any work
		/// here.
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
            
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			if (DialogResult.Yes == MessageBox.Show(
				"選択されている用紙を削除します。よろしいですか？",
				Application.ProductName,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question))
			{

				// The product list for the current group is rebuilt directly and the old index is
				// reused, clamped to the new last item; deleting index 3 of 4 leaves index 2
				// selected. If the group becomes empty, UpdateGroup moves the selection to the
				// first remaining group.
				int plist_lastIdx = paperList.SelectedIndex;
				Paper delPaper = this.FindPaper(_selectGroupName, string.Empty, _selectProductName);
				CustomPapers.Remove(delPaper);
				paperList.Items.Clear();

				foreach (Paper paper in CustomPapers)
				{
					if (paper.GroupName == _selectGroupName)
					{
						paperList.Items.Add(paper.ProductName);
					}
				}
				if (paperList.Items.Count == 0)
				{
					UpdateGroup();
				}
				else
				{
					if (paperList.Items.Count <= plist_lastIdx)
					{
						plist_lastIdx = paperList.Items.Count - 1;
					}
					paperList.SelectedIndex = plist_lastIdx;
				}

				pictureBox1.Refresh();

				if (ActiveGroupName == delPaper.GroupName &&
					ActiveProductName == delPaper.ProductName)
				{
					this._isModified = true;
				}

				buttonMaskCtrl();
			}
		}

		/// <summary>
		/// Fits the paper into the client area minus a 6-pixel border on each side, keeping its
		/// aspect ratio, and centers it. Example: a sheet measuring 300 x 400 in an area of 172 x
		/// 220 has sheetAR 0.75 and viewAR about 0.78, so the height limits it. The scale is 220 /
		/// 400 = 0.55 and the drawn sheet is 165 x 220. Does nothing when no paper matches the
		/// selection.
		/// </summary>
		private void pictureBox1_Paint(object sender, PaintEventArgs e)
		{
            Paper paper = this.FindPaper(_selectGroupName, string.Empty, _selectProductName);

			if (paper == null)
			{
				return;
			}
			Graphics g = e.Graphics;
			// The graphics state is saved so the scaling transform is undone by Restore once the
			// paper and margins are drawn.
			GraphicsState gs = g.Save();

			Rectangle view = pictureBox1.ClientRectangle;

			Rectangle sheetArea = view;
			sheetArea.Inflate(-6, -6);

			UnitType unit = paper.Unit;

			double sheetWidth = UnitTypeConverter.ToValue(g.DpiX, unit, paper.SheetWidth);
			double sheetHeight = UnitTypeConverter.ToValue(g.DpiY, unit, paper.SheetLength);

			double sheetAR = sheetWidth / sheetHeight;
			double viewAR = (double)sheetArea.Width / (double)sheetArea.Height;
			double scale = 1f;
			if (viewAR >= sheetAR)
			{
				scale = sheetArea.Height / sheetHeight;
			}
			else
			{
				scale = sheetArea.Width / sheetWidth;
			}

			sheetWidth *= scale;
			sheetHeight *= scale;

			double tx = (view.Width - sheetWidth) / 2.0;
			double ty = (view.Height - sheetHeight) / 2.0;

			tx = UnitTypeConverter.ToValue(UnitType.Pixel, g.DpiX, tx);
			ty = UnitTypeConverter.ToValue(UnitType.Pixel, g.DpiY, ty);

			Matrix matrix = new Matrix(
				Convert.ToSingle(scale),
				0,
				0,
				Convert.ToSingle(scale),
				Convert.ToSingle(tx),
				Convert.ToSingle(ty));

			g.Transform = matrix;

			paper.Render(g);

			// The margin area is drawn only for SurfacesType 0, and only when the user setting
			// MarginAreaVisible is on.
			if (paper.SurfacesType == 0)
			{
				if (UserSettings.Current.MarginAreaVisible)
				{
					paper.RenderMargin(g);
				}

			}

			g.Restore(gs);
			matrix.Dispose();
		}

		/// <summary>
		/// Edit, delete and export need a non-empty list and a selected product name; the close
		/// button is always enabled. The selection handlers do not call this, so each action that
		/// changes the list calls it itself.
		/// </summary>
		private void buttonMaskCtrl()
		{
			bool allow = (paperList.Items.Count > 0) &&
						  ((string.IsNullOrEmpty(_selectProductName) == false));
			buttonEdit.Enabled = allow;
			buttonDelete.Enabled = allow;
			buttonSave.Enabled = true;
			exportButton.Enabled = allow;            
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			
		}

		private void CustomSheetDialog_FormClosing(object sender, FormClosingEventArgs e)
		{

		}

		/// <summary>
		/// Rebuilds the distinct group names and always selects the first group, discarding any
		/// earlier selection. _selectProductName is left unchanged, so UpdateProduct keeps that
		/// product when it exists in the first group.
		/// </summary>
		private void UpdateGroup()
		{
			string groupName;

			_groupNameList.Clear();

			foreach (Paper paper in CustomPapers)
			{
				groupName = paper.GroupName;
				if (!_groupNameList.Contains(groupName))
				{
					_groupNameList.Add(groupName);
				}
			}

			groupCollection.Items.Clear();
			groupCollection.Items.AddRange(_groupNameList.ToArray());

			if (_groupNameList.Count > 0)
			{
                _selectGroupName = _groupNameList[0];
                groupCollection.SelectedItem = _selectGroupName;
			}

			UpdateProduct();
		}

		/// <summary>
		/// Lists the products of _selectGroupName in list order. When no product name is set, the
		/// first one is chosen.
		/// </summary>
		private void UpdateProduct()
		{
			paperList.Items.Clear();

			foreach (Paper paper in CustomPapers)
			{
                if (paper.GroupName == _selectGroupName)
				{
					paperList.Items.Add(paper.ProductName);
				}
			}

			if (paperList.Items.Count > 0)
			{
                if (string.IsNullOrEmpty(_selectProductName))
                {
                    _selectProductName = (string)paperList.Items[0];
                }
                paperList.SelectedItem = _selectProductName;
			}
		}

		/// <summary>
		/// Returns the first paper whose group and product names both match, or null. companyName
		/// takes no part in the match.
		/// </summary>
		Paper FindPaper(string groupName, string companyName, string productName)
		{
			foreach (Paper paper in CustomPapers)
			{
				if (paper.GroupName == groupName &&
					paper.ProductName == productName)
				{
					return paper;
				}
			}
			return null;
		}

		/// <summary>
		/// i trails the loop position by one, so a match at position k returns k; for example, a
		/// match at the third paper returns 2. When nothing matches, the loop leaves i at Count -
		/// 1, and that value is returned.
		/// </summary>
		int FindPaperIndex(string groupName, string companyName, string productName)
		{
			int i = -1;
			foreach (Paper paper in CustomPapers)
			{
				if (paper.GroupName == groupName &&
					paper.ProductName == productName)
				{
					return i + 1;
				}
				i++;
			}
			return i;
		}

        private void importButton_Click(object sender, EventArgs e)
        {
            CPaperImportAction();
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = Properties.Resources.cPaper_Filter;
            // The suggested file name and the exported group both come from the text of the group
            // combo box.
            saveFileDialog.FileName = this.groupCollection.Text;
            saveFileDialog.AddExtension = true;
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
                CPaperExportAction(this.groupCollection.Text, saveFileDialog.FileName);
			}
		}

		/// <summary>
		/// 選択しているグループ名と一致しているカスタム用紙取得
		/// </summary>
		/// <param name="groupName"></param>
		/// <returns></returns>
		internal List<Paper> GetCPapers(string groupName)
		{
			List<Paper> result = new List<Paper>();

			foreach (Paper paper in this.CustomPapers)
			{
				if (paper.GroupName == groupName)
					result.Add(paper);
			}

			return result;
		}

		/// <summary>
		/// A failure in Selealize shows a warning and writes the exception message to the error
		/// trace. The exception does not go on to the caller.
		/// </summary>
		void CPaperExportAction(string groupName, string filePath)
		{
			CustomPaperIOInfo cpInfo = new CustomPaperIOInfo();
			cpInfo.CustomPaperList = this.GetCPapers(groupName);

			CustomPaperIO io = new CustomPaperIO(cpInfo, filePath);

			try
			{
				io.Selealize();
			}
			catch (Exception ex)
			{
				MessageBox.Show(
				  "エクスポートに失敗しました。",
				  "警告",
				  MessageBoxButtons.OK,
				  MessageBoxIcon.Exclamation);
				CreateDebug.WriteLine(TraceLevel.Error, "CustomSheetDialog.CPaperExportAction() Error {0} ", ex.Message);
				return;
			}
		}

        /// <summary>
        /// A null result from Deserialize is reported as the file being in use, and an empty list
        /// as unreadable data. Only the first imported paper's group name decides whether the group
        /// already exists. A new group is added paper by paper; an existing one is passed to
        /// DuplicatePaperRegist.
        /// </summary>
        void CPaperImportAction()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = Properties.Resources.cPaper_Filter;
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                CustomPaperIOInfo cpInfo = null;

                CustomPaperIO cpIO = new CustomPaperIO(cpInfo, ofd.FileName);

                cpInfo = cpIO.Deserialize();

                if (cpInfo == null)
                {
                    MessageBox.Show(
                        "インポートデータファイルが別のプロセスで使用されているため、インポートに失敗しました。",
                        "警告",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                if (cpInfo.CustomPaperList.Count <= 0)
                {
                    MessageBox.Show(
                        "インポートファイルの読み込みができませんでした。データファイルに何らかの問題があります。",
                        "警告",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                if (this.CheckExistGroup(cpInfo.CustomPaperList[0].GroupName) != true)
                {
                    for (int i = 0; i < cpInfo.CustomPaperList.Count; i++)
                    {
                        this.AddCPaperAction(cpInfo.CustomPaperList[i]);
                    }
                }
                else
                {
                    this.DuplicatePaperRegist(cpInfo, cpInfo.CustomPaperList[0].GroupName);
                }
            }
        }

        /// <summary>
        /// グループ名チェック
        /// </summary>
        /// <param name="gpName"></param>
        /// <returns></returns>
        internal bool CheckExistGroup(string gpName)
        {
            foreach (Paper paper in CustomPapers)
            {
                if (paper.GroupName == gpName)
                    return true;
            }
            return false;
        }
        
        /// <summary>
        /// インポート時のグループ存在時のユーザー選択アクション
        /// </summary>
        /// <param name="cpInfo"></param>
        /// <param name="groupName"></param>
        void DuplicatePaperRegist(CustomPaperIOInfo cpInfo, string groupName)
        {
            RenameForm rf = new RenameForm();
            rf.Papers = CustomPapers;
            rf.PaperNameChange = false;
            rf.CustomName = groupName;
            DialogResult dr = rf.ShowDialog();
            if (dr == DialogResult.OK)
            {
                this.OverWriteGroup(rf.CustomName, cpInfo.CustomPaperList, false);
            }
            else if (dr == DialogResult.Yes)
            {
                string changeName = rf.CustomName;
                this.ChangeGroupName(changeName, cpInfo.CustomPaperList);
                for (int i = 0; i < cpInfo.CustomPaperList.Count; i++)
                {
                    this.AddCPaperAction(cpInfo.CustomPaperList[i]);
                }
            }
            else if (dr == DialogResult.Retry)
            {
                this.OverWriteGroup(rf.CustomName, cpInfo.CustomPaperList, true);
            }
        }

        /// <summary>
        /// Removes papers from the end backwards so RemoveAt does not shift papers not yet checked.
        /// The removed papers are not disposed here, and the lists are refreshed only through
        /// AddCPaperAction.
        /// </summary>
        void OverWriteGroup(string groupName, List<Paper> newGroup, bool replace)
        {
            for (int i = CustomPapers.Count - 1; i >= 0; i--)
            {
                if (CustomPapers[i].GroupName == groupName)
                {
                    CustomPapers.RemoveAt(i);
                }
            }

            if (replace)
            {
                this.ChangeGroupName(groupName, newGroup);
            }

            for (int i = 0; i < newGroup.Count; i++)
            {
                this.AddCPaperAction(newGroup[i]);
            }
        }

        /// <summary>
        /// Changes the given paper objects in place.
        /// </summary>
        void ChangeGroupName(string newName, List<Paper> customPaper)
        {
            foreach (Paper paper in customPaper)
            {
                paper.GroupName = newName;
            }
        }

		/// <summary>
		/// Resource clearing.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}

			if ( disposing )
			{
				foreach( Paper paper in this._customPapers)
				{
					paper.Dispose();
				}
			}
			
			base.Dispose( disposing );
		}
		#endregion

		#region Designer support
		/// <summary>
		/// Initialize designer.
		/// </summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.paperList = new System.Windows.Forms.ListBox();
			this.buttonEdit = new System.Windows.Forms.Button();
			this.buttonNew = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.groupCollection = new System.Windows.Forms.ComboBox();
			this.exportButton = new System.Windows.Forms.Button();
			this.importButton = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(186, 234);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(303, 68);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 12);
			this.label1.TabIndex = 7;
			this.label1.Text = "用紙名(&Y)";
			// 
			// paperList
			// 
			this.paperList.FormattingEnabled = true;
			this.paperList.HorizontalScrollbar = true;
			this.paperList.ItemHeight = 12;
			this.paperList.Location = new System.Drawing.Point(305, 86);
			this.paperList.Name = "paperList";
			this.paperList.Size = new System.Drawing.Size(167, 160);
			this.paperList.TabIndex = 8;
			this.paperList.SelectedIndexChanged += new System.EventHandler(this.paperList_SelectedIndexChanged);
			// 
			// buttonEdit
			// 
			this.buttonEdit.Location = new System.Drawing.Point(206, 86);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(93, 21);
			this.buttonEdit.TabIndex = 2;
			this.buttonEdit.Text = "修正(&R)";
			this.buttonEdit.UseVisualStyleBackColor = true;
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// buttonNew
			// 
			this.buttonNew.Location = new System.Drawing.Point(206, 140);
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new System.Drawing.Size(93, 21);
			this.buttonNew.TabIndex = 4;
			this.buttonNew.Text = "新規作成(&N)";
			this.buttonNew.UseVisualStyleBackColor = true;
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonSave.Location = new System.Drawing.Point(379, 252);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(93, 21);
			this.buttonSave.TabIndex = 0;
			this.buttonSave.Text = "終了(&E)";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Location = new System.Drawing.Point(206, 113);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(93, 21);
			this.buttonDelete.TabIndex = 3;
			this.buttonDelete.Text = "削除(&D)";
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(303, 17);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(59, 12);
			this.label2.TabIndex = 1;
			this.label2.Text = "グループ(&G)";
			// 
			// groupCollection
			// 
			this.groupCollection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.groupCollection.FormattingEnabled = true;
			this.groupCollection.Location = new System.Drawing.Point(305, 32);
			this.groupCollection.Name = "groupCollection";
			this.groupCollection.Size = new System.Drawing.Size(167, 20);
			this.groupCollection.TabIndex = 1;
			this.groupCollection.SelectedIndexChanged += new System.EventHandler(this.groupCollection_SelectedIndexChanged);
			// 
			// exportButton
			// 
			this.exportButton.Location = new System.Drawing.Point(206, 226);
			this.exportButton.Name = "exportButton";
			this.exportButton.Size = new System.Drawing.Size(93, 21);
			this.exportButton.TabIndex = 6;
			this.exportButton.Text = "エクスポート(&X)";
			this.exportButton.UseVisualStyleBackColor = true;
			this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
			// 
			// importButton
			// 
			this.importButton.Location = new System.Drawing.Point(206, 199);
			this.importButton.Name = "importButton";
			this.importButton.Size = new System.Drawing.Size(93, 21);
			this.importButton.TabIndex = 5;
			this.importButton.Text = "インポート(&I)";
			this.importButton.UseVisualStyleBackColor = true;
			this.importButton.Click += new System.EventHandler(this.importButton_Click);
			// 
			// CustomSheetDialog
			// 
			this.AcceptButton = this.buttonSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonSave;
			this.ClientSize = new System.Drawing.Size(483, 285);
			this.Controls.Add(this.importButton);
			this.Controls.Add(this.exportButton);
			this.Controls.Add(this.groupCollection);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonNew);
			this.Controls.Add(this.buttonEdit);
			this.Controls.Add(this.paperList);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomSheetDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "カスタム用紙";
			this.Load += new System.EventHandler(this.CustomSheetDialog_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomSheetDialog_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		/// <summary>
		/// Owns the tooltip, so disposing it releases the tooltip as well.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private PictureBox pictureBox1;
		private Label label1;
		/// <summary>
		/// Holds only product names; the paper behind an entry is found by pairing the name with
		/// _selectGroupName.
		/// </summary>
		private ListBox paperList;
		private Button buttonEdit;
		private Button buttonNew;
		private Button buttonSave;
		private Button buttonDelete;
		private Label label2;
		/// <summary>
		/// Uses DropDownList style, so only group names already in the list can be chosen.
		/// </summary>
		private ComboBox groupCollection;
		private Button exportButton;
		private Button importButton;
        private ToolTip toolTip;
		#endregion
	}
}
