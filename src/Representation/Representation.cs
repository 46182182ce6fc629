/*
 * Stores two two-element string arrays and a client string, and round-trips them through .NET
 * custom serialization. GetObjectData writes the three values under fixed keys, and the
 * deserializing constructor reads them back under the same keys. Renaming a key in one place
 * therefore breaks loading.
 */
using System;
using System.Runtime.Serialization;

using EvvoDex.Core.Common;

namespace EvvoDex.Template.Representation
{
    /// <summary>
    /// 代表者情報クラス
    /// </summary>
    [Serializable]
    public class Representation : ObjectBase
    {
        // 代表者名
        string[] representer = new string[2];
        public string[] Representer
        {
            get { return representer; }
            set { representer = value; }
        }

        // 代表者データ
        string[] repData = new string[2];
        public string[] RepData
        {
            get { return repData; }
            set { repData = value; }
        }

        // クライアント
        string client = string.Empty;
        public string Client
        {
            get { return client; }
            set { client = value; }
        }

		public Representation(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
            // GetValue throws when the key is absent or holds the wrong type. Each catch
            // substitutes the field initializer's default, so a stream without an entry still
            // loads; each key is handled on its own.
            try 
            {
                Representer = (string[])info.GetValue("Representer", typeof(string[]));
            }
            catch 
            {
                Representer = new string[2];    
            }

            try
            {
                RepData = (string[])info.GetValue("RepData", typeof(string[]));
            }
            catch
            {
                RepData = new string[2];
            }

            try
            {
                Client = (string)info.GetValue("Client", typeof(string));
            }
            catch
            {
                Client = string.Empty;
            }
		}

        public Representation()
        {
        }

        /// <summary>
        /// These key strings must stay identical to the ones read in the deserializing constructor.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Representer", representer);
            info.AddValue("RepData", repData);
            info.AddValue("Client", client);
        }
    }
}
