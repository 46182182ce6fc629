/*
 * Holds an image frame part whose picture comes from a fixed path or, when DataType is not Fix,
 * from the Data string. The Data setter sends the string down one of three routes: a leading NUL
 * character marks a temporary-image reference that BinaryImageDraw resolves, a .LDT file under the
 * CARD_SE product goes to ReadSpecialFile, and any other path is first screened by
 * IsNeedImageReading and then loaded by VariableImageReading. Per-target image state lives in
 * ImgParam, which GetThumbInfo, ReplaceThumbInfo and ClearThumbInfo read and update. Render draws
 * a red error cross, the adjusted image, or a print-sized version of EMF/WMF data. Serialization
 * stores the extra settings, and optional keys fall back to defaults when they are absent.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Images;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Common;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.Parts
{
	[Serializable]
	public class FieldImage : ImageBase, IFrameInternalParts
	{
        /// <summary>
        /// Count of leading bytes that ReadSpecialFile skips in a .LDT file before it loads the
        /// remaining bytes as an image.
        /// </summary>
        private const int ldtHeader = 17;
        private bool error;
        private ThumbnailQuality viewQuality = ThumbnailQuality.Default;
        /// <summary>
        /// Entries are keyed by their Target. GetThumbInfo and ReplaceThumbInfo act on the first
        /// entry whose Target matches.
        /// </summary>
        private List<ImageSourceParam> strThumbInfo = new List<ImageSourceParam>();
        private string fixImagePath = string.Empty;
        private bool specialImage;
        private string imageColumns = string.Empty;
        private FitFrameMode fitFram;
        private RectD groupOldBound = RectD.Empty;
        private string strVal = string.Empty;

        public bool Error
        {
            get { return error; }
            set { error = value; }
        }

        public ThumbnailQuality ViewQuality
        {
            get { return viewQuality; }
            set { viewQuality = value; }
        }

        [Browsable(false)]
        public List<ImageSourceParam> ImgParam
        {
            get { return strThumbInfo; }
            set { strThumbInfo = value; }
        }

        public string FixImagePath
        {
            get { return fixImagePath; }
            set { fixImagePath = value; }
        }

        public FrameTypes FrameType
        {
            get { return FrameTypes.Image; }
        }

        /// <summary>
        /// The getter is derived only from the extension of FixImagePath, compared
        /// case-insensitively through ToUpper. For example, "a.ldt" gives ".ldt", which becomes
        /// ".LDT" and yields true, while an empty path yields false.
        /// </summary>
        public bool SpecialImage
        {
            get
            {
                string sType = string.Empty;

                if (this.FixImagePath != string.Empty)
                {
                    sType = Path.GetExtension(this.FixImagePath);

                    if (sType.ToUpper() == ".LDT")
                    {
                        return true;
                    }
                }

                return false;
            }
            set { this.specialImage = value; }
        }

        public string ImageColumns
        {
            get { return imageColumns; }
            set { imageColumns = value; }
        }

        public FitFrameMode FitFrame
        {
            get { return fitFram; }
            set { fitFram = value; }
        }

        public RectD GroupOldBound
        {
            get { return groupOldBound; }
            set { groupOldBound = value; }
        }

        public string Data
        {
            get
            {
                return strVal;
            }
            // Only non-Fix data types load anything. Assigning the same string again returns
            // early, which avoids a reload. An empty string clears Source. In Fix mode the value
            // is not stored, and an already loaded Source sets EmptyMode to Confirm.
            set
            {
                if (this.DataType != DataTypes.Fix)
                {
                    if (strVal == value)
                    {
                        return;
                    }

                    strVal = value;

                    if (strVal.Length > 0)
                    {
                        //バイナリー
                        if (strVal[0] == 0)
                        {
                            BinaryImageDraw(strVal);
                            return;
                        }

                        // strVal already holds the new value before this point. Any exception
                        // raised while resolving or reading the file is caught here, so assigning
                        // Data never throws.
                        try
                        {
                            string sFileName = System.IO.Path.GetFileName(strVal);

                            // The .LDT special format is used only when the product type is
                            // CARD_SE. Under any other product, such files go through the general
                            // reading path.
                            if (Program.pType == PRODUCT_TYPE.CARD_SE && sFileName.ToUpper().EndsWith(".LDT"))//スペシャル
                            {
                                ReadSpecialFile(strVal);
                            }
                            else
                            {
                                string strNowData = string.Empty;
                                bool isStart = true;

                                ImageSourceParam strThumb = IsNeedImageReading(ref strNowData, ref isStart);

                                // A false isStart means IsNeedImageReading has decided the current
                                // image should stay as it is.
                                if (isStart == false)
                                {
                                    return;
                                }
                                strThumb = VariableImageReading(strNowData, strThumb);
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        this.Source.Clear();
                        return;
                    }
                }
                else
                {
                    if (this.Source.Data != null)
                    {
                        _emptyMode = EmptyModes.Confirm;
                    }
                }
            }
        }

        /// <summary>
        /// Turns a NUL-prefixed reference into a temporary file name. First the marker text and
        /// every '*' are removed. The text between index 1 and the first ']' becomes the prefix.
        /// The text from two characters past ']' up to, but not including, the last character
        /// becomes the suffix. For example, "[AB]xCDy" gives i=3 and len=8, hence "AB" and "CD",
        /// producing "AB_CD.TMP" inside the temporary image folder. If there is no ']', Substring
        /// throws and the exception is swallowed.
        /// </summary>
        private void BinaryImageDraw(string value)
        {
            try
            {
                value = value.Replace("\0*ImageData", "");
                value = value.Replace("*", "");
                int i = value.IndexOf("]");
                int len = value.Length;
                string sFix = value.Substring(1, i - 1);
                string sBefore = value.Substring(i + 2, len - i - 3);
                value = string.Format("{0}_{1}{2}", sFix, sBefore, ".TMP");
                string strBef = value;
                value = System.IO.Path.Combine(Folder.TemporaryImageFolderPath, value);

                // While IsUndo is set, nothing is loaded. Otherwise the Image entry is reset and
                // given the bare file name, unless it already records that name.
                if (!IsUndo)
                {
                    this.Source.Load(value);
                    ImageSourceParam strThumb = GetThumbInfo(ImageTarget.Image);

                    if (strThumb.ImagePath != strBef)
                    {
                        ClearThumbInfo(ref strThumb);
                        strThumb.ImagePath = strBef;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the Image entry, and sets check to false when the caller should keep the current
        /// image. In the label sheet view, Source is first reloaded from strVal. The bound column
        /// is taken from ImageColumns if set, otherwise from the column title, and its current cell
        /// value is passed back through nowData.
        /// </summary>
        private ImageSourceParam IsNeedImageReading(ref string nowData, ref bool check)
        {
            if (AppShareCommand.scene == RenderScene.RenderLabel && AppShareCommand.vType == ViewType.Sheet)
            {
                this.Source.Clear();
                this.Source.Load(this.strVal);
            }

            ImageSourceParam strThumb = null;

            strThumb = GetThumbInfo(ImageTarget.Image);

            if (strThumb == null)
            {
                check = false;
                return strThumb;
            }

            if (Source.Data != null)
            {
                string sImageData = string.Empty;

                if (this.ImageColumns != string.Empty)
                {
                    sImageData = this.ImageColumns;
                }
                else
                {
                    sImageData = this._columnname;
                }

                if (sImageData != string.Empty)
                {
                    nowData = AppShareCommand.GetCellData(sImageData);

                    // In the label view, if a non-empty cell value differs from the new Data, the
                    // change is not applied, as the existing comment explains.
                    if (AppShareCommand.scene == RenderScene.RenderLabel && AppShareCommand.vType == ViewType.Label &&
                            nowData != string.Empty && nowData != strVal)
                    {
                        //イメージファイルが指定フィールドの変更と同時に変更された場合イメージを変更しない為の処理
                        check = false;
                        return strThumb;
                    }
                }
            }

            // When the entry already records the same non-empty path that the cell holds, it is
            // marked unchanged and no file is read.
            if (AppShareCommand.scene == RenderScene.RenderLabel && strThumb.ImagePath == nowData &&
                            strThumb.ImagePath != string.Empty)
            {
                strThumb.ImageChange = false;
                check = false;
                return strThumb;
            }

            return strThumb;
        }

        /// <summary>
        /// Resets the entry, then picks a path: in RenderLabel the cell value is used if non-empty,
        /// otherwise strVal. Bytes are kept only for an existing file whose upper-cased extension
        /// is found in fileTypeDic; a missing file or an unknown extension clears Source instead.
        /// Either way the entry is flagged ImageChange and stored back through ReplaceThumbInfo.
        /// </summary>
        private ImageSourceParam VariableImageReading(string nowData, ImageSourceParam strThumb)
        {
            ClearThumbInfo(ref strThumb);
            string strPath = string.Empty;

            if (AppShareCommand.scene == RenderScene.RenderLabel)
            {
                if (nowData != string.Empty)
                {
                    strPath = nowData;
                }
                else
                {
                    strPath = strVal;
                }
            }
            else
            {
                strPath = strVal;
            }

            bool exists = File.Exists(strPath);
            if (exists)
            {
                byte[] imageData = File.ReadAllBytes(strPath);
                string fileType = Path.GetExtension(strPath);
                string MathType = string.Empty;
                bool fFlg = AppShareCommand.fileTypeDic.TryGetValue(fileType.ToUpper(), out MathType);
                // Types that BmpConvertPossible accepts keep their bytes in OrgBaseImage. Other
                // types keep them in AppBaseImage, with OrgBaseImage set to null.
                if (fFlg)
                {
                    strThumb.FileType = MathType;
                    bool bFlg = ImageSourceOperator.BmpConvertPossible(MathType);
                    if (bFlg)
                    {
                        strThumb.OrgBaseImage = imageData;
                    }
                    else
                    {
                        strThumb.OrgBaseImage = null;
                        strThumb.AppBaseImage = imageData;
                    }
                    strThumb.ImagePath = strPath;
                }
                else
                {
                    this.Source.Clear();
                }
            }
            else
            {
                this.Source.Clear();
            }
            strThumb.ImageChange = true;
            ReplaceThumbInfo(strThumb);
            return strThumb;
        }

        /// <summary>
        /// Rewrites the field strVal through MakeImageDataPath and loads it unless IsUndo is set.
        /// Unlike the string overload, it does not combine the result with the temporary folder.
        /// </summary>
        private void AccessImageReading()
        {
            AppShareCommand.MakeImageDataPath(ref strVal);
            if (!IsUndo)
            {
                this.Source.Load(strVal);
            }
        }

        /// <summary>
        /// Replaces AppBaseImage only when all three stored arrays are non-null and every one of
        /// their lengths differs from orgData. For example, lengths 10, 12 and 12 against an
        /// orgData of length 10 return false. The quality argument plays no part in the test.
        /// </summary>
        private bool DataChanged(ref ImageSourceParam info, byte[] orgData, ThumbnailQuality quality)
        {
            if (info.AppBaseImage != null && info.AppBaseImage.Length != orgData.Length && info.PrintImage != null
                && info.PrintImage.Length != orgData.Length && info.ThumbImage != null && info.ThumbImage.Length != orgData.Length)
            {
                info.AppBaseImage = orgData;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Loads Source from an in-memory copy unless IsUndo is set. Load errors are swallowed, and
        /// the stream is always closed in finally.
        /// </summary>
        private void SetImageStream(byte[] imageData)
        {
            MemoryStream ms = null;

            try
            {
                if (!IsUndo)
                {
                    ms = new MemoryStream(imageData);
                    Source.Load(ms);
                }
            }
            catch
            {
            }
            finally
            {
                if (ms != null)
                {
                    ms.Close();
                    ms.Dispose();
                }
            }
        }

        #region IFieldParts メンバ

        public bool IsDraw
        {
            // The frame is drawn only when its Source reports that it can be used.
            get { return Source.CanUse; }
        }

        public string ColumnTitle
        {
            set { _columnname = value; }
        }

        private ArrayList _fieldNames;
        [Browsable(false)]
        public virtual ArrayList FieldNames
        {
            get { return _fieldNames; }
            set { _fieldNames = value; }
        }

        private ArrayList _fieldDatas;
        [Browsable(false)]
        public virtual ArrayList FieldDatas
        {
            get { return _fieldDatas; }
            set { _fieldDatas = value; }
        }

        private string _columnname = string.Empty;

        private DataTypes _dataType = DataTypes.Fix;
        [Browsable(false)]
        public virtual DataTypes DataType
        {
            get { return _dataType; }
            set
            {
                if (value != _dataType)
                {
                    BeginUpdate();
                    _dataType = value;
                    EndUpdate(true);
                }
            }
        }
        

        /*EmptyMode*/
        private EmptyModes _emptyMode = EmptyModes.Confirm;
        [Browsable(false)]
        public EmptyModes EmptyMode
        {
            get { return _emptyMode; }
            set { _emptyMode = value; }
        }
        /// <summary>
        /// When set, the loading paths in BinaryImageDraw, AccessImageReading() and SetImageStream
        /// skip Source.Load. The copy constructor also clears the copied source data of a non-Fix
        /// image.
        /// </summary>
        private bool _isUndo = false;
        [Browsable(false)]
        public bool IsUndo
        {
          get{return _isUndo;}
          set{_isUndo=value;}
        }
        #endregion

		public FieldImage() {
            // Every new image registers white as its single transparent colour, built from the
            // components of System.Drawing.Color.White.
            TransparentColor transparent = new TransparentColor(Color.FromArgb(System.Drawing.Color.White.A, (int)System.Drawing.Color.White.R, (int)System.Drawing.Color.White.G, (int)System.Drawing.Color.White.B), 100);
            this.Adjustment.TransparentColors = new TransparentColor[] { transparent };
        }


        /// <summary>
        /// Used by Clone. ImgParam already exists through its field initializer, so each source
        /// entry is copied into it through Cone and no entry is shared with the original. The
        /// IsUndo flag is copied before the check, so an undo copy of a non-Fix image has its
        /// source data cleared.
        /// </summary>
        protected FieldImage(FieldImage source)
            : base(source)
        {
            _dataType = source.DataType;
            EmptyMode = source.EmptyMode;
            fixImagePath = source.FixImagePath;
            SpecialImage = source.SpecialImage;
            if (ImgParam != null)
            {
                ImgParam.Clear();
                foreach (var item in source.ImgParam)
                {
                    ImgParam.Add(item.Cone());
                }
            }
            
            IsUndo = source.IsUndo;
            if (DataType != DataTypes.Fix && IsUndo )
            {
                Source.ClearData();
            }
            ImageColumns = source.ImageColumns;
            FitFrame = source.FitFrame;
            GroupOldBound = source.GroupOldBound;
            Error = source.Error;
        }

        public override EvvoDex.Core.Parts.PartsBase Clone()
        {
            return new FieldImage(this);
        }

        public Version CurrentVersion
        {
            get
            {
                return new Version("1.0");
            }
        }

        /// <summary>
        /// DataType, EmptyMode and FixImagePath are required keys. The other keys are wrapped in
        /// try/catch so that older streams still load, falling back to SpecialImage false, an empty
        /// ImgParam, FitFrame off and RectD.Empty. A non-Fix image has its Source cleared so it can
        /// be filled from data later. Transparent white is restored when none was stored.
        /// </summary>
        protected FieldImage(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            Version ver = (System.Version)info.GetValue("FieldImage_Version", typeof(System.Version));
            if (ver >= new Version("1.0"))
            {
                _dataType = (DataTypes)info.GetInt32("DataType");
                EmptyMode = (EmptyModes)info.GetInt32("EmptyMode");
                fixImagePath = (String)info.GetValue("FixImagePath", typeof(String));

                try
                {
                    SpecialImage = (Boolean)info.GetValue("SpecialImage", typeof(Boolean));
                }
                catch
                {
                    SpecialImage= false;
                }
                
                try
                {
                    if (ImgParam != null)
                    {
                        ImgParam.Clear();
                    }
                    else
                    {
                        ImgParam = new List<ImageSourceParam>();
                    }
                    ImgParam.AddRange((ImageSourceParam[])info.GetValue("ImgParam", typeof(ImageSourceParam[])));
                }
                catch
                {
                    ImgParam = new List<ImageSourceParam>();
                }

                if (DataType != DataTypes.Fix)
                {
                    this.Source.Clear();
                }

                try
                {
                    FitFrame = (FitFrameMode)info.GetInt32("FitFrame");
                }
                catch
                {
                    FitFrame = FitFrameMode.off;
                }

                try
                {
                    GroupOldBound = (RectD)info.GetValue("GroupOldBound", typeof(RectD));
                }
                catch
                {
                    GroupOldBound = RectD.Empty;
                }

                if (Adjustment.TransparentColors == null || Adjustment.TransparentColors.Length == 0)
                {
                    TransparentColor transparent = new TransparentColor(Color.FromArgb(System.Drawing.Color.White.A, (int)System.Drawing.Color.White.R, (int)System.Drawing.Color.White.G, (int)System.Drawing.Color.White.B), 100);
                    Adjustment.TransparentColors = new TransparentColor[] { transparent };
                }
            }
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The keys written here must match the names and types the deserializing constructor
            // reads. ImgParam is stored as an array, which is the form read back.
            base.GetObjectData(info, context);
            info.AddValue("FieldImage_Version", CurrentVersion);
            info.AddValue("DataType", (int)DataType);
            info.AddValue("EmptyMode", (int)EmptyMode);
            info.AddValue("FixImagePath", FixImagePath);
            info.AddValue("SpecialImage",SpecialImage);
            info.AddValue("ImgParam", ImgParam.ToArray());
            info.AddValue("FitFrame", (int)FitFrame);
            info.AddValue("GroupOldBound", GroupOldBound);
        }

        /// <summary>
        /// With Error set, a red cross is drawn, except during printing in RenderView, where
        /// nothing is drawn. A non-empty size from GetSizeInPrintResolution selects the branch that
        /// draws a pre-sized adjusted source. Otherwise the normal source or adjusted source is
        /// drawn.
        /// </summary>
        public override void Render(object drawingObject)
        {
            if (Error)
            {
                Drawing g = Drawing.Instance;
                if (AppShareCommand.scene == RenderScene.RenderView && g.IsPrinting == true)
                {
                    return;
                }
                ErrorDrawing(drawingObject);
                return ;
            }
            // get the limit of size for optimization of the drawing on the printer
            SizeD size = GetSizeInPrintResolution(Settings.Default.ImageExpandSize_Maximum);
            if (size.IsEmpty)
            {
                Drawing g = Drawing.Instance;
                if (_dataType == DataTypes.Fix)
                {
                    // For Fix images, ChangeFieldData fills two lists. The one passed second
                    // becomes FieldNames and the one passed first becomes FieldDatas, and both
                    // then go to the stroked DrawImage below.
                    ArrayList FldName = new ArrayList();
                    ArrayList FldData = new ArrayList();
                    AppShareCommand.ChangeFieldData(ref FldName, ref FldData);
                    this.FieldNames = FldData;
                    this.FieldDatas = FldName;
                }
                g.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);
                ImageSource src = Source;
                if (AdjustmentSource != null)
                {
                    if (g.IsPrinting && AdjustmentSize != 0) // use the source even if the printer driver maximize the data
                    {
                        // When printing with a non-zero AdjustmentSize, the adjustment is
                        // recomputed from the original Source with size 0 instead of using the
                        // cached AdjustmentSource.
                        src = Drawing.Instance.GetAdjustmentSource(Source, Adjustment, 0);
                    }
                    else
                    {
                        src = AdjustmentSource;
                    }
                }

                ImageAttributes atts = Attributes.Clone();
                Pen pen = atts.Stroke.Clone();
                // Solid or Processed stroke brushes use the drawing overload that also takes the
                // stroke and field lists. Any other brush draws the image without a stroke. The
                // cloned pen is used only for this brush test.
                if (pen.Brush.Type == BrushType.Solid ||
                    pen.Brush.Type == BrushType.Processed)
                {
                    ((CftDrawing.Fx20.Drawing)g).DrawImage(atts.Stroke, Bounds, src, atts, FieldNames, FieldDatas);
                }
                else
                {
                    g.DrawImage(Bounds, src, Attributes);
                }
                g.EndDraw();
            }
            else
            {
                Drawing g = Drawing.Instance;
                CftDrawing.Fx20.Drawing cft = (CftDrawing.Fx20.Drawing)g;
                ImageSource src = cft.GetAdjustmentSourceSized(Source, Adjustment, size);
                g.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);
                g.DrawImage(Bounds, src, Attributes);
                g.EndDraw();
            }
        }

        /// <summary>
        /// Draws the four edges of Bounds and both diagonals with a red pen 0.1 mm wide.
        /// </summary>
        private void ErrorDrawing(object drawingObject)
        {
            Drawing g = Drawing.Instance;
            Pen p = Pens.Red;
            p.SetPenWidth(UnitType.Mm, 0.1);
            g.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);
            g.DrawLine(p, RectD.Empty, this.Bounds.TopLeft, this.Bounds.TopRight);
            g.DrawLine(p, RectD.Empty, this.Bounds.TopRight, this.Bounds.BottomRight);
            g.DrawLine(p, RectD.Empty, this.Bounds.BottomRight, this.Bounds.BottomLeft);
            g.DrawLine(p, RectD.Empty, this.Bounds.BottomLeft, this.Bounds.TopLeft);
            g.DrawLine(p, RectD.Empty, this.Bounds.TopLeft, this.Bounds.BottomRight);
            g.DrawLine(p, RectD.Empty, this.Bounds.TopRight, this.Bounds.BottomLeft);
            g.EndDraw();
        }

        /// <summary>
        /// Every Source change rebuilds AdjustmentSource at the current AdjustmentSize before
        /// Changed is raised, so the next Render uses the updated adjustment.
        /// </summary>
        protected override void ImageSource_Changed(object sender, EventArgs e)
        {
            AdjustmentSource = Drawing.Instance.GetAdjustmentSource(Source, Adjustment, AdjustmentSize);
            this.OnChanged(e);
        }

        public bool IsDataEmpty()
        {
            // Only null data counts as empty. Loaded data of any length does not.
            return Source.Data == null;
        }
        #region privates
        /// <summary>
        /// Returns a non-empty size only while printing, with an AdjustmentSource, a usable Source,
        /// EMF/WMF data and positive sizes. The image's aspect ratio is fitted inside Bounds:
        /// bounds of 100x50 (rate 2) and an image of 300x300 (rate 1) give 50x50. That size is
        /// converted to pixels at the printer DPI. If width*4*height exceeds the limit, the size is
        /// scaled so the product equals the limit while keeping the ratio: a limit of 40000 and a
        /// ratio of 1 give 100x100.
        /// </summary>
        private SizeD GetSizeInPrintResolution(int limitSize)
        {
            // 縮小表示速度向上のためにLimitSizeの4倍縮小サイズのデータを元にプリンタ解像度サイズに合わせる
            SizeD size = SizeD.Empty;
            Drawing g = Drawing.Instance;
            if (AdjustmentSource != null && g.IsPrinting && Source.CanUse)
            {
                // EMFイメージをの読み込み
                System.Drawing.ImageConverter imageConv = new System.Drawing.ImageConverter();
                // The raw Source bytes are decoded only to read their format, and the decoded
                // image is disposed right after.
                System.Drawing.Image img = (System.Drawing.Image)imageConv.ConvertFrom(Source.Data);
                if (img != null)
                {
                    System.Drawing.Imaging.ImageFormat imgFmt = img.RawFormat;

                    if (imgFmt.Equals(System.Drawing.Imaging.ImageFormat.Emf) || imgFmt.Equals(System.Drawing.Imaging.ImageFormat.Wmf))
                    {
                        SizeD inch = new SizeD(g.DpiX, g.DpiY);
                        SizeD boundSize = Bounds.Size;
                        SizeD imgSize = new SizeD((double)this.Source.Width, (double)this.Source.Height);
                        if (boundSize.Width > 0 && boundSize.Height > 0 && imgSize.Width > 0 && imgSize.Height > 0)
                        {
                            double boundRate = boundSize.Width / boundSize.Height;
                            double imgRate = imgSize.Width / imgSize.Height;

                            SizeD optimalSize = boundSize;
                            if (boundRate >= imgRate)
                            {
                                optimalSize.Width = boundSize.Height * imgRate;
                            }
                            else
                            {
                                optimalSize.Height = boundSize.Width / imgRate;
                            }

                            size = UnitTypeConverter.ToSize(inch.Width, inch.Height, Unit, optimalSize);
                            if (size.Width * 4.0 * size.Height > limitSize)
                            {
                                double h_w = optimalSize.Height / optimalSize.Width;
                                size.Width = Math.Sqrt(limitSize / (4.0 * h_w));
                                size.Height = h_w * size.Width;
                            }
                        }
                    }
                    img.Dispose();
                }
            }

            return size;
        }

        /// <summary>
        /// Unlike the Data setter, this updates only Source and leaves the strVal field untouched,
        /// because the local variable shadows it. Here .LDT files go to ReadSpecialFile under every
        /// product type, and other paths use LoadUpdate. Fix images are ignored, and an empty
        /// string clears Source.
        /// </summary>
        public void UpdateData(string data)
        {
            if (this.DataType != DataTypes.Fix)
            {
                string strVal = data;

                if (strVal.Length > 0)
                {
                    //バイナリー
                    if (strVal[0] == 0)
                    {
                        strVal = AccessImageReading(strVal);
                        return;
                    }

                    try
                    {
                        String fileSpecial = Path.GetFileName(strVal);

                        if (fileSpecial.ToUpper().EndsWith(".LDT"))
                        {
                            ReadSpecialFile(strVal);
                        }
                        else
                        {
                            this.Source.LoadUpdate(strVal);
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    this.Source.Clear();
                }
            }
        }

        /// <summary>
        /// Rewrites the reference through MakeImageDataPath, places it in the temporary image
        /// folder, and reloads Source from there. It does not check IsUndo.
        /// </summary>
        private string AccessImageReading(string strVal)
        {
            AppShareCommand.MakeImageDataPath(ref strVal);
            strVal = Path.Combine(Folder.TemporaryImageFolderPath, strVal);
            this.Source.LoadUpdate(strVal);

            return strVal;
        }

        /// <summary>
        /// Copies everything after the header into a new array. A file of exactly 17 bytes yields
        /// an empty array, and a shorter one makes the array size negative, which throws. The Image
        /// entry is reset, then given the copied bytes both as AppBaseImage and as FixedImageData,
        /// with the full path. The return value is the result of Source.Load.
        /// </summary>
        internal bool ReadSpecialFile(String pathName)
        {
            byte[] vBytes = File.ReadAllBytes(pathName);
            byte[] vbyteDst = new byte[vBytes.Length - ldtHeader];

            for (int i = ldtHeader; i < vBytes.Length; i++)
            {
                vbyteDst[i - ldtHeader] = vBytes[i];
            }

            Boolean flg = false;
            if (vbyteDst != null)
            {
                Stream stream = new MemoryStream(vbyteDst);
                flg = this.Source.Load(stream);

                ImageSourceParam strThumb = GetThumbInfo(ImageTarget.Image);
                strThumb.DataClear();
                strThumb.AppBaseImage = vbyteDst;
                strThumb.ImagePath = pathName;
                strThumb.FixedImageData = vbyteDst;
                ReplaceThumbInfo(strThumb);
            }

            return flg;
        }

        /// <summary>
        /// Returns the first entry with the given target. If there is none, a new entry is created
        /// and appended, so the result is never null.
        /// </summary>
        internal ImageSourceParam GetThumbInfo(ImageTarget imageTarget)
        {
            foreach (ImageSourceParam strThumb in ImgParam)
            {
                if (strThumb.Target == imageTarget)
                {
                    return strThumb;
                }
            }

            ImageSourceParam info = new ImageSourceParam();
            info.Target = imageTarget;
            ImgParam.Add(info);
            return info;
        }

        /// <summary>
        /// Replaces the first entry with the same target in place, or appends the entry when no
        /// match exists.
        /// </summary>
        internal void ReplaceThumbInfo(ImageSourceParam strThumb)
        {
            for (int cnt = 0; cnt < ImgParam.Count; cnt++)
            {
                if (ImgParam[cnt].Target == strThumb.Target)
                {
                    ImgParam[cnt] = strThumb;
                    return;
                }
            }

            ImgParam.Add(strThumb);
        }

        /// <summary>
        /// Resets the path, file type, the three image arrays and the change flag. OrgBaseImage and
        /// FixedImageData are left as they were.
        /// </summary>
        internal void ClearThumbInfo(ref ImageSourceParam thumbInfo)
        {
            thumbInfo.ImagePath = string.Empty;
            thumbInfo.FileType = string.Empty;
            thumbInfo.AppBaseImage = null;
            thumbInfo.PrintImage = null;
            thumbInfo.ThumbImage = null;
            thumbInfo.ImageChange = false;
        }
        #endregion
    }
}
