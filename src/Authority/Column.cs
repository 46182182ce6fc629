/*
 * Holds the edit and view permission, name and attribute for one column, and saves and restores
 * them through .NET custom serialization. The serialization constructor reads each of the four
 * keys in its own try block, so a missing or unreadable entry falls back to its default without
 * affecting the others. GetObjectData writes the same four key names, so any rename must be made
 * on both sides.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace EvvoDex.Template.Authority
{
    /// <summary>
    /// カラム単位の権限設定
    /// </summary>
    [Serializable]
    public class Column : EvvoDex.Core.Common.ObjectBase
    {
        /// <summary>
        /// Both flags start false, so a column created with the parameterless constructor is
        /// neither editable nor viewable until set.
        /// </summary>
        private bool edit = false;
        private bool view = false;

        private string name = string.Empty;
        private ColumnAttrib attrib = ColumnAttrib.None;

        #region プロパティ
        public bool Edit
        {
            get { return edit; }
            set { edit = value; }
        }

        public bool View
        {
            get { return view; }
            set { view = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public ColumnAttrib Attrib
        {
            get { return attrib; }
            set { attrib = value; }
        }
        #endregion

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public Column(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            #region 初期化
            // The outer catch resets all four values together if anything escapes the per-key
            // handlers below.
            try
            {
                //  ----------------------------------------------------
                //  Edit
                try
                {
                    // GetValue throws when the key is absent, for example in data saved without
                    // this entry; the catch then leaves Edit false.
                    Edit = (bool)info.GetValue("Edit", typeof(bool));
                }
                catch
                {
                    Edit = false;
                }

                // ----------------------------------------------------
                //  View
                try
                {
                    View = (bool)info.GetValue("View", typeof(bool));
                }
                catch
                {
                    View = false;
                }

                //  ----------------------------------------------------
                //  Name
                try
                {
                    Name = (string)info.GetValue("Name", typeof(string));
                }
                catch
                {
                    Name = string.Empty;
                }

                //  ----------------------------------------------------
                //  Attrib
                try
                {
                    // The stored enum value is cast back to ColumnAttrib; a failure leaves
                    // ColumnAttrib.None.
                    Attrib = (ColumnAttrib)info.GetValue("Attrib", typeof(ColumnAttrib));
                }
                catch
                {
                    Attrib = ColumnAttrib.None;
                }
            }
            catch
            {
                Edit = false;
                View = false;
                Name = string.Empty;
                Attrib = ColumnAttrib.None;
            }
            #endregion
        }
        /// <summary>
        /// Used when building a column in code; every field keeps its declared default.
        /// </summary>
        public Column()
        {
        }
        
        #endregion

        #region 外部アクセス
        /// <summary>
        /// The key strings must match the ones read in the serialization constructor, or that value
        /// comes back as its default.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Edit", Edit);
            info.AddValue("View", View);
            info.AddValue("Name", Name);
            info.AddValue("Attrib", Attrib);
        }

        #endregion
    }
}
