using System;
using System.Collections.Generic;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Group;

namespace EvvoDex.Template.Common
{
	/// <summary>
	/// ラベル作成バージョン管理クラス
	/// 　　各バージョン互換を目的
	/// </summary>
	public static class ManagingVersion
	{
		/// <summary>
		/// Fieldtext内の改行コード除外チェック
		/// 変換する必要がある場合いはtrue
		/// </summary>
		/// <param name="doc"></param>
		/// <returns>変換が失敗した場合はfalse</returns>
		/// <remarks>
		/// FieldTextの最終行に改行が設定されていると
		/// 内包しているFieldTextのサイズが一行分大きくなるため
		/// その改行を除外する
		/// 想定バージョン　～1.6.1.X
		/// </remarks>
		public static CompatibilityResult CompatibilityCheck(Document inputDoc, CompatibilityManager manager)
		{
			// Starts as Continue and is overwritten only by text-newline checks, so the value
			// returned is whatever the last such check produced.
			CompatibilityResult returnContinue = CompatibilityResult.Continue;
			
			// Entries are visited in manager order, so a Return for a later item is only reached
			// once every earlier entry has been handled.
			for (int index = 0; index < manager.Count; index++)
			{
				try
				{
					// The text-newline item is the only one that edits the document; every other
					// item is only tested.
					if (manager[index].Item == CompatibilityItem.TextNewLine)
					{
						returnContinue = CheckTextNewLine(inputDoc);
					}
					else
					{
						CompatibilitySubject subject = manager[index];

						bool needAdj = IsNeedAdjust(inputDoc, manager[index].Item);
						// A needed adjustment without read permission ends the whole check with
						// Return, and later entries are not visited; with permission the loop just
						// goes on to the next entry.
						if (needAdj && !subject.ReadPermission)
						{
							return CompatibilityResult.Return;
						}
					}
				}
				catch
				{
					// An exception from any single entry is swallowed and the next entry is still
					// checked, leaving returnContinue as it was.
					continue;
				}
			}

			return returnContinue;
		}

		/// <summary>
		/// TextNewLine項目の判定
		/// </summary>
		/// <param name="doc"></param>
		/// <returns></returns>
		private static CompatibilityResult CheckTextNewLine(Document doc)
		{
			bool needAdjust = false;//調整の必要性

			// Returns false when the item has no entry in compatibilityDic, and then nothing is
			// edited.
			needAdjust = IsNeedAdjust(doc, CompatibilityItem.TextNewLine);

			if (needAdjust)//改行削除処理
			{
				// Error is reported only if walking the document threw; an adjustment that finds
				// no FieldText to change still counts as success.
				bool removeResult = RemoveNewLine(doc);

				if (removeResult)
				{
					return CompatibilityResult.Continue;
				}
				else
				{
					return CompatibilityResult.Error;
				}
			}
			else
			{
				return CompatibilityResult.Continue;
			}
		}

		/// <summary>
		/// ラベルの改行を除外するメソッド
		/// </summary>
		/// <param name="doc"></param>
		/// <returns></returns>
		private static bool RemoveNewLine(Document doc)
		{
			try
			{
				// Walks pages, then layouts, then top-level parts; groups are passed to the
				// recursive branch so nested parts are reached too.
				foreach (Page page in doc.Pages)
				{
					foreach (Layout layout in page.LayoutList)
					{
						foreach (PartsBase parts in layout.PartsList)
						{
							if (parts is GroupBase)
							{
								GroupRemoveNewLine(parts);//Group解除処理する分岐
							}
							else
							{
								UnGroupRemoveNewLine(parts);//Group解除処理を行わない分岐
							}
						}
					}
				}
			}
			catch
			{
				// Any exception anywhere in the walk gives false, but FieldTexts already trimmed
				// before it stay trimmed.
				return false;
			}

			return true;
		}

		/// <summary>
		/// グループに組まれていない物に対する処理
		/// </summary>
		/// <param name="parts"></param>
		private static void UnGroupRemoveNewLine(PartsBase parts)
		{
			//DataFrameの場合、内部のFieldtextの改行を除去
			if (parts is DataFrame)
			{
				DataFrame frame = parts as DataFrame;

				// Parts that are not DataFrames, and DataFrames holding anything other than a
				// FieldText, are left unchanged.
				if (frame.InternalParts is FieldText)
				{
					FieldText fText = frame.InternalParts as FieldText;
					RemoveNewLine(fText);//改行除去
				}
			}
		}

		/// <summary>
		/// グループに組まれている物に対する処理
		/// </summary>
		/// <param name="parts"></param>
		private static void GroupRemoveNewLine(PartsBase parts)
		{
			GroupBase group = parts as GroupBase;

			// Recurses once per nesting level, so a FieldText inside groups within groups is
			// reached just as a top-level one is.
			foreach (PartsBase parts1 in group.PartsList)//セレクトリストの数だけ繰り返す。
			{
				if (parts1 is GroupBase)
				{
					GroupRemoveNewLine(parts1);//Group解除処理を行うネスト
				}
				else
				{
					UnGroupRemoveNewLine(parts1);//Group解除処理なしのネスト
				}
			}
		}

		/// <summary>
		/// 指定したFieldtext内の改行コードを除外するメソッド
		/// </summary>
		/// <param name="fText"></param>
		/// <remarks>
		/// FieldtextのFixTextが改行コードで終わっていた場合は改行コードの数分削除する
		/// FieldTextのAutoTextには改行が含まれないため処理の対象外とする
		/// </remarks>
		private static void RemoveNewLine(FieldText fText)
		{
			// Environment.NewLine is platform dependent ("\r\n" on Windows), so only that exact
			// sequence is stripped; a lone "\n" ending on Windows does not match and is kept.
			string beforeString = Environment.NewLine;

			string source = fText.FixText;//出力する文字列の確認
			// Null or empty text returns early, and the property is then never assigned.
			if (source == null || source == String.Empty)
			{
				return;//文字列が無い場合はそのまま
			}

			// Repeats until the text no longer ends with a newline, so every trailing newline
			// goes, not just one. With "\r\n" as the newline, "AB\r\n\r\n" becomes "AB\r\n", then
			// "AB". Newlines inside the text are kept, and text made only of newlines ends as an
			// empty string.
			while (true)
			{
				if (!source.EndsWith(beforeString))
				{
					break;//改行が無い場合は抜ける
				}

				char[] textStream = source.ToCharArray();
				List<char> newTextList = new List<char>();

				// Copies every character except the last NewLine.Length ones, which drops exactly
				// one trailing newline per pass.
				for (int i = 0; i < textStream.Length - beforeString.Length; i++)
				{
					newTextList.Add(textStream[i]);
				}

				string edited = new string(newTextList.ToArray());

				source = edited;
			}
			// Written back once after the loop, including when nothing was removed.
			fText.FixText = source;
		}

		/// <summary>
		/// 文書情報の必要を検知する
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="checkVersion"></param>
		/// <returns>true:変更を行う必要がある場合 false:Addinの変換処理を行わない場合</returns>
		private static bool IsNeedAdjust(Document doc, CompatibilityItem compatibilityItem)
		{
			//検知に使用する項目情報の取得
			SubjectInfo subject = null;
			// A missing key leaves subject null, which the next check turns into false.
			compatibilityDic.TryGetValue(compatibilityItem, out subject);

            if (subject == null)
            {
                return false;//項目取得に失敗した場合
            }

            //バージョンをVersionに変換
            string valtificationVersion = subject.VertifiCationVersion;//"."で区切ったバージョン情報

            Version vertificationVersion = null;
            Version.TryParse(valtificationVersion, out vertificationVersion);
            Version checkVersion = null;
			string version = string.Empty;

			bool result = false;

			switch (subject.Target)
	        {
		        case ExaminationTarget.DocVersion:

					version = string.Format("{0}.{1}.{2}.{3}", doc.ReadingVersion.Major
						, doc.ReadingVersion.Minor
						, Math.Max(doc.ReadingVersion.Build, 0)
						, Math.Max(doc.ReadingVersion.Revision, 0));

					Version.TryParse(version, out checkVersion);
					result = CompareVersion(vertificationVersion, checkVersion, subject);

					break;

				case ExaminationTarget.ModuleVersion:

					Version thisApersion = new Version("1.3.3.0");
					version = string.Format("{0}.{1}.{2}.{3}", thisApersion.Major
						, thisApersion.Minor
						, thisApersion.Build
						, thisApersion.Revision);
					Version.TryParse(version, out checkVersion);

					result = CompareVersion(vertificationVersion, checkVersion, subject);
					break;

				case ExaminationTarget.BothVersion:

					version = string.Format("{0}.{1}.{2}.{3}", doc.ReadingVersion.Major
						, doc.ReadingVersion.Minor
						, Math.Max(doc.ReadingVersion.Build, 0)
						, Math.Max(doc.ReadingVersion.Revision, 0));

					Version.TryParse(version, out checkVersion);

					// checkVersion is reused for the module version below, so the document version
					// is kept here first.
					Version documenVersion = checkVersion;

					Version module = new Version("1.3.3.0");
					version = string.Format("{0}.{1}.{2}.{3}", module.Major
						, module.Minor
						, module.Build
						, module.Revision);
					Version.TryParse(version, out checkVersion);

					Version moduleVersion = checkVersion;

					// Only BothVersion subjects reach the three-way comparison, so only the
					// combined conditions can yield true for them.
					result = CompareVersion(vertificationVersion, documenVersion, moduleVersion, subject);

					break;

		        default:
					// checkVersion has not been assigned on this path and is passed as null.
					result = CompareVersion(vertificationVersion, checkVersion, subject);
					break;
	        }
			return result;
		}

		/// <summary>
		/// 確認比較処理
		/// </summary>
		/// <param name="vertificationVersion"></param>
		/// <param name="checkVersion"></param>
		/// <param name="checkSubject"></param>
		/// <returns></returns>
		private static bool CompareVersion(Version vertificationVersion, Version checkVersion, SubjectInfo checkSubject)
		{
			// The verification version is always the left operand, and conditions not listed here
			// give false.
			switch (checkSubject.CheckCondition)
			{
				case Condition.Exceed:
					if (vertificationVersion < checkVersion)
					{
						return true;
					}
					break;
				case Condition.Above:
					if (vertificationVersion <= checkVersion)
					{
						return true;
					}
					break;
				case Condition.Equals:
					if (vertificationVersion == checkVersion)
					{
						return true;
					}
					break;
				case Condition.Following:
					if (vertificationVersion >= checkVersion)
					{
						return true;
					}
					break;
				// Under is true only when the checked version is strictly below verification.
				case Condition.Under:
					if (vertificationVersion > checkVersion)
					{
						return true;
					}
					break;
			}

			// Also reached by the combined three-version conditions, which this overload does not
			// handle.
			return false;
		}

		private static bool CompareVersion(Version VertifVersion, Version DocumeVersion, Version ModuleVersion, SubjectInfo checkSubject)
		{
			switch (checkSubject.CheckCondition)
			{
				case Condition.DaMaV://<=<=
					if (DocumeVersion <= ModuleVersion && ModuleVersion <= VertifVersion)
					{
						return true;
					}
					break;
				case Condition.DaMeV:
					if (DocumeVersion <= ModuleVersion && ModuleVersion == VertifVersion)
					{
						return true;
					}
					break;
				case Condition.DaMoV://<=<
					if (DocumeVersion <= ModuleVersion && ModuleVersion < VertifVersion)
					{
						return true;
					}
					break;
				case Condition.DaVaM:
					if (DocumeVersion <= VertifVersion && VertifVersion <= ModuleVersion)
					{
						return true;
					}
					break;
				case Condition.DaVeM://<==
					if (DocumeVersion <= VertifVersion && VertifVersion == ModuleVersion)
					{
						return true;
					}
					break;
				case Condition.DaVoM:
					if (DocumeVersion <= VertifVersion && VertifVersion < ModuleVersion)
					{
						return true;
					}
					break;
				case Condition.DeMaV://=<=
					if (DocumeVersion == ModuleVersion && ModuleVersion <= VertifVersion)
					{
						return true;
					}
					break;
				case Condition.DeMeV://==
					if (DocumeVersion == ModuleVersion && ModuleVersion == VertifVersion)
					{
						return true;
					}
					break;
				case Condition.DeMoV://=<
					if (DocumeVersion == ModuleVersion && ModuleVersion < VertifVersion)
					{
						return true;
					}
					break;
				case Condition.DeVaM://=<=
					if (DocumeVersion == VertifVersion && VertifVersion <= ModuleVersion)
					{
						return true;
					}
					break;
				case Condition.DeVeM://==
					if (DocumeVersion == VertifVersion && VertifVersion == ModuleVersion)
					{
						return true;
					}
					break;
				case Condition.DeVoM://=<
					if (DocumeVersion == VertifVersion && VertifVersion < ModuleVersion)
					{
						return true;
					}
					break;
				case Condition.DoMaV:
					if (DocumeVersion < ModuleVersion && ModuleVersion <= VertifVersion)
					{
						return true;
					}
					break;
				case Condition.DoMeV:
					if (DocumeVersion < ModuleVersion && ModuleVersion == VertifVersion)
					{
						return true;
					}
					break;
				case Condition.DoMoV:
					if (DocumeVersion < ModuleVersion && ModuleVersion < VertifVersion)
					{
						return true;
					}
					break;
				case Condition.DoVaM:
					if (DocumeVersion < VertifVersion && VertifVersion <= ModuleVersion)
					{
						return true;
					}
					break;
				case Condition.DoVeM:
					if (DocumeVersion < VertifVersion && VertifVersion == ModuleVersion)
					{
						return true;
					}
					break;
				case Condition.DoVoM:
					if (DocumeVersion < VertifVersion && VertifVersion < ModuleVersion)
					{
						return true;
					}
					break;
				case Condition.MaDaV://<=<=
					if (ModuleVersion <= DocumeVersion && DocumeVersion <= VertifVersion)
					{
						return true;
					}
					break;
				case Condition.MaDeV:
					if (ModuleVersion <= DocumeVersion && DocumeVersion == VertifVersion)
					{
						return true;
					}
					break;
				case Condition.MaDoV://<=<
					if (ModuleVersion <= DocumeVersion && DocumeVersion < VertifVersion)
					{
						return true;
					}
					break;
				case Condition.MaVaD:
					if (ModuleVersion <= VertifVersion && VertifVersion <= DocumeVersion)
					{
						return true;
					}
					break;
				case Condition.MaVeD://<==
					if (ModuleVersion <= VertifVersion && VertifVersion == DocumeVersion)
					{
						return true;
					}
					break;
				case Condition.MaVoD:
					if (ModuleVersion <= VertifVersion && VertifVersion < DocumeVersion)
					{
						return true;
					}
					break;
				case Condition.MeDaV://=<=
					if (ModuleVersion == DocumeVersion && DocumeVersion <= VertifVersion)
					{
						return true;
					}
					break;
				case Condition.MeDeV://==
					if (ModuleVersion == DocumeVersion && DocumeVersion == VertifVersion)
					{
						return true;
					}
					break;
				case Condition.MeDoV://=<
					if (ModuleVersion == DocumeVersion && DocumeVersion < VertifVersion)
					{
						return true;
					}
					break;
				case Condition.MeVaD://=<=
					if (ModuleVersion == VertifVersion && VertifVersion <= DocumeVersion)
					{
						return true;
					}
					break;
				case Condition.MeVeD://==
					if (ModuleVersion == VertifVersion && VertifVersion == DocumeVersion)
					{
						return true;
					}
					break;
				case Condition.MeVoD://=<
					if (ModuleVersion == VertifVersion && VertifVersion < DocumeVersion)
					{
						return true;
					}
					break;
				case Condition.MoDaV:
					if (ModuleVersion < DocumeVersion && DocumeVersion <= VertifVersion)
					{
						return true;
					}
					break;
				case Condition.MoDeV:
					if (ModuleVersion < DocumeVersion && DocumeVersion == VertifVersion)
					{
						return true;
					}
					break;
				case Condition.MoDoV:
					if (ModuleVersion < DocumeVersion && DocumeVersion < VertifVersion)
					{
						return true;
					}
					break;
				case Condition.MoVaD:
					if (ModuleVersion < VertifVersion && VertifVersion <= DocumeVersion)
					{
						return true;
					}
					break;
				case Condition.MoVeD:
					if (ModuleVersion < VertifVersion && VertifVersion == DocumeVersion)
					{
						return true;
					}
					break;
				case Condition.MoVoD:
					if (ModuleVersion < VertifVersion && VertifVersion < DocumeVersion)
					{
						return true;
					}
					break;
				case Condition.VaDaM://<=<=
					if (VertifVersion <= DocumeVersion && DocumeVersion <= ModuleVersion)
					{
						return true;
					}
					break;
				case Condition.VaDeM:
					if (VertifVersion <= DocumeVersion && DocumeVersion == ModuleVersion)
					{
						return true;
					}
					break;
				case Condition.VaDoM://<=<
					if (VertifVersion <= DocumeVersion && DocumeVersion < ModuleVersion)
					{
						return true;
					}
					break;
				case Condition.VaMaD:
					if (VertifVersion <= ModuleVersion && ModuleVersion <= DocumeVersion)
					{
						return true;
					}
					break;
				case Condition.VaMeD://<==
					if (VertifVersion <= ModuleVersion && ModuleVersion == DocumeVersion)
					{
						return true;
					}
					break;
				case Condition.VaMoD:
					if (VertifVersion <= ModuleVersion && ModuleVersion < DocumeVersion)
					{
						return true;
					}
					break;
				case Condition.VeDaM://=<=
					if (VertifVersion == DocumeVersion && DocumeVersion <= ModuleVersion)
					{
						return true;
					}
					break;
				case Condition.VeDeM://==
					if (VertifVersion == DocumeVersion && DocumeVersion == ModuleVersion)
					{
						return true;
					}
					break;
				case Condition.VeDoM://=<
					if (VertifVersion == DocumeVersion && DocumeVersion < ModuleVersion)
					{
						return true;
					}
					break;
				case Condition.VeMaD://=<=
					if (VertifVersion == ModuleVersion && ModuleVersion <= DocumeVersion)
					{
						return true;
					}
					break;
				case Condition.VeMeD://==
					if (VertifVersion == ModuleVersion && ModuleVersion == DocumeVersion)
					{
						return true;
					}
					break;
				case Condition.VeMoD://=<
					if (VertifVersion == ModuleVersion && ModuleVersion < DocumeVersion)
					{
						return true;
					}
					break;
				case Condition.VoDaM:
					if (VertifVersion < DocumeVersion && DocumeVersion <= ModuleVersion)
					{
						return true;
					}
					break;
				case Condition.VoDeM:
					if (VertifVersion < DocumeVersion && DocumeVersion == ModuleVersion)
					{
						return true;
					}
					break;
				case Condition.VoDoM:
					if (VertifVersion < DocumeVersion && DocumeVersion < ModuleVersion)
					{
						return true;
					}
					break;
				case Condition.VoMaD:
					if (VertifVersion < ModuleVersion && ModuleVersion <= DocumeVersion)
					{
						return true;
					}
					break;
				case Condition.VoMeD:
					if (VertifVersion < ModuleVersion && ModuleVersion == DocumeVersion)
					{
						return true;
					}
					break;
				case Condition.VoMoD:
					if (VertifVersion < ModuleVersion && ModuleVersion < DocumeVersion)
					{
						return true;
					}
					break;
			}

			// Single-comparison conditions such as Exceed are not handled here and end as false.
			return false;
		}

		/// <summary>
		/// Subjectマネージャー
		/// </summary>
		private static Dictionary<CompatibilityItem, SubjectInfo> compatibilityDic =
			new Dictionary<CompatibilityItem, SubjectInfo>()
         {
	        {CompatibilityItem.TextNewLine,new TextNewLineSubject()},
			{CompatibilityItem.TableQuery, new TableQuerySubject() }
         };
	}
}
