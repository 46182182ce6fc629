namespace EvvoDex.Template
{
    partial class MainForm
    {
        protected virtual void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator001;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuTabInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTabRename = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTabRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTabCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMoveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator400 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.pageContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuPageCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPagePaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageClear = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageZOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageZOrderFront = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageZOrderForward = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageZOrderBackward = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageZOrderBack = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageMove = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageMoveLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageMoveCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageMoveRight = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageMoveSpaceX = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPageMoveTop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageMoveMiddle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageMoveBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageMoveSpaceY = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPageGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageUngroup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageRegroup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageCellStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageLineStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.formSettoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formInscertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formNameChangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFilePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFilePrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileRecent = new System.Windows.Forms.ToolStripMenuItem();
            this.closeDocumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditClear = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewToolBar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewToolBarMain = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewToolBarImport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewToolBarLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewRuler = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewGuideBar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewGuideVisible = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewGuideSnap = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewGuideAddH = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewGuideAddV = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.menuViewGuideClear = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.settingGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewGridVisible = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewGridSnap = new System.Windows.Forms.ToolStripMenuItem();
            this.settingGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewZoomRatio400 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewZoomRatio300 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewZoomRatio200 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewZoomRatio150 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewZoomRatio100 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewZoomRatio075 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewZoomRatio050 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewZoomRatio025 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewZoomFitWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewZoomFitHeight = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewZoomFitBoth = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuViewSheetView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportText = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportOtfText = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportNumber = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportImage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportTable = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportFigure = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportFigureLine = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportFigureEllipse = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportFigureRectangle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportFigurePolygon = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportFigureArc = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportFigurePolyLine = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportFigureFreeLine = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportFigurePolyBezier = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportBarcodeCFT = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportBarcodeGS1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportBarcodeAd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuImportBackGround = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutZOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutZOrderFront = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutZOrderForward = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutZOrderBackward = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutZOrderBack = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutRotate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutRotateRight = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutRotateLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutRotateCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutFlip = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutFlipX = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutFlipY = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutCenterX = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutCenterY = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutCenterXY = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutMove = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutMoveLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutMoveCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutMoveRight = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutMoveSpaceX = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutMoveTop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutMoveMiddle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutMoveBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutMoveSpaceY = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutUngroup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutRegroup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutLock = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutUnlock = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDataBase = new System.Windows.Forms.ToolStripMenuItem();
            this.dataViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.registViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diffImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registCancelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.liteSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.authoritySettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.cardImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.toInnerDBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.updateDBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageQualityMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.quicklyMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSettingsEnvironment = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSettingsPalette = new System.Windows.Forms.ToolStripMenuItem();
            this.printHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recordInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outputHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoHistoryPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.barcodeAdjusterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.representationSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkRepresenterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.permitRecordEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpTopics = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.docSelectToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.ExtDbSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExtDbOffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolFileNew = new System.Windows.Forms.ToolStripButton();
            this.toolFileOpen = new System.Windows.Forms.ToolStripButton();
            this.toolFileSave = new System.Windows.Forms.ToolStripButton();
            this.toolFilePrint = new System.Windows.Forms.ToolStripButton();
            this.toolFilePreview = new System.Windows.Forms.ToolStripButton();
            this.toolEditUndo = new System.Windows.Forms.ToolStripButton();
            this.toolEditRedo = new System.Windows.Forms.ToolStripButton();
            this.toolEditCut = new System.Windows.Forms.ToolStripButton();
            this.toolEditCopy = new System.Windows.Forms.ToolStripButton();
            this.toolEditPaste = new System.Windows.Forms.ToolStripButton();
            this.toolViewSheetView = new System.Windows.Forms.ToolStripButton();
            this.toolViewFitAll = new System.Windows.Forms.ToolStripButton();
            this.toolViewEnlarge = new System.Windows.Forms.ToolStripButton();
            this.toolViewReduce = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.layoutToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolSelectContain = new System.Windows.Forms.ToolStripButton();
            this.toolSelectIntersect = new System.Windows.Forms.ToolStripButton();
            this.toolLayoutZOrderFront = new System.Windows.Forms.ToolStripButton();
            this.toolLayoutZOrderForward = new System.Windows.Forms.ToolStripButton();
            this.toolLayoutZOrderBackward = new System.Windows.Forms.ToolStripButton();
            this.toolLayoutZOrderBack = new System.Windows.Forms.ToolStripButton();
            this.toolLayoutCenterX = new System.Windows.Forms.ToolStripButton();
            this.toolLayoutCenterY = new System.Windows.Forms.ToolStripButton();
            this.toolLayoutCenterXY = new System.Windows.Forms.ToolStripButton();
            this.toolLayoutMoveLeft = new System.Windows.Forms.ToolStripButton();
            this.toolLayoutMoveCenter = new System.Windows.Forms.ToolStripButton();
            this.toolLayoutMoveRight = new System.Windows.Forms.ToolStripButton();
            this.toolLayoutMoveSpaceX = new System.Windows.Forms.ToolStripButton();
            this.toolLayoutMoveTop = new System.Windows.Forms.ToolStripButton();
            this.toolLayoutMoveMiddle = new System.Windows.Forms.ToolStripButton();
            this.toolLayoutMoveBottom = new System.Windows.Forms.ToolStripButton();
            this.toolLayoutMoveSpaceY = new System.Windows.Forms.ToolStripButton();
            this.toolLayoutGroup = new System.Windows.Forms.ToolStripButton();
            this.toolLayoutUngroup = new System.Windows.Forms.ToolStripButton();
            this.toolLayoutLock = new System.Windows.Forms.ToolStripButton();
            this.toolLayoutUnlock = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.cursorLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.locationLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.sizeLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.zoomDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.importToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolSelect = new System.Windows.Forms.ToolStripButton();
            this.toolText = new System.Windows.Forms.ToolStripButton();
            this.toolTypeAlign = new System.Windows.Forms.ToolStripButton();
            this.toolOtfText = new System.Windows.Forms.ToolStripButton();
            this.toolNumbering = new System.Windows.Forms.ToolStripButton();
            this.toolImage = new System.Windows.Forms.ToolStripButton();
            this.toolBarcode = new System.Windows.Forms.ToolStripButton();
            this.toolNumber = new System.Windows.Forms.ToolStripButton();
            this.toolNumberBarcode = new System.Windows.Forms.ToolStripButton();
            this.toolDate = new System.Windows.Forms.ToolStripButton();
            this.toolTable = new System.Windows.Forms.ToolStripButton();
            this.toolLine = new System.Windows.Forms.ToolStripButton();
            this.toolEllipse = new System.Windows.Forms.ToolStripButton();
            this.toolRect = new System.Windows.Forms.ToolStripButton();
            this.toolPolygon = new System.Windows.Forms.ToolStripButton();
            this.toolArc = new System.Windows.Forms.ToolStripButton();
            this.toolPolyLine = new System.Windows.Forms.ToolStripButton();
            this.toolFreeLine = new System.Windows.Forms.ToolStripButton();
            this.toolBezier = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBarcodeCFT = new System.Windows.Forms.ToolStripButton();
            this.toolBarcodeGS1 = new System.Windows.Forms.ToolStripButton();
            this.toolBarcodeAd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBackGround = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator001 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator003 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator004 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator011 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator012 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator022 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator024 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator023 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator025 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator032 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator033 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator043 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator044 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator041 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator042 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator061 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator100 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator101 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator102 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator103 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator200 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator201 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator202 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator203 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator204 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator300 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator301 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tabContextMenuStrip.SuspendLayout();
            this.pageContextMenuStrip.SuspendLayout();
            this.mainMenuStrip.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.layoutToolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.importToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripSeparator001
            // 
            toolStripSeparator001.AccessibleDescription = null;
            toolStripSeparator001.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator001, "toolStripSeparator001");
            toolStripSeparator001.Name = "toolStripSeparator001";
            // 
            // splitContainer
            // 
            this.splitContainer.AccessibleDescription = null;
            this.splitContainer.AccessibleName = null;
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.BackgroundImage = null;
            this.splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer.Font = null;
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.AccessibleDescription = null;
            this.splitContainer.Panel1.AccessibleName = null;
            resources.ApplyResources(this.splitContainer.Panel1, "splitContainer.Panel1");
            this.splitContainer.Panel1.BackgroundImage = null;
            this.splitContainer.Panel1.Controls.Add(this.tabControl);
            this.splitContainer.Panel1.Font = null;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.AccessibleDescription = null;
            this.splitContainer.Panel2.AccessibleName = null;
            resources.ApplyResources(this.splitContainer.Panel2, "splitContainer.Panel2");
            this.splitContainer.Panel2.BackgroundImage = null;
            this.splitContainer.Panel2.Font = null;
            this.splitContainer.SplitterMoving += new System.Windows.Forms.SplitterCancelEventHandler(this.splitContainer_SplitterMoving);
            this.splitContainer.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.splitContainer_MouseDoubleClick);
            this.splitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer_SplitterMoved);
            this.splitContainer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.splitContainer_MouseUp);
            // 
            // tabControl
            // 
            this.tabControl.AccessibleDescription = null;
            this.tabControl.AccessibleName = null;
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.BackgroundImage = null;
            this.tabControl.ContextMenuStrip = this.tabContextMenuStrip;
            this.tabControl.Font = null;
            this.tabControl.HotTrack = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabControl_MouseDown);
            this.tabControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tabControl_MouseUp);
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabContextMenuStrip
            // 
            this.tabContextMenuStrip.AccessibleDescription = null;
            this.tabContextMenuStrip.AccessibleName = null;
            resources.ApplyResources(this.tabContextMenuStrip, "tabContextMenuStrip");
            this.tabContextMenuStrip.BackgroundImage = null;
            this.tabContextMenuStrip.Font = null;
            this.tabContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTabInsert,
            this.menuTabRename,
            this.menuTabRemove,
            this.menuTabCopy,
            this.copyMoveToolStripMenuItem});
            this.tabContextMenuStrip.Name = "tabContextMenuStrip";
            this.tabContextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tabContextMenuStrip.ShowImageMargin = false;
            this.tabContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tabContextMenuStrip_ItemClicked);
            this.tabContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.tabContextMenuStrip_Opening);
            // 
            // menuTabInsert
            // 
            this.menuTabInsert.AccessibleDescription = null;
            this.menuTabInsert.AccessibleName = null;
            resources.ApplyResources(this.menuTabInsert, "menuTabInsert");
            this.menuTabInsert.BackgroundImage = null;
            this.menuTabInsert.Name = "menuTabInsert";
            this.menuTabInsert.ShortcutKeyDisplayString = null;
            // 
            // menuTabRename
            // 
            this.menuTabRename.AccessibleDescription = null;
            this.menuTabRename.AccessibleName = null;
            resources.ApplyResources(this.menuTabRename, "menuTabRename");
            this.menuTabRename.BackgroundImage = null;
            this.menuTabRename.Name = "menuTabRename";
            this.menuTabRename.ShortcutKeyDisplayString = null;
            // 
            // menuTabRemove
            // 
            this.menuTabRemove.AccessibleDescription = null;
            this.menuTabRemove.AccessibleName = null;
            resources.ApplyResources(this.menuTabRemove, "menuTabRemove");
            this.menuTabRemove.BackgroundImage = null;
            this.menuTabRemove.Name = "menuTabRemove";
            this.menuTabRemove.ShortcutKeyDisplayString = null;
            // 
            // menuTabCopy
            // 
            this.menuTabCopy.AccessibleDescription = null;
            this.menuTabCopy.AccessibleName = null;
            resources.ApplyResources(this.menuTabCopy, "menuTabCopy");
            this.menuTabCopy.BackgroundImage = null;
            this.menuTabCopy.Name = "menuTabCopy";
            this.menuTabCopy.ShortcutKeyDisplayString = null;
            // 
            // copyMoveToolStripMenuItem
            // 
            this.copyMoveToolStripMenuItem.AccessibleDescription = null;
            this.copyMoveToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.copyMoveToolStripMenuItem, "copyMoveToolStripMenuItem");
            this.copyMoveToolStripMenuItem.BackgroundImage = null;
            this.copyMoveToolStripMenuItem.Name = "copyMoveToolStripMenuItem";
            this.copyMoveToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.copyMoveToolStripMenuItem.Click += new System.EventHandler(this.copyMoveToolStripMenuItem_Click);
            // 
            // toolStripSeparator003
            // 
            toolStripSeparator003.AccessibleDescription = null;
            toolStripSeparator003.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator003, "toolStripSeparator003");
            toolStripSeparator003.Name = "toolStripSeparator003";
            // 
            // toolStripSeparator004
            // 
            toolStripSeparator004.AccessibleDescription = null;
            toolStripSeparator004.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator004, "toolStripSeparator004");
            toolStripSeparator004.Name = "toolStripSeparator004";
            // 
            // toolStripSeparator011
            // 
            toolStripSeparator011.AccessibleDescription = null;
            toolStripSeparator011.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator011, "toolStripSeparator011");
            toolStripSeparator011.Name = "toolStripSeparator011";
            // 
            // toolStripSeparator012
            // 
            toolStripSeparator012.AccessibleDescription = null;
            toolStripSeparator012.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator012, "toolStripSeparator012");
            toolStripSeparator012.Name = "toolStripSeparator012";
            // 
            // toolStripSeparator022
            // 
            toolStripSeparator022.AccessibleDescription = null;
            toolStripSeparator022.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator022, "toolStripSeparator022");
            toolStripSeparator022.Name = "toolStripSeparator022";
            // 
            // toolStripSeparator024
            // 
            toolStripSeparator024.AccessibleDescription = null;
            toolStripSeparator024.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator024, "toolStripSeparator024");
            toolStripSeparator024.Name = "toolStripSeparator024";
            // 
            // toolStripSeparator023
            // 
            toolStripSeparator023.AccessibleDescription = null;
            toolStripSeparator023.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator023, "toolStripSeparator023");
            toolStripSeparator023.Name = "toolStripSeparator023";
            // 
            // toolStripSeparator025
            // 
            toolStripSeparator025.AccessibleDescription = null;
            toolStripSeparator025.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator025, "toolStripSeparator025");
            toolStripSeparator025.Name = "toolStripSeparator025";
            // 
            // toolStripSeparator032
            // 
            toolStripSeparator032.AccessibleDescription = null;
            toolStripSeparator032.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator032, "toolStripSeparator032");
            toolStripSeparator032.Name = "toolStripSeparator032";
            // 
            // toolStripSeparator033
            // 
            toolStripSeparator033.AccessibleDescription = null;
            toolStripSeparator033.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator033, "toolStripSeparator033");
            toolStripSeparator033.Name = "toolStripSeparator033";
            // 
            // toolStripSeparator043
            // 
            toolStripSeparator043.AccessibleDescription = null;
            toolStripSeparator043.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator043, "toolStripSeparator043");
            toolStripSeparator043.Name = "toolStripSeparator043";
            // 
            // toolStripSeparator044
            // 
            toolStripSeparator044.AccessibleDescription = null;
            toolStripSeparator044.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator044, "toolStripSeparator044");
            toolStripSeparator044.Name = "toolStripSeparator044";
            // 
            // toolStripSeparator041
            // 
            toolStripSeparator041.AccessibleDescription = null;
            toolStripSeparator041.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator041, "toolStripSeparator041");
            toolStripSeparator041.Name = "toolStripSeparator041";
            // 
            // toolStripSeparator042
            // 
            toolStripSeparator042.AccessibleDescription = null;
            toolStripSeparator042.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator042, "toolStripSeparator042");
            toolStripSeparator042.Name = "toolStripSeparator042";
            // 
            // toolStripSeparator061
            // 
            toolStripSeparator061.AccessibleDescription = null;
            toolStripSeparator061.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator061, "toolStripSeparator061");
            toolStripSeparator061.Name = "toolStripSeparator061";
            // 
            // toolStripSeparator100
            // 
            toolStripSeparator100.AccessibleDescription = null;
            toolStripSeparator100.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator100, "toolStripSeparator100");
            toolStripSeparator100.Name = "toolStripSeparator100";
            // 
            // toolStripSeparator101
            // 
            toolStripSeparator101.AccessibleDescription = null;
            toolStripSeparator101.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator101, "toolStripSeparator101");
            toolStripSeparator101.Name = "toolStripSeparator101";
            // 
            // toolStripSeparator102
            // 
            toolStripSeparator102.AccessibleDescription = null;
            toolStripSeparator102.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator102, "toolStripSeparator102");
            toolStripSeparator102.Name = "toolStripSeparator102";
            // 
            // toolStripSeparator103
            // 
            toolStripSeparator103.AccessibleDescription = null;
            toolStripSeparator103.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator103, "toolStripSeparator103");
            toolStripSeparator103.Name = "toolStripSeparator103";
            // 
            // toolStripSeparator200
            // 
            toolStripSeparator200.AccessibleDescription = null;
            toolStripSeparator200.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator200, "toolStripSeparator200");
            toolStripSeparator200.Name = "toolStripSeparator200";
            // 
            // toolStripSeparator201
            // 
            toolStripSeparator201.AccessibleDescription = null;
            toolStripSeparator201.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator201, "toolStripSeparator201");
            toolStripSeparator201.Name = "toolStripSeparator201";
            // 
            // toolStripSeparator202
            // 
            toolStripSeparator202.AccessibleDescription = null;
            toolStripSeparator202.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator202, "toolStripSeparator202");
            toolStripSeparator202.Name = "toolStripSeparator202";
            // 
            // toolStripSeparator203
            // 
            toolStripSeparator203.AccessibleDescription = null;
            toolStripSeparator203.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator203, "toolStripSeparator203");
            toolStripSeparator203.Name = "toolStripSeparator203";
            // 
            // toolStripSeparator204
            // 
            toolStripSeparator204.AccessibleDescription = null;
            toolStripSeparator204.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator204, "toolStripSeparator204");
            toolStripSeparator204.Name = "toolStripSeparator204";
            // 
            // toolStripSeparator300
            // 
            toolStripSeparator300.AccessibleDescription = null;
            toolStripSeparator300.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator300, "toolStripSeparator300");
            toolStripSeparator300.Name = "toolStripSeparator300";
            // 
            // toolStripSeparator301
            // 
            toolStripSeparator301.AccessibleDescription = null;
            toolStripSeparator301.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator301, "toolStripSeparator301");
            toolStripSeparator301.Name = "toolStripSeparator301";
            // 
            // toolStripSeparator20
            // 
            toolStripSeparator20.AccessibleDescription = null;
            toolStripSeparator20.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator20, "toolStripSeparator20");
            toolStripSeparator20.Name = "toolStripSeparator20";
            // 
            // toolStripSeparator400
            // 
            this.toolStripSeparator400.AccessibleDescription = null;
            this.toolStripSeparator400.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator400, "toolStripSeparator400");
            this.toolStripSeparator400.Name = "toolStripSeparator400";
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.AccessibleDescription = null;
            this.toolStripSeparator21.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator21, "toolStripSeparator21");
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            // 
            // pageContextMenuStrip
            // 
            this.pageContextMenuStrip.AccessibleDescription = null;
            this.pageContextMenuStrip.AccessibleName = null;
            resources.ApplyResources(this.pageContextMenuStrip, "pageContextMenuStrip");
            this.pageContextMenuStrip.BackgroundImage = null;
            this.pageContextMenuStrip.Font = null;
            this.pageContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPageCut,
            this.menuPageCopy,
            this.menuPagePaste,
            this.menuPageClear,
            this.toolStripSeparator400,
            this.menuPageZOrder,
            this.menuPageMove,
            this.toolStripSeparator14,
            this.menuPageGroup,
            this.menuPageUngroup,
            this.menuPageRegroup,
            this.menuPageCellStyle,
            this.menuPageLineStyle});
            this.pageContextMenuStrip.Name = "pageContextMenuStrip";
            this.pageContextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.pageContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.pageContextMenuStrip_Opening);
            this.pageContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.pageContextMenuStrip_ItemClicked);
            // 
            // menuPageCut
            // 
            this.menuPageCut.AccessibleDescription = null;
            this.menuPageCut.AccessibleName = null;
            resources.ApplyResources(this.menuPageCut, "menuPageCut");
            this.menuPageCut.BackgroundImage = null;
            this.menuPageCut.Name = "menuPageCut";
            this.menuPageCut.ShortcutKeyDisplayString = null;
            // 
            // menuPageCopy
            // 
            this.menuPageCopy.AccessibleDescription = null;
            this.menuPageCopy.AccessibleName = null;
            resources.ApplyResources(this.menuPageCopy, "menuPageCopy");
            this.menuPageCopy.BackgroundImage = null;
            this.menuPageCopy.Name = "menuPageCopy";
            this.menuPageCopy.ShortcutKeyDisplayString = null;
            // 
            // menuPagePaste
            // 
            this.menuPagePaste.AccessibleDescription = null;
            this.menuPagePaste.AccessibleName = null;
            resources.ApplyResources(this.menuPagePaste, "menuPagePaste");
            this.menuPagePaste.BackgroundImage = null;
            this.menuPagePaste.Name = "menuPagePaste";
            this.menuPagePaste.ShortcutKeyDisplayString = null;
            // 
            // menuPageClear
            // 
            this.menuPageClear.AccessibleDescription = null;
            this.menuPageClear.AccessibleName = null;
            resources.ApplyResources(this.menuPageClear, "menuPageClear");
            this.menuPageClear.BackgroundImage = null;
            this.menuPageClear.Name = "menuPageClear";
            this.menuPageClear.ShortcutKeyDisplayString = null;
            // 
            // menuPageZOrder
            // 
            this.menuPageZOrder.AccessibleDescription = null;
            this.menuPageZOrder.AccessibleName = null;
            resources.ApplyResources(this.menuPageZOrder, "menuPageZOrder");
            this.menuPageZOrder.BackgroundImage = null;
            this.menuPageZOrder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPageZOrderFront,
            this.menuPageZOrderForward,
            this.menuPageZOrderBackward,
            this.menuPageZOrderBack});
            this.menuPageZOrder.Name = "menuPageZOrder";
            this.menuPageZOrder.ShortcutKeyDisplayString = null;
            // 
            // menuPageZOrderFront
            // 
            this.menuPageZOrderFront.AccessibleDescription = null;
            this.menuPageZOrderFront.AccessibleName = null;
            resources.ApplyResources(this.menuPageZOrderFront, "menuPageZOrderFront");
            this.menuPageZOrderFront.BackgroundImage = null;
            this.menuPageZOrderFront.Image = global::EvvoDex.Template.Properties.Resources.BringToFrontHS;
            this.menuPageZOrderFront.Name = "menuPageZOrderFront";
            this.menuPageZOrderFront.ShortcutKeyDisplayString = null;
            this.menuPageZOrderFront.Click += new System.EventHandler(this.pageContextMenuStrip_ItemClicked);
            // 
            // menuPageZOrderForward
            // 
            this.menuPageZOrderForward.AccessibleDescription = null;
            this.menuPageZOrderForward.AccessibleName = null;
            resources.ApplyResources(this.menuPageZOrderForward, "menuPageZOrderForward");
            this.menuPageZOrderForward.BackgroundImage = null;
            this.menuPageZOrderForward.Image = global::EvvoDex.Template.Properties.Resources.BringForwardHS;
            this.menuPageZOrderForward.Name = "menuPageZOrderForward";
            this.menuPageZOrderForward.ShortcutKeyDisplayString = null;
            this.menuPageZOrderForward.Click += new System.EventHandler(this.pageContextMenuStrip_ItemClicked);
            // 
            // menuPageZOrderBackward
            // 
            this.menuPageZOrderBackward.AccessibleDescription = null;
            this.menuPageZOrderBackward.AccessibleName = null;
            resources.ApplyResources(this.menuPageZOrderBackward, "menuPageZOrderBackward");
            this.menuPageZOrderBackward.BackgroundImage = null;
            this.menuPageZOrderBackward.Image = global::EvvoDex.Template.Properties.Resources.SendBackwardHS;
            this.menuPageZOrderBackward.Name = "menuPageZOrderBackward";
            this.menuPageZOrderBackward.ShortcutKeyDisplayString = null;
            this.menuPageZOrderBackward.Click += new System.EventHandler(this.pageContextMenuStrip_ItemClicked);
            // 
            // menuPageZOrderBack
            // 
            this.menuPageZOrderBack.AccessibleDescription = null;
            this.menuPageZOrderBack.AccessibleName = null;
            resources.ApplyResources(this.menuPageZOrderBack, "menuPageZOrderBack");
            this.menuPageZOrderBack.BackgroundImage = null;
            this.menuPageZOrderBack.Image = global::EvvoDex.Template.Properties.Resources.SendToBackHS;
            this.menuPageZOrderBack.Name = "menuPageZOrderBack";
            this.menuPageZOrderBack.ShortcutKeyDisplayString = null;
            this.menuPageZOrderBack.Click += new System.EventHandler(this.pageContextMenuStrip_ItemClicked);
            // 
            // menuPageMove
            // 
            this.menuPageMove.AccessibleDescription = null;
            this.menuPageMove.AccessibleName = null;
            resources.ApplyResources(this.menuPageMove, "menuPageMove");
            this.menuPageMove.BackgroundImage = null;
            this.menuPageMove.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPageMoveLeft,
            this.menuPageMoveCenter,
            this.menuPageMoveRight,
            this.menuPageMoveSpaceX,
            this.toolStripSeparator22,
            this.menuPageMoveTop,
            this.menuPageMoveMiddle,
            this.menuPageMoveBottom,
            this.menuPageMoveSpaceY});
            this.menuPageMove.Name = "menuPageMove";
            this.menuPageMove.ShortcutKeyDisplayString = null;
            // 
            // menuPageMoveLeft
            // 
            this.menuPageMoveLeft.AccessibleDescription = null;
            this.menuPageMoveLeft.AccessibleName = null;
            resources.ApplyResources(this.menuPageMoveLeft, "menuPageMoveLeft");
            this.menuPageMoveLeft.BackgroundImage = null;
            this.menuPageMoveLeft.Image = global::EvvoDex.Template.Properties.Resources.AlignObjectsLeftHS;
            this.menuPageMoveLeft.Name = "menuPageMoveLeft";
            this.menuPageMoveLeft.ShortcutKeyDisplayString = null;
            this.menuPageMoveLeft.Click += new System.EventHandler(this.pageContextMenuStrip_ItemClicked);
            // 
            // menuPageMoveCenter
            // 
            this.menuPageMoveCenter.AccessibleDescription = null;
            this.menuPageMoveCenter.AccessibleName = null;
            resources.ApplyResources(this.menuPageMoveCenter, "menuPageMoveCenter");
            this.menuPageMoveCenter.BackgroundImage = null;
            this.menuPageMoveCenter.Image = global::EvvoDex.Template.Properties.Resources.AlignObjectsCenteredHorizontalHS;
            this.menuPageMoveCenter.Name = "menuPageMoveCenter";
            this.menuPageMoveCenter.ShortcutKeyDisplayString = null;
            this.menuPageMoveCenter.Click += new System.EventHandler(this.pageContextMenuStrip_ItemClicked);
            // 
            // menuPageMoveRight
            // 
            this.menuPageMoveRight.AccessibleDescription = null;
            this.menuPageMoveRight.AccessibleName = null;
            resources.ApplyResources(this.menuPageMoveRight, "menuPageMoveRight");
            this.menuPageMoveRight.BackgroundImage = null;
            this.menuPageMoveRight.Image = global::EvvoDex.Template.Properties.Resources.AlignObjectsRightHS;
            this.menuPageMoveRight.Name = "menuPageMoveRight";
            this.menuPageMoveRight.ShortcutKeyDisplayString = null;
            this.menuPageMoveRight.Click += new System.EventHandler(this.pageContextMenuStrip_ItemClicked);
            // 
            // menuPageMoveSpaceX
            // 
            this.menuPageMoveSpaceX.AccessibleDescription = null;
            this.menuPageMoveSpaceX.AccessibleName = null;
            resources.ApplyResources(this.menuPageMoveSpaceX, "menuPageMoveSpaceX");
            this.menuPageMoveSpaceX.BackgroundImage = null;
            this.menuPageMoveSpaceX.Image = global::EvvoDex.Template.Properties.Resources.MoveSpaceX;
            this.menuPageMoveSpaceX.Name = "menuPageMoveSpaceX";
            this.menuPageMoveSpaceX.ShortcutKeyDisplayString = null;
            this.menuPageMoveSpaceX.Click += new System.EventHandler(this.pageContextMenuStrip_ItemClicked);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.AccessibleDescription = null;
            this.toolStripSeparator22.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator22, "toolStripSeparator22");
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            // 
            // menuPageMoveTop
            // 
            this.menuPageMoveTop.AccessibleDescription = null;
            this.menuPageMoveTop.AccessibleName = null;
            resources.ApplyResources(this.menuPageMoveTop, "menuPageMoveTop");
            this.menuPageMoveTop.BackgroundImage = null;
            this.menuPageMoveTop.Image = global::EvvoDex.Template.Properties.Resources.AlignObjectsTopHS;
            this.menuPageMoveTop.Name = "menuPageMoveTop";
            this.menuPageMoveTop.ShortcutKeyDisplayString = null;
            this.menuPageMoveTop.Click += new System.EventHandler(this.pageContextMenuStrip_ItemClicked);
            // 
            // menuPageMoveMiddle
            // 
            this.menuPageMoveMiddle.AccessibleDescription = null;
            this.menuPageMoveMiddle.AccessibleName = null;
            resources.ApplyResources(this.menuPageMoveMiddle, "menuPageMoveMiddle");
            this.menuPageMoveMiddle.BackgroundImage = null;
            this.menuPageMoveMiddle.Image = global::EvvoDex.Template.Properties.Resources.AlignObjectsCenteredVerticalHS;
            this.menuPageMoveMiddle.Name = "menuPageMoveMiddle";
            this.menuPageMoveMiddle.ShortcutKeyDisplayString = null;
            this.menuPageMoveMiddle.Click += new System.EventHandler(this.pageContextMenuStrip_ItemClicked);
            // 
            // menuPageMoveBottom
            // 
            this.menuPageMoveBottom.AccessibleDescription = null;
            this.menuPageMoveBottom.AccessibleName = null;
            resources.ApplyResources(this.menuPageMoveBottom, "menuPageMoveBottom");
            this.menuPageMoveBottom.BackgroundImage = null;
            this.menuPageMoveBottom.Image = global::EvvoDex.Template.Properties.Resources.AlignObjectsBottomHS;
            this.menuPageMoveBottom.Name = "menuPageMoveBottom";
            this.menuPageMoveBottom.ShortcutKeyDisplayString = null;
            this.menuPageMoveBottom.Click += new System.EventHandler(this.pageContextMenuStrip_ItemClicked);
            // 
            // menuPageMoveSpaceY
            // 
            this.menuPageMoveSpaceY.AccessibleDescription = null;
            this.menuPageMoveSpaceY.AccessibleName = null;
            resources.ApplyResources(this.menuPageMoveSpaceY, "menuPageMoveSpaceY");
            this.menuPageMoveSpaceY.BackgroundImage = null;
            this.menuPageMoveSpaceY.Image = global::EvvoDex.Template.Properties.Resources.MoveSpaceY;
            this.menuPageMoveSpaceY.Name = "menuPageMoveSpaceY";
            this.menuPageMoveSpaceY.ShortcutKeyDisplayString = null;
            this.menuPageMoveSpaceY.Click += new System.EventHandler(this.pageContextMenuStrip_ItemClicked);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.AccessibleDescription = null;
            this.toolStripSeparator14.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            // 
            // menuPageGroup
            // 
            this.menuPageGroup.AccessibleDescription = null;
            this.menuPageGroup.AccessibleName = null;
            resources.ApplyResources(this.menuPageGroup, "menuPageGroup");
            this.menuPageGroup.BackgroundImage = null;
            this.menuPageGroup.Image = global::EvvoDex.Template.Properties.Resources.ToolLayoutGroup;
            this.menuPageGroup.Name = "menuPageGroup";
            this.menuPageGroup.ShortcutKeyDisplayString = null;
            // 
            // menuPageUngroup
            // 
            this.menuPageUngroup.AccessibleDescription = null;
            this.menuPageUngroup.AccessibleName = null;
            resources.ApplyResources(this.menuPageUngroup, "menuPageUngroup");
            this.menuPageUngroup.BackgroundImage = null;
            this.menuPageUngroup.Image = global::EvvoDex.Template.Properties.Resources.ToolLayoutUngroup;
            this.menuPageUngroup.Name = "menuPageUngroup";
            this.menuPageUngroup.ShortcutKeyDisplayString = null;
            // 
            // menuPageRegroup
            // 
            this.menuPageRegroup.AccessibleDescription = null;
            this.menuPageRegroup.AccessibleName = null;
            resources.ApplyResources(this.menuPageRegroup, "menuPageRegroup");
            this.menuPageRegroup.BackgroundImage = null;
            this.menuPageRegroup.Name = "menuPageRegroup";
            this.menuPageRegroup.ShortcutKeyDisplayString = null;
            this.menuPageRegroup.Click += new System.EventHandler(this.menuPageRegroup_Click);
            // 
            // menuPageCellStyle
            // 
            this.menuPageCellStyle.AccessibleDescription = null;
            this.menuPageCellStyle.AccessibleName = null;
            resources.ApplyResources(this.menuPageCellStyle, "menuPageCellStyle");
            this.menuPageCellStyle.BackgroundImage = null;
            this.menuPageCellStyle.Name = "menuPageCellStyle";
            this.menuPageCellStyle.ShortcutKeyDisplayString = null;
            this.menuPageCellStyle.Click += new System.EventHandler(this.menuPageCellStyle_Click);
            // 
            // menuPageLineStyle
            // 
            this.menuPageLineStyle.AccessibleDescription = null;
            this.menuPageLineStyle.AccessibleName = null;
            resources.ApplyResources(this.menuPageLineStyle, "menuPageLineStyle");
            this.menuPageLineStyle.BackgroundImage = null;
            this.menuPageLineStyle.Name = "menuPageLineStyle";
            this.menuPageLineStyle.ShortcutKeyDisplayString = null;
            this.menuPageLineStyle.Click += new System.EventHandler(this.menuPageLineStyle_Click);
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.AccessibleDescription = null;
            this.mainMenuStrip.AccessibleName = null;
            resources.ApplyResources(this.mainMenuStrip, "mainMenuStrip");
            this.mainMenuStrip.BackgroundImage = null;
            this.mainMenuStrip.Font = null;
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuView,
            this.menuImport,
            this.menuLayout,
            this.menuDataBase,
            this.imageQualityMenu,
            this.menuSettings,
            this.menuHelp,
            this.docSelectToolStripComboBox});
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.mainMenuStrip.ShowItemToolTips = true;
            // 
            // menuFile
            // 
            this.menuFile.AccessibleDescription = null;
            this.menuFile.AccessibleName = null;
            resources.ApplyResources(this.menuFile, "menuFile");
            this.menuFile.BackgroundImage = null;
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileNew,
            this.menuFileOpen,
            toolStripSeparator001,
            this.menuFileSave,
            this.menuFileSaveAs,
            this.toolStripSeparator10,
            this.formSettoolStripMenuItem,
            this.toolStripSeparator4,
            this.menuFilePrint,
            this.menuFilePrintPreview,
            toolStripSeparator003,
            this.menuFileRecent,
            toolStripSeparator004,
            this.closeDocumentToolStripMenuItem,
            this.menuFileExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.menuFile.ShortcutKeyDisplayString = null;
            this.menuFile.DropDownOpening += new System.EventHandler(this.menuStrip_DropDownOpening);
            // 
            // menuFileNew
            // 
            this.menuFileNew.AccessibleDescription = null;
            this.menuFileNew.AccessibleName = null;
            resources.ApplyResources(this.menuFileNew, "menuFileNew");
            this.menuFileNew.BackgroundImage = null;
            this.menuFileNew.Name = "menuFileNew";
            this.menuFileNew.ShortcutKeyDisplayString = null;
            this.menuFileNew.Click += new System.EventHandler(this.menuFile_ItemClicked);
            // 
            // menuFileOpen
            // 
            this.menuFileOpen.AccessibleDescription = null;
            this.menuFileOpen.AccessibleName = null;
            resources.ApplyResources(this.menuFileOpen, "menuFileOpen");
            this.menuFileOpen.BackgroundImage = null;
            this.menuFileOpen.Name = "menuFileOpen";
            this.menuFileOpen.ShortcutKeyDisplayString = null;
            this.menuFileOpen.Click += new System.EventHandler(this.menuFile_ItemClicked);
            // 
            // menuFileSave
            // 
            this.menuFileSave.AccessibleDescription = null;
            this.menuFileSave.AccessibleName = null;
            resources.ApplyResources(this.menuFileSave, "menuFileSave");
            this.menuFileSave.BackgroundImage = null;
            this.menuFileSave.Name = "menuFileSave";
            this.menuFileSave.ShortcutKeyDisplayString = null;
            this.menuFileSave.Click += new System.EventHandler(this.menuFile_ItemClicked);
            // 
            // menuFileSaveAs
            // 
            this.menuFileSaveAs.AccessibleDescription = null;
            this.menuFileSaveAs.AccessibleName = null;
            resources.ApplyResources(this.menuFileSaveAs, "menuFileSaveAs");
            this.menuFileSaveAs.BackgroundImage = null;
            this.menuFileSaveAs.Name = "menuFileSaveAs";
            this.menuFileSaveAs.ShortcutKeyDisplayString = null;
            this.menuFileSaveAs.Click += new System.EventHandler(this.menuFile_ItemClicked);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.AccessibleDescription = null;
            this.toolStripSeparator10.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // formSettoolStripMenuItem
            // 
            this.formSettoolStripMenuItem.AccessibleDescription = null;
            this.formSettoolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.formSettoolStripMenuItem, "formSettoolStripMenuItem");
            this.formSettoolStripMenuItem.BackgroundImage = null;
            this.formSettoolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.formInscertToolStripMenuItem,
            this.formNameChangeToolStripMenuItem,
            this.formDeleteToolStripMenuItem,
            this.formCopyToolStripMenuItem,
            this.moveCopyToolStripMenuItem});
            this.formSettoolStripMenuItem.Name = "formSettoolStripMenuItem";
            this.formSettoolStripMenuItem.ShortcutKeyDisplayString = null;
            this.formSettoolStripMenuItem.Click += new System.EventHandler(this.menuFile_ItemClicked);
            // 
            // formInscertToolStripMenuItem
            // 
            this.formInscertToolStripMenuItem.AccessibleDescription = null;
            this.formInscertToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.formInscertToolStripMenuItem, "formInscertToolStripMenuItem");
            this.formInscertToolStripMenuItem.BackgroundImage = null;
            this.formInscertToolStripMenuItem.Name = "formInscertToolStripMenuItem";
            this.formInscertToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.formInscertToolStripMenuItem.Click += new System.EventHandler(this.formIncertToolStripMenuItem_Click);
            // 
            // formNameChangeToolStripMenuItem
            // 
            this.formNameChangeToolStripMenuItem.AccessibleDescription = null;
            this.formNameChangeToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.formNameChangeToolStripMenuItem, "formNameChangeToolStripMenuItem");
            this.formNameChangeToolStripMenuItem.BackgroundImage = null;
            this.formNameChangeToolStripMenuItem.Name = "formNameChangeToolStripMenuItem";
            this.formNameChangeToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.formNameChangeToolStripMenuItem.Click += new System.EventHandler(this.formNameChangeToolStripMenuItem_Click);
            // 
            // formDeleteToolStripMenuItem
            // 
            this.formDeleteToolStripMenuItem.AccessibleDescription = null;
            this.formDeleteToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.formDeleteToolStripMenuItem, "formDeleteToolStripMenuItem");
            this.formDeleteToolStripMenuItem.BackgroundImage = null;
            this.formDeleteToolStripMenuItem.Name = "formDeleteToolStripMenuItem";
            this.formDeleteToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.formDeleteToolStripMenuItem.Click += new System.EventHandler(this.formDeleteToolStripMenuItem_Click);
            // 
            // formCopyToolStripMenuItem
            // 
            this.formCopyToolStripMenuItem.AccessibleDescription = null;
            this.formCopyToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.formCopyToolStripMenuItem, "formCopyToolStripMenuItem");
            this.formCopyToolStripMenuItem.BackgroundImage = null;
            this.formCopyToolStripMenuItem.Name = "formCopyToolStripMenuItem";
            this.formCopyToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.formCopyToolStripMenuItem.Click += new System.EventHandler(this.formCopyToolStripMenuItem_Click);
            // 
            // moveCopyToolStripMenuItem
            // 
            this.moveCopyToolStripMenuItem.AccessibleDescription = null;
            this.moveCopyToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.moveCopyToolStripMenuItem, "moveCopyToolStripMenuItem");
            this.moveCopyToolStripMenuItem.BackgroundImage = null;
            this.moveCopyToolStripMenuItem.Name = "moveCopyToolStripMenuItem";
            this.moveCopyToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.moveCopyToolStripMenuItem.Click += new System.EventHandler(this.moveCopyToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.AccessibleDescription = null;
            this.toolStripSeparator4.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // menuFilePrint
            // 
            this.menuFilePrint.AccessibleDescription = null;
            this.menuFilePrint.AccessibleName = null;
            resources.ApplyResources(this.menuFilePrint, "menuFilePrint");
            this.menuFilePrint.BackgroundImage = null;
            this.menuFilePrint.Image = global::EvvoDex.Template.Properties.Resources.PrintHS;
            this.menuFilePrint.Name = "menuFilePrint";
            this.menuFilePrint.ShortcutKeyDisplayString = null;
            this.menuFilePrint.Click += new System.EventHandler(this.menuFile_ItemClicked);
            // 
            // menuFilePrintPreview
            // 
            this.menuFilePrintPreview.AccessibleDescription = null;
            this.menuFilePrintPreview.AccessibleName = null;
            resources.ApplyResources(this.menuFilePrintPreview, "menuFilePrintPreview");
            this.menuFilePrintPreview.BackgroundImage = null;
            this.menuFilePrintPreview.Name = "menuFilePrintPreview";
            this.menuFilePrintPreview.ShortcutKeyDisplayString = null;
            this.menuFilePrintPreview.Click += new System.EventHandler(this.menuFile_ItemClicked);
            // 
            // menuFileRecent
            // 
            this.menuFileRecent.AccessibleDescription = null;
            this.menuFileRecent.AccessibleName = null;
            resources.ApplyResources(this.menuFileRecent, "menuFileRecent");
            this.menuFileRecent.BackgroundImage = null;
            this.menuFileRecent.Name = "menuFileRecent";
            this.menuFileRecent.ShortcutKeyDisplayString = null;
            // 
            // closeDocumentToolStripMenuItem
            // 
            this.closeDocumentToolStripMenuItem.AccessibleDescription = null;
            this.closeDocumentToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.closeDocumentToolStripMenuItem, "closeDocumentToolStripMenuItem");
            this.closeDocumentToolStripMenuItem.BackgroundImage = null;
            this.closeDocumentToolStripMenuItem.Name = "closeDocumentToolStripMenuItem";
            this.closeDocumentToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.closeDocumentToolStripMenuItem.Click += new System.EventHandler(this.closeDocumentToolStripMenuItem_Click);
            // 
            // menuFileExit
            // 
            this.menuFileExit.AccessibleDescription = null;
            this.menuFileExit.AccessibleName = null;
            resources.ApplyResources(this.menuFileExit, "menuFileExit");
            this.menuFileExit.BackgroundImage = null;
            this.menuFileExit.Name = "menuFileExit";
            this.menuFileExit.ShortcutKeyDisplayString = null;
            this.menuFileExit.Click += new System.EventHandler(this.menuFile_ItemClicked);
            // 
            // menuEdit
            // 
            this.menuEdit.AccessibleDescription = null;
            this.menuEdit.AccessibleName = null;
            resources.ApplyResources(this.menuEdit, "menuEdit");
            this.menuEdit.BackgroundImage = null;
            this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEditUndo,
            this.menuEditRedo,
            toolStripSeparator011,
            this.menuEditCut,
            this.menuEditCopy,
            this.menuEditPaste,
            this.menuEditClear,
            toolStripSeparator012,
            this.menuEditSelectAll,
            this.menuEditSelect});
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.menuEdit.ShortcutKeyDisplayString = null;
            this.menuEdit.DropDownOpening += new System.EventHandler(this.menuStrip_DropDownOpening);
            // 
            // menuEditUndo
            // 
            this.menuEditUndo.AccessibleDescription = null;
            this.menuEditUndo.AccessibleName = null;
            resources.ApplyResources(this.menuEditUndo, "menuEditUndo");
            this.menuEditUndo.BackgroundImage = null;
            this.menuEditUndo.Image = global::EvvoDex.Template.Properties.Resources.Edit_UndoHS;
            this.menuEditUndo.Name = "menuEditUndo";
            this.menuEditUndo.ShortcutKeyDisplayString = null;
            this.menuEditUndo.Click += new System.EventHandler(this.menuEdit_ItemClicked);
            // 
            // menuEditRedo
            // 
            this.menuEditRedo.AccessibleDescription = null;
            this.menuEditRedo.AccessibleName = null;
            resources.ApplyResources(this.menuEditRedo, "menuEditRedo");
            this.menuEditRedo.BackgroundImage = null;
            this.menuEditRedo.Image = global::EvvoDex.Template.Properties.Resources.Edit_RedoHS;
            this.menuEditRedo.Name = "menuEditRedo";
            this.menuEditRedo.ShortcutKeyDisplayString = null;
            this.menuEditRedo.Click += new System.EventHandler(this.menuEdit_ItemClicked);
            // 
            // menuEditCut
            // 
            this.menuEditCut.AccessibleDescription = null;
            this.menuEditCut.AccessibleName = null;
            resources.ApplyResources(this.menuEditCut, "menuEditCut");
            this.menuEditCut.BackgroundImage = null;
            this.menuEditCut.Name = "menuEditCut";
            this.menuEditCut.ShortcutKeyDisplayString = null;
            this.menuEditCut.Click += new System.EventHandler(this.menuEdit_ItemClicked);
            // 
            // menuEditCopy
            // 
            this.menuEditCopy.AccessibleDescription = null;
            this.menuEditCopy.AccessibleName = null;
            resources.ApplyResources(this.menuEditCopy, "menuEditCopy");
            this.menuEditCopy.BackgroundImage = null;
            this.menuEditCopy.Name = "menuEditCopy";
            this.menuEditCopy.ShortcutKeyDisplayString = null;
            this.menuEditCopy.Click += new System.EventHandler(this.menuEdit_ItemClicked);
            // 
            // menuEditPaste
            // 
            this.menuEditPaste.AccessibleDescription = null;
            this.menuEditPaste.AccessibleName = null;
            resources.ApplyResources(this.menuEditPaste, "menuEditPaste");
            this.menuEditPaste.BackgroundImage = null;
            this.menuEditPaste.Name = "menuEditPaste";
            this.menuEditPaste.ShortcutKeyDisplayString = null;
            this.menuEditPaste.Click += new System.EventHandler(this.menuEdit_ItemClicked);
            // 
            // menuEditClear
            // 
            this.menuEditClear.AccessibleDescription = null;
            this.menuEditClear.AccessibleName = null;
            resources.ApplyResources(this.menuEditClear, "menuEditClear");
            this.menuEditClear.BackgroundImage = null;
            this.menuEditClear.Name = "menuEditClear";
            this.menuEditClear.ShortcutKeyDisplayString = null;
            this.menuEditClear.Click += new System.EventHandler(this.menuEdit_ItemClicked);
            // 
            // menuEditSelectAll
            // 
            this.menuEditSelectAll.AccessibleDescription = null;
            this.menuEditSelectAll.AccessibleName = null;
            resources.ApplyResources(this.menuEditSelectAll, "menuEditSelectAll");
            this.menuEditSelectAll.BackgroundImage = null;
            this.menuEditSelectAll.Name = "menuEditSelectAll";
            this.menuEditSelectAll.ShortcutKeyDisplayString = null;
            this.menuEditSelectAll.Click += new System.EventHandler(this.menuEdit_ItemClicked);
            // 
            // menuEditSelect
            // 
            this.menuEditSelect.AccessibleDescription = null;
            this.menuEditSelect.AccessibleName = null;
            resources.ApplyResources(this.menuEditSelect, "menuEditSelect");
            this.menuEditSelect.BackgroundImage = null;
            this.menuEditSelect.Name = "menuEditSelect";
            this.menuEditSelect.ShortcutKeyDisplayString = null;
            this.menuEditSelect.Click += new System.EventHandler(this.menuEdit_ItemClicked);
            // 
            // menuView
            // 
            this.menuView.AccessibleDescription = null;
            this.menuView.AccessibleName = null;
            resources.ApplyResources(this.menuView, "menuView");
            this.menuView.BackgroundImage = null;
            this.menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuViewToolBar,
            this.menuViewStatusBar,
            toolStripSeparator022,
            this.menuViewRuler,
            this.menuViewGuideBar,
            this.menuViewGrid,
            toolStripSeparator023,
            this.menuViewZoom,
            this.toolStripSeparator1,
            this.menuViewSheetView});
            this.menuView.Name = "menuView";
            this.menuView.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.menuView.ShortcutKeyDisplayString = null;
            this.menuView.DropDownOpening += new System.EventHandler(this.menuStrip_DropDownOpening);
            // 
            // menuViewToolBar
            // 
            this.menuViewToolBar.AccessibleDescription = null;
            this.menuViewToolBar.AccessibleName = null;
            resources.ApplyResources(this.menuViewToolBar, "menuViewToolBar");
            this.menuViewToolBar.BackgroundImage = null;
            this.menuViewToolBar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuViewToolBarMain,
            this.menuViewToolBarImport,
            this.menuViewToolBarLayout});
            this.menuViewToolBar.Name = "menuViewToolBar";
            this.menuViewToolBar.ShortcutKeyDisplayString = null;
            // 
            // menuViewToolBarMain
            // 
            this.menuViewToolBarMain.AccessibleDescription = null;
            this.menuViewToolBarMain.AccessibleName = null;
            resources.ApplyResources(this.menuViewToolBarMain, "menuViewToolBarMain");
            this.menuViewToolBarMain.BackgroundImage = null;
            this.menuViewToolBarMain.Name = "menuViewToolBarMain";
            this.menuViewToolBarMain.ShortcutKeyDisplayString = null;
            this.menuViewToolBarMain.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // menuViewToolBarImport
            // 
            this.menuViewToolBarImport.AccessibleDescription = null;
            this.menuViewToolBarImport.AccessibleName = null;
            resources.ApplyResources(this.menuViewToolBarImport, "menuViewToolBarImport");
            this.menuViewToolBarImport.BackgroundImage = null;
            this.menuViewToolBarImport.Name = "menuViewToolBarImport";
            this.menuViewToolBarImport.ShortcutKeyDisplayString = null;
            this.menuViewToolBarImport.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // menuViewToolBarLayout
            // 
            this.menuViewToolBarLayout.AccessibleDescription = null;
            this.menuViewToolBarLayout.AccessibleName = null;
            resources.ApplyResources(this.menuViewToolBarLayout, "menuViewToolBarLayout");
            this.menuViewToolBarLayout.BackgroundImage = null;
            this.menuViewToolBarLayout.Name = "menuViewToolBarLayout";
            this.menuViewToolBarLayout.ShortcutKeyDisplayString = null;
            this.menuViewToolBarLayout.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // menuViewStatusBar
            // 
            this.menuViewStatusBar.AccessibleDescription = null;
            this.menuViewStatusBar.AccessibleName = null;
            resources.ApplyResources(this.menuViewStatusBar, "menuViewStatusBar");
            this.menuViewStatusBar.BackgroundImage = null;
            this.menuViewStatusBar.Name = "menuViewStatusBar";
            this.menuViewStatusBar.ShortcutKeyDisplayString = null;
            this.menuViewStatusBar.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // menuViewRuler
            // 
            this.menuViewRuler.AccessibleDescription = null;
            this.menuViewRuler.AccessibleName = null;
            resources.ApplyResources(this.menuViewRuler, "menuViewRuler");
            this.menuViewRuler.BackgroundImage = null;
            this.menuViewRuler.Name = "menuViewRuler";
            this.menuViewRuler.ShortcutKeyDisplayString = null;
            this.menuViewRuler.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // menuViewGuideBar
            // 
            this.menuViewGuideBar.AccessibleDescription = null;
            this.menuViewGuideBar.AccessibleName = null;
            resources.ApplyResources(this.menuViewGuideBar, "menuViewGuideBar");
            this.menuViewGuideBar.BackgroundImage = null;
            this.menuViewGuideBar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuViewGuideVisible,
            this.menuViewGuideSnap,
            toolStripSeparator024,
            this.menuViewGuideAddH,
            this.menuViewGuideAddV,
            this.toolStripSeparator11,
            this.menuViewGuideClear,
            this.toolStripSeparator12,
            this.settingGuideToolStripMenuItem});
            this.menuViewGuideBar.Name = "menuViewGuideBar";
            this.menuViewGuideBar.ShortcutKeyDisplayString = null;
            // 
            // menuViewGuideVisible
            // 
            this.menuViewGuideVisible.AccessibleDescription = null;
            this.menuViewGuideVisible.AccessibleName = null;
            resources.ApplyResources(this.menuViewGuideVisible, "menuViewGuideVisible");
            this.menuViewGuideVisible.BackgroundImage = null;
            this.menuViewGuideVisible.Name = "menuViewGuideVisible";
            this.menuViewGuideVisible.ShortcutKeyDisplayString = null;
            this.menuViewGuideVisible.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // menuViewGuideSnap
            // 
            this.menuViewGuideSnap.AccessibleDescription = null;
            this.menuViewGuideSnap.AccessibleName = null;
            resources.ApplyResources(this.menuViewGuideSnap, "menuViewGuideSnap");
            this.menuViewGuideSnap.BackgroundImage = null;
            this.menuViewGuideSnap.Name = "menuViewGuideSnap";
            this.menuViewGuideSnap.ShortcutKeyDisplayString = null;
            this.menuViewGuideSnap.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // menuViewGuideAddH
            // 
            this.menuViewGuideAddH.AccessibleDescription = null;
            this.menuViewGuideAddH.AccessibleName = null;
            resources.ApplyResources(this.menuViewGuideAddH, "menuViewGuideAddH");
            this.menuViewGuideAddH.BackgroundImage = null;
            this.menuViewGuideAddH.Name = "menuViewGuideAddH";
            this.menuViewGuideAddH.ShortcutKeyDisplayString = null;
            this.menuViewGuideAddH.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // menuViewGuideAddV
            // 
            this.menuViewGuideAddV.AccessibleDescription = null;
            this.menuViewGuideAddV.AccessibleName = null;
            resources.ApplyResources(this.menuViewGuideAddV, "menuViewGuideAddV");
            this.menuViewGuideAddV.BackgroundImage = null;
            this.menuViewGuideAddV.Name = "menuViewGuideAddV";
            this.menuViewGuideAddV.ShortcutKeyDisplayString = null;
            this.menuViewGuideAddV.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.AccessibleDescription = null;
            this.toolStripSeparator11.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // menuViewGuideClear
            // 
            this.menuViewGuideClear.AccessibleDescription = null;
            this.menuViewGuideClear.AccessibleName = null;
            resources.ApplyResources(this.menuViewGuideClear, "menuViewGuideClear");
            this.menuViewGuideClear.BackgroundImage = null;
            this.menuViewGuideClear.Name = "menuViewGuideClear";
            this.menuViewGuideClear.ShortcutKeyDisplayString = null;
            this.menuViewGuideClear.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.AccessibleDescription = null;
            this.toolStripSeparator12.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // settingGuideToolStripMenuItem
            // 
            this.settingGuideToolStripMenuItem.AccessibleDescription = null;
            this.settingGuideToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.settingGuideToolStripMenuItem, "settingGuideToolStripMenuItem");
            this.settingGuideToolStripMenuItem.BackgroundImage = null;
            this.settingGuideToolStripMenuItem.Name = "settingGuideToolStripMenuItem";
            this.settingGuideToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.settingGuideToolStripMenuItem.Click += new System.EventHandler(this.settingGuideToolStripMenuItem_Click);
            // 
            // menuViewGrid
            // 
            this.menuViewGrid.AccessibleDescription = null;
            this.menuViewGrid.AccessibleName = null;
            resources.ApplyResources(this.menuViewGrid, "menuViewGrid");
            this.menuViewGrid.BackgroundImage = null;
            this.menuViewGrid.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuViewGridVisible,
            this.menuViewGridSnap,
            this.toolStripSeparator21,
            this.settingGridToolStripMenuItem});
            this.menuViewGrid.Name = "menuViewGrid";
            this.menuViewGrid.ShortcutKeyDisplayString = null;
            // 
            // menuViewGridVisible
            // 
            this.menuViewGridVisible.AccessibleDescription = null;
            this.menuViewGridVisible.AccessibleName = null;
            resources.ApplyResources(this.menuViewGridVisible, "menuViewGridVisible");
            this.menuViewGridVisible.BackgroundImage = null;
            this.menuViewGridVisible.Name = "menuViewGridVisible";
            this.menuViewGridVisible.ShortcutKeyDisplayString = null;
            this.menuViewGridVisible.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // menuViewGridSnap
            // 
            this.menuViewGridSnap.AccessibleDescription = null;
            this.menuViewGridSnap.AccessibleName = null;
            resources.ApplyResources(this.menuViewGridSnap, "menuViewGridSnap");
            this.menuViewGridSnap.BackgroundImage = null;
            this.menuViewGridSnap.Name = "menuViewGridSnap";
            this.menuViewGridSnap.ShortcutKeyDisplayString = null;
            this.menuViewGridSnap.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // settingGridToolStripMenuItem
            // 
            this.settingGridToolStripMenuItem.AccessibleDescription = null;
            this.settingGridToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.settingGridToolStripMenuItem, "settingGridToolStripMenuItem");
            this.settingGridToolStripMenuItem.BackgroundImage = null;
            this.settingGridToolStripMenuItem.Name = "settingGridToolStripMenuItem";
            this.settingGridToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.settingGridToolStripMenuItem.Click += new System.EventHandler(this.settingGridToolStripMenuItem_Click);
            // 
            // menuViewZoom
            // 
            this.menuViewZoom.AccessibleDescription = null;
            this.menuViewZoom.AccessibleName = null;
            resources.ApplyResources(this.menuViewZoom, "menuViewZoom");
            this.menuViewZoom.BackgroundImage = null;
            this.menuViewZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuViewZoomRatio400,
            this.menuViewZoomRatio300,
            this.menuViewZoomRatio200,
            this.menuViewZoomRatio150,
            this.menuViewZoomRatio100,
            this.menuViewZoomRatio075,
            this.menuViewZoomRatio050,
            this.menuViewZoomRatio025,
            toolStripSeparator025,
            this.menuViewZoomFitWidth,
            this.menuViewZoomFitHeight,
            this.menuViewZoomFitBoth});
            this.menuViewZoom.Name = "menuViewZoom";
            this.menuViewZoom.ShortcutKeyDisplayString = null;
            // 
            // menuViewZoomRatio400
            // 
            resources.ApplyResources(this.menuViewZoomRatio400, "menuViewZoomRatio400");
            this.menuViewZoomRatio400.AccessibleName = null;
            this.menuViewZoomRatio400.BackgroundImage = null;
            this.menuViewZoomRatio400.Name = "menuViewZoomRatio400";
            this.menuViewZoomRatio400.ShortcutKeyDisplayString = null;
            this.menuViewZoomRatio400.Tag = "400";
            this.menuViewZoomRatio400.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // menuViewZoomRatio300
            // 
            resources.ApplyResources(this.menuViewZoomRatio300, "menuViewZoomRatio300");
            this.menuViewZoomRatio300.AccessibleName = null;
            this.menuViewZoomRatio300.BackgroundImage = null;
            this.menuViewZoomRatio300.Name = "menuViewZoomRatio300";
            this.menuViewZoomRatio300.ShortcutKeyDisplayString = null;
            this.menuViewZoomRatio300.Tag = "300";
            this.menuViewZoomRatio300.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // menuViewZoomRatio200
            // 
            resources.ApplyResources(this.menuViewZoomRatio200, "menuViewZoomRatio200");
            this.menuViewZoomRatio200.AccessibleName = null;
            this.menuViewZoomRatio200.BackgroundImage = null;
            this.menuViewZoomRatio200.Name = "menuViewZoomRatio200";
            this.menuViewZoomRatio200.ShortcutKeyDisplayString = null;
            this.menuViewZoomRatio200.Tag = "200";
            this.menuViewZoomRatio200.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // menuViewZoomRatio150
            // 
            resources.ApplyResources(this.menuViewZoomRatio150, "menuViewZoomRatio150");
            this.menuViewZoomRatio150.AccessibleName = null;
            this.menuViewZoomRatio150.BackgroundImage = null;
            this.menuViewZoomRatio150.Name = "menuViewZoomRatio150";
            this.menuViewZoomRatio150.ShortcutKeyDisplayString = null;
            this.menuViewZoomRatio150.Tag = "150";
            this.menuViewZoomRatio150.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // menuViewZoomRatio100
            // 
            resources.ApplyResources(this.menuViewZoomRatio100, "menuViewZoomRatio100");
            this.menuViewZoomRatio100.AccessibleName = null;
            this.menuViewZoomRatio100.BackgroundImage = null;
            this.menuViewZoomRatio100.Name = "menuViewZoomRatio100";
            this.menuViewZoomRatio100.ShortcutKeyDisplayString = null;
            this.menuViewZoomRatio100.Tag = "100";
            this.menuViewZoomRatio100.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // menuViewZoomRatio075
            // 
            resources.ApplyResources(this.menuViewZoomRatio075, "menuViewZoomRatio075");
            this.menuViewZoomRatio075.AccessibleName = null;
            this.menuViewZoomRatio075.BackgroundImage = null;
            this.menuViewZoomRatio075.Name = "menuViewZoomRatio075";
            this.menuViewZoomRatio075.ShortcutKeyDisplayString = null;
            this.menuViewZoomRatio075.Tag = "75";
            this.menuViewZoomRatio075.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // menuViewZoomRatio050
            // 
            resources.ApplyResources(this.menuViewZoomRatio050, "menuViewZoomRatio050");
            this.menuViewZoomRatio050.AccessibleName = null;
            this.menuViewZoomRatio050.BackgroundImage = null;
            this.menuViewZoomRatio050.Name = "menuViewZoomRatio050";
            this.menuViewZoomRatio050.ShortcutKeyDisplayString = null;
            this.menuViewZoomRatio050.Tag = "50";
            this.menuViewZoomRatio050.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // menuViewZoomRatio025
            // 
            resources.ApplyResources(this.menuViewZoomRatio025, "menuViewZoomRatio025");
            this.menuViewZoomRatio025.AccessibleName = null;
            this.menuViewZoomRatio025.BackgroundImage = null;
            this.menuViewZoomRatio025.Name = "menuViewZoomRatio025";
            this.menuViewZoomRatio025.ShortcutKeyDisplayString = null;
            this.menuViewZoomRatio025.Tag = "25";
            this.menuViewZoomRatio025.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // menuViewZoomFitWidth
            // 
            resources.ApplyResources(this.menuViewZoomFitWidth, "menuViewZoomFitWidth");
            this.menuViewZoomFitWidth.AccessibleName = null;
            this.menuViewZoomFitWidth.BackgroundImage = null;
            this.menuViewZoomFitWidth.Name = "menuViewZoomFitWidth";
            this.menuViewZoomFitWidth.ShortcutKeyDisplayString = null;
            this.menuViewZoomFitWidth.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // menuViewZoomFitHeight
            // 
            resources.ApplyResources(this.menuViewZoomFitHeight, "menuViewZoomFitHeight");
            this.menuViewZoomFitHeight.AccessibleName = null;
            this.menuViewZoomFitHeight.BackgroundImage = null;
            this.menuViewZoomFitHeight.Name = "menuViewZoomFitHeight";
            this.menuViewZoomFitHeight.ShortcutKeyDisplayString = null;
            this.menuViewZoomFitHeight.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // menuViewZoomFitBoth
            // 
            resources.ApplyResources(this.menuViewZoomFitBoth, "menuViewZoomFitBoth");
            this.menuViewZoomFitBoth.AccessibleName = null;
            this.menuViewZoomFitBoth.BackgroundImage = null;
            this.menuViewZoomFitBoth.Name = "menuViewZoomFitBoth";
            this.menuViewZoomFitBoth.ShortcutKeyDisplayString = null;
            this.menuViewZoomFitBoth.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AccessibleDescription = null;
            this.toolStripSeparator1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // menuViewSheetView
            // 
            this.menuViewSheetView.AccessibleDescription = null;
            this.menuViewSheetView.AccessibleName = null;
            resources.ApplyResources(this.menuViewSheetView, "menuViewSheetView");
            this.menuViewSheetView.BackgroundImage = null;
            this.menuViewSheetView.Name = "menuViewSheetView";
            this.menuViewSheetView.ShortcutKeyDisplayString = null;
            this.menuViewSheetView.Click += new System.EventHandler(this.menuView_ItemClicked);
            // 
            // menuImport
            // 
            this.menuImport.AccessibleDescription = null;
            this.menuImport.AccessibleName = null;
            resources.ApplyResources(this.menuImport, "menuImport");
            this.menuImport.BackgroundImage = null;
            this.menuImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuImportText,
            this.menuImportOtfText,
            this.menuImportNumber,
            this.menuImportImage,
            this.menuImportTable,
            toolStripSeparator032,
            this.menuImportFigure,
            toolStripSeparator033,
            this.menuImportBarcodeCFT,
            this.menuImportBarcodeGS1,
            this.menuImportBarcodeAd,
            this.toolStripSeparator2,
            this.menuImportBackGround});
            this.menuImport.Name = "menuImport";
            this.menuImport.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.menuImport.ShortcutKeyDisplayString = null;
            this.menuImport.DropDownOpening += new System.EventHandler(this.menuStrip_DropDownOpening);
            // 
            // menuImportText
            // 
            this.menuImportText.AccessibleDescription = null;
            this.menuImportText.AccessibleName = null;
            resources.ApplyResources(this.menuImportText, "menuImportText");
            this.menuImportText.BackgroundImage = null;
            this.menuImportText.Image = global::EvvoDex.Template.Properties.Resources.ToolImportText;
            this.menuImportText.Name = "menuImportText";
            this.menuImportText.ShortcutKeyDisplayString = null;
            this.menuImportText.Click += new System.EventHandler(this.menuImport_ItemClicked);
            // 
            // menuImportOtfText
            // 
            this.menuImportOtfText.AccessibleDescription = null;
            this.menuImportOtfText.AccessibleName = null;
            resources.ApplyResources(this.menuImportOtfText, "menuImportOtfText");
            this.menuImportOtfText.BackgroundImage = null;
            this.menuImportOtfText.Image = global::EvvoDex.Template.Properties.Resources.ToolImportOtf;
            this.menuImportOtfText.Name = "menuImportOtfText";
            this.menuImportOtfText.ShortcutKeyDisplayString = null;
            this.menuImportOtfText.Click += new System.EventHandler(this.menuImport_ItemClicked);
            // 
            // menuImportNumber
            // 
            this.menuImportNumber.AccessibleDescription = null;
            this.menuImportNumber.AccessibleName = null;
            resources.ApplyResources(this.menuImportNumber, "menuImportNumber");
            this.menuImportNumber.BackgroundImage = null;
            this.menuImportNumber.Image = global::EvvoDex.Template.Properties.Resources.ToolImportNumbering_N;
            this.menuImportNumber.Name = "menuImportNumber";
            this.menuImportNumber.ShortcutKeyDisplayString = null;
            this.menuImportNumber.Click += new System.EventHandler(this.menuImport_ItemClicked);
            // 
            // menuImportImage
            // 
            this.menuImportImage.AccessibleDescription = null;
            this.menuImportImage.AccessibleName = null;
            resources.ApplyResources(this.menuImportImage, "menuImportImage");
            this.menuImportImage.BackgroundImage = null;
            this.menuImportImage.Image = global::EvvoDex.Template.Properties.Resources.ToolImportImage;
            this.menuImportImage.Name = "menuImportImage";
            this.menuImportImage.ShortcutKeyDisplayString = null;
            this.menuImportImage.Click += new System.EventHandler(this.menuImport_ItemClicked);
            // 
            // menuImportTable
            // 
            this.menuImportTable.AccessibleDescription = null;
            this.menuImportTable.AccessibleName = null;
            resources.ApplyResources(this.menuImportTable, "menuImportTable");
            this.menuImportTable.BackgroundImage = null;
            this.menuImportTable.Image = global::EvvoDex.Template.Properties.Resources.ToolImportTable;
            this.menuImportTable.Name = "menuImportTable";
            this.menuImportTable.ShortcutKeyDisplayString = null;
            this.menuImportTable.Click += new System.EventHandler(this.menuImport_ItemClicked);
            // 
            // menuImportFigure
            // 
            this.menuImportFigure.AccessibleDescription = null;
            this.menuImportFigure.AccessibleName = null;
            resources.ApplyResources(this.menuImportFigure, "menuImportFigure");
            this.menuImportFigure.BackgroundImage = null;
            this.menuImportFigure.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuImportFigureLine,
            this.menuImportFigureEllipse,
            this.menuImportFigureRectangle,
            this.menuImportFigurePolygon,
            this.menuImportFigureArc,
            this.menuImportFigurePolyLine,
            this.menuImportFigureFreeLine,
            this.menuImportFigurePolyBezier});
            this.menuImportFigure.Name = "menuImportFigure";
            this.menuImportFigure.ShortcutKeyDisplayString = null;
            // 
            // menuImportFigureLine
            // 
            this.menuImportFigureLine.AccessibleDescription = null;
            this.menuImportFigureLine.AccessibleName = null;
            resources.ApplyResources(this.menuImportFigureLine, "menuImportFigureLine");
            this.menuImportFigureLine.BackgroundImage = null;
            this.menuImportFigureLine.Image = global::EvvoDex.Template.Properties.Resources.ToolImportLine;
            this.menuImportFigureLine.Name = "menuImportFigureLine";
            this.menuImportFigureLine.ShortcutKeyDisplayString = null;
            this.menuImportFigureLine.Click += new System.EventHandler(this.menuImport_ItemClicked);
            // 
            // menuImportFigureEllipse
            // 
            this.menuImportFigureEllipse.AccessibleDescription = null;
            this.menuImportFigureEllipse.AccessibleName = null;
            resources.ApplyResources(this.menuImportFigureEllipse, "menuImportFigureEllipse");
            this.menuImportFigureEllipse.BackgroundImage = null;
            this.menuImportFigureEllipse.Image = global::EvvoDex.Template.Properties.Resources.ToolImportEllipse;
            this.menuImportFigureEllipse.Name = "menuImportFigureEllipse";
            this.menuImportFigureEllipse.ShortcutKeyDisplayString = null;
            this.menuImportFigureEllipse.Click += new System.EventHandler(this.menuImport_ItemClicked);
            // 
            // menuImportFigureRectangle
            // 
            this.menuImportFigureRectangle.AccessibleDescription = null;
            this.menuImportFigureRectangle.AccessibleName = null;
            resources.ApplyResources(this.menuImportFigureRectangle, "menuImportFigureRectangle");
            this.menuImportFigureRectangle.BackgroundImage = null;
            this.menuImportFigureRectangle.Image = global::EvvoDex.Template.Properties.Resources.ToolImportRectangle;
            this.menuImportFigureRectangle.Name = "menuImportFigureRectangle";
            this.menuImportFigureRectangle.ShortcutKeyDisplayString = null;
            this.menuImportFigureRectangle.Click += new System.EventHandler(this.menuImport_ItemClicked);
            // 
            // menuImportFigurePolygon
            // 
            this.menuImportFigurePolygon.AccessibleDescription = null;
            this.menuImportFigurePolygon.AccessibleName = null;
            resources.ApplyResources(this.menuImportFigurePolygon, "menuImportFigurePolygon");
            this.menuImportFigurePolygon.BackgroundImage = null;
            this.menuImportFigurePolygon.Image = global::EvvoDex.Template.Properties.Resources.ToolImportPolygon;
            this.menuImportFigurePolygon.Name = "menuImportFigurePolygon";
            this.menuImportFigurePolygon.ShortcutKeyDisplayString = null;
            this.menuImportFigurePolygon.Click += new System.EventHandler(this.menuImport_ItemClicked);
            // 
            // menuImportFigureArc
            // 
            this.menuImportFigureArc.AccessibleDescription = null;
            this.menuImportFigureArc.AccessibleName = null;
            resources.ApplyResources(this.menuImportFigureArc, "menuImportFigureArc");
            this.menuImportFigureArc.BackgroundImage = null;
            this.menuImportFigureArc.Image = global::EvvoDex.Template.Properties.Resources.ToolImportArc;
            this.menuImportFigureArc.Name = "menuImportFigureArc";
            this.menuImportFigureArc.ShortcutKeyDisplayString = null;
            this.menuImportFigureArc.Click += new System.EventHandler(this.menuImport_ItemClicked);
            // 
            // menuImportFigurePolyLine
            // 
            this.menuImportFigurePolyLine.AccessibleDescription = null;
            this.menuImportFigurePolyLine.AccessibleName = null;
            resources.ApplyResources(this.menuImportFigurePolyLine, "menuImportFigurePolyLine");
            this.menuImportFigurePolyLine.BackgroundImage = null;
            this.menuImportFigurePolyLine.Image = global::EvvoDex.Template.Properties.Resources.ToolImportPolyLine;
            this.menuImportFigurePolyLine.Name = "menuImportFigurePolyLine";
            this.menuImportFigurePolyLine.ShortcutKeyDisplayString = null;
            this.menuImportFigurePolyLine.Click += new System.EventHandler(this.menuImport_ItemClicked);
            // 
            // menuImportFigureFreeLine
            // 
            this.menuImportFigureFreeLine.AccessibleDescription = null;
            this.menuImportFigureFreeLine.AccessibleName = null;
            resources.ApplyResources(this.menuImportFigureFreeLine, "menuImportFigureFreeLine");
            this.menuImportFigureFreeLine.BackgroundImage = null;
            this.menuImportFigureFreeLine.Image = global::EvvoDex.Template.Properties.Resources.ToolImportFreeLine;
            this.menuImportFigureFreeLine.Name = "menuImportFigureFreeLine";
            this.menuImportFigureFreeLine.ShortcutKeyDisplayString = null;
            this.menuImportFigureFreeLine.Click += new System.EventHandler(this.menuImport_ItemClicked);
            // 
            // menuImportFigurePolyBezier
            // 
            this.menuImportFigurePolyBezier.AccessibleDescription = null;
            this.menuImportFigurePolyBezier.AccessibleName = null;
            resources.ApplyResources(this.menuImportFigurePolyBezier, "menuImportFigurePolyBezier");
            this.menuImportFigurePolyBezier.BackgroundImage = null;
            this.menuImportFigurePolyBezier.Image = global::EvvoDex.Template.Properties.Resources.ToolImportBezier;
            this.menuImportFigurePolyBezier.Name = "menuImportFigurePolyBezier";
            this.menuImportFigurePolyBezier.ShortcutKeyDisplayString = null;
            this.menuImportFigurePolyBezier.Click += new System.EventHandler(this.menuImport_ItemClicked);
            // 
            // menuImportBarcodeCFT
            // 
            this.menuImportBarcodeCFT.AccessibleDescription = null;
            this.menuImportBarcodeCFT.AccessibleName = null;
            resources.ApplyResources(this.menuImportBarcodeCFT, "menuImportBarcodeCFT");
            this.menuImportBarcodeCFT.BackgroundImage = null;
            this.menuImportBarcodeCFT.Image = global::EvvoDex.Template.Properties.Resources.ToolImport1DBar_N;
            this.menuImportBarcodeCFT.Name = "menuImportBarcodeCFT";
            this.menuImportBarcodeCFT.ShortcutKeyDisplayString = null;
            this.menuImportBarcodeCFT.Click += new System.EventHandler(this.menuImport_ItemClicked);
            // 
            // menuImportBarcodeGS1
            // 
            this.menuImportBarcodeGS1.AccessibleDescription = null;
            this.menuImportBarcodeGS1.AccessibleName = null;
            resources.ApplyResources(this.menuImportBarcodeGS1, "menuImportBarcodeGS1");
            this.menuImportBarcodeGS1.BackgroundImage = null;
            this.menuImportBarcodeGS1.Image = global::EvvoDex.Template.Properties.Resources.ToolImport1DBar_N;
            this.menuImportBarcodeGS1.Name = "menuImportBarcodeGS1";
            this.menuImportBarcodeGS1.ShortcutKeyDisplayString = null;
            this.menuImportBarcodeGS1.Click += new System.EventHandler(this.menuImport_ItemClicked);
            // 
            // menuImportBarcodeAd
            // 
            this.menuImportBarcodeAd.AccessibleDescription = null;
            this.menuImportBarcodeAd.AccessibleName = null;
            resources.ApplyResources(this.menuImportBarcodeAd, "menuImportBarcodeAd");
            this.menuImportBarcodeAd.BackgroundImage = null;
            this.menuImportBarcodeAd.Image = global::EvvoDex.Template.Properties.Resources.ToolImport2DBar_N;
            this.menuImportBarcodeAd.Name = "menuImportBarcodeAd";
            this.menuImportBarcodeAd.ShortcutKeyDisplayString = null;
            this.menuImportBarcodeAd.Click += new System.EventHandler(this.menuImport_ItemClicked);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AccessibleDescription = null;
            this.toolStripSeparator2.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // menuImportBackGround
            // 
            this.menuImportBackGround.AccessibleDescription = null;
            this.menuImportBackGround.AccessibleName = null;
            resources.ApplyResources(this.menuImportBackGround, "menuImportBackGround");
            this.menuImportBackGround.BackgroundImage = null;
            this.menuImportBackGround.Image = global::EvvoDex.Template.Properties.Resources.ToolImportBackGround;
            this.menuImportBackGround.Name = "menuImportBackGround";
            this.menuImportBackGround.ShortcutKeyDisplayString = null;
            this.menuImportBackGround.Click += new System.EventHandler(this.menuImport_ItemClicked);
            // 
            // menuLayout
            // 
            this.menuLayout.AccessibleDescription = null;
            this.menuLayout.AccessibleName = null;
            resources.ApplyResources(this.menuLayout, "menuLayout");
            this.menuLayout.BackgroundImage = null;
            this.menuLayout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuLayoutZOrder,
            this.menuLayoutRotate,
            this.menuLayoutFlip,
            this.menuLayoutCenter,
            this.menuLayoutMove,
            toolStripSeparator041,
            this.menuLayoutGroup,
            this.menuLayoutUngroup,
            this.menuLayoutRegroup,
            toolStripSeparator042,
            this.menuLayoutLock,
            this.menuLayoutUnlock});
            this.menuLayout.Name = "menuLayout";
            this.menuLayout.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.menuLayout.ShortcutKeyDisplayString = null;
            this.menuLayout.DropDownOpening += new System.EventHandler(this.menuStrip_DropDownOpening);
            // 
            // menuLayoutZOrder
            // 
            this.menuLayoutZOrder.AccessibleDescription = null;
            this.menuLayoutZOrder.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutZOrder, "menuLayoutZOrder");
            this.menuLayoutZOrder.BackgroundImage = null;
            this.menuLayoutZOrder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuLayoutZOrderFront,
            this.menuLayoutZOrderForward,
            this.menuLayoutZOrderBackward,
            this.menuLayoutZOrderBack});
            this.menuLayoutZOrder.Name = "menuLayoutZOrder";
            this.menuLayoutZOrder.ShortcutKeyDisplayString = null;
            // 
            // menuLayoutZOrderFront
            // 
            this.menuLayoutZOrderFront.AccessibleDescription = null;
            this.menuLayoutZOrderFront.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutZOrderFront, "menuLayoutZOrderFront");
            this.menuLayoutZOrderFront.BackgroundImage = null;
            this.menuLayoutZOrderFront.Image = global::EvvoDex.Template.Properties.Resources.BringToFrontHS;
            this.menuLayoutZOrderFront.Name = "menuLayoutZOrderFront";
            this.menuLayoutZOrderFront.ShortcutKeyDisplayString = null;
            this.menuLayoutZOrderFront.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutZOrderForward
            // 
            this.menuLayoutZOrderForward.AccessibleDescription = null;
            this.menuLayoutZOrderForward.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutZOrderForward, "menuLayoutZOrderForward");
            this.menuLayoutZOrderForward.BackgroundImage = null;
            this.menuLayoutZOrderForward.Image = global::EvvoDex.Template.Properties.Resources.BringForwardHS;
            this.menuLayoutZOrderForward.Name = "menuLayoutZOrderForward";
            this.menuLayoutZOrderForward.ShortcutKeyDisplayString = null;
            this.menuLayoutZOrderForward.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutZOrderBackward
            // 
            this.menuLayoutZOrderBackward.AccessibleDescription = null;
            this.menuLayoutZOrderBackward.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutZOrderBackward, "menuLayoutZOrderBackward");
            this.menuLayoutZOrderBackward.BackgroundImage = null;
            this.menuLayoutZOrderBackward.Image = global::EvvoDex.Template.Properties.Resources.SendBackwardHS;
            this.menuLayoutZOrderBackward.Name = "menuLayoutZOrderBackward";
            this.menuLayoutZOrderBackward.ShortcutKeyDisplayString = null;
            this.menuLayoutZOrderBackward.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutZOrderBack
            // 
            this.menuLayoutZOrderBack.AccessibleDescription = null;
            this.menuLayoutZOrderBack.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutZOrderBack, "menuLayoutZOrderBack");
            this.menuLayoutZOrderBack.BackgroundImage = null;
            this.menuLayoutZOrderBack.Image = global::EvvoDex.Template.Properties.Resources.SendToBackHS;
            this.menuLayoutZOrderBack.Name = "menuLayoutZOrderBack";
            this.menuLayoutZOrderBack.ShortcutKeyDisplayString = null;
            this.menuLayoutZOrderBack.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutRotate
            // 
            this.menuLayoutRotate.AccessibleDescription = null;
            this.menuLayoutRotate.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutRotate, "menuLayoutRotate");
            this.menuLayoutRotate.BackgroundImage = null;
            this.menuLayoutRotate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuLayoutRotateRight,
            this.menuLayoutRotateLeft,
            toolStripSeparator043,
            this.menuLayoutRotateCancel});
            this.menuLayoutRotate.Name = "menuLayoutRotate";
            this.menuLayoutRotate.ShortcutKeyDisplayString = null;
            // 
            // menuLayoutRotateRight
            // 
            this.menuLayoutRotateRight.AccessibleDescription = null;
            this.menuLayoutRotateRight.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutRotateRight, "menuLayoutRotateRight");
            this.menuLayoutRotateRight.BackgroundImage = null;
            this.menuLayoutRotateRight.Name = "menuLayoutRotateRight";
            this.menuLayoutRotateRight.ShortcutKeyDisplayString = null;
            this.menuLayoutRotateRight.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutRotateLeft
            // 
            this.menuLayoutRotateLeft.AccessibleDescription = null;
            this.menuLayoutRotateLeft.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutRotateLeft, "menuLayoutRotateLeft");
            this.menuLayoutRotateLeft.BackgroundImage = null;
            this.menuLayoutRotateLeft.Name = "menuLayoutRotateLeft";
            this.menuLayoutRotateLeft.ShortcutKeyDisplayString = null;
            this.menuLayoutRotateLeft.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutRotateCancel
            // 
            this.menuLayoutRotateCancel.AccessibleDescription = null;
            this.menuLayoutRotateCancel.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutRotateCancel, "menuLayoutRotateCancel");
            this.menuLayoutRotateCancel.BackgroundImage = null;
            this.menuLayoutRotateCancel.Name = "menuLayoutRotateCancel";
            this.menuLayoutRotateCancel.ShortcutKeyDisplayString = null;
            this.menuLayoutRotateCancel.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutFlip
            // 
            this.menuLayoutFlip.AccessibleDescription = null;
            this.menuLayoutFlip.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutFlip, "menuLayoutFlip");
            this.menuLayoutFlip.BackgroundImage = null;
            this.menuLayoutFlip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuLayoutFlipX,
            this.menuLayoutFlipY});
            this.menuLayoutFlip.Name = "menuLayoutFlip";
            this.menuLayoutFlip.ShortcutKeyDisplayString = null;
            // 
            // menuLayoutFlipX
            // 
            this.menuLayoutFlipX.AccessibleDescription = null;
            this.menuLayoutFlipX.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutFlipX, "menuLayoutFlipX");
            this.menuLayoutFlipX.BackgroundImage = null;
            this.menuLayoutFlipX.Name = "menuLayoutFlipX";
            this.menuLayoutFlipX.ShortcutKeyDisplayString = null;
            this.menuLayoutFlipX.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutFlipY
            // 
            this.menuLayoutFlipY.AccessibleDescription = null;
            this.menuLayoutFlipY.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutFlipY, "menuLayoutFlipY");
            this.menuLayoutFlipY.BackgroundImage = null;
            this.menuLayoutFlipY.Name = "menuLayoutFlipY";
            this.menuLayoutFlipY.ShortcutKeyDisplayString = null;
            this.menuLayoutFlipY.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutCenter
            // 
            this.menuLayoutCenter.AccessibleDescription = null;
            this.menuLayoutCenter.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutCenter, "menuLayoutCenter");
            this.menuLayoutCenter.BackgroundImage = null;
            this.menuLayoutCenter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuLayoutCenterX,
            this.menuLayoutCenterY,
            this.menuLayoutCenterXY});
            this.menuLayoutCenter.Name = "menuLayoutCenter";
            this.menuLayoutCenter.ShortcutKeyDisplayString = null;
            // 
            // menuLayoutCenterX
            // 
            this.menuLayoutCenterX.AccessibleDescription = null;
            this.menuLayoutCenterX.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutCenterX, "menuLayoutCenterX");
            this.menuLayoutCenterX.BackgroundImage = null;
            this.menuLayoutCenterX.Image = global::EvvoDex.Template.Properties.Resources.ToolLayoutCenterX;
            this.menuLayoutCenterX.Name = "menuLayoutCenterX";
            this.menuLayoutCenterX.ShortcutKeyDisplayString = null;
            this.menuLayoutCenterX.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutCenterY
            // 
            this.menuLayoutCenterY.AccessibleDescription = null;
            this.menuLayoutCenterY.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutCenterY, "menuLayoutCenterY");
            this.menuLayoutCenterY.BackgroundImage = null;
            this.menuLayoutCenterY.Image = global::EvvoDex.Template.Properties.Resources.ToolLayoutCenterY;
            this.menuLayoutCenterY.Name = "menuLayoutCenterY";
            this.menuLayoutCenterY.ShortcutKeyDisplayString = null;
            this.menuLayoutCenterY.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutCenterXY
            // 
            this.menuLayoutCenterXY.AccessibleDescription = null;
            this.menuLayoutCenterXY.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutCenterXY, "menuLayoutCenterXY");
            this.menuLayoutCenterXY.BackgroundImage = null;
            this.menuLayoutCenterXY.Image = global::EvvoDex.Template.Properties.Resources.menuLayoutCenterXY;
            this.menuLayoutCenterXY.Name = "menuLayoutCenterXY";
            this.menuLayoutCenterXY.ShortcutKeyDisplayString = null;
            this.menuLayoutCenterXY.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutMove
            // 
            this.menuLayoutMove.AccessibleDescription = null;
            this.menuLayoutMove.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutMove, "menuLayoutMove");
            this.menuLayoutMove.BackgroundImage = null;
            this.menuLayoutMove.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuLayoutMoveLeft,
            this.menuLayoutMoveCenter,
            this.menuLayoutMoveRight,
            this.menuLayoutMoveSpaceX,
            toolStripSeparator044,
            this.menuLayoutMoveTop,
            this.menuLayoutMoveMiddle,
            this.menuLayoutMoveBottom,
            this.menuLayoutMoveSpaceY});
            this.menuLayoutMove.Name = "menuLayoutMove";
            this.menuLayoutMove.ShortcutKeyDisplayString = null;
            // 
            // menuLayoutMoveLeft
            // 
            this.menuLayoutMoveLeft.AccessibleDescription = null;
            this.menuLayoutMoveLeft.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutMoveLeft, "menuLayoutMoveLeft");
            this.menuLayoutMoveLeft.BackgroundImage = null;
            this.menuLayoutMoveLeft.Image = global::EvvoDex.Template.Properties.Resources.AlignObjectsLeftHS;
            this.menuLayoutMoveLeft.Name = "menuLayoutMoveLeft";
            this.menuLayoutMoveLeft.ShortcutKeyDisplayString = null;
            this.menuLayoutMoveLeft.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutMoveCenter
            // 
            this.menuLayoutMoveCenter.AccessibleDescription = null;
            this.menuLayoutMoveCenter.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutMoveCenter, "menuLayoutMoveCenter");
            this.menuLayoutMoveCenter.BackgroundImage = null;
            this.menuLayoutMoveCenter.Image = global::EvvoDex.Template.Properties.Resources.AlignObjectsCenteredHorizontalHS;
            this.menuLayoutMoveCenter.Name = "menuLayoutMoveCenter";
            this.menuLayoutMoveCenter.ShortcutKeyDisplayString = null;
            this.menuLayoutMoveCenter.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutMoveRight
            // 
            this.menuLayoutMoveRight.AccessibleDescription = null;
            this.menuLayoutMoveRight.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutMoveRight, "menuLayoutMoveRight");
            this.menuLayoutMoveRight.BackgroundImage = null;
            this.menuLayoutMoveRight.Image = global::EvvoDex.Template.Properties.Resources.AlignObjectsRightHS;
            this.menuLayoutMoveRight.Name = "menuLayoutMoveRight";
            this.menuLayoutMoveRight.ShortcutKeyDisplayString = null;
            this.menuLayoutMoveRight.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutMoveSpaceX
            // 
            this.menuLayoutMoveSpaceX.AccessibleDescription = null;
            this.menuLayoutMoveSpaceX.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutMoveSpaceX, "menuLayoutMoveSpaceX");
            this.menuLayoutMoveSpaceX.BackgroundImage = null;
            this.menuLayoutMoveSpaceX.Image = global::EvvoDex.Template.Properties.Resources.MoveSpaceX;
            this.menuLayoutMoveSpaceX.Name = "menuLayoutMoveSpaceX";
            this.menuLayoutMoveSpaceX.ShortcutKeyDisplayString = null;
            this.menuLayoutMoveSpaceX.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutMoveTop
            // 
            this.menuLayoutMoveTop.AccessibleDescription = null;
            this.menuLayoutMoveTop.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutMoveTop, "menuLayoutMoveTop");
            this.menuLayoutMoveTop.BackgroundImage = null;
            this.menuLayoutMoveTop.Image = global::EvvoDex.Template.Properties.Resources.AlignObjectsTopHS;
            this.menuLayoutMoveTop.Name = "menuLayoutMoveTop";
            this.menuLayoutMoveTop.ShortcutKeyDisplayString = null;
            this.menuLayoutMoveTop.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutMoveMiddle
            // 
            this.menuLayoutMoveMiddle.AccessibleDescription = null;
            this.menuLayoutMoveMiddle.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutMoveMiddle, "menuLayoutMoveMiddle");
            this.menuLayoutMoveMiddle.BackgroundImage = null;
            this.menuLayoutMoveMiddle.Image = global::EvvoDex.Template.Properties.Resources.AlignObjectsCenteredVerticalHS;
            this.menuLayoutMoveMiddle.Name = "menuLayoutMoveMiddle";
            this.menuLayoutMoveMiddle.ShortcutKeyDisplayString = null;
            this.menuLayoutMoveMiddle.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutMoveBottom
            // 
            this.menuLayoutMoveBottom.AccessibleDescription = null;
            this.menuLayoutMoveBottom.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutMoveBottom, "menuLayoutMoveBottom");
            this.menuLayoutMoveBottom.BackgroundImage = null;
            this.menuLayoutMoveBottom.Image = global::EvvoDex.Template.Properties.Resources.AlignObjectsBottomHS;
            this.menuLayoutMoveBottom.Name = "menuLayoutMoveBottom";
            this.menuLayoutMoveBottom.ShortcutKeyDisplayString = null;
            this.menuLayoutMoveBottom.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutMoveSpaceY
            // 
            this.menuLayoutMoveSpaceY.AccessibleDescription = null;
            this.menuLayoutMoveSpaceY.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutMoveSpaceY, "menuLayoutMoveSpaceY");
            this.menuLayoutMoveSpaceY.BackgroundImage = null;
            this.menuLayoutMoveSpaceY.Image = global::EvvoDex.Template.Properties.Resources.MoveSpaceY;
            this.menuLayoutMoveSpaceY.Name = "menuLayoutMoveSpaceY";
            this.menuLayoutMoveSpaceY.ShortcutKeyDisplayString = null;
            this.menuLayoutMoveSpaceY.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutGroup
            // 
            this.menuLayoutGroup.AccessibleDescription = null;
            this.menuLayoutGroup.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutGroup, "menuLayoutGroup");
            this.menuLayoutGroup.BackgroundImage = null;
            this.menuLayoutGroup.Image = global::EvvoDex.Template.Properties.Resources.ToolLayoutGroup;
            this.menuLayoutGroup.Name = "menuLayoutGroup";
            this.menuLayoutGroup.ShortcutKeyDisplayString = null;
            this.menuLayoutGroup.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutUngroup
            // 
            this.menuLayoutUngroup.AccessibleDescription = null;
            this.menuLayoutUngroup.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutUngroup, "menuLayoutUngroup");
            this.menuLayoutUngroup.BackgroundImage = null;
            this.menuLayoutUngroup.Image = global::EvvoDex.Template.Properties.Resources.ToolLayoutUngroup;
            this.menuLayoutUngroup.Name = "menuLayoutUngroup";
            this.menuLayoutUngroup.ShortcutKeyDisplayString = null;
            this.menuLayoutUngroup.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutRegroup
            // 
            this.menuLayoutRegroup.AccessibleDescription = null;
            this.menuLayoutRegroup.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutRegroup, "menuLayoutRegroup");
            this.menuLayoutRegroup.BackgroundImage = null;
            this.menuLayoutRegroup.Name = "menuLayoutRegroup";
            this.menuLayoutRegroup.ShortcutKeyDisplayString = null;
            this.menuLayoutRegroup.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutLock
            // 
            this.menuLayoutLock.AccessibleDescription = null;
            this.menuLayoutLock.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutLock, "menuLayoutLock");
            this.menuLayoutLock.BackgroundImage = null;
            this.menuLayoutLock.Image = global::EvvoDex.Template.Properties.Resources.ToolLayoutLock;
            this.menuLayoutLock.Name = "menuLayoutLock";
            this.menuLayoutLock.ShortcutKeyDisplayString = null;
            this.menuLayoutLock.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuLayoutUnlock
            // 
            this.menuLayoutUnlock.AccessibleDescription = null;
            this.menuLayoutUnlock.AccessibleName = null;
            resources.ApplyResources(this.menuLayoutUnlock, "menuLayoutUnlock");
            this.menuLayoutUnlock.BackgroundImage = null;
            this.menuLayoutUnlock.Image = global::EvvoDex.Template.Properties.Resources.ToolLayoutUnlock;
            this.menuLayoutUnlock.Name = "menuLayoutUnlock";
            this.menuLayoutUnlock.ShortcutKeyDisplayString = null;
            this.menuLayoutUnlock.Click += new System.EventHandler(this.menuLayout_ItemClicked);
            // 
            // menuDataBase
            // 
            this.menuDataBase.AccessibleDescription = null;
            this.menuDataBase.AccessibleName = null;
            resources.ApplyResources(this.menuDataBase, "menuDataBase");
            this.menuDataBase.BackgroundImage = null;
            this.menuDataBase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataViewToolStripMenuItem,
            this.toolStripSeparator7,
            this.registViewToolStripMenuItem,
            this.diffImportToolStripMenuItem,
            this.registCancelToolStripMenuItem,
            this.toolStripSeparator6,
            this.liteSettingToolStripMenuItem,
            this.insertColorToolStripMenuItem,
            this.toolStripSeparator8,
            this.authoritySettingToolStripMenuItem,
            this.toolStripSeparator18,
            this.cardImportToolStripMenuItem,
            this.toolStripSeparator19,
            this.toInnerDBToolStripMenuItem,
            this.toolStripSeparator23,
            this.updateDBToolStripMenuItem});
            this.menuDataBase.Name = "menuDataBase";
            this.menuDataBase.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.menuDataBase.ShortcutKeyDisplayString = null;
            this.menuDataBase.Click += new System.EventHandler(this.dataBaseToolStripMenuItem_Click);
            // 
            // dataViewToolStripMenuItem
            // 
            this.dataViewToolStripMenuItem.AccessibleDescription = null;
            this.dataViewToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.dataViewToolStripMenuItem, "dataViewToolStripMenuItem");
            this.dataViewToolStripMenuItem.BackgroundImage = null;
            this.dataViewToolStripMenuItem.Name = "dataViewToolStripMenuItem";
            this.dataViewToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.dataViewToolStripMenuItem.Click += new System.EventHandler(this.dataViewToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.AccessibleDescription = null;
            this.toolStripSeparator7.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // registViewToolStripMenuItem
            // 
            this.registViewToolStripMenuItem.AccessibleDescription = null;
            this.registViewToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.registViewToolStripMenuItem, "registViewToolStripMenuItem");
            this.registViewToolStripMenuItem.BackgroundImage = null;
            this.registViewToolStripMenuItem.Name = "registViewToolStripMenuItem";
            this.registViewToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.registViewToolStripMenuItem.Click += new System.EventHandler(this.registViewToolStripMenuItem_Click);
            // 
            // diffImportToolStripMenuItem
            // 
            this.diffImportToolStripMenuItem.AccessibleDescription = null;
            this.diffImportToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.diffImportToolStripMenuItem, "diffImportToolStripMenuItem");
            this.diffImportToolStripMenuItem.BackgroundImage = null;
            this.diffImportToolStripMenuItem.Name = "diffImportToolStripMenuItem";
            this.diffImportToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.diffImportToolStripMenuItem.Click += new System.EventHandler(this.diffImportMenu_Click);
            // 
            // registCancelToolStripMenuItem
            // 
            this.registCancelToolStripMenuItem.AccessibleDescription = null;
            this.registCancelToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.registCancelToolStripMenuItem, "registCancelToolStripMenuItem");
            this.registCancelToolStripMenuItem.BackgroundImage = null;
            this.registCancelToolStripMenuItem.Name = "registCancelToolStripMenuItem";
            this.registCancelToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.registCancelToolStripMenuItem.Click += new System.EventHandler(this.registCancelToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.AccessibleDescription = null;
            this.toolStripSeparator6.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // liteSettingToolStripMenuItem
            // 
            this.liteSettingToolStripMenuItem.AccessibleDescription = null;
            this.liteSettingToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.liteSettingToolStripMenuItem, "liteSettingToolStripMenuItem");
            this.liteSettingToolStripMenuItem.BackgroundImage = null;
            this.liteSettingToolStripMenuItem.Name = "liteSettingToolStripMenuItem";
            this.liteSettingToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.liteSettingToolStripMenuItem.Click += new System.EventHandler(this.liteSettingToolStripMenuItem_Click);
            // 
            // insertColorToolStripMenuItem
            // 
            this.insertColorToolStripMenuItem.AccessibleDescription = null;
            this.insertColorToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.insertColorToolStripMenuItem, "insertColorToolStripMenuItem");
            this.insertColorToolStripMenuItem.BackgroundImage = null;
            this.insertColorToolStripMenuItem.Name = "insertColorToolStripMenuItem";
            this.insertColorToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.insertColorToolStripMenuItem.Click += new System.EventHandler(this.insertColorToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.AccessibleDescription = null;
            this.toolStripSeparator8.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // authoritySettingToolStripMenuItem
            // 
            this.authoritySettingToolStripMenuItem.AccessibleDescription = null;
            this.authoritySettingToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.authoritySettingToolStripMenuItem, "authoritySettingToolStripMenuItem");
            this.authoritySettingToolStripMenuItem.BackgroundImage = null;
            this.authoritySettingToolStripMenuItem.Name = "authoritySettingToolStripMenuItem";
            this.authoritySettingToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.authoritySettingToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem1_Click_1);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.AccessibleDescription = null;
            this.toolStripSeparator18.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            // 
            // cardImportToolStripMenuItem
            // 
            this.cardImportToolStripMenuItem.AccessibleDescription = null;
            this.cardImportToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.cardImportToolStripMenuItem, "cardImportToolStripMenuItem");
            this.cardImportToolStripMenuItem.BackgroundImage = null;
            this.cardImportToolStripMenuItem.Name = "cardImportToolStripMenuItem";
            this.cardImportToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.cardImportToolStripMenuItem.Click += new System.EventHandler(this.cardImportToolStripMenuItem_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.AccessibleDescription = null;
            this.toolStripSeparator19.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            // 
            // toInnerDBToolStripMenuItem
            // 
            this.toInnerDBToolStripMenuItem.AccessibleDescription = null;
            this.toInnerDBToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.toInnerDBToolStripMenuItem, "toInnerDBToolStripMenuItem");
            this.toInnerDBToolStripMenuItem.BackgroundImage = null;
            this.toInnerDBToolStripMenuItem.Name = "toInnerDBToolStripMenuItem";
            this.toInnerDBToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.toInnerDBToolStripMenuItem.Click += new System.EventHandler(this.toInnerDBToolStripMenuItem_Click);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.AccessibleDescription = null;
            this.toolStripSeparator23.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator23, "toolStripSeparator23");
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            // 
            // updateDBToolStripMenuItem
            // 
            this.updateDBToolStripMenuItem.AccessibleDescription = null;
            this.updateDBToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.updateDBToolStripMenuItem, "updateDBToolStripMenuItem");
            this.updateDBToolStripMenuItem.BackgroundImage = null;
            this.updateDBToolStripMenuItem.Name = "updateDBToolStripMenuItem";
            this.updateDBToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.updateDBToolStripMenuItem.Click += new System.EventHandler(this.updateDBToolStripMenuItem_Click);
            // 
            // imageQualityMenu
            // 
            this.imageQualityMenu.AccessibleDescription = null;
            this.imageQualityMenu.AccessibleName = null;
            resources.ApplyResources(this.imageQualityMenu, "imageQualityMenu");
            this.imageQualityMenu.BackgroundImage = null;
            this.imageQualityMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.quicklyMenuToolStripMenuItem});
            this.imageQualityMenu.Name = "imageQualityMenu";
            this.imageQualityMenu.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.imageQualityMenu.ShortcutKeyDisplayString = null;
            this.imageQualityMenu.Click += new System.EventHandler(this.imageQualityMenu_Click);
            // 
            // quicklyMenuToolStripMenuItem
            // 
            this.quicklyMenuToolStripMenuItem.AccessibleDescription = null;
            this.quicklyMenuToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.quicklyMenuToolStripMenuItem, "quicklyMenuToolStripMenuItem");
            this.quicklyMenuToolStripMenuItem.BackgroundImage = null;
            this.quicklyMenuToolStripMenuItem.Name = "quicklyMenuToolStripMenuItem";
            this.quicklyMenuToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.quicklyMenuToolStripMenuItem.Click += new System.EventHandler(this.quicklyMenuToolStripMenuItem_Click);
            // 
            // menuSettings
            // 
            this.menuSettings.AccessibleDescription = null;
            this.menuSettings.AccessibleName = null;
            resources.ApplyResources(this.menuSettings, "menuSettings");
            this.menuSettings.BackgroundImage = null;
            this.menuSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSettingsEnvironment,
            this.menuSettingsPalette,
            this.printHistoryToolStripMenuItem,
            this.toolStripSeparator13,
            this.barcodeAdjusterToolStripMenuItem,
            this.toolStripSeparator17,
            this.representationSettingToolStripMenuItem,
            this.checkRepresenterToolStripMenuItem,
            this.toolStripSeparator16,
            this.permitRecordEditToolStripMenuItem});
            this.menuSettings.Name = "menuSettings";
            this.menuSettings.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.menuSettings.ShortcutKeyDisplayString = null;
            this.menuSettings.DropDownOpening += new System.EventHandler(this.menuStrip_DropDownOpening);
            // 
            // menuSettingsEnvironment
            // 
            this.menuSettingsEnvironment.AccessibleDescription = null;
            this.menuSettingsEnvironment.AccessibleName = null;
            resources.ApplyResources(this.menuSettingsEnvironment, "menuSettingsEnvironment");
            this.menuSettingsEnvironment.BackgroundImage = null;
            this.menuSettingsEnvironment.Name = "menuSettingsEnvironment";
            this.menuSettingsEnvironment.ShortcutKeyDisplayString = null;
            this.menuSettingsEnvironment.Click += new System.EventHandler(this.menuSettings_ItemClicked);
            // 
            // menuSettingsPalette
            // 
            this.menuSettingsPalette.AccessibleDescription = null;
            this.menuSettingsPalette.AccessibleName = null;
            resources.ApplyResources(this.menuSettingsPalette, "menuSettingsPalette");
            this.menuSettingsPalette.BackgroundImage = null;
            this.menuSettingsPalette.Name = "menuSettingsPalette";
            this.menuSettingsPalette.ShortcutKeyDisplayString = null;
            this.menuSettingsPalette.Click += new System.EventHandler(this.menuSettings_ItemClicked);
            // 
            // printHistoryToolStripMenuItem
            // 
            this.printHistoryToolStripMenuItem.AccessibleDescription = null;
            this.printHistoryToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.printHistoryToolStripMenuItem, "printHistoryToolStripMenuItem");
            this.printHistoryToolStripMenuItem.BackgroundImage = null;
            this.printHistoryToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.recordInfoToolStripMenuItem,
            this.outputHistoryToolStripMenuItem,
            this.autoHistoryPathToolStripMenuItem,
            this.clearHistoryToolStripMenuItem});
            this.printHistoryToolStripMenuItem.Name = "printHistoryToolStripMenuItem";
            this.printHistoryToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // recordInfoToolStripMenuItem
            // 
            this.recordInfoToolStripMenuItem.AccessibleDescription = null;
            this.recordInfoToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.recordInfoToolStripMenuItem, "recordInfoToolStripMenuItem");
            this.recordInfoToolStripMenuItem.BackgroundImage = null;
            this.recordInfoToolStripMenuItem.Name = "recordInfoToolStripMenuItem";
            this.recordInfoToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.recordInfoToolStripMenuItem.Click += new System.EventHandler(this.recordInfoToolStripMenuItem_Click);
            // 
            // outputHistoryToolStripMenuItem
            // 
            this.outputHistoryToolStripMenuItem.AccessibleDescription = null;
            this.outputHistoryToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.outputHistoryToolStripMenuItem, "outputHistoryToolStripMenuItem");
            this.outputHistoryToolStripMenuItem.BackgroundImage = null;
            this.outputHistoryToolStripMenuItem.Name = "outputHistoryToolStripMenuItem";
            this.outputHistoryToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.outputHistoryToolStripMenuItem.Click += new System.EventHandler(this.outputHistoryToolStripMenuItem_Click);
            // 
            // autoHistoryPathToolStripMenuItem
            // 
            this.autoHistoryPathToolStripMenuItem.AccessibleDescription = null;
            this.autoHistoryPathToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.autoHistoryPathToolStripMenuItem, "autoHistoryPathToolStripMenuItem");
            this.autoHistoryPathToolStripMenuItem.BackgroundImage = null;
            this.autoHistoryPathToolStripMenuItem.Name = "autoHistoryPathToolStripMenuItem";
            this.autoHistoryPathToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.autoHistoryPathToolStripMenuItem.Click += new System.EventHandler(this.autoHistoryPathToolStripMenuItem_Click);
            // 
            // clearHistoryToolStripMenuItem
            // 
            this.clearHistoryToolStripMenuItem.AccessibleDescription = null;
            this.clearHistoryToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.clearHistoryToolStripMenuItem, "clearHistoryToolStripMenuItem");
            this.clearHistoryToolStripMenuItem.BackgroundImage = null;
            this.clearHistoryToolStripMenuItem.Name = "clearHistoryToolStripMenuItem";
            this.clearHistoryToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.clearHistoryToolStripMenuItem.Click += new System.EventHandler(this.clearHistoryToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.AccessibleDescription = null;
            this.toolStripSeparator13.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // barcodeAdjusterToolStripMenuItem
            // 
            this.barcodeAdjusterToolStripMenuItem.AccessibleDescription = null;
            this.barcodeAdjusterToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.barcodeAdjusterToolStripMenuItem, "barcodeAdjusterToolStripMenuItem");
            this.barcodeAdjusterToolStripMenuItem.BackgroundImage = null;
            this.barcodeAdjusterToolStripMenuItem.Name = "barcodeAdjusterToolStripMenuItem";
            this.barcodeAdjusterToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.barcodeAdjusterToolStripMenuItem.Click += new System.EventHandler(this.barcodeAdjusterToolStripMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.AccessibleDescription = null;
            this.toolStripSeparator17.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            // 
            // representationSettingToolStripMenuItem
            // 
            this.representationSettingToolStripMenuItem.AccessibleDescription = null;
            this.representationSettingToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.representationSettingToolStripMenuItem, "representationSettingToolStripMenuItem");
            this.representationSettingToolStripMenuItem.BackgroundImage = null;
            this.representationSettingToolStripMenuItem.Name = "representationSettingToolStripMenuItem";
            this.representationSettingToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.representationSettingToolStripMenuItem.Click += new System.EventHandler(this.representationSettingToolStripMenuItem_Click);
            // 
            // checkRepresenterToolStripMenuItem
            // 
            this.checkRepresenterToolStripMenuItem.AccessibleDescription = null;
            this.checkRepresenterToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.checkRepresenterToolStripMenuItem, "checkRepresenterToolStripMenuItem");
            this.checkRepresenterToolStripMenuItem.BackgroundImage = null;
            this.checkRepresenterToolStripMenuItem.Name = "checkRepresenterToolStripMenuItem";
            this.checkRepresenterToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.checkRepresenterToolStripMenuItem.Click += new System.EventHandler(this.checkRepresenterToolStripMenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.AccessibleDescription = null;
            this.toolStripSeparator16.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            // 
            // permitRecordEditToolStripMenuItem
            // 
            this.permitRecordEditToolStripMenuItem.AccessibleDescription = null;
            this.permitRecordEditToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.permitRecordEditToolStripMenuItem, "permitRecordEditToolStripMenuItem");
            this.permitRecordEditToolStripMenuItem.BackgroundImage = null;
            this.permitRecordEditToolStripMenuItem.Name = "permitRecordEditToolStripMenuItem";
            this.permitRecordEditToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.permitRecordEditToolStripMenuItem.Click += new System.EventHandler(this.permitRecordEditToolStripMenuItem_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.AccessibleDescription = null;
            this.menuHelp.AccessibleName = null;
            resources.ApplyResources(this.menuHelp, "menuHelp");
            this.menuHelp.BackgroundImage = null;
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpTopics,
            toolStripSeparator061,
            this.menuHelpAbout});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.menuHelp.ShortcutKeyDisplayString = null;
            this.menuHelp.DropDownOpening += new System.EventHandler(this.menuStrip_DropDownOpening);
            this.menuHelp.Click += new System.EventHandler(this.menuHelp_Click);
            // 
            // menuHelpTopics
            // 
            this.menuHelpTopics.AccessibleDescription = null;
            this.menuHelpTopics.AccessibleName = null;
            resources.ApplyResources(this.menuHelpTopics, "menuHelpTopics");
            this.menuHelpTopics.BackgroundImage = null;
            this.menuHelpTopics.Name = "menuHelpTopics";
            this.menuHelpTopics.ShortcutKeyDisplayString = null;
            this.menuHelpTopics.Click += new System.EventHandler(this.menuHelp_ItemClicked);
            // 
            // menuHelpAbout
            // 
            this.menuHelpAbout.AccessibleDescription = null;
            this.menuHelpAbout.AccessibleName = null;
            resources.ApplyResources(this.menuHelpAbout, "menuHelpAbout");
            this.menuHelpAbout.BackgroundImage = null;
            this.menuHelpAbout.Name = "menuHelpAbout";
            this.menuHelpAbout.ShortcutKeyDisplayString = null;
            this.menuHelpAbout.Click += new System.EventHandler(this.menuHelp_ItemClicked);
            // 
            // docSelectToolStripComboBox
            // 
            this.docSelectToolStripComboBox.AccessibleDescription = null;
            this.docSelectToolStripComboBox.AccessibleName = null;
            resources.ApplyResources(this.docSelectToolStripComboBox, "docSelectToolStripComboBox");
            this.docSelectToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.docSelectToolStripComboBox.Name = "docSelectToolStripComboBox";
            this.docSelectToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.docSelectToolStripComboBox_SelectedIndexChanged);
            // 
            // ExtDbSetToolStripMenuItem
            // 
            this.ExtDbSetToolStripMenuItem.AccessibleDescription = null;
            this.ExtDbSetToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.ExtDbSetToolStripMenuItem, "ExtDbSetToolStripMenuItem");
            this.ExtDbSetToolStripMenuItem.BackgroundImage = null;
            this.ExtDbSetToolStripMenuItem.Name = "ExtDbSetToolStripMenuItem";
            this.ExtDbSetToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // ExtDbOffToolStripMenuItem
            // 
            this.ExtDbOffToolStripMenuItem.AccessibleDescription = null;
            this.ExtDbOffToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.ExtDbOffToolStripMenuItem, "ExtDbOffToolStripMenuItem");
            this.ExtDbOffToolStripMenuItem.BackgroundImage = null;
            this.ExtDbOffToolStripMenuItem.Name = "ExtDbOffToolStripMenuItem";
            this.ExtDbOffToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.AccessibleDescription = null;
            this.mainToolStrip.AccessibleName = null;
            resources.ApplyResources(this.mainToolStrip, "mainToolStrip");
            this.mainToolStrip.BackgroundImage = null;
            this.mainToolStrip.Font = null;
            this.mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolFileNew,
            this.toolFileOpen,
            this.toolFileSave,
            toolStripSeparator100,
            this.toolFilePrint,
            this.toolFilePreview,
            toolStripSeparator101,
            this.toolEditUndo,
            this.toolEditRedo,
            toolStripSeparator102,
            this.toolEditCut,
            this.toolEditCopy,
            this.toolEditPaste,
            toolStripSeparator103,
            this.toolViewSheetView,
            this.toolViewFitAll,
            this.toolViewEnlarge,
            this.toolViewReduce,
            toolStripSeparator20});
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.mainToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip_ItemClicked);
            // 
            // toolFileNew
            // 
            this.toolFileNew.AccessibleDescription = null;
            this.toolFileNew.AccessibleName = null;
            resources.ApplyResources(this.toolFileNew, "toolFileNew");
            this.toolFileNew.BackgroundImage = null;
            this.toolFileNew.Name = "toolFileNew";
            // 
            // toolFileOpen
            // 
            this.toolFileOpen.AccessibleDescription = null;
            this.toolFileOpen.AccessibleName = null;
            resources.ApplyResources(this.toolFileOpen, "toolFileOpen");
            this.toolFileOpen.BackgroundImage = null;
            this.toolFileOpen.Name = "toolFileOpen";
            // 
            // toolFileSave
            // 
            this.toolFileSave.AccessibleDescription = null;
            this.toolFileSave.AccessibleName = null;
            resources.ApplyResources(this.toolFileSave, "toolFileSave");
            this.toolFileSave.BackgroundImage = null;
            this.toolFileSave.Name = "toolFileSave";
            // 
            // toolFilePrint
            // 
            this.toolFilePrint.AccessibleDescription = null;
            this.toolFilePrint.AccessibleName = null;
            resources.ApplyResources(this.toolFilePrint, "toolFilePrint");
            this.toolFilePrint.BackgroundImage = null;
            this.toolFilePrint.Image = global::EvvoDex.Template.Properties.Resources.PrintHS;
            this.toolFilePrint.Name = "toolFilePrint";
            // 
            // toolFilePreview
            // 
            this.toolFilePreview.AccessibleDescription = null;
            this.toolFilePreview.AccessibleName = null;
            resources.ApplyResources(this.toolFilePreview, "toolFilePreview");
            this.toolFilePreview.BackgroundImage = null;
            this.toolFilePreview.Image = global::EvvoDex.Template.Properties.Resources.PrintPreviewHS;
            this.toolFilePreview.Name = "toolFilePreview";
            // 
            // toolEditUndo
            // 
            this.toolEditUndo.AccessibleDescription = null;
            this.toolEditUndo.AccessibleName = null;
            resources.ApplyResources(this.toolEditUndo, "toolEditUndo");
            this.toolEditUndo.BackgroundImage = null;
            this.toolEditUndo.Image = global::EvvoDex.Template.Properties.Resources.Edit_UndoHS;
            this.toolEditUndo.Name = "toolEditUndo";
            // 
            // toolEditRedo
            // 
            this.toolEditRedo.AccessibleDescription = null;
            this.toolEditRedo.AccessibleName = null;
            resources.ApplyResources(this.toolEditRedo, "toolEditRedo");
            this.toolEditRedo.BackgroundImage = null;
            this.toolEditRedo.Image = global::EvvoDex.Template.Properties.Resources.Edit_RedoHS;
            this.toolEditRedo.Name = "toolEditRedo";
            // 
            // toolEditCut
            // 
            this.toolEditCut.AccessibleDescription = null;
            this.toolEditCut.AccessibleName = null;
            resources.ApplyResources(this.toolEditCut, "toolEditCut");
            this.toolEditCut.BackgroundImage = null;
            this.toolEditCut.Name = "toolEditCut";
            // 
            // toolEditCopy
            // 
            this.toolEditCopy.AccessibleDescription = null;
            this.toolEditCopy.AccessibleName = null;
            resources.ApplyResources(this.toolEditCopy, "toolEditCopy");
            this.toolEditCopy.BackgroundImage = null;
            this.toolEditCopy.Name = "toolEditCopy";
            // 
            // toolEditPaste
            // 
            this.toolEditPaste.AccessibleDescription = null;
            this.toolEditPaste.AccessibleName = null;
            resources.ApplyResources(this.toolEditPaste, "toolEditPaste");
            this.toolEditPaste.BackgroundImage = null;
            this.toolEditPaste.Name = "toolEditPaste";
            // 
            // toolViewSheetView
            // 
            this.toolViewSheetView.AccessibleDescription = null;
            this.toolViewSheetView.AccessibleName = null;
            resources.ApplyResources(this.toolViewSheetView, "toolViewSheetView");
            this.toolViewSheetView.BackgroundImage = null;
            this.toolViewSheetView.Image = global::EvvoDex.Template.Properties.Resources.ToolMainViewSheet;
            this.toolViewSheetView.Name = "toolViewSheetView";
            // 
            // toolViewFitAll
            // 
            this.toolViewFitAll.AccessibleDescription = null;
            this.toolViewFitAll.AccessibleName = null;
            resources.ApplyResources(this.toolViewFitAll, "toolViewFitAll");
            this.toolViewFitAll.BackgroundImage = null;
            this.toolViewFitAll.Image = global::EvvoDex.Template.Properties.Resources.ToolMainViewAll;
            this.toolViewFitAll.Name = "toolViewFitAll";
            // 
            // toolViewEnlarge
            // 
            this.toolViewEnlarge.AccessibleDescription = null;
            this.toolViewEnlarge.AccessibleName = null;
            resources.ApplyResources(this.toolViewEnlarge, "toolViewEnlarge");
            this.toolViewEnlarge.BackgroundImage = null;
            this.toolViewEnlarge.Image = global::EvvoDex.Template.Properties.Resources.ToolMainEnlarge;
            this.toolViewEnlarge.Name = "toolViewEnlarge";
            // 
            // toolViewReduce
            // 
            this.toolViewReduce.AccessibleDescription = null;
            this.toolViewReduce.AccessibleName = null;
            resources.ApplyResources(this.toolViewReduce, "toolViewReduce");
            this.toolViewReduce.BackgroundImage = null;
            this.toolViewReduce.Image = global::EvvoDex.Template.Properties.Resources.ToolMainReduce;
            this.toolViewReduce.Name = "toolViewReduce";
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.AccessibleDescription = null;
            this.toolStripSeparator15.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            // 
            // layoutToolStrip
            // 
            this.layoutToolStrip.AccessibleDescription = null;
            this.layoutToolStrip.AccessibleName = null;
            resources.ApplyResources(this.layoutToolStrip, "layoutToolStrip");
            this.layoutToolStrip.BackgroundImage = null;
            this.layoutToolStrip.Font = null;
            this.layoutToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.layoutToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolSelectContain,
            this.toolSelectIntersect,
            this.toolStripSeparator15,
            this.toolLayoutZOrderFront,
            this.toolLayoutZOrderForward,
            this.toolLayoutZOrderBackward,
            this.toolLayoutZOrderBack,
            toolStripSeparator200,
            this.toolLayoutCenterX,
            this.toolLayoutCenterY,
            this.toolLayoutCenterXY,
            toolStripSeparator201,
            this.toolLayoutMoveLeft,
            this.toolLayoutMoveCenter,
            this.toolLayoutMoveRight,
            this.toolLayoutMoveSpaceX,
            toolStripSeparator202,
            this.toolLayoutMoveTop,
            this.toolLayoutMoveMiddle,
            this.toolLayoutMoveBottom,
            this.toolLayoutMoveSpaceY,
            toolStripSeparator203,
            this.toolLayoutGroup,
            this.toolLayoutUngroup,
            toolStripSeparator204,
            this.toolLayoutLock,
            this.toolLayoutUnlock});
            this.layoutToolStrip.Name = "layoutToolStrip";
            this.layoutToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.layoutToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip_ItemClicked);
            // 
            // toolSelectContain
            // 
            this.toolSelectContain.AccessibleDescription = null;
            this.toolSelectContain.AccessibleName = null;
            resources.ApplyResources(this.toolSelectContain, "toolSelectContain");
            this.toolSelectContain.BackgroundImage = null;
            this.toolSelectContain.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSelectContain.Image = global::EvvoDex.Template.Properties.Resources.toolSelectContain;
            this.toolSelectContain.Name = "toolSelectContain";
            // 
            // toolSelectIntersect
            // 
            this.toolSelectIntersect.AccessibleDescription = null;
            this.toolSelectIntersect.AccessibleName = null;
            resources.ApplyResources(this.toolSelectIntersect, "toolSelectIntersect");
            this.toolSelectIntersect.BackgroundImage = null;
            this.toolSelectIntersect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSelectIntersect.Image = global::EvvoDex.Template.Properties.Resources.toolSelectIntersect;
            this.toolSelectIntersect.Name = "toolSelectIntersect";
            // 
            // toolLayoutZOrderFront
            // 
            this.toolLayoutZOrderFront.AccessibleDescription = null;
            this.toolLayoutZOrderFront.AccessibleName = null;
            resources.ApplyResources(this.toolLayoutZOrderFront, "toolLayoutZOrderFront");
            this.toolLayoutZOrderFront.BackgroundImage = null;
            this.toolLayoutZOrderFront.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayoutZOrderFront.Image = global::EvvoDex.Template.Properties.Resources.BringToFrontHS;
            this.toolLayoutZOrderFront.Name = "toolLayoutZOrderFront";
            // 
            // toolLayoutZOrderForward
            // 
            this.toolLayoutZOrderForward.AccessibleDescription = null;
            this.toolLayoutZOrderForward.AccessibleName = null;
            resources.ApplyResources(this.toolLayoutZOrderForward, "toolLayoutZOrderForward");
            this.toolLayoutZOrderForward.BackgroundImage = null;
            this.toolLayoutZOrderForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayoutZOrderForward.Image = global::EvvoDex.Template.Properties.Resources.BringForwardHS;
            this.toolLayoutZOrderForward.Name = "toolLayoutZOrderForward";
            // 
            // toolLayoutZOrderBackward
            // 
            this.toolLayoutZOrderBackward.AccessibleDescription = null;
            this.toolLayoutZOrderBackward.AccessibleName = null;
            resources.ApplyResources(this.toolLayoutZOrderBackward, "toolLayoutZOrderBackward");
            this.toolLayoutZOrderBackward.BackgroundImage = null;
            this.toolLayoutZOrderBackward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayoutZOrderBackward.Image = global::EvvoDex.Template.Properties.Resources.SendBackwardHS;
            this.toolLayoutZOrderBackward.Name = "toolLayoutZOrderBackward";
            // 
            // toolLayoutZOrderBack
            // 
            this.toolLayoutZOrderBack.AccessibleDescription = null;
            this.toolLayoutZOrderBack.AccessibleName = null;
            resources.ApplyResources(this.toolLayoutZOrderBack, "toolLayoutZOrderBack");
            this.toolLayoutZOrderBack.BackgroundImage = null;
            this.toolLayoutZOrderBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayoutZOrderBack.Image = global::EvvoDex.Template.Properties.Resources.SendToBackHS;
            this.toolLayoutZOrderBack.Name = "toolLayoutZOrderBack";
            // 
            // toolLayoutCenterX
            // 
            this.toolLayoutCenterX.AccessibleDescription = null;
            this.toolLayoutCenterX.AccessibleName = null;
            resources.ApplyResources(this.toolLayoutCenterX, "toolLayoutCenterX");
            this.toolLayoutCenterX.BackgroundImage = null;
            this.toolLayoutCenterX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayoutCenterX.Image = global::EvvoDex.Template.Properties.Resources.ToolLayoutCenterX;
            this.toolLayoutCenterX.Name = "toolLayoutCenterX";
            // 
            // toolLayoutCenterY
            // 
            this.toolLayoutCenterY.AccessibleDescription = null;
            this.toolLayoutCenterY.AccessibleName = null;
            resources.ApplyResources(this.toolLayoutCenterY, "toolLayoutCenterY");
            this.toolLayoutCenterY.BackgroundImage = null;
            this.toolLayoutCenterY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayoutCenterY.Image = global::EvvoDex.Template.Properties.Resources.ToolLayoutCenterY;
            this.toolLayoutCenterY.Name = "toolLayoutCenterY";
            // 
            // toolLayoutCenterXY
            // 
            this.toolLayoutCenterXY.AccessibleDescription = null;
            this.toolLayoutCenterXY.AccessibleName = null;
            resources.ApplyResources(this.toolLayoutCenterXY, "toolLayoutCenterXY");
            this.toolLayoutCenterXY.BackgroundImage = null;
            this.toolLayoutCenterXY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayoutCenterXY.Image = global::EvvoDex.Template.Properties.Resources.menuLayoutCenterXY;
            this.toolLayoutCenterXY.Name = "toolLayoutCenterXY";
            // 
            // toolLayoutMoveLeft
            // 
            this.toolLayoutMoveLeft.AccessibleDescription = null;
            this.toolLayoutMoveLeft.AccessibleName = null;
            resources.ApplyResources(this.toolLayoutMoveLeft, "toolLayoutMoveLeft");
            this.toolLayoutMoveLeft.BackgroundImage = null;
            this.toolLayoutMoveLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayoutMoveLeft.Image = global::EvvoDex.Template.Properties.Resources.AlignObjectsLeftHS;
            this.toolLayoutMoveLeft.Name = "toolLayoutMoveLeft";
            // 
            // toolLayoutMoveCenter
            // 
            this.toolLayoutMoveCenter.AccessibleDescription = null;
            this.toolLayoutMoveCenter.AccessibleName = null;
            resources.ApplyResources(this.toolLayoutMoveCenter, "toolLayoutMoveCenter");
            this.toolLayoutMoveCenter.BackgroundImage = null;
            this.toolLayoutMoveCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayoutMoveCenter.Image = global::EvvoDex.Template.Properties.Resources.AlignObjectsCenteredHorizontalHS;
            this.toolLayoutMoveCenter.Name = "toolLayoutMoveCenter";
            // 
            // toolLayoutMoveRight
            // 
            this.toolLayoutMoveRight.AccessibleDescription = null;
            this.toolLayoutMoveRight.AccessibleName = null;
            resources.ApplyResources(this.toolLayoutMoveRight, "toolLayoutMoveRight");
            this.toolLayoutMoveRight.BackgroundImage = null;
            this.toolLayoutMoveRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayoutMoveRight.Image = global::EvvoDex.Template.Properties.Resources.AlignObjectsRightHS;
            this.toolLayoutMoveRight.Name = "toolLayoutMoveRight";
            // 
            // toolLayoutMoveSpaceX
            // 
            this.toolLayoutMoveSpaceX.AccessibleDescription = null;
            this.toolLayoutMoveSpaceX.AccessibleName = null;
            resources.ApplyResources(this.toolLayoutMoveSpaceX, "toolLayoutMoveSpaceX");
            this.toolLayoutMoveSpaceX.BackgroundImage = null;
            this.toolLayoutMoveSpaceX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayoutMoveSpaceX.Image = global::EvvoDex.Template.Properties.Resources.MoveSpaceX;
            this.toolLayoutMoveSpaceX.Name = "toolLayoutMoveSpaceX";
            // 
            // toolLayoutMoveTop
            // 
            this.toolLayoutMoveTop.AccessibleDescription = null;
            this.toolLayoutMoveTop.AccessibleName = null;
            resources.ApplyResources(this.toolLayoutMoveTop, "toolLayoutMoveTop");
            this.toolLayoutMoveTop.BackgroundImage = null;
            this.toolLayoutMoveTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayoutMoveTop.Image = global::EvvoDex.Template.Properties.Resources.AlignObjectsTopHS;
            this.toolLayoutMoveTop.Name = "toolLayoutMoveTop";
            // 
            // toolLayoutMoveMiddle
            // 
            this.toolLayoutMoveMiddle.AccessibleDescription = null;
            this.toolLayoutMoveMiddle.AccessibleName = null;
            resources.ApplyResources(this.toolLayoutMoveMiddle, "toolLayoutMoveMiddle");
            this.toolLayoutMoveMiddle.BackgroundImage = null;
            this.toolLayoutMoveMiddle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayoutMoveMiddle.Image = global::EvvoDex.Template.Properties.Resources.AlignObjectsCenteredVerticalHS;
            this.toolLayoutMoveMiddle.Name = "toolLayoutMoveMiddle";
            // 
            // toolLayoutMoveBottom
            // 
            this.toolLayoutMoveBottom.AccessibleDescription = null;
            this.toolLayoutMoveBottom.AccessibleName = null;
            resources.ApplyResources(this.toolLayoutMoveBottom, "toolLayoutMoveBottom");
            this.toolLayoutMoveBottom.BackgroundImage = null;
            this.toolLayoutMoveBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayoutMoveBottom.Image = global::EvvoDex.Template.Properties.Resources.AlignObjectsBottomHS;
            this.toolLayoutMoveBottom.Name = "toolLayoutMoveBottom";
            // 
            // toolLayoutMoveSpaceY
            // 
            this.toolLayoutMoveSpaceY.AccessibleDescription = null;
            this.toolLayoutMoveSpaceY.AccessibleName = null;
            resources.ApplyResources(this.toolLayoutMoveSpaceY, "toolLayoutMoveSpaceY");
            this.toolLayoutMoveSpaceY.BackgroundImage = null;
            this.toolLayoutMoveSpaceY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayoutMoveSpaceY.Image = global::EvvoDex.Template.Properties.Resources.MoveSpaceY;
            this.toolLayoutMoveSpaceY.Name = "toolLayoutMoveSpaceY";
            // 
            // toolLayoutGroup
            // 
            this.toolLayoutGroup.AccessibleDescription = null;
            this.toolLayoutGroup.AccessibleName = null;
            resources.ApplyResources(this.toolLayoutGroup, "toolLayoutGroup");
            this.toolLayoutGroup.BackgroundImage = null;
            this.toolLayoutGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayoutGroup.Image = global::EvvoDex.Template.Properties.Resources.ToolLayoutGroup;
            this.toolLayoutGroup.Name = "toolLayoutGroup";
            // 
            // toolLayoutUngroup
            // 
            this.toolLayoutUngroup.AccessibleDescription = null;
            this.toolLayoutUngroup.AccessibleName = null;
            resources.ApplyResources(this.toolLayoutUngroup, "toolLayoutUngroup");
            this.toolLayoutUngroup.BackgroundImage = null;
            this.toolLayoutUngroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayoutUngroup.Image = global::EvvoDex.Template.Properties.Resources.ToolLayoutUngroup;
            this.toolLayoutUngroup.Name = "toolLayoutUngroup";
            // 
            // toolLayoutLock
            // 
            this.toolLayoutLock.AccessibleDescription = null;
            this.toolLayoutLock.AccessibleName = null;
            resources.ApplyResources(this.toolLayoutLock, "toolLayoutLock");
            this.toolLayoutLock.BackgroundImage = null;
            this.toolLayoutLock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayoutLock.Image = global::EvvoDex.Template.Properties.Resources.ToolLayoutLock;
            this.toolLayoutLock.Name = "toolLayoutLock";
            // 
            // toolLayoutUnlock
            // 
            this.toolLayoutUnlock.AccessibleDescription = null;
            this.toolLayoutUnlock.AccessibleName = null;
            resources.ApplyResources(this.toolLayoutUnlock, "toolLayoutUnlock");
            this.toolLayoutUnlock.BackgroundImage = null;
            this.toolLayoutUnlock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLayoutUnlock.Image = global::EvvoDex.Template.Properties.Resources.ToolLayoutUnlock;
            this.toolLayoutUnlock.Name = "toolLayoutUnlock";
            // 
            // statusStrip
            // 
            this.statusStrip.AccessibleDescription = null;
            this.statusStrip.AccessibleName = null;
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.BackgroundImage = null;
            this.statusStrip.Font = null;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.cursorLabel,
            this.locationLabel,
            this.sizeLabel,
            this.zoomDropDownButton});
            this.statusStrip.Name = "statusStrip";
            // 
            // statusLabel
            // 
            this.statusLabel.AccessibleDescription = null;
            this.statusLabel.AccessibleName = null;
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.BackgroundImage = null;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Spring = true;
            // 
            // cursorLabel
            // 
            this.cursorLabel.AccessibleDescription = null;
            this.cursorLabel.AccessibleName = null;
            resources.ApplyResources(this.cursorLabel, "cursorLabel");
            this.cursorLabel.BackgroundImage = null;
            this.cursorLabel.Name = "cursorLabel";
            // 
            // locationLabel
            // 
            this.locationLabel.AccessibleDescription = null;
            this.locationLabel.AccessibleName = null;
            resources.ApplyResources(this.locationLabel, "locationLabel");
            this.locationLabel.BackgroundImage = null;
            this.locationLabel.Name = "locationLabel";
            // 
            // sizeLabel
            // 
            this.sizeLabel.AccessibleDescription = null;
            this.sizeLabel.AccessibleName = null;
            resources.ApplyResources(this.sizeLabel, "sizeLabel");
            this.sizeLabel.BackgroundImage = null;
            this.sizeLabel.Name = "sizeLabel";
            // 
            // zoomDropDownButton
            // 
            this.zoomDropDownButton.AccessibleDescription = null;
            this.zoomDropDownButton.AccessibleName = null;
            resources.ApplyResources(this.zoomDropDownButton, "zoomDropDownButton");
            this.zoomDropDownButton.BackgroundImage = null;
            this.zoomDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.zoomDropDownButton.Name = "zoomDropDownButton";
            this.zoomDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.zoomDropDownButton_DropDownItemClicked);
            // 
            // importToolStrip
            // 
            this.importToolStrip.AccessibleDescription = null;
            this.importToolStrip.AccessibleName = null;
            resources.ApplyResources(this.importToolStrip, "importToolStrip");
            this.importToolStrip.BackgroundImage = null;
            this.importToolStrip.Font = null;
            this.importToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.importToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolSelect,
            toolStripSeparator300,
            this.toolText,
            this.toolTypeAlign,
            this.toolOtfText,
            this.toolNumbering,
            this.toolImage,
            this.toolBarcode,
            this.toolNumber,
            this.toolNumberBarcode,
            this.toolDate,
            this.toolTable,
            toolStripSeparator301,
            this.toolLine,
            this.toolEllipse,
            this.toolRect,
            this.toolPolygon,
            this.toolArc,
            this.toolPolyLine,
            this.toolFreeLine,
            this.toolBezier,
            this.toolStripSeparator3,
            this.toolBarcodeCFT,
            this.toolBarcodeGS1,
            this.toolBarcodeAd,
            this.toolStripSeparator9,
            this.toolBackGround,
            this.toolStripSeparator5});
            this.importToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.importToolStrip.Name = "importToolStrip";
            this.importToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.importToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip_ItemClicked);
            // 
            // toolSelect
            // 
            this.toolSelect.AccessibleDescription = null;
            this.toolSelect.AccessibleName = null;
            resources.ApplyResources(this.toolSelect, "toolSelect");
            this.toolSelect.BackgroundImage = null;
            this.toolSelect.Image = global::EvvoDex.Template.Properties.Resources.ToolImportSelect;
            this.toolSelect.Margin = new System.Windows.Forms.Padding(0);
            this.toolSelect.Name = "toolSelect";
            this.toolSelect.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolText
            // 
            this.toolText.AccessibleDescription = null;
            this.toolText.AccessibleName = null;
            resources.ApplyResources(this.toolText, "toolText");
            this.toolText.BackgroundImage = null;
            this.toolText.Image = global::EvvoDex.Template.Properties.Resources.ToolImportText;
            this.toolText.Margin = new System.Windows.Forms.Padding(0);
            this.toolText.Name = "toolText";
            this.toolText.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolTypeAlign
            // 
            this.toolTypeAlign.AccessibleDescription = null;
            this.toolTypeAlign.AccessibleName = null;
            resources.ApplyResources(this.toolTypeAlign, "toolTypeAlign");
            this.toolTypeAlign.BackgroundImage = null;
            this.toolTypeAlign.Margin = new System.Windows.Forms.Padding(0);
            this.toolTypeAlign.Name = "toolTypeAlign";
            this.toolTypeAlign.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolOtfText
            // 
            this.toolOtfText.AccessibleDescription = null;
            this.toolOtfText.AccessibleName = null;
            resources.ApplyResources(this.toolOtfText, "toolOtfText");
            this.toolOtfText.BackgroundImage = null;
            this.toolOtfText.Image = global::EvvoDex.Template.Properties.Resources.ToolImportOtf;
            this.toolOtfText.Name = "toolOtfText";
            // 
            // toolNumbering
            // 
            this.toolNumbering.AccessibleDescription = null;
            this.toolNumbering.AccessibleName = null;
            resources.ApplyResources(this.toolNumbering, "toolNumbering");
            this.toolNumbering.BackgroundImage = null;
            this.toolNumbering.Image = global::EvvoDex.Template.Properties.Resources.ToolImportNumbering_N;
            this.toolNumbering.Margin = new System.Windows.Forms.Padding(0);
            this.toolNumbering.Name = "toolNumbering";
            this.toolNumbering.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolImage
            // 
            this.toolImage.AccessibleDescription = null;
            this.toolImage.AccessibleName = null;
            resources.ApplyResources(this.toolImage, "toolImage");
            this.toolImage.BackgroundImage = null;
            this.toolImage.Image = global::EvvoDex.Template.Properties.Resources.ToolImportImage;
            this.toolImage.Margin = new System.Windows.Forms.Padding(0);
            this.toolImage.Name = "toolImage";
            this.toolImage.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolBarcode
            // 
            this.toolBarcode.AccessibleDescription = null;
            this.toolBarcode.AccessibleName = null;
            resources.ApplyResources(this.toolBarcode, "toolBarcode");
            this.toolBarcode.BackgroundImage = null;
            this.toolBarcode.Margin = new System.Windows.Forms.Padding(0);
            this.toolBarcode.Name = "toolBarcode";
            this.toolBarcode.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolNumber
            // 
            this.toolNumber.AccessibleDescription = null;
            this.toolNumber.AccessibleName = null;
            resources.ApplyResources(this.toolNumber, "toolNumber");
            this.toolNumber.BackgroundImage = null;
            this.toolNumber.Margin = new System.Windows.Forms.Padding(0);
            this.toolNumber.Name = "toolNumber";
            this.toolNumber.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolNumberBarcode
            // 
            this.toolNumberBarcode.AccessibleDescription = null;
            this.toolNumberBarcode.AccessibleName = null;
            resources.ApplyResources(this.toolNumberBarcode, "toolNumberBarcode");
            this.toolNumberBarcode.BackgroundImage = null;
            this.toolNumberBarcode.Margin = new System.Windows.Forms.Padding(0);
            this.toolNumberBarcode.Name = "toolNumberBarcode";
            this.toolNumberBarcode.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolDate
            // 
            this.toolDate.AccessibleDescription = null;
            this.toolDate.AccessibleName = null;
            resources.ApplyResources(this.toolDate, "toolDate");
            this.toolDate.BackgroundImage = null;
            this.toolDate.Margin = new System.Windows.Forms.Padding(0);
            this.toolDate.Name = "toolDate";
            this.toolDate.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolTable
            // 
            this.toolTable.AccessibleDescription = null;
            this.toolTable.AccessibleName = null;
            resources.ApplyResources(this.toolTable, "toolTable");
            this.toolTable.BackgroundImage = null;
            this.toolTable.Image = global::EvvoDex.Template.Properties.Resources.ToolImportTable;
            this.toolTable.Margin = new System.Windows.Forms.Padding(0);
            this.toolTable.Name = "toolTable";
            this.toolTable.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolLine
            // 
            this.toolLine.AccessibleDescription = null;
            this.toolLine.AccessibleName = null;
            resources.ApplyResources(this.toolLine, "toolLine");
            this.toolLine.BackgroundImage = null;
            this.toolLine.Image = global::EvvoDex.Template.Properties.Resources.ToolImportLine;
            this.toolLine.Margin = new System.Windows.Forms.Padding(0);
            this.toolLine.Name = "toolLine";
            this.toolLine.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolEllipse
            // 
            this.toolEllipse.AccessibleDescription = null;
            this.toolEllipse.AccessibleName = null;
            resources.ApplyResources(this.toolEllipse, "toolEllipse");
            this.toolEllipse.BackgroundImage = null;
            this.toolEllipse.Image = global::EvvoDex.Template.Properties.Resources.ToolImportEllipse;
            this.toolEllipse.Margin = new System.Windows.Forms.Padding(0);
            this.toolEllipse.Name = "toolEllipse";
            this.toolEllipse.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolRect
            // 
            this.toolRect.AccessibleDescription = null;
            this.toolRect.AccessibleName = null;
            resources.ApplyResources(this.toolRect, "toolRect");
            this.toolRect.BackgroundImage = null;
            this.toolRect.Image = global::EvvoDex.Template.Properties.Resources.ToolImportRectangle;
            this.toolRect.Margin = new System.Windows.Forms.Padding(0);
            this.toolRect.Name = "toolRect";
            this.toolRect.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolPolygon
            // 
            this.toolPolygon.AccessibleDescription = null;
            this.toolPolygon.AccessibleName = null;
            resources.ApplyResources(this.toolPolygon, "toolPolygon");
            this.toolPolygon.BackgroundImage = null;
            this.toolPolygon.Image = global::EvvoDex.Template.Properties.Resources.ToolImportPolygon;
            this.toolPolygon.Margin = new System.Windows.Forms.Padding(0);
            this.toolPolygon.Name = "toolPolygon";
            this.toolPolygon.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolArc
            // 
            this.toolArc.AccessibleDescription = null;
            this.toolArc.AccessibleName = null;
            resources.ApplyResources(this.toolArc, "toolArc");
            this.toolArc.BackgroundImage = null;
            this.toolArc.Image = global::EvvoDex.Template.Properties.Resources.ToolImportArc;
            this.toolArc.Margin = new System.Windows.Forms.Padding(0);
            this.toolArc.Name = "toolArc";
            this.toolArc.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolPolyLine
            // 
            this.toolPolyLine.AccessibleDescription = null;
            this.toolPolyLine.AccessibleName = null;
            resources.ApplyResources(this.toolPolyLine, "toolPolyLine");
            this.toolPolyLine.BackgroundImage = null;
            this.toolPolyLine.Image = global::EvvoDex.Template.Properties.Resources.ToolImportPolyLine;
            this.toolPolyLine.Margin = new System.Windows.Forms.Padding(0);
            this.toolPolyLine.Name = "toolPolyLine";
            this.toolPolyLine.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolFreeLine
            // 
            this.toolFreeLine.AccessibleDescription = null;
            this.toolFreeLine.AccessibleName = null;
            resources.ApplyResources(this.toolFreeLine, "toolFreeLine");
            this.toolFreeLine.BackgroundImage = null;
            this.toolFreeLine.Image = global::EvvoDex.Template.Properties.Resources.ToolImportFreeLine;
            this.toolFreeLine.Margin = new System.Windows.Forms.Padding(0);
            this.toolFreeLine.Name = "toolFreeLine";
            this.toolFreeLine.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolBezier
            // 
            this.toolBezier.AccessibleDescription = null;
            this.toolBezier.AccessibleName = null;
            resources.ApplyResources(this.toolBezier, "toolBezier");
            this.toolBezier.BackgroundImage = null;
            this.toolBezier.Image = global::EvvoDex.Template.Properties.Resources.ToolImportBezier;
            this.toolBezier.Margin = new System.Windows.Forms.Padding(0);
            this.toolBezier.Name = "toolBezier";
            this.toolBezier.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.AccessibleDescription = null;
            this.toolStripSeparator3.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // toolBarcodeCFT
            // 
            this.toolBarcodeCFT.AccessibleDescription = null;
            this.toolBarcodeCFT.AccessibleName = null;
            resources.ApplyResources(this.toolBarcodeCFT, "toolBarcodeCFT");
            this.toolBarcodeCFT.BackgroundImage = null;
            this.toolBarcodeCFT.Image = global::EvvoDex.Template.Properties.Resources.ToolImport1DBar_N;
            this.toolBarcodeCFT.Margin = new System.Windows.Forms.Padding(0);
            this.toolBarcodeCFT.Name = "toolBarcodeCFT";
            this.toolBarcodeCFT.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolBarcodeGS1
            // 
            this.toolBarcodeGS1.AccessibleDescription = null;
            this.toolBarcodeGS1.AccessibleName = null;
            resources.ApplyResources(this.toolBarcodeGS1, "toolBarcodeGS1");
            this.toolBarcodeGS1.BackgroundImage = null;
            this.toolBarcodeGS1.Image = global::EvvoDex.Template.Properties.Resources.ToolImportGDBar_N;
            this.toolBarcodeGS1.Margin = new System.Windows.Forms.Padding(0);
            this.toolBarcodeGS1.Name = "toolBarcodeGS1";
            this.toolBarcodeGS1.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolBarcodeAd
            // 
            this.toolBarcodeAd.AccessibleDescription = null;
            this.toolBarcodeAd.AccessibleName = null;
            resources.ApplyResources(this.toolBarcodeAd, "toolBarcodeAd");
            this.toolBarcodeAd.BackgroundImage = null;
            this.toolBarcodeAd.Image = global::EvvoDex.Template.Properties.Resources.ToolImport2DBar_N;
            this.toolBarcodeAd.Margin = new System.Windows.Forms.Padding(0);
            this.toolBarcodeAd.Name = "toolBarcodeAd";
            this.toolBarcodeAd.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.AccessibleDescription = null;
            this.toolStripSeparator9.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // toolBackGround
            // 
            this.toolBackGround.AccessibleDescription = null;
            this.toolBackGround.AccessibleName = null;
            resources.ApplyResources(this.toolBackGround, "toolBackGround");
            this.toolBackGround.BackgroundImage = null;
            this.toolBackGround.Image = global::EvvoDex.Template.Properties.Resources.ToolImportBackGround;
            this.toolBackGround.Margin = new System.Windows.Forms.Padding(0);
            this.toolBackGround.Name = "toolBackGround";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.AccessibleDescription = null;
            this.toolStripSeparator5.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // MainForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.importToolStrip);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.layoutToolStrip);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.mainMenuStrip);
            this.Font = null;
            this.Name = "MainForm";
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.tabContextMenuStrip.ResumeLayout(false);
            this.pageContextMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.layoutToolStrip.ResumeLayout(false);
            this.layoutToolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.importToolStrip.ResumeLayout(false);
            this.importToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
