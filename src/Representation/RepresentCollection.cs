/*
 * Holds a serializable list of Representation entries, each pairing a client name with an array of
 * representer names. Add appends entries without checking for an existing client, so Find and
 * IsRegistedClient, which both scan from the start, return the first entry registered for a name.
 * GetRepList answers the reverse question: which clients list a given user as a representer.
 */
using System;
using System.Collections.Generic;
using EvvoDex.Core.Common;
using System.Runtime.Serialization;
using EvvoDex.Template;

namespace EvvoDex.Template.Representation
{
	/// <summary>
	/// 代理マネージャー
	/// </summary>
	[Serializable]
	public class RepresentCollection : CollectionBase<Representation>
	{
		/// <summary>
		/// Set only by the deserialization constructor and null after the parameterless one; Add
		/// tests it for null.
		/// </summary>
		SerializationInfo info;
		StreamingContext context;

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public RepresentCollection()
			: base()
		{
		}

		/// <summary>
		/// 逆シリアル化処理で生成された代理人マネージャー代理人
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public RepresentCollection(SerializationInfo _info, StreamingContext _context)
			: base(_info, _context)
		{
			info = _info;
			context = _context;
		}

		#endregion

		#region 外部提供メソッド

		/// <summary>
		/// 代理人マネージャー：追加処理
		/// </summary>
		/// <param name="client">クライアント</param>
		/// <param name="representors">代理人</param>
		public void Add(string client, string[] representors)
		{
			Representation rep = null;
			if (info != null)
			{
				//逆シリアル生成の場合
				rep = new Representation();
			}
			else
			{
				rep = new Representation();
			}

			rep.Client = client;
			rep.Representer = representors;
			base.Add(rep);
		}

		/// <summary>
		/// 代理人マネージャー：追加処理
		/// </summary>
		/// <param name="client">クライアント</param>
		/// <param name="representors">クライアントに対応する代理人配列</param>
		/// <param name="newItem">指定したクライアントで代理が登録されていない場合にtrue</param>
		public void Add(string client, string[] representors, bool newItem)
		{
			// When newItem is false the call adds nothing, and any existing entry for the client
			// stays as it is.
			if (newItem)
			{
				Representation rep = new Representation();
				rep.Client = client;
				rep.Representer = representors;
				base.Add(rep);
			}
		}

		/// <summary>
		/// 指定クライアントで登録されているインスタンスを探します
		/// </summary>
		/// <param name="name"></param>
		/// <returns>引数でしていしたクライアント名に対して登録されている代理人インスタンス</returns>
		public Representation Find(string name)
		{
			for (int i = 0; i < base.Count; ++i)
			{
				// Uses ordinal string equality; no match returns null rather than throwing.
				if (base[i].Client == name) return base[i];
			}
			return null;
		}


		#endregion

		#region 内部提供メソッド

		/// <summary>
		/// loginUserが代理人となっているリストを返します
		/// </summary>
		/// <param name="loginUser">ユーザー名</param>
		/// <returns>代理クライアントが登録されたリスト</returns>
		internal List<string> GetRepList(string loginUser)
		{
			List<string> cList = new List<string>();
			foreach (Representation rep in this)
			{
				for (int j = 0; j < rep.Representer.Length; ++j)
				{
					// Adds a client once, even when it names loginUser several times or appears in
					// several entries, and skips entries whose client is loginUser. With entries
					// A:[u,v], B:[u], u:[u], a call for u returns [A, B].
					if (rep.Representer[j] == loginUser
						&& loginUser != rep.Client //自分が自分の代理可にならないように
						&& !(cList.Contains(rep.Client)))
					{
						cList.Add(rep.Client);
						break;
					}
				}
			}

			return cList;
		}

		/// <summary>
		/// 代理人マネージャーに登録されているかどうかを判定する
		/// </summary>
		/// <param name="clientName"></param>
		/// <returns></returns>
		internal bool IsRegistedClient(string clientName, ref int index)
		{
			for (int i = 0; i < base.Count; i++)
			{
				if (base[i].Client == clientName)
				{
					// index is written only on a match; when false is returned the caller's value
					// is left unchanged.
					index = i;
					return true;
				}
			}
			return false;
		}

		#endregion


	}
}
