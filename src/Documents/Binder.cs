/*
 * Keeps one shared, ordered list of Document objects and the path of the document treated as
 * active. Callers use it to register, look up, replace and remove documents. Lookups by path or by
 * index also set the active path to the document found, so GetCurrentDoc, CheckChangeDoc and
 * GetCloseNextDoc can change which document is active as a side effect. Documents are matched by
 * PathName. AddDoc stores an extensionless path as empty, meaning unnamed, unless the document is
 * named dummy. Registering a new file can drop an unedited unnamed document that was active.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;


namespace EvvoDex.Template.Documents
{    
    public class Binder
    {
        /// <summary>
        /// Created by the first GetInstance call and returned by every later one.
        /// </summary>
        private static Binder manager;
        /// <summary>
        /// Order matters: indexes passed to GetDoc, RemoveDoc and GetGuid are positions in this
        /// list, and NewDocRegist appends at the end.
        /// </summary>
        private List<Document> docCollection = new List<Document>();
        /// <summary>
        /// アクティブに表示したDocのPath情報
        /// </summary>
        private string activePath=String.Empty;

        /// <summary>
        /// 現在アクティブとなっているDocのパス情報
        /// </summary>
        public string ActivePath
        {
            get { return activePath; }
            set { activePath = value; }
        }
        /// <summary>
        /// The setter swaps the whole list without touching ActivePath, so the active path may then
        /// name no entry.
        /// </summary>
        public List<Document> DocCollection
        {
            get { return docCollection; }
            set { docCollection = value;}
        }
        /// <summary>
        /// コンストラクタ：アクセス不可
        /// </summary>
        private Binder()
        {
         
        }
        /// <summary>
        /// 唯一のインスタンス
        /// </summary>
        /// <returns></returns>
        public static Binder GetInstance()
        {
            if (manager == null)
            {
                manager = new Binder();
            }
            return Binder.manager;

        }

        /// <summary>
        /// 登録Docを空に
        /// </summary>
        internal void ClearDocCollection()
        {
            this.DocCollection.Clear();
        }

        /// <summary>
        /// Docをコレクションから検索・取得(Index)
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Document GetDoc(int index)
        {
            // Only indexes past the end return null; a negative index makes the List indexer throw
            // ArgumentOutOfRangeException. A document found here also becomes the active one.
            if (this.DocCollection.Count <= index) return null;

            Document doc = this.DocCollection[index];
            this.ActivePath = doc.PathName;
            return doc;
        }

        /// <summary>
        /// Docをコレクションから検索・取得(PATH)
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public Document GetDoc(string path)
        {
            foreach (Document doc in this.DocCollection)
            {
                if (doc.PathName == path)
                {
                    // ActivePath changes only on a match; a missing path leaves the active
                    // document as it was.
                    this.ActivePath = path;
                    return doc;
                }
            }

            return null;
        }

        /// <summary>
        /// 現在アクティブになっているDocを返す
        /// </summary>
        /// <returns></returns>
        internal Document GetCurrentDoc()
        {
            // With an empty ActivePath this returns the first document whose PathName is empty,
            // that is, the unnamed document, if there is one.
            return this.GetDoc(this.ActivePath);
        }


        /// <summary>
        /// ドキュメントの新規登録・更新
        /// </summary>
        /// <param name="doc"></param>
        public void AddDoc(Document doc)
        {
            // Documents with an empty Name are ignored outright.
            if (doc.Name == String.Empty) return;

            // Example: PathName "work\new" with Name "sheet" has no extension, so it becomes empty
            // and is filed as the unnamed document; a document named dummy keeps its extensionless
            // path.
            if (System.IO.Path.GetExtension(doc.PathName) == string.Empty &&
                doc.Name != "dummy")
                doc.PathName = string.Empty;


            // Because an unnamed document has an empty path, adding another unnamed one finds the
            // existing entry and overwrites it instead of adding a second.
            Document rDoc = GetDoc(doc.PathName);//パスが存在しているか

            if (rDoc == null)   //なければ作成
            {
                NewDocRegist(doc);
            }
            else                //あればアップデート
            {
                int index = DocCollection.IndexOf(rDoc);
                DocUpdate(doc, index);
            }
        }

        internal bool GetReadyDummyReplace()
        {
            // True only when the last entry is named dummy and its path equals the DummyPathName
            // setting; an empty list returns false before any indexing.
            if (DocCollection.Count > 0 &&
                DocCollection[DocCollection.Count-1].Name == "dummy" &&
                DocCollection[DocCollection.Count - 1].PathName == Properties.Settings.Default.DummyPathName)
                return true;
            return false;
        }

        /// <summary>
        /// ドキュメント情報更新
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="index"></param>
        internal void DocUpdate(Document doc, int index)
        {
            // The caller's object is stored directly, whereas NewDocRegist stores doc.Clone().
            DocCollection[index] = doc;
            this.ActivePath = doc.PathName;
        }

        /// <summary>
        /// ドキュメントを新規登録し最後にリストの追加したDocを返す
        /// </summary>
        /// <param name="doc"></param>
        private Document NewDocRegist(Document doc)
        {

            bool replaceDoc = false;

            //現在Doc：この現在Docが無名Docだったらを削除する
            Document currentDoc = GetCurrentDoc();
            // The index is taken before the append below; the new entry goes at the end, so the
            // index still points at the same earlier entry when RemoveDoc uses it.
            int currentDocIndex = GetDocIndex(currentDoc);


            // The Guid is written to the caller's object before Clone is called.
            doc.MyGuid = Guid.NewGuid();


            //登録なし(アクティブPath=String.Empty)だったらグリッドに置き換え
            if (this.ActivePath == string.Empty) replaceDoc = true;
            // replaceDoc must be decided before this line, because ActivePath is overwritten with
            // the new path here.
            this.ActivePath = doc.PathName;
            this.DocCollection.Add(doc.Clone());



            // Example: an active unnamed document at index 0 with none of IsModified, DbModified,
            // AvhModified or TmModified set is removed once a file is registered, leaving the new
            // document at index 0; any set flag keeps it.
            if (replaceDoc && currentDocIndex > -1 &&
                !currentDoc.IsModified && !currentDoc.DbModified &&
                !currentDoc.AvhModified &&  !currentDoc.TmModified)
                RemoveDoc(currentDocIndex);                            //「削除」ボタン処理を流用....
            
            // Returns the stored clone, not the argument; removing an earlier index does not
            // change which entry is last.
            return this.DocCollection[this.DocCollection.Count - 1];


        }

        /// <summary>
        /// 指定インデックスのドキュメントを削除する
        /// </summary>
        /// <param name="index"></param>
        internal void RemoveDoc(int index)
        {
            // Neither RemoveDoc overload updates ActivePath, so the removed document's path may
            // still be the active one.
            this.DocCollection.RemoveAt(index);
        }

        internal void RemoveDoc(Document doc)
        {
            this.DocCollection.Remove(doc);
        }


        /// <summary>指定のPathのドキュメントを置き換え、正常に置き換えできたらreturn.true</summary>
        /// <param name="doc"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        internal bool ReplaceDoc(Document doc, string path)
        {
            bool isReplace = false;

            for (int i = 0; i < this.DocCollection.Count; i++)
            {
                // Only the first entry whose PathName equals path exactly is replaced, and
                // ActivePath is left as it was.
                if (this.DocCollection[i].PathName == path)
                {
                    this.DocCollection[i] = doc;
                    return true;
                }
            }
            return isReplace;
        }

        internal bool ReplaceConvDoc(Document doc, string path)
        {
            bool isReplace = false;

            for (int i = 0; i < this.DocCollection.Count; i++)
            {
                // Entries without a path never match.
                if (string.IsNullOrEmpty(this.DocCollection[i].PathName)) continue;
                string dir1 = Path.GetDirectoryName(this.DocCollection[i].PathName);
                string dir2 = Path.GetDirectoryName(path );
                string fnam1 = Path.GetFileNameWithoutExtension(this.DocCollection[i].PathName);
                string fnam2 = Path.GetFileNameWithoutExtension(path);
                // Matches the same folder and base name with any extension: data\x.csv and
                // data\x.xml match, other\x.xml does not.
                if (dir1 == dir2 && fnam1 == fnam2)
                {
                    this.DocCollection[i] = doc;
                    return true;
                }
            }
            return isReplace;
        }

        /// <summary>
        /// ドキュメントの名前一覧を返す
        /// </summary>
        internal List<string> GetDocNames()
        {
            // Names come out in list order, so position i here matches index i used elsewhere.
            List<string> names = new List<string>();
            foreach (Document  doc in this.docCollection)
            {
                names.Add(doc.Name);
            }
            return names;
        }

        /// <summary>
        /// ドキュメントインデックスを返す
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        internal int GetDocIndex(Document document)
        {
            if (null == document) return -1;

            int i = 0;
            foreach (Document doc in this.docCollection)
            {
                string docPath = document.PathName;
                // The searched document's extensionless path is reduced to empty, matching how
                // AddDoc stores unnamed documents; stored paths are compared as they are.
                if (System.IO.Path.GetExtension(docPath) == string.Empty) docPath = string.Empty;
                if (docPath == doc.PathName)
                {
                    return i;
                }
                i++;
            }

            return -1;
        }

        /// <summary>「削除」を試行した時のアクティブ画面を返す
        /// </summary>
        internal Document GetCloseNextDoc()
        {
            Document retendDoc = null;
            // GetCurrentDoc resolves the active path, and the GetDoc(int) call below makes the
            // chosen neighbour active.
            int index = this.DocCollection.IndexOf(GetCurrentDoc());
            if (index == -1)
                return null;
            if (this.DocCollection.Count == 1)
                return null;

            // Prefers the next entry, else the previous one: with three documents and the third
            // active, the second is returned and becomes active.
            if (index + 1 < this.DocCollection.Count)
                retendDoc = GetDoc(index + 1);
            else
                retendDoc = GetDoc(index - 1);

            return retendDoc;
        }

        /// <summary>登録Documentの数</summary>
        /// <returns></returns>
        internal int GetDocCount()
        {
            return this.DocCollection.Count;
        }

        /// <summary>Documentの切り替えチェック
        /// 現在アクティブなDocとリクエストされたDocを比較し、同一Docならfalse・違うならtrue
        /// </summary>
        /// <param name="newIndex"></param>
        /// <returns></returns>
        internal bool CheckChangeDoc(int newIndex)
        {
            Document rDoc = GetCurrentDoc();
            // Order matters: the current document is read first, because this GetDoc call makes
            // the requested index active, so the check also performs the switch.
            Document newDoc = GetDoc(newIndex);

            // A missing current document or requested document counts as a change.
            if (rDoc == null) return true;
            if (newDoc == null) return true;

            if (rDoc.PathName != newDoc.PathName) return true;
            return false;
        }

        /// <summary>登録されているDocと比較し、アクティブであればtrue・なければfalse
        /// </summary>
        /// <param name="regDoc"></param>
        /// <returns></returns>
        internal bool IsActiveDoc(Document regDoc)
        {
            // Only paths are compared, so any document sharing the active path counts as active.
            if (this.ActivePath != regDoc.PathName) return false;
            return true;
        }

        /// <summary>
        /// ファイルパスが無い・未編集・編集済み・DB編集・Macro編集のラベルが存在していない
        /// </summary>
        /// <returns></returns>
        internal bool NoNameFileNoEdit()
        {
            bool retend=false;
            int index = NoNameFileIndex();
            // The test is index >= 0, so an unnamed document at any position counts.
            // NoNameFileIndex returns -1 when none is found.
            if (index >= 0)
            {
                if (!docCollection[index].IsModified && !docCollection[index].DbModified &&
                    !docCollection[index].AvhModified && !docCollection[index].TmModified)
                    retend = true ;
            }

            return retend;
        }

        /// <summary>
        /// 無名ファイルのインデックスを返す
        /// </summary>
        /// <returns></returns>
        public int NoNameFileIndex()
        {
            int i = 0;
            foreach (Document doc in this.docCollection)
            {
                // Returns the first entry whose path has no extension, which includes empty paths
                // and an extensionless dummy path.
                if (System.IO.Path.GetExtension(doc.PathName) == string.Empty) return i;
                i++;
            }

            return -1;
        }

        /// <summary>
        /// IndexよりGuidを返す
        /// </summary>
        /// <param name="docIndex"></param>
        /// <returns></returns>
        internal Guid GetGuid(int docIndex)
        {
            if (this.DocCollection.Count > docIndex)
                return this.DocCollection[docIndex].MyGuid;

            // An out-of-range index gets a newly generated Guid on each call; a negative index
            // throws from the List indexer.
            return Guid.NewGuid();
        }



        /// <summary>
        /// パス指定が未登録(登録できていない)Documentを返す
        /// </summary>
        /// <returns></returns>
        internal Document  GetNewRegistDoc()
        {
            foreach (Document doc in DocCollection)
            {
                // Unlike NoNameFileIndex, this passes over an entry whose path is the dummy path
                // from settings.
                if (System.IO.Path.GetExtension(doc.PathName) == string.Empty &&
                    doc.PathName != Properties.Settings.Default.DummyPathName)
                    return doc;
            }
            return null;
        }

  

        
    }
}
