/*
 * Holds one editable document in memory: its pages, merge frame table, authority data, print-cut
 * settings, guide lines and representation list, and writes and reads all of it through the custom
 * serialization pair of GetObjectData and the protected deserializing constructor. Saving writes a
 * header chosen by Program.pType and the CurrentVersion, and loading rejects any stream whose
 * header differs. Images that merge cells refer to are collected into a list on save and written
 * back to the temporary image folder on load, with both sides walking the table in the same
 * row-major order so list positions line up. Change events from the page collection are forwarded
 * to the ObjectBase change hooks and set IsModified, which in turn raises ModifiChanged. Product
 * code helpers compare stored codes against the four code constants for the running product type.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;


using EvvoDex.Library.Barcode;

using EvvoDex.Core;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Core.Drawing.Fx20;

using EvvoDex.Template.Properties;
using EvvoDex.Template.Common;
using EvvoDex.Template.Database;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Representation;
using EvvoDex.Template.Authority;
using EvvoDex.Template.Tools;
using EvvoDex.Template.CftDrawing.Fx20;

using Microsoft.VisualBasic;

namespace EvvoDex.Template.Documents
{
    /// <summary>
    /// Represents a deformation of the document used in this application.
    /// </summary>
    [Serializable()]
    public class Document : ObjectBase, IDisposable
    {
        #region member
        private DocumentStatement docState = new DocumentStatement();
        private bool convertDoc = false;

        private string sysCurrentPath = string.Empty;
        private Guid myGuid = Guid.Empty;
        /// <summary>
        /// Stays null until a constructor or deserialization assigns it; the public constructor
        /// always leaves a non-null collection here.
        /// </summary>
        private RepresentCollection rCollection = null;
        /// <summary>
        /// Extra query result tables kept with the document; they are saved as an array under
        /// "QueryTempTable", and the copy constructor gives the clone its own copies of every
        /// table.
        /// </summary>
        private List<DataTable> queryTempTable = new List<DataTable>();

        /// <summary>
        /// Only the public and copy constructors create this; the deserializing constructor leaves
        /// it null, so ProductCode and Decrypt skip encryption work on a freshly loaded instance.
        /// </summary>
        private Security _security = null;
        private ExternalDatabase _externalDatabase = new ExternalDatabase();
        private bool readOnly = false;

        /// <summary>
        /// The four product code constants are assigned by SetProductCord and by the load fallback,
        /// and compared by CheckProductCord and GetLiteCode callers.
        /// </summary>
        private const string lcSeCord = "LCSE";
        private const string lcLtCord = "LCLT";
        private const string icSeCord = "ICSE";
        private const string icLtCord = "ICLT";

        // product name
        private string productCord = string.Empty;
        // produce code
        private string productCode = string.Empty;

        /// <summary>
        /// Kept as a string; "-1" is the starting value until print settings or TransportPrtData
        /// assign one.
        /// </summary>
        private string sheetNumIndex = "-1";

        private string _name = string.Empty;
        private string _pathName = string.Empty;
        private bool _isModified = false;
        private PageCollection _pages = new PageCollection();
        private AuthorityManagement _authority = new AuthorityManagement();
        private FrameTable _frameTable = null;
        /// <summary>
        /// Stores the string form of a DBLink value; this initializer writes the field directly, so
        /// constructing a document does not touch UserSettings the way the DbLinkType setter does.
        /// </summary>
        private string dbLinkType = DBLink.NONE.ToString();
        private string frameDataFullPath = string.Empty;
        private string frameDataRelativePath = string.Empty;
        private bool _hasExternalDatabase = false;
        private string frameSheetName = string.Empty;
        private string recordPrintColmun = string.Empty;
        //印刷シート単位(中カット、外カット)用
        private EventHandler bk = null;
        private bool bJobEnd = false;
        private bool bJobStart = false;
        private bool bJobMiddle = false;
        private bool labelCut = false;
        /// <summary>
        /// Both cut counts start at 1 and are carried over by the copy constructor and
        /// TransportPrtData.
        /// </summary>
        private int cutNumRecord = 1;
        //ページ
        private int cutNumPage = 1;
        private bool bPageUnit = false;
        private bool bRecordUnitCut = false;
        private bool bGroupUnit = false;
        private bool bRecordSelectPrint = false;
        private string dbCopyColmun = string.Empty;
        //レコード単位カット(レベル1)用、差込項目複数レベルカット対応
        private bool bRecordInnerCut = false;
        private bool bGroupInnerCut = false;
        //仮地券改造対応。循環読込
        private bool bChangeFormTurn = false;
        public enum PRINT_TURN_TYPE
        {
            PER_FORM = 0,
            PER_RECORD = 1,
            COUNT = 2
        }
        /// <summary>
        /// Print order defaults to one pass per form until PtType is set.
        /// </summary>
        private PRINT_TURN_TYPE ptType = PRINT_TURN_TYPE.PER_FORM;
        //現状で、assistant側は未対応
        public InsertColorTable _colortables = null;

        //	Environment added 2008/7/28
        private DocEnvironment docEnv = new DocEnvironment();

        //Compatibility management added 2008/6/20
        private CompatibilityManager cM = new CompatibilityManager();


        // Added 090717   "last record","next record","previous record","first record"
        private string[] recordInfoArray = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };

        // Added 20090831
        private CustomSettingInfo printInfoTemp = new CustomSettingInfo();
        private CustomSettingInfo printInfoOrig = new CustomSettingInfo();

		/// <summary>
		/// These three flags are copied by the copy constructor but are not part of the serialized
		/// data, so a loaded document starts with all three false.
		/// </summary>
		private bool _dbModified = false;
		private bool _tmModified = false;
		private bool _avhModified = false;

        /// <summary>
        /// Delegates built once in CreateEventHandler and kept in fields so SetEventHandler,
        /// DetachEvent and Dispose add and remove the very same handler objects on the page
        /// collection.
        /// </summary>
        private EventHandler pages_CollectionChanging_EventHandler;
        private EventHandler pages_CollectionChangingCancel_EventHandler;
        private EventHandler pages_CollectionChanged_EventHandler;
        private EventHandler pages_PageChanging_EventHandler;
        private EventHandler pages_PageChangingCancel_EventHandler;
        private EventHandler pages_PageChanged_EventHandler;

        #endregion

        #region 外部からアクセスするプロパティ
        public bool ConvertDoc
        {
            get { return this.convertDoc; }
            set { this.convertDoc = value; }
        }

        /// <summary>
        /// Rejects null but accepts an empty string; the equality check only skips a redundant
        /// write.
        /// </summary>
        public virtual string SysCurrentPath
        {
            get
            {
                return this.sysCurrentPath;
            }
            set
            {
                if (value == null)
                {
                    // The parameter name reported is the accessor's own method name, for example
                    // "set_SysCurrentPath", taken through reflection at run time.
                    throw new ArgumentNullException(MethodBase.GetCurrentMethod().Name);
                }
                if (value != this.sysCurrentPath)
                {
                    this.sysCurrentPath = value;
                }
            }
        }

        public DocumentStatement DocState
        {
            get { return this.docState; }
            set { this.docState = value; }
        }

        public Guid MyGuid
        {
            get { return this.myGuid; }
            set { this.myGuid = value; }
        }

        public List<DataTable> QueryTempTable
        {
            get { return this.queryTempTable; }
            set { this.queryTempTable = value; }
        }

        public virtual ExternalDatabase ExternalDatabase
        {
            get { return this._externalDatabase; }
            set { this._externalDatabase = value; }
        }

        public RepresentCollection RCollection
        {
            get
            {
                return this.rCollection;
            }
            set
            {
                this.rCollection = value;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return this.readOnly;
            }
            set
            {
                this.readOnly = value;
            }
        }

        /// <summary>
        /// Get produce land code
        /// </summary>
        /// <returns></returns>
        public string GetLiteCode()
        {
            // Always returns the same constant regardless of Program.pType.
            return lcLtCord;
        }

        /// <summary>
        /// Set produce land code
        /// </summary>
        public void SetProductCord()
        {
            // Both label product types get lcSeCord, CARD_SE gets icSeCord, and CARD_LITE or any
            // other type leaves ProductCode as it was; the assignment goes through the ProductCode
            // setter, so the stored value is encrypted when _security exists.
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    ProductCode = lcSeCord;
                    break;
                case PRODUCT_TYPE.CARD_SE:
                    ProductCode = icSeCord;
                    break;
                case PRODUCT_TYPE.CARD_LITE:
                    break;
            }
        }

        /// <summary>
        /// Produce land code
        /// </summary>
        /// <returns></returns>
        private string GetProductCord()
        {
            string proName = string.Empty;

            // Unlike SetProductCord, only LABEL_CREATE_SE and CARD_SE map to a code here; every
            // other product type yields an empty string, which CheckProductCord then compares
            // against.
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                    proName = lcSeCord;
                    break;
                case PRODUCT_TYPE.CARD_SE:
                    proName = icSeCord;
                    break;
                case PRODUCT_TYPE.CARD_LITE:
                    break;
            }

            return proName;
        }

        /// <summary>
        /// Set produce land code
        /// </summary>
        public string ProductCord
        {
            // Plain storage with no encryption, unlike ProductCode; it is read from files when
            // present but is not written by GetObjectData.
            get
            {
                return this.productCord;
            }
            set
            {
                this.productCord = value;
            }
        }

        /// <summary>
        /// Produce land code is encrypted
        /// </summary>
        public string ProductCode
        {
            get
            {
                return this.productCode;
            }
            set
            {
                // The raw value is stored first and then replaced by its encrypted form, so
                // reading the property back returns the encrypted text rather than what was
                // assigned whenever _security is non-null.
                this.productCode = value;

                // With no Security instance, as after deserialization, the value is kept exactly
                // as given.
                if (_security != null)
                {
                    this.productCode = _security.Encrypt(this.productCode);
                }
            }
        }

        // connect number is print information
        public string SheetNumIndex
        {
            get
            {
                return this.sheetNumIndex;
            }
            set
            {
                this.sheetNumIndex = value;
            }
        }


        /// <summary>
        /// Set document name
        /// </summary>
        public virtual string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                // Null is refused with ArgumentNullException; an empty name is allowed.
                if (value == null)
                {
                    throw new ArgumentNullException(MethodBase.GetCurrentMethod().Name);
                }
                if (value != this._name)
                {
                    this._name = value;
                }
            }
        }

        /// <summary>
        /// Set path name of document
        /// </summary>
        public virtual string PathName
        {
            get
            {
                return this._pathName;
            }
            set
            {
                // Same null rule as Name; CheckProductCord reads the extension of this value, so
                // an empty path simply yields an empty extension there.
                if (value == null)
                {
                    throw new ArgumentNullException(MethodBase.GetCurrentMethod().Name);
                }
                if (value != this._pathName)
                {
                    this._pathName = value;
                }
            }
        }

        /// <summary>
        /// Set changed flag
        /// </summary>
        public virtual bool IsModified
        {
            get
            {
                return this._isModified;
            }
            set
            {
                // The flag is stored before notifying so handlers reading IsModified see the new
                // value.
                this._isModified = value;

                // ModifiChanged fires on every assignment, including setting false or repeating
                // the current value, and always with a null sender and null event args.
                if (bk != null)
                {
                    bk(null, null);
                }
            }
        }

        /// <summary>
        /// Page information relevant to document is set
        /// </summary>
        public virtual PageCollection Pages
        {
            get
            {
                return this._pages;
            }
            set
            {
                this._pages = value;
            }
        }

        /// <summary>
        /// Information about authority is set
        /// </summary>
        public virtual AuthorityManagement Authority
        {
            get
            {
                return this._authority;
            }
            set
            {
                // Reference comparison only; an equal but distinct AuthorityManagement instance
                // still replaces the current one.
                if (!ReferenceEquals(value, this._authority))
                {
                    this._authority = value;
                }
            }
        }

        /// <summary>
        /// Information about frame table is set
        /// </summary>
        public virtual FrameTable FrameTable
        {
            get
            {
                return this._frameTable;
            }
            set
            {
                this._frameTable = value;
            }
        }

        /// <summary>
        /// Reference database type is set
        /// </summary>
        public string DbLinkType
        {
            get { return this.dbLinkType; }
            set
            {
                // The field is updated first, then the global reference-database user setting is
                // synchronized from it as a side effect.
                this.dbLinkType = value;

                // INNER and NONE both force ReferenceDBSetting to true; any string other than
                // these three DBLink names leaves the user setting untouched.
                if ((value == DBLink.INNER.ToString()) || (value == DBLink.NONE.ToString()))
                {
                    if (!UserSettings.Current.ReferenceDBSetting)
                    {
                        UserSettings.Current.ReferenceDBSetting = true;
                    }
                }
                else if (value == DBLink.OUTER.ToString())
                {
                    // OUTER forces the setting to false; the inner checks only avoid writing a
                    // value that is already in place.
                    if (UserSettings.Current.ReferenceDBSetting)
                    {
                        UserSettings.Current.ReferenceDBSetting = false;
                    }
                }
            }
        }

        /// <summary>
        /// Folder name of external database is set
        /// </summary>
        public virtual string FrameDataFullPath
        {
            get
            {
                return this.frameDataFullPath;
            }
            set
            {
                this.frameDataFullPath = value;
            }
        }

        /// <summary>
        /// Folder name of relative path is set
        /// </summary>
        public virtual string FrameDataRelativePath
        {
            get
            {
                return this.frameDataRelativePath;
            }
            set
            {
                this.frameDataRelativePath = value;
            }
        }

        public string FrameSheetName
        {
            get { return this.frameSheetName; }
            set { this.frameSheetName = value; }
        }

        public string RecordPrintColmun
        {
            get { return this.recordPrintColmun; }
            set { this.recordPrintColmun = value; }
        }

        /// <summary>
        /// Check relevant to existence of database
        /// </summary>
        public virtual bool HasExternalDatabase
        {
            get
            {
                return this._hasExternalDatabase;
            }
            set
            {
                this._hasExternalDatabase = value;
            }
        }

        //印刷シート単位(中カット、外カット)用
        public event EventHandler ModifiChanged
        {
            // Explicit accessors route subscribers onto the bk field so the IsModified setter can
            // invoke the combined delegate directly.
            add
            {
                this.bk += value;
            }
            remove
            {
                this.bk -= value;
            }
        }

        public bool BJobEnd
        {
            get { return this.bJobEnd; }
            set { this.bJobEnd = value; }
        }

        public bool BJobStart
        {
            get { return this.bJobStart; }
            set { this.bJobStart = value; }
        }

        public bool BJobMiddle
        {
            get { return this.bJobMiddle; }
            set { this.bJobMiddle = value; }
        }

        public bool LabelCut
        {
            get { return this.labelCut; }
            set { this.labelCut = value; }
        }

        public int CutNumRecord
        {
            get { return this.cutNumRecord; }
            set { this.cutNumRecord = value; }
        }

        public int CutNumPage
        {
            get { return this.cutNumPage; }
            set { this.cutNumPage = value; }
        }

        public bool BPageUnit
        {
            get { return this.bPageUnit; }
            set { this.bPageUnit = value; }
        }

        public bool BRecordUnitCut
        {
            get { return this.bRecordUnitCut; }
            set { this.bRecordUnitCut = value; }
        }

        public bool BGroupUnit
        {
            get { return this.bGroupUnit; }
            set { this.bGroupUnit = value; }
        }

        public bool BRecordSelectPrint
        {
            get { return this.bRecordSelectPrint; }
            set { this.bRecordSelectPrint = value; }
        }

        public string DbCopyColmun
        {
            get { return this.dbCopyColmun; }
            set { this.dbCopyColmun = value; }
        }

        public bool BRecordInnerCut
        {
            get { return this.bRecordInnerCut; }
            set { this.bRecordInnerCut = value; }
        }

        public bool BGroupInnerCut
        {
            get { return this.bGroupInnerCut; }
            set { this.bGroupInnerCut = value; }
        }

        public bool BChangeFormTurn
        {
            get { return this.bChangeFormTurn; }
            set { this.bChangeFormTurn = value; }
        }
        public PRINT_TURN_TYPE PtType
        {
            get { return this.ptType; }
            set { this.ptType = value; }
        }
        //現状で、assistant側は未対応
        public virtual InsertColorTable ColorTables
        {
            get { return this._colortables; }
            set { this._colortables = value; }
        }

        //Environment added 2008/7/28
        public DocEnvironment DocEnv
        {
            get { return this.docEnv; }
            set { this.docEnv = value; }
        }

        //Compatibility management added 2008/06/20
        public CompatibilityManager CManager
        {
            get { return this.cM; }
            set { this.cM = value; }
        }

        //Added 090717   "last record","next record","previous record","first record"
        public string[] RecordInfoArray
        {
            get { return this.recordInfoArray; }
            set { this.recordInfoArray = value; }
        }

        //Added 20090831
        public CustomSettingInfo PrintInfoTemp
        {
            get { return this.printInfoTemp; }
            set { this.printInfoTemp = value; }
        }

        public CustomSettingInfo PrintInfoOrig
        {
            get { return this.printInfoOrig; }
            set { this.printInfoOrig = value; }
        }

		/// <summary>
		/// These change flags are plain in-memory state; nothing in this class sets them except the
		/// copy constructor.
		/// </summary>
		public virtual bool DbModified
		{
			get
			{
				return this._dbModified;
			}
			set
			{
				this._dbModified = value;
			}
		}

		public virtual bool TmModified
		{
			get
			{
				return this._tmModified;
			}
			set
			{
				this._tmModified = value;
			}
		}

		public virtual bool AvhModified
		{
			get
			{
				return this._avhModified;
			}
			set
			{
				this._avhModified = value;
			}
		}
		#endregion

		#region ガイドライン共有で使用している情報
		// 情報を保持しておく
		public bool GuideVisible = Settings.Default.GuideVisible;					// ガイドラインを表示 20111108
		/// <summary>
		/// Guide settings start from the application's default settings and are replaced on load
		/// either by the values in the file or, when any guide value is missing, by the user
		/// settings.
		/// </summary>
		public bool GuideSnap = Settings.Default.GuideSnap;							// ガイドラインにスナップ 20111108
		public DashStyle GuideStyle = Settings.Default.GuideStyle;					// ガイドラインの線スタイル 20111108
		public EvvoDex.Core.Common.Color GuideColor = Settings.Default.GuideColor;	// ガイドラインの線色 20111108
        /// <summary>
        /// Starts empty; loading fills it through GuideBars.Copy or replaces it with the user
        /// settings' collection.
        /// </summary>
        public GuideBarCollection GuideBars = new GuideBarCollection();
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a blank document whose page events are wired, with an encryptor and an empty
        /// representation list.
        /// </summary>
        public Document()
        {
            // Subscribes the page collection handlers before anything else touches the pages, so
            // later page changes mark the document modified.
            this.SetEventHandler();

            this._security = new Security();

            // RCollection is null at this point unless the base constructor assigned it, so this
            // normally creates the empty collection.
            if (this.RCollection == null)
            {
                this.RCollection = new RepresentCollection();
            }
        }

        /// <summary>
        /// Returns null instead of throwing when no Security instance exists, which is the case for
        /// documents created by deserialization.
        /// </summary>
        public string Decrypt(string encData)
        {
            if(this._security != null)
                return this._security.Decrypt(encData);

            return null;    
        }
        #endregion

        #region Copy Constructor

        /// <summary>
        /// Builds a clone field by field; the pages are copied through CloneCopy and the query
        /// tables are copied table by table, while the other members are assigned from the source's
        /// properties.
        /// </summary>
        protected Document(Document source)
            : base(source)
        {
            // Created first so every later setter that consults _security, such as ProductCode,
            // finds it in place.
            this._security = new Security();

            this.Name = source.Name;
            this.PathName = source.PathName;
            // Assigning IsModified raises ModifiChanged, but a brand new instance has no
            // subscribers yet, so nothing is notified.
            this.IsModified = source.IsModified;

            this.Authority = source.Authority;
            this.FrameSheetName = source.FrameSheetName;
            this.FrameDataFullPath = source.FrameDataFullPath;
            this.FrameDataRelativePath = source.FrameDataRelativePath;

            this._frameTable = source.FrameTable;
            // Going through the DbLinkType setter also resynchronizes
            // UserSettings.Current.ReferenceDBSetting from the source's link type.
            this.DbLinkType = source.DbLinkType;
            this.ColorTables = source.ColorTables;
            this.ProductCode = source.ProductCode;
            this.DocEnv = source.DocEnv;

            //印刷シート単位用
            this.BJobEnd = source.BJobEnd;
            this.BJobStart = source.BJobStart;
            this.BJobMiddle = source.BJobMiddle;
            this.LabelCut = source.LabelCut;
            this.CutNumRecord = source.CutNumRecord;
            this.CutNumPage = source.CutNumPage;
            this.BPageUnit = source.BPageUnit;
            this.BRecordUnitCut = source.BRecordUnitCut;
            this.BGroupUnit = source.BGroupUnit;
            this.BRecordSelectPrint = source.BRecordSelectPrint;
            this.DbCopyColmun = source.DbCopyColmun;
            this.BRecordInnerCut = source.BRecordInnerCut;
            this.BGroupInnerCut = source.BGroupInnerCut;
            this.RecordPrintColmun = source.RecordPrintColmun;
            this.SheetNumIndex = source.SheetNumIndex;
            this.RecordInfoArray = source.RecordInfoArray;//Added 090717   "last record","next record","previous record","first record"

            // Copy pages.
            this.Pages.CloneCopy(source.Pages);

            // Copy represent objectect.
            this.RCollection = source.RCollection;
            this.CManager = source.CManager;

			// Copy external database.
			this._externalDatabase = source.ExternalDatabase;
            // DataTable.Copy duplicates both structure and rows, so editing query tables in the
            // clone does not alter the source's tables.
            this.QueryTempTable = CloneTable(source.QueryTempTable);


            //Added 20090831
            this.PrintInfoTemp = source.PrintInfoTemp;
            this.PrintInfoOrig = source.PrintInfoOrig;

            this.ReadOnly = source.ReadOnly;
            this.MyGuid = source.MyGuid;
            this.DocState = source.DocState;
            this.ConvertDoc = source.ConvertDoc;
            this.SysCurrentPath = source.SysCurrentPath;

			this.DbModified = source.DbModified;
			this.TmModified = source.TmModified;
			this.AvhModified = source.AvhModified;

			// Handlers are subscribed only after CloneCopy has filled the pages, so any change
			// events raised while copying do not mark the clone modified or reach Binder.
			this.SetEventHandler();

            this.GuideVisible = source.GuideVisible;
            this.GuideSnap = source.GuideSnap;
            this.GuideStyle = source.GuideStyle;
            this.GuideColor = source.GuideColor;
            this.GuideBars = source.GuideBars;
        }

        /// <summary>
        /// Returns a new list holding DataTable.Copy of each table in order; an empty source gives
        /// an empty list.
        /// </summary>
        private List<DataTable> CloneTable(List<DataTable> source)
        {
            List<DataTable> copyList = new List<DataTable>();

            foreach (DataTable tableData in source)
            {
                copyList.Add(tableData.Copy());
            }

            return copyList;
        }

        /// <summary>
        /// Virtual so derived documents can return their own type; the base version uses the copy
        /// constructor.
        /// </summary>
        public virtual Document Clone()
        {
            return new Document(this);
        }

        #endregion

        #region Serialization

        #region ファイルを解釈するバージョン

        /// <summary>
        /// Set only by the deserializing constructor to the version stored in the file; documents
        /// built in memory keep null here.
        /// </summary>
        private Version readingVersion;
        public Version ReadingVersion
        {
            get { return this.readingVersion; }
            set { this.readingVersion = value; }
        }

        /// <summary>
        /// Gets the current version (in this format) of the document.
        /// </summary>
        public Version CurrentVersion
        {
            // A new Version object is created on each read; this is the value GetObjectData writes
            // as "Document_Version".
            get { return new Version("1.3.3.0"); }
        }

        /// <summary>
        /// Check the file header at production
        /// </summary>
        protected virtual string FileHeader
        {
            // Virtual so derived documents can supply another header; the base value depends on
            // the running product type.
            get { return GetFileHeader(); }
        }

        /// <summary>
        /// Check the file header at production
        /// </summary>
        private string GetFileHeader()
        {
            string proHeader = string.Empty;

            // Both label types share one header setting and both card types share the other; any
            // other product type gets an empty header, so files of one family fail the header
            // check in the other.
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    proHeader = Settings.Default.Document_LFileHeader;
                    break;
                case PRODUCT_TYPE.CARD_SE:
                case PRODUCT_TYPE.CARD_LITE:
                    proHeader = Settings.Default.Document_CFileHeader;
                    break;
            }

            return proHeader;
        }


        #endregion

        #region From serialized file

        /// <summary>
        /// Runs when a serialized document is read back; optional entries are each wrapped in try
        /// blocks because SerializationInfo.GetValue throws when a name is absent, letting files
        /// lacking newer entries load with defaults.
        /// </summary>
        protected Document(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            string strHeader = (string)info.GetValue("Document_Header", typeof(string));
            // A mismatched header aborts the whole load with SerializationException before any
            // member is read.
            if (strHeader.Equals(this.FileHeader) == false)
            {
                throw new SerializationException("The header of the file does not match.");
            }

            Version readVersion = (Version)info.GetValue("Document_Version", typeof(Version));
            // Stored before any member is read so code running later can inspect which version
            // produced the file.
            this.ReadingVersion = readVersion;
            // Files older than 1.0 skip every member read, keeping only the defaults from the
            // field initializers.
            if (readVersion >= new Version(1, 0))
            {
                // The flag written by GetObjectData tells whether a FrameTable entry and its image
                // list follow.
                bool isFrametable = (bool)info.GetValue("IsFrameTable", typeof(bool));
                if (isFrametable == true)
                {
                    this._frameTable = (FrameTable)info.GetValue("FrameTable", typeof(FrameTable));

                    // Must run after _frameTable is assigned, since it walks the table's cells to
                    // place the stored images.
                    LoadFieldImages(info);
                }

                // Copies the loaded pages into the existing collection rather than replacing it,
                // so the handlers subscribed at the end of this constructor attach to the
                // collection the document keeps.
                this.Pages.Copy((PageCollection)info.GetValue("Pages", typeof(PageCollection)));

                this.Authority = (AuthorityManagement)info.GetValue("Authority", typeof(AuthorityManagement));
                this.ColorTables = (InsertColorTable)info.GetValue("ColorTable", typeof(InsertColorTable));
                this.FrameDataFullPath = (string)info.GetValue("FrameDataFullPath", typeof(string));
                this.FrameDataRelativePath = (string)info.GetValue("FrameDataRelativePath", typeof(string));
                this.PathName = (string)info.GetValue("PathName", typeof(string));
                this.FrameSheetName = (string)info.GetValue("FrameSheetName", typeof(string));
                this.RecordPrintColmun = (string)info.GetValue("RecordPrintColmun", typeof(string));
                //located inspect process for existing of element because of unWAGUO version
                try
                {
                    // Absence of this entry is ignored and ProductCord stays empty.
                    this.ProductCord = (string)info.GetValue("ProductCord", typeof(string));
                }
                catch
                {
                }
                try
                {
                    // Because _security is still null here, the stored code is assigned without
                    // any further encryption.
                    this.ProductCode = (string)info.GetValue("ProductCode", typeof(string));
                }
                catch
                {
                    // Files without a code get one by product type: CARD_SE gives icSeCord,
                    // LABEL_CREATE_LITE gives lcLtCord, LABEL_CREATE_SE gives lcSeCord, and
                    // CARD_LITE leaves the code empty.
                    if (Program.pType == PRODUCT_TYPE.CARD_SE)
                    {
                        this.ProductCode = icSeCord;
                    }
                    else if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                    {
                        this.ProductCode = lcLtCord;
                    }
                    else if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE)
                    {
                        this.ProductCode = lcSeCord;
                    }
                }
                // This entry has no fallback, so a file missing it fails to load; the setter also
                // updates the global reference-database user setting.
                this.DbLinkType = (string)info.GetValue("DbLinkType", typeof(string));
                //Added 20090619	older version kept
                try
                {
                    // If DocEnv loads, its resolution is applied application-wide; if it is
                    // missing, a default environment is used and the global resolution is left
                    // unchanged.
                    this.DocEnv = (DocEnvironment)info.GetValue("DocEnv", typeof(DocEnvironment));

                    double res = 600;
                    try
                    {
                        // Any parse failure, including a null string, falls back to 600, so a
                        // value of "300" applies 300 and "abc" applies 600.
                        res = double.Parse(this.DocEnv.Resulution);
                    }
                    catch
                    {
                        res = 600;
                    }
                    // This is a global effect, so loading a document changes the resolution used
                    // by the whole program.
                    Program.SetResulution(res);
                }
                catch
                {
                    this.DocEnv = new DocEnvironment();
                }

                // Snap&Guideline relator information Added 2011.08.16
                try
                {
                    // All guide values and RecordInfoArray share one try block, so a single
                    // missing entry sends every guide value to the fallback below.
                    this.GuideVisible = (bool)info.GetValue("GuideVisible", typeof(bool));
                    this.GuideSnap = (bool)info.GetValue("GuideSnap", typeof(bool));
                    this.GuideStyle = (DashStyle)info.GetInt32("GuideStyle");
                    this.GuideColor = (EvvoDex.Core.Common.Color)info.GetValue("GuideColor", typeof(EvvoDex.Core.Common.Color));
                    this.GuideBars.Copy((GuideBarCollection)info.GetValue("GuideBars", typeof(GuideBarCollection)));

                    //Added 090717   "last record","next record","previous record","first record"
                    this.RecordInfoArray = (string[])info.GetValue("RecordInfoArray", typeof(string[]));
                }
                catch
                {
                    // ファイルに保存されていない場合はユーザー設定情報を読み込む 2011/11/23
                    UserSettings userSetting = new UserSettings();

                    // Falls back to a freshly created UserSettings instance; RecordInfoArray is
                    // not reassigned in this path and keeps whatever it held before the failure.
                    this.GuideVisible = userSetting.GuideVisible;
                    this.GuideSnap = userSetting.GuideSnap;
                    this.GuideStyle = userSetting.GuideStyle;
                    this.GuideColor = userSetting.GuideColor;
                    this.GuideBars = userSetting.GuideBars;
                }

                // Representation setting added 
                // represent charge setting saved where
                try
                {
                    // A missing or unreadable entry yields an empty representation list rather
                    // than null.
                    this.RCollection = (RepresentCollection)info.GetValue("RCollection", typeof(RepresentCollection));
                }
                catch
                {
                    this.RCollection = new RepresentCollection();
                }

                //Compatibility confirmation function development If Document.Compatibility management have appear.
                try
                {
                    // Older files without the "CM" entry get an empty CompatibilityManager.
                    this.CManager = (CompatibilityManager)info.GetValue("CM", typeof(CompatibilityManager));
                }
                catch
                {
                    this.CManager = new CompatibilityManager();
                }

                // Added 2011/09/09
                if (readVersion >= new Version(1, 0))
                {
                    try
                    {
                        // A missing entry gives a fresh ExternalDatabase, so the property is never
                        // left null after this block.
                        this._externalDatabase = (ExternalDatabase)info.GetValue("ExternalDatabase", typeof(ExternalDatabase));
                    }
                    catch
                    {
                        this._externalDatabase = new ExternalDatabase();
                    }
                }

                try
                {
                    // Clears any tables already present so the loaded list replaces them instead
                    // of being appended to them.
                    if (this.QueryTempTable != null)
                    {
                        this.QueryTempTable.Clear();
                    }
                    else
                    {
                        this.QueryTempTable = new List<DataTable>();
                    }

                    // If the entry is missing or cannot be cast to a DataTable array, the catch
                    // below leaves an empty list.
                    this.QueryTempTable.AddRange((DataTable[])info.GetValue("QueryTempTable", typeof(DataTable[])));
                }
                catch
                {
                    this.QueryTempTable = new List<DataTable>();
                }
            }

            // Page handlers are wired only after all data has been read, so building the pages
            // during load does not mark the document modified.
            this.SetEventHandler();
        }

        #endregion

        #region GetObjectData

        /// <summary>
        /// Writes every saved member under the same names the deserializing constructor reads;
        /// renaming a key here without changing it there makes old or new files lose that value.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Header of file put at this time
            info.AddValue("Document_Header", this.FileHeader);
            // Readers compare this against 1.0 to decide whether the member entries are present at
            // all.
            info.AddValue("Document_Version", this.CurrentVersion);

            bool isFrametable = true;
            // The flag starts true and is written as false only when there is no frame table, so
            // readers always find "IsFrameTable".
            if (this._frameTable != null)
            {
                info.AddValue("IsFrameTable", isFrametable);
                info.AddValue("FrameTable", this._frameTable);
                // Images are gathered only when a frame table exists, matching the reader, which
                // calls LoadFieldImages only when the flag is true.
                SaveFieldImages(info);
            }
            else
            {
                isFrametable = false;
                info.AddValue("IsFrameTable", isFrametable);
            }

            // The page collection is stored as one object; loading copies its contents into the
            // document's existing collection.
            info.AddValue("Pages", this.Pages);

            info.AddValue("Authority", this.Authority);
            info.AddValue("ColorTable", this.ColorTables);
            info.AddValue("FrameDataFullPath", this.FrameDataFullPath);
            info.AddValue("FrameDataRelativePath", this.FrameDataRelativePath);
            info.AddValue("PathName", this.PathName);
            info.AddValue("FrameSheetName", this.FrameSheetName);
            info.AddValue("RecordPrintColmun", this.RecordPrintColmun);

            // Writes the stored form, which is the encrypted text whenever the code was assigned
            // while _security existed.
            info.AddValue("ProductCode", this.ProductCode);
            info.AddValue("DbLinkType", this.DbLinkType);
            // Added 20090619
            info.AddValue("DocEnv", this.DocEnv);

            // Added 2011.08.16
            info.AddValue("GuideVisible", this.GuideVisible);
            info.AddValue("GuideSnap", this.GuideSnap);
            // Saved as an int and read back with GetInt32 followed by a cast to DashStyle, so the
            // numeric enum values must stay stable.
            info.AddValue("GuideStyle", (int)this.GuideStyle);
            info.AddValue("GuideColor", this.GuideColor);
            info.AddValue("GuideBars", this.GuideBars);
            //Added 090717   "last record","next record","previous record","first record"
            info.AddValue("RecordInfoArray", this.RecordInfoArray);

            //Representation setting added
            info.AddValue("RCollection", this.RCollection);
            //Frame information
            //Added 2008/06/20
            info.AddValue("CM", CManager);
            // Added 2011/09/09
            info.AddValue("ExternalDatabase", this.ExternalDatabase);

            // Stored as an array; the reader expects DataTable[] under this name.
            info.AddValue("QueryTempTable", this.QueryTempTable.ToArray());
        }


        #endregion

        /// <summary>
        /// DB field (Image) reading
        /// <date>2011.09.26</date>
        /// </summary>
        /// <param name="info">serialization info</param>
        /// <returns>Is Flag of success or failre for DB field(Image) reading</returns>
        private bool LoadFieldImages(SerializationInfo info)
        {
            // Returns false if any image could not be written, while still trying every remaining
            // cell.
            bool ret = true;
            ArrayList imagelist = new ArrayList();

            // The list holds one entry per image cell in the order SaveFieldImages produced,
            // possibly with null entries for images that were unreadable when saved.
            imagelist = (ArrayList)info.GetValue("FrameImages", typeof(ArrayList));

            // 差し込みイメージ保存フォルダのイメージを削除する 2011/10/14
            Folder.ClearTemporaryImageFolder();
            // The temporary image folder has already been cleared at this point, so images left
            // from an earlier document are removed even when this file carries no images.
            if (imagelist != null && this._frameTable != null)
            {
                int col_count = this._frameTable.DataTable.Columns.Count;
                int row_count = this._frameTable.DataTable.Rows.Count;
                int idx = 0;

                // A sample token for cell [0][0] is turned into a path only to learn the image
                // folder; its directory part becomes the allowed root for every image written
                // below.
                string imageFolderSample = String.Format("\0*ImageData[{0}][{1}]*", 0, 0);
                AppShareCommand.MakeImageDataPath(ref imageFolderSample);
                string imageFolder = Path.GetDirectoryName(imageFolderSample);

                // Row-major order, rows outer and columns inner, matching SaveFieldImages so each
                // image cell consumes the list entry at the same position.
                for (int row = 0; row < row_count; row++)
                {
                    for (int col = 0; col < col_count; col++)
                    {
                        string strVal = this._frameTable[col, row].ToString();

                        //  ASCII 前文字が[0]範囲は画像パスも表す
                        if (strVal.Length > 0 && strVal[0] == 0)
                        {
                            // Tokens without "][" are rewritten into the two-index form, and the
                            // table cell is updated with the rewritten token as well.
                            if (!(strVal.Contains("][")))
                            {
                                strVal = this.ConvertStrVal(strVal, col, row);
                            }

                            // Only the local copy is turned into a file path; the table keeps the
                            // token form.
                            AppShareCommand.MakeImageDataPath(ref strVal);

                            try
                            {
                                // Writing happens only when the resolved path lies under the image
                                // folder; any other path is skipped and reported as a failure.
                                if (IsInsideFolder(strVal, imageFolder))
                                {
                                    // A null entry or an index past the end of the list throws
                                    // here and is caught below as a failure.
                                    System.Drawing.Image img = (System.Drawing.Image)imagelist[idx];
                                    img.Save(strVal);
                                }
                                else
                                {
                                    // The image is not written, but the list position still
                                    // advances below so later cells keep their alignment.
                                    ret = false;
                                }
                            }
                            catch (Exception)
                            {
                                ret = false;
                            }

                            // Advances once per image cell whether or not the write succeeded,
                            // keeping list positions in step with SaveFieldImages.
                            idx = idx + 1;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Whether the path lies inside the given folder
        /// </summary>
        private static bool IsInsideFolder(string path, string folder)
        {
            // An empty folder means the current directory; trailing separators are trimmed and
            // exactly one appended so a root of C:\Temp\img becomes C:\Temp\img\ and does not
            // match C:\Temp\img2\a.png.
            string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            // The candidate path is normalized first, so "..\" segments cannot step outside the
            // root; the comparison ignores case.
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// image value is changed
        /// </summary>
        /// <param name="strVal"></param>
        /// <returns></returns>
        private string ConvertStrVal(string strVal, int iCol, int iRow)
        {
            // Cells left of the first data column keep their original value; only data columns get
            // the two-index token.
            if (iCol >= EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex)
            {
                // The first index is relative to the data columns: if DataColumnFirstIndex were 3,
                // the cell at column 5, row 2 would become ImageData[2][2].
                strVal = String.Format("\0*ImageData[{0}][{1}]*", iCol - EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex, iRow);
                // Writes the normalized token back so the table and the image file name stay
                // consistent.
                this._frameTable[iCol, iRow] = strVal;
            }

            return strVal;
        }

        /// <summary>
        /// DB field(Image) Save
        /// <date>2011.09.26</date>
        /// </summary>
        /// <param name="info">serialization info</param>
        /// <returns>Is Flag of success or failre for DB field(Image) Save</returns>
        private bool SaveFieldImages(SerializationInfo info)
        {
            // Unreadable image files are stored as an empty entry, and the method then reports false.
            bool ret = true;
            ArrayList imagelist = new ArrayList();

            int col_count = this._frameTable.DataTable.Columns.Count;
            int row_count = this._frameTable.DataTable.Rows.Count;

            // Uses the same row-major walk and the same NUL first-character test as
            // LoadFieldImages, which is what keeps both sides' list indexes aligned.
            for (int row = 0; row < row_count; row++)
            {
                for (int col = 0; col < col_count; col++)
                {
                    string strVal = this._frameTable[col, row].ToString();

                    if (strVal.Length > 0 && strVal[0] == 0)
                    {
                        AppShareCommand.MakeImageDataPath(ref strVal);

                        try
                        {
                            // Each image cell's token is resolved to its path and the file there
                            // is loaded into the list in cell order.
                            System.Drawing.Image img = System.Drawing.Image.FromFile(strVal);
                            imagelist.Add(img);
                        }
                        catch (Exception)
                        {
                            imagelist.Add(null);
                            ret = false;
                        }
                    }
                }
            }

            // The whole list, including any null placeholders, is stored under "FrameImages" for
            // LoadFieldImages to read back.
            info.AddValue("FrameImages", imagelist);

            return ret;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Unsubscribes from the page events first so disposing and clearing pages below cannot
        /// mark the document modified or reach Binder.
        /// </summary>
        public virtual void Dispose()
        {
            this._pages.CollectionChanging -= this.pages_CollectionChanging_EventHandler;
            this._pages.CollectionChangingCancel -= this.pages_CollectionChangingCancel_EventHandler;
            this._pages.CollectionChanged -= this.pages_CollectionChanged_EventHandler;
            this._pages.PageChanging -= this.pages_PageChanging_EventHandler;
            this._pages.PageChangingCancel -= this.pages_PageChangingCancel_EventHandler;
            this._pages.PageChanged -= this.pages_PageChanged_EventHandler;
			
			// Every page is disposed before the collection is emptied.
			foreach (Page childPage in this._pages)
			{
				childPage.Dispose();
			}
			// After this the document has no pages and no page handlers; reusing it needs
			// SetEventHandler and new pages.
			this._pages.Clear();
		}

        /// <summary>
        /// Same unsubscription as Dispose but leaves the pages intact and undisposed;
        /// SetEventHandler reverses it.
        /// </summary>
        internal void DetachEvent()
        {
            this._pages.CollectionChanging -= this.pages_CollectionChanging_EventHandler;
            this._pages.CollectionChangingCancel -= this.pages_CollectionChangingCancel_EventHandler;
            this._pages.CollectionChanged -= this.pages_CollectionChanged_EventHandler;
            this._pages.PageChanging -= this.pages_PageChanging_EventHandler;
            this._pages.PageChangingCancel -= this.pages_PageChangingCancel_EventHandler;
            this._pages.PageChanged -= this.pages_PageChanged_EventHandler;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Builds the six page handler delegates after the base class builds its own;
        /// SetEventHandler subscribes whatever these fields hold.
        /// </summary>
        protected override void CreateEventHandler()
        {
            base.CreateEventHandler();

            this.pages_CollectionChanging_EventHandler = new EventHandler(this.Pages_CollectionChanging);
            this.pages_CollectionChangingCancel_EventHandler = new EventHandler(this.Pages_CollectionChangingCancel);
            this.pages_CollectionChanged_EventHandler = new EventHandler(this.Pages_CollectionChanged);

            this.pages_PageChanging_EventHandler = new EventHandler(this.Pages_PageChanging);
            this.pages_PageChangingCancel_EventHandler = new EventHandler(this.Pages_PageChangingCancel);
            this.pages_PageChanged_EventHandler = new EventHandler(this.Pages_PageChanged);
        }

        /// <summary>
        /// Subscribes all six handlers to the current _pages; calling it twice without DetachEvent
        /// in between would subscribe each handler twice.
        /// </summary>
        internal virtual void SetEventHandler()
        {
            this._pages.CollectionChanging += this.pages_CollectionChanging_EventHandler;
            this._pages.CollectionChangingCancel += this.pages_CollectionChangingCancel_EventHandler;
            this._pages.CollectionChanged += this.pages_CollectionChanged_EventHandler;
            this._pages.PageChanging += this.pages_PageChanging_EventHandler;
            this._pages.PageChangingCancel += this.pages_PageChangingCancel_EventHandler;
            this._pages.PageChanged += this.pages_PageChanged_EventHandler;
        }

        /// <summary>
        /// The changing and cancel handlers only forward to the ObjectBase hooks without touching
        /// IsModified.
        /// </summary>
        protected virtual void Pages_CollectionChanging(object sender, EventArgs e)
        {
            base.ObjectBase_Changing(sender, e);
        }

        protected virtual void Pages_CollectionChangingCancel(object sender, EventArgs e)
        {
            base.ObjectBase_ChangingCancel(sender, e);
        }

        /// <summary>
        /// A structural change to the page list always marks the document modified, registers it
        /// with the shared Binder instance, and then forwards the change notification.
        /// </summary>
        protected virtual void Pages_CollectionChanged(object sender, EventArgs e)
        {
            this.IsModified = true;
            // AddDoc is called on every collection change, so Binder receives this document again
            // each time pages are added or removed.
            Binder binder = Binder.GetInstance();
            binder.AddDoc(this);
            base.ObjectBase_Changed(sender, e);
        }

        protected virtual void Pages_PageChanging(object sender, EventArgs e)
        {
            base.ObjectBase_Changing(sender, e);
        }

        protected virtual void Pages_PageChangingCancel(object sender, EventArgs e)
        {
            base.ObjectBase_ChangingCancel(sender, e);
        }

        /// <summary>
        /// Content changes inside a page mark the document modified unless the global avoidance
        /// flag is set, and unlike collection changes they do not register with Binder.
        /// </summary>
        protected virtual void Pages_PageChanged(object sender, EventArgs e)
        {
            // While AppShareCommand.isModifiedAvoidance is true, page edits still forward the
            // change notification but leave IsModified unchanged.
            if (!AppShareCommand.isModifiedAvoidance)
            {
                this.IsModified = true;
            }
            base.ObjectBase_Changed(sender, e);
        }
        #endregion

        #region Other functions

        /// <summary>
        /// Check the product code which create card !, label !, NoriCreate. if the product code is duplicate create file is ok
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        internal bool CheckProductCord(string product)
        {
            // A null code is rejected before any other test.
            if (product == null) return false;

            // ラベル作成 for 相 for TIC　のファイルの場合は保存出来るようにする。
            string proHeader = Path.GetExtension(this.PathName);
            // Path.GetExtension keeps the leading dot, and upper-casing makes the comparison with
            // the resource extensions case-insensitive.
            proHeader = proHeader.ToUpper();
            // A document whose path carries one of these three extensions is accepted whatever
            // code was passed.
            if ((proHeader == Resources.LabelPro1_Document_Ext) ||
                (proHeader == Resources.ImageCreate2_Document_Ext) ||
                (proHeader == Resources.ImageCreateDBL_Document_Ext))
            {
                return true;
            }

            // Only the two label product types can accept a code; card types and any other type
            // fall through to false.
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                    {

                        // LABEL_CREATE_SE accepts its own code from GetProductCord or the lite
                        // code, so for example lcLtCord passes while icSeCord fails.
                        if ((product == this.GetProductCord()) || (product == lcLtCord))
                        {
                            return true;
                        }

                        return false;
                    }
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    {
                        // LABEL_CREATE_LITE accepts only lcLtCord.
                        if (product == lcLtCord)
                        {
                            return true;
                        }

                        return false;
                    }
            }

            return false;
        }

        /// <summary>
        /// CSV reading save token as existing value succeeding
        /// </summary>
        /// <param name="clone"></param>
        internal void TransportPrtData(Document clone)
        {
            // Copies the print-cut and sheet settings from another document into this one, leaving
            // pages and data untouched.
            this.BGroupUnit = clone.BGroupUnit;
            this.BJobEnd = clone.BJobEnd;
            this.BJobMiddle = clone.BJobMiddle;
            this.BJobStart = clone.BJobStart;
            this.BPageUnit = clone.BPageUnit;
            this.BRecordSelectPrint = clone.BRecordSelectPrint;
            this.BRecordUnitCut = clone.BRecordUnitCut;
            this.CutNumPage = clone.CutNumPage;
            this.LabelCut = clone.LabelCut;
            this.RecordPrintColmun = clone.RecordPrintColmun;
            this.CutNumRecord = clone.CutNumRecord;
            //仮地券改造対応
            this.BGroupInnerCut = clone.BGroupInnerCut;
            this.bRecordInnerCut = clone.BRecordInnerCut;
            this.SheetNumIndex = clone.SheetNumIndex;

            // Goes through the DbLinkType setter, so the global reference-database user setting is
            // resynchronized as well.
            this.DbLinkType = clone.DbLinkType;
        }

        /// <summary>
        ///Page section is counted printed character 
        /// </summary>
        /// <returns></returns>
        internal int GetPrintForm()
        {
            // Counts pages whose BPrint flag is set; a document with no printing pages returns 0.
            int cFmNum = 0;
            foreach (Page page in this.Pages)
            {
                if (page.BPrint) cFmNum++;
            }
            return cFmNum;
        }

        internal List<bool> GetVariableTarget()
        {
            // Gives one entry per printing page, true when that page has variable content;
            // non-printing pages are skipped, so pages printing-with-variables, not printing,
            // printing-without give [true, false], and the length always equals GetPrintForm.
            List<bool> printTarget = new List<bool>();
            foreach (Page page in this.Pages)
            {
                if (page.BPrint && page.BVariableExist)
                {
                    printTarget.Add(true);
                }
                else if (page.BPrint && (!page.BVariableExist))
                {
                    printTarget.Add(false);
                }
            }

            return printTarget;
        }

        internal void SetLiteView()
        {
            // Marks every part on every layout of every page as not editable; nothing here sets
            // them back.
            foreach (Page page in this.Pages)
            {
                foreach (Layout layout in page.LayoutList)
                {
                    foreach (PartsBase partitem in layout.PartsList)
                    {
                        partitem.Editable = false;
                    }
                }
            }
        }

        #region represent

        /// <summary>
        /// Represent person setting from charge name list open
        /// </summary>
        internal void FindCaretaker()
        {
            // Guarantees a collection exists before looking up the logged-in user's
            // representation.
            if (this.RCollection == null)
            {
                this.RCollection = new RepresentCollection();
            }

            // The found entry, possibly null, seeds the dialog that edits it.
            Representation.Representation rep = this.RCollection.Find(this.Authority.LoginUser);
            RepresentationForm rpf = new RepresentationForm(rep);

            rpf.AManage = this.Authority;
            rpf.DbTable = this.Authority.GetDBTable();
            // The dialog is modal, so the collection is changed only after it closes, and only
            // when it closes with OK.
            DialogResult rst = rpf.ShowDialog();

            if (rst == DialogResult.OK)
            {
                int findedIndex = 0;
                // When the client is already registered, its entry is replaced in place at the
                // same index so list order is kept; otherwise the edited entry is appended.
                bool isfinded = this.RCollection.IsRegistedClient(rpf.Rep.Client, ref findedIndex);
                if (isfinded)
                {
                    this.RCollection.RemoveAt(findedIndex);
                    this.RCollection.Insert(findedIndex, rpf.Rep);
                }
                else
                {
                    this.RCollection.Add(rpf.Rep);
                }

                // The modified flag is set only when IsEditRepCollection reports a difference; an
                // OK with no detected difference leaves IsModified as it was.
                bool editFlag = this.IsEditRepCollection(rpf.Rep);
                if (editFlag)
                {
                    this.IsModified = true;
                }
            }
        }

        /// <summary>
        /// Present person setting content is different
        /// </summary>
        /// <param name="representation"></param>
        /// <returns></returns>
        private bool IsEditRepCollection(Representation.Representation representation)
        {
            // Compares every Representer entry of every collection item against every entry of the
            // given representation and returns true at the first unequal pair; false results only
            // when all compared pairs are equal or there is nothing to compare, so given ["A"]
            // against an item ["A"] gives false, while against an item ["A","B"] the pair "B"
            // versus "A" gives true.
            for (int ct = 0; ct < this.RCollection.Count; ct++)
            {
                for (int searchCt = 0; searchCt < representation.Representer.Length; searchCt++)
                {
                    for (int reCt = 0; reCt < this.RCollection[ct].Representer.Length; reCt++)
                    {
                        if (this.RCollection[ct].Representer[reCt] != representation.Representer[searchCt])
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Setting of compatibility
        /// </summary>
        internal void SetCompatibilityItem()
        {
            // Clears the existing manager, or creates one, so the subjects below are the only ones
            // it holds afterwards.
            if (this.CManager != null)
            {
                this.CManager.Clear();
            }
            else
            {
                this.CManager = new CompatibilityManager();
            }

            // Adds exactly two subjects, the text new-line subject first and the table query
            // subject second, so the manager's subject order is fixed.
            for (int ct = 0; ct < 2; ct++)
            {
                if (ct == 0)
                {
                    TextNewLineSubject textNewLineSubject = new TextNewLineSubject();
                    this.CManager.AddSubject(textNewLineSubject);
                }
                else if (ct == 1)
                {
                    TableQuerySubject tableQuerySubject = new TableQuerySubject();
                    this.CManager.AddSubject(tableQuerySubject);
                }
            }
        }

        #endregion


    }
}
