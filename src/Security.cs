/*
 * Turns strings into Base64 text with DES and back, deriving both the key and the IV from the same
 * constant through ResizeBytesArray. Encrypt encodes the input as UTF-8 before encrypting, and
 * Decrypt reads the plaintext back as UTF-8, so the two only round-trip with each other.
 * Certificate checks a plain password against a stored Encrypt result by decrypting the stored
 * value.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace EvvoDex.Template
{
	/// <summary>
	/// 簡易暗号クラス(任意)
	/// 暗号化してファイルに保存する際は必ず使用してください。
	/// </summary>
	public class Security
	{
		private const string KEY = "<ENCRYPTION_KEY>";

		#region 外部提供メソッド
		/// <summary>
		/// 文字列を暗号化する
		/// </summary>
		/// <param name="str">暗号化する文字列</param>
		/// <returns>暗号化された文字</returns>
		public string Encrypt(string str)
		{
			byte[] bytesSource = Encoding.UTF8.GetBytes(str);		// 元データ　byte配列
			DESCryptoServiceProvider des = new DESCryptoServiceProvider();		// 暗号化アルゴリズム
			byte[] bytesKey = Encoding.UTF8.GetBytes(KEY);

			// DES uses an 8-byte key and an 8-byte IV, so both are resized from the same bytes and
			// come out identical.
			des.Key = ResizeBytesArray(bytesKey, des.Key.Length);		// Key
			des.IV = ResizeBytesArray(bytesKey, des.IV.Length);		// IV

			MemoryStream ms = new MemoryStream();
			// CryptStreamオブジェクトを作成して、暗号化を実行します。
			ICryptoTransform encrypt = des.CreateEncryptor();
			CryptoStream cryptStream = new CryptoStream(ms, encrypt, CryptoStreamMode.Write);
			cryptStream.Write(bytesSource, 0, bytesSource.Length);
			// FlushFinalBlock writes the final padded block; reading ms before this call would
			// drop the last bytes.
			cryptStream.FlushFinalBlock();

			byte[] bytesEncrypted = ms.ToArray();		// byte配列

			// 後処理
			cryptStream.Close();
			ms.Close();

			// Base64形式で文字列が返されます。
			return Convert.ToBase64String(bytesEncrypted);
		}

		/// <summary>
		/// 文字列を復号化する
		/// </summary>
		/// <param name="str">復号化する文字列</param>
		/// <returns>復号化された文字</returns>
		public string Decrypt(string str)
		{
			if (str == string.Empty) return string.Empty;

			// These two values are passed through unchanged instead of being decoded as Base64.
			if (str == "LCLT" || str == "LCSE")
			{
				return str;
			}

			string decryptedText = string.Empty;
			try
			{
				// 暗号化アルゴリズムを作成する
				DESCryptoServiceProvider managed = new DESCryptoServiceProvider();
				byte[] bytesKey = Encoding.UTF8.GetBytes(KEY);

				managed.Key = ResizeBytesArray(bytesKey, managed.Key.Length);		// Key
				managed.IV = ResizeBytesArray(bytesKey, managed.IV.Length);		// IV

				byte[] bytesDest = Convert.FromBase64String(str);		// 元データ　byte配列
				MemoryStream ms = new MemoryStream(bytesDest);

				// CryptStreamオブジェクトを作成して、復号化を実行します。
				ICryptoTransform decryptor = managed.CreateDecryptor();
				CryptoStream cryptStream = new CryptoStream(ms, decryptor, CryptoStreamMode.Read);
				StreamReader srDecrypted = new StreamReader(cryptStream, Encoding.UTF8);
				decryptedText = srDecrypted.ReadToEnd();	// 復号化された文字列

				// 後処理
				srDecrypted.Close();
				cryptStream.Close();
				ms.Close();
			}
			catch
			{
				// Any failure, such as text that is not Base64 or a padding check that fails after
				// decryption, returns null instead of throwing.
				return null;
			}

			return decryptedText;
		}

		#endregion

		#region 内部メソッド

		/// <summary>
		/// byte配列のサイズ調整
		/// </summary>
		/// <param name="bytes">元データ</param>
		/// <param name="newSize">調整後サイズ</param>
		/// <returns>調整したbyte配列</returns>
		/// <remarks>
		/// 元データのサイズよりも調整後サイズが大きい場合は、
		/// 元データのEnd以降に '0' の byte を追加する
		/// 元データのサイズよりも調整後サイズが小さい場合は、
		/// 元データの各byteの演算XORの結果を管理変数格納する。
		/// </remarks>
		private static byte[] ResizeBytesArray(byte[] bytes, int newSize)
		{
			byte[] newBytes = new byte[newSize];
			// Shorter input is zero-padded. Longer input is XOR-folded: 10 bytes b0..b9 folded
			// into 8 give b0^b8, b1^b9, then b2..b7.
			if (bytes.Length <= newSize)
			{
				for (int i = 0; i < bytes.Length; i++)
				{
					newBytes[i] = bytes[i];		// 元データのEnd以降に'0'のbyteが追加される。
				}
			}
			else
			{
				int j = 0;
				for (int i = 0; i < bytes.Length; i++)
				{
					newBytes[j++] ^= bytes[i];		// 各byteの演算XORの結果を管理変数格納する
					if (j >= newBytes.Length) j = 0;
				}
			}
			return newBytes;
		}

		/// <summary>
		/// 認証
		/// </summary>
		/// <param name="pass">ユーザの入力パスワード</param>
		/// <param name="encryptPass">暗号化パスワード</param>
		/// <returns></returns>
		internal bool Certificate(string pass, string encryptPass)
		{
			// A failed decryption returns null, which never equals a non-null pass, so the check
			// returns false.
			if (pass == Decrypt(encryptPass)) return true;

			return false;
		}
		#endregion
	}
}
