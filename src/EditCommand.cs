/*
 * Turns a command's one-character codes (Command, SubCommand, Option) and its string data into a
 * command kind, a display label and, for some commands, option text, for several panel types.
 * GetCommandKind classifies the command. GetLabel passes that kind to OKCategory to filter the
 * shared CCommand.CommandTable by the current CPanelFileInfo.PanelKindCode, then picks the
 * best-matching row's label. GetCommandDisplayLabel builds text for special codes directly and
 * falls back to GetLabel. CheckErrorCommand replaces zero characters with spaces, which GetLabel's
 * matching depends on. Static GetPanelFileKind/GetPanelFileName pairs convert between panel codes
 * and panel kind names.
 */
using System;
using System.IO;
using BritetorSpace;
using System.Windows.Forms;

namespace PanelMaker
{
	/// <summary>
	/// Panel commands where a digit Command is a remote-control entry with its lines in
	/// mStringList, and 'R' holds a file path in mStringData.
	/// </summary>
	public class CCommandHLKikiSousa : CCommand//ワールド
	{
		public CCommandHLKikiSousa():base()
		{

		}

		public override bool UseSoundFile(string nm)
		{
			return false;
		}
		/// <summary>
		/// Builds option-file lines for key "リモコン" (digit commands) or "外部コマンド" ('R' commands), and
		/// as a side effect rewrites the command codes from ct; any other key or command yields "".
		/// </summary>
		public override string SetOptionValue(string key, int ct)
		{
			if ("リモコン" == key)
			{
				if ('0'<=mCommand&&mCommand<='9')
				{
					string buf = "";

					// ct is split into two hex digits, so it must be 0..255 or indexing p16
					// throws; for example, ct = 26 gives i0 = 1 and i1 = 10, so nm = "1A",
					// mCommand = '1' and mSubCommand = 'A'.
					int i0 = ct / 16, i1 = ct % 16;
					string p16 = "0123456789ABCDEF";
					string nm = "" + p16[i0] + p16[i1];
					mCommand = p16[i0];
					mSubCommand = p16[i1];
					// Every line uses the nm computed above. ct is only a local counter here, so
					// the extra SendPortNum line is written after the first string only, and only
					// when ct started at zero and the remote name is "TYO".
					foreach(string s in mStringList)
					{
						buf += "    " + nm +"=" + s + "\r\n";
						if(0==ct && "TYO"==CPanelFileInfo.RemoconName)
						{
							buf += "    " + nm + "=SendPortNum" + mStringData + "\r\n";
						}
						ct++;
					}
					return buf;
				}
				else
				{
					return "";
				}
			}
			else if ("外部コマンド" == key)//外部コマンド
			{
				if ('R'==mCommand)//REM
				{
					// ct indexes CData.KeyCharForData, so it must be below that string's length;
					// the chosen character becomes both the line's key and the new SubCommand.
					const string pStr = CData.KeyCharForData;
					mSubCommand =pStr[ct];
					string buf = pStr[ct] + "=" + mStringData + "\r\n";
					mSubCommand = CData.KeyCharForData[ct];
					return buf;
				}
			}

			return "";
		}

		/// <summary>
		/// Replaces zero codes with spaces so that later comparisons against ' ' work, then clears
		/// commands with a blank main code and 'G' commands with no target sub-code.
		/// </summary>
		protected override void CheckErrorCommand()
		{
			if (0==mOption) mOption=' ';
			if (0==mGroup) mGroup=' ';
			if (0==mSubCommand) mSubCommand=' ';

			if (mCommand==' ')
			{
				Clear();
			}
			else if(mCommand=='G')
			{
				if(mSubCommand==' ')
				{
					Clear();
				}
			}
		}
		/// <summary>
		/// Scans the command table rows that OKCategory accepts for this command's kind and returns
		/// the first row label matching exactly. Failing that it returns a row that matches main
		/// and sub but has Option 0, then a row that matches main with SubCommand 0. For example,
		/// for Command 'K', SubCommand 'a', Option 'x' and rows (K,0,0,"L1") and (K,a,0,"L2"),
		/// there is no exact match, so the result is "L2". It returns "" when nothing matches.
		/// </summary>
		public override string GetLabel()
		{
			string rt="";
			E_CommandKind cm = this.GetCommandKind();
			string rt2="";
			string rt3 = "";
			foreach(CCommandTable ct in CCommand.CommandTable)
			{
				if (OKCategory(ct, cm))
				{
					if ('0' <= Command && Command <= '9')
					{
						BritetorSpace.StrToken sp = new StrToken(mStringData);
						string nm = sp.GetNext("\r\n")??"";
						rt = "Re" + nm;
					}
					else if (Command == ct.MainCommand)
					{
						// Table rows use 0 for "no sub-code" while the instance uses ' ', so both
						// forms are tested. This fallback keeps the last such row seen.
						if(ct.SubCommand==0)
						{
							rt2 = ct.Label;
						}

						// A main-only row counts as an exact match only when this command itself
						// has no sub-code; the early break keeps the first exact match.
						if (ct.SubCommand == 0 && SubCommand == ' ')
						{
							rt = ct.Label;
							break;
						}
						else if (ct.SubCommand==SubCommand)
						{
							// Same pattern one level down: rt3 remembers the last sub-code match
							// whose row has no Option, and the break takes an exact Option match
							// or a row without an Option when this command has none.
							if (ct.Option == 0)
							{
								rt3 = ct.Label;//SubCommandだけ一致し,OptionがSubCommandとOptionともにゼロ
							}
							if (ct.Option == 0 && Option == ' ')
							{
								rt = ct.Label;
								break;
							}
							else if (ct.Option == Option)
							{
								rt = ct.Label;//SubCommandだけ一致し,OptionもSubCommandも一致
								break;
							}
						}
					}
				}
			}
			// Fallback order: an exact match first, then a sub-code match without an Option, then
			// a main-code-only match.
			if (("" == rt))
			{
				if (rt3 != "")
				{
					rt = rt3;
				}
				else if (rt2!="")
				{
					rt = rt2;
				}
			}
			return rt;
		}


		/// <summary>
		/// The name is upper-cased first, and only names made of "機器操作" plus exactly one more
		/// character are recognised. For example, "機器操作0" gives "Top", "機器操作3" gives "ユーザーパネル", and
		/// "機器操作12" gives "".
		/// </summary>
		public static string GetPanelFileKind(string nm)
		{
			string rt = "";
			string nm1 = CHanyou.StrConvFileNameToUpper(nm);
			if(0!=nm1.IndexOf("機器操作") || 5 != nm1.Length)
			{
				rt = "";
			}
			else if("機器操作0"==nm1)
			{
				rt = "Top";
			}
			else
			{
				rt = "ユーザーパネル";
			}
			return rt;
		}
		/// <summary>
		/// A table row applies only if it belongs to the current panel kind (global state in
		/// CPanelFileInfo) and its category letter fits the kind. SpecialKey accepts "K" or "P"
		/// rows, and kinds not listed here, such as Remocon or Jikkou, match no row.
		/// </summary>
		public override bool OKCategory(CCommandTable ct, E_CommandKind cm)//ワールドReal
		{
			bool rt = false;
			if (ct.PanelKind == CPanelFileInfo.PanelKindCode)
			{
				if (cm == E_CommandKind.OtherCommand)
				{
					if ("C"==ct.CommandCategory) rt=true;
				}
				else if (cm == E_CommandKind.File)
				{
					if ("F" == ct.CommandCategory) rt=true;
				}
				else if (cm == E_CommandKind.SpecialKey)
				{
					if ("K" == ct.CommandCategory || "P" == ct.CommandCategory) rt=true;
				}
				else if (cm == E_CommandKind.ChangePanel)
				{
					if ("P" == ct.CommandCategory) rt = true;
				}
			}
			return rt;
		}


		protected override string GetCommandDisplayLabel()
		{
			if ('0' <= Command && Command <= '9')
			{
				// Needs at least one entry in mStringList whose first character is non-empty; that
				// first character is dropped after "Re".
				string dispStr = mStringList[0];
				return "Re" + dispStr.Substring(1);
			}
			else if ('R' == Command)
			{
				return "Run:" + Path.GetFileName(mStringData);
			}
			else if ('G' == Command)
			{
				return "機器操作" + mSubCommand + "へ";
			}
			else if ('@' == Command)
			{
				if ('_' == mSubCommand)
				{
					return "無";
				}
			}
			else if ('Q' == Command)
			{
				return "閉じる";
			}
			else if ('X' == Command)
			{
				return "リレー" + mSubCommand;
			}

			return GetLabel();
		}
		/// <summary>
		/// Digits 0 to 9 form one range checked first. A '@' command counts as None only with
		/// sub-code '_', and every other code falls through to OtherCommand.
		/// </summary>
		public override E_CommandKind GetCommandKind()
		{
			if ('0' <= Command && Command <= '9')
			{
				return E_CommandKind.Remocon;
			}
			else if ('R' == Command)
			{
				return E_CommandKind.Jikkou;
			}
			else if ('G' == Command)
			{
				return E_CommandKind.ChangePanel;
			}
			else if ('X' == Command)
			{
				return E_CommandKind.Relay;
			}
			else if ('Q' == Command)
			{
				return E_CommandKind.Close;
			}
			else if ('@' == Command)
			{
				if ('_' == mSubCommand)
				{
					return E_CommandKind.None;
				}
			}
			return E_CommandKind.OtherCommand;
		}
	}

	/// <summary>
	/// Command set for another panel type whose kinds are limited to panel change, mouse actions,
	/// SCA keys, None and other commands.
	/// </summary>
	public class CCommandAIZoom : CCommand//AI専用
	{
		public CCommandAIZoom()
			: base()
		{
		}

		/// <summary>
		/// The NUL character (code 0), not '0', selects "Top"; 'M' and 'F' select fixed panels, and
		/// any other code is treated as a user panel.
		/// </summary>
		public static string GetPanelFileKind(char cd)
		{
			string rt = "";
			if (0 == cd)
			{
				rt = "Top";
			}
			else if ('M' == cd)
			{
				rt = "移動パネル";
			}
			else if ('F' == cd)
			{
				rt = "Fullメニュー";
			}
			else
			{
				rt = "ユーザーパネル";
			}
			return rt;
		}
		/// <summary>
		/// Maps a kind name back to a file-name code: "Top" gives "", and a user panel is accepted
		/// only with a one-character code. Unknown kinds and an empty kind give "".
		/// </summary>
		public static string GetPanelFileName(string kind, string cd, bool full)
		{
			string rt = "";
			if ("" != kind)
			{
				if ("Top" == kind)
				{
					rt = "";
				}
				else if ("ドロップメニュー" == kind)
				{
					rt = "Drop";
				}
				else if ("移動パネル" == kind)
				{
					rt = "M";
				}
				else if ("Fullメニュー" == kind)
				{
					rt = "F";
				}
				else if (kind == "ユーザーパネル" && cd.Length == 1)
				{
					rt = cd ?? "";
				}
			}
			return rt;
		}
		public override bool UseSoundFile(string nm)
		{
			return false;
		}
		public override string SetOptionValue(string key, int ct)//AIズームではオプションがないため,この関数による編集が発生しない
		{
			return "";
		}
		protected override void CheckErrorCommand()
		{
			if (0 == mOption) mOption = ' ';
			if (0 == mGroup) mGroup = ' ';
			if (0 == mSubCommand) mSubCommand = ' ';

			if (mCommand == ' ')
			{
				Clear();
			}
			else if (mCommand == 'G')
			{
				if (mSubCommand == ' ')
				{
					Clear();
				}
			}
		}
		/// <summary>
		/// Uses the same table matching and fallback order as the first class's GetLabel, without
		/// the digit special case.
		/// </summary>
		public override string GetLabel()
		{
			string rt = "";
			E_CommandKind cm = this.GetCommandKind();
			string rt2 = "";
			string rt3 = "";
			foreach (CCommandTable ct in CCommand.CommandTable)
			{
				if (OKCategory(ct, cm))
				{
					if (Command == ct.MainCommand)
					{
						if (ct.SubCommand == 0)
						{
							rt2 = ct.Label;
						}

						if (ct.SubCommand == 0 && SubCommand == ' ')
						{
							rt = ct.Label;
							break;
						}
						else if (ct.SubCommand == SubCommand)
						{
							if (ct.Option == 0)
							{
								rt3 = ct.Label;//SubCommandだけ一致し,OptionがSubCommandとOptionともにゼロ

							}
							if (ct.Option == 0 && Option == ' ')
							{
								rt = ct.Label;
								break;
							}
							else if (ct.Option == Option)
							{
								rt = ct.Label;//SubCommandだけ一致し,OptionもSubCommandも一致
								break;
							}
						}
					}
				}
			}
			if (("" == rt))
			{
				if (rt3 != "")
				{
					rt = rt3;
				}
				else if (rt2 != "")
				{
					rt = rt2;
				}
			}
			return rt;
		}
		/// <summary>
		/// Rows are filtered by the current panel kind. Only OtherCommand, Mouse and ChangePanel
		/// find rows, so SCAKey and None commands get an empty label from GetLabel.
		/// </summary>
		public override bool OKCategory(CCommandTable ct, E_CommandKind cm)
		{
			bool rt = false;
			if (ct.PanelKind == CPanelFileInfo.PanelKindCode)
			{
				if (cm == E_CommandKind.OtherCommand)
				{
					if ("C" == ct.CommandCategory) rt = true;
				}
				else if (cm == E_CommandKind.Mouse)
				{
					if ("M" == ct.CommandCategory) rt = true;
				}
				else if (cm == E_CommandKind.ChangePanel)
				{
					if ("P" == ct.CommandCategory) rt = true;
				}
			}
			return rt;
		}

		protected override string GetCommandDisplayLabel()
		{
			if ('@' == Command)
			{
				if ('_' == mSubCommand)
				{
					return "無";
				}
			}
			else if ('G' == Command)
			{
				return "ClickOp" + mSubCommand + "へ";
			}
			return GetLabel();
		}
		/// <summary>
		/// The nine letters S, C, D, O, L, W, H, M and P all count as mouse actions, and lowercase
		/// 'k' is an SCA key.
		/// </summary>
		public override E_CommandKind GetCommandKind()
		{
			if ('G' == Command)
			{
				return E_CommandKind.ChangePanel;
			}
			else if ('S' == Command || 'C' == Command || 'D' == Command || 'O' == Command || 'L' == Command || 'W' == Command || 'H' == Command || 'M' == Command|| 'P'==Command)
			{
				return E_CommandKind.Mouse;
			}
			else if ('k' == Command)
			{
				return E_CommandKind.SCAKey;
			}
			else if ('@' == Command)
			{
				if ('_' == mSubCommand)
				{
					return E_CommandKind.None;
				}
			}
			return E_CommandKind.OtherCommand;
		}
	}

	/// <summary>
	/// Commands for dialog panels, including character input ('全' full-width, '*' half-width),
	/// short text 'B' that may name a WAV file, keys and file commands.
	/// </summary>
	public class CCommandHLDialog : CCommand//HL専用
	{
		public CCommandHLDialog() : base()
		{
		}

		/// <summary>
		/// True only for a 'B' command whose data is longer than four characters, ends in ".WAV" as
		/// compared by CHanyou.isSameFileName, and whose name without the last four characters
		/// matches nm; for example, data "hello.wav" and nm "hello" give true.
		/// </summary>
		public override bool UseSoundFile(string nm)
		{
			if (Command == 'B')//wav読上
			{
				string wnm=this.StringData;
				if(4<wnm.Length)
				{
					wnm = wnm.Substring(wnm.Length - 4);
					if (CHanyou.isSameFileName(wnm, ".WAV") && CHanyou.isSameFileName(nm, StringData.Substring(0, StringData.Length - 4)))
					{
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Converts 'B' text into one "key,line" row per line, using the character at ct in
		/// CData.KeyCharForData as the key and as the new SubCommand. Text that yields no rows
		/// clears the command.
		/// </summary>
		public override string SetOptionValue(string key, int ct)
		{
			if ("短文" == key && 'B' == mCommand)
			{
				const string pStr = CData.KeyCharForData;
				mSubCommand = pStr[ct];
				string buf = "";
				// The stored text keeps line breaks as the literal characters
				// backslash-r-backslash-n, which are turned into real newlines here.
				string textNm = mStringData.Replace("\\r\\n", "\n");
				// One Replace pass cannot handle overlapping pairs: "\n\n\n" becomes "\n \n\n" and
				// needs a second pass to become "\n \n \n", so the loop repeats until no two
				// newlines are adjacent and every blank line becomes a single space.
				while (-1 != textNm.IndexOf("\n\n"))
				{
					textNm = textNm.Replace("\n\n", "\n \n");
				}
				StrToken sp = new StrToken(textNm);
				string nm = sp.GetNext("\n");
				while (null != nm)
				{
					buf += pStr[ct] + "," + nm + "\r\n";
					nm = sp.GetNext("\n");
				}

				// Clear runs only when the tokenizer returned no line at all.
				if ("" == buf)
				{
					this.Clear();
				}
				else
				{
					mSubCommand = pStr[ct];
				}
				return buf;
			}
			return "";
		}

		protected override void CheckErrorCommand()
		{
			if (0==mOption) mOption=' ';
			if (0==mGroup) mGroup=' ';
			if (0==mSubCommand) mSubCommand=' ';

			if (mCommand==' ')
			{
				Clear();
			}
			else if(mCommand=='G')
			{
				if(mSubCommand==' ')
				{
					Clear();
				}
			}
		}
		public override string GetLabel()
		{
			string rt="";
			E_CommandKind cm = this.GetCommandKind();
			string rt2="";
			string rt3 = "";
			foreach(CCommandTable ct in CCommand.CommandTable)
			{
				if (OKCategory(ct, cm))
				{
					if (Command == ct.MainCommand)
					{
						if(ct.SubCommand==0)
						{
							rt2 = ct.Label;
						}

						if (ct.SubCommand == 0 && SubCommand == ' ')
						{
							rt = ct.Label;
							break;
						}
						else if (ct.SubCommand==SubCommand)
						{
							if (ct.Option == 0)
							{
								rt3 = ct.Label;//SubCommandだけ一致し,OptionがSubCommandとOptionともにゼロ

							}
							if (ct.Option == 0 && Option == ' ')
							{
								rt = ct.Label;
								break;
							}
							else if (ct.Option == Option)
							{
								rt = ct.Label;//SubCommandだけ一致し,OptionもSubCommandも一致
								break;
							}
						}
					}
				}
			}
			if (("" == rt))
			{
				if (rt3 != "")
				{
					rt = rt3;
				}
				else if (rt2!="")
				{
					rt = rt2;
				}
			}
			return rt;
		}
		public override bool OKCategory(CCommandTable ct, E_CommandKind cm)
		{
			bool rt = false;
			if (ct.PanelKind == CPanelFileInfo.PanelKindCode)
			{
				if (cm == E_CommandKind.OtherCommand)
				{
					if ("C"==ct.CommandCategory) rt=true;
				}
				else if (cm == E_CommandKind.File)
				{
					if ("F" == ct.CommandCategory) rt=true;
				}
				else if (cm == E_CommandKind.SpecialKey)
				{
					if ("K" == ct.CommandCategory || "P" == ct.CommandCategory) rt=true;
				}
				else if (cm == E_CommandKind.ChangePanel)
				{
					if ("P" == ct.CommandCategory) rt = true;
				}
			}
			return rt;
		}


		protected override string GetCommandDisplayLabel()
		{
			if ('全' == Command)
			{
				// U+3000 is the full-width (ideographic) space and gets a readable name instead of
				// an invisible character.
				if ('\u3000' == mSubCommand)
				{
					return "全角ｽﾍﾟｰｽ";
				}
				else
				{
					return "全－" + mSubCommand;
				}
			}
			else if ('*' == Command)
			{
				if (' ' == mSubCommand)
				{
					return "半角ｽﾍﾟｰｽ";
				}
				else
				{
					return "半－" + mSubCommand;
				}
			}
			else if ('B' == Command)
			{
				// Escaped line breaks in the short text are turned into real CR/LF so that the
				// label shows on several lines.
				return "文:" + mStringData.Replace("\\r\\n", "\r\n");
			}
			else if ('R' == Command)
			{
				return "Run:" + Path.GetFileName(mStringData);
			}
			else if ('G' == Command)
			{
				return "Main\r\nPanel" + mSubCommand + "へ";
			}
			else if ('B' == Command)
			{
				return mStringData??"";
			}
			else if ('K' == Command || 'k' == Command)
			{
				return GetLabel();
			}
			else if ('F' == Command)
			{
				return GetLabel();
			}
			else if ('@' == Command)
			{
				if ('_' == mSubCommand)
				{
					return "無";
				}
			}
			else if ('I' == Command)
			{
				// Only the sub-codes 'X', 'T', 'E' and 't' have fixed names; any other 'I'
				// sub-code shows "未登録".
				string s1 = "";
				switch (mSubCommand)
				{
					case 'X': s1 = "変換キー"; break;
					case 'T': s1 = "頭確定"; break;
					case 'E': s1 = "IME中止"; break;
					case 't': s1 = "TAB"; break;
					default: s1 = "未登録"; break;
				}
				return s1;
			}
			return GetLabel();
		}
		/// <summary>
		/// Classifies by main code, and for '@' and 'A' also by sub-code. Combinations not listed,
		/// such as '@' with another sub-code, fall through to OtherCommand.
		/// </summary>
		public override E_CommandKind GetCommandKind()
		{
			if ('全' == Command)
			{
				return E_CommandKind.Moji;
			}
			else if ('*' == Command)
			{
				return E_CommandKind.Moji;
			}
			else if ('B' == Command)
			{
				string wnm = StringData;
				// The data must be longer than four characters, so a bare ".wav" still counts as
				// Tanbun; the extension check is done on the upper-cased last four characters.
				if (4 < wnm.Length)
				{
					wnm = wnm.Substring(wnm.Length - 4);
					if (CHanyou.StrConvFileNameToUpper(wnm) == ".WAV")
					{
							return E_CommandKind.Tanbun_Wav;
					}
				}
				return E_CommandKind.Tanbun;
			}
			else if ('G' == Command)
			{
				return E_CommandKind.ChangePanel;
			}
			else if ('@' == Command)
			{
				if('w' == SubCommand)
				{
					return E_CommandKind.ChangePanel;
				}
				else if('P'==SubCommand)
				{
					return E_CommandKind.ChangePanel;
				}
				else if('5'==SubCommand)
				{
					return E_CommandKind.ChangePanel;
				}
				else if ('a' == SubCommand)
				{
					return E_CommandKind.ChangePanel;
				}
				else if ('*' == SubCommand)
				{
					return E_CommandKind.ChangePanel;
				}
				else if ('P' == SubCommand)
				{
					return E_CommandKind.ChangePanel;
				}
				else if ('@' == SubCommand)
				{
					return E_CommandKind.ChangePanel;
				}
				else if ('_' == SubCommand)
				{
					return E_CommandKind.None;
				}
			}
			else if ('A' == Command)
			{
				if ('B' == SubCommand)
				{
					return E_CommandKind.ChangePanel;
				}
				else if ('S' == SubCommand)
				{
					return E_CommandKind.ChangePanel;
				}
			}
			else if ('K' == Command)
			{
				return E_CommandKind.SpecialKey;
			}
			else if ('k' == Command)
			{
				return E_CommandKind.SCAKey;
			}
			else if ('P' == Command)
			{
				return E_CommandKind.SpecialKey;
			}
			else if ('I' == Command)
			{
				return E_CommandKind.SpecialKey;
			}
			else if ('F' == Command)
			{
				return E_CommandKind.File;
			}
			
			return E_CommandKind.OtherCommand;
		}
	}
	//以下はAI用
	public class CCommandHLWinCtrl : CCommand//AI
	{
		public CCommandHLWinCtrl():base()
		{
		}

		/// <summary>
		/// Maps a one-character panel code to a kind name; GetPanelFileName below maps each named
		/// kind back to the same code, so the two round-trip, and any other code counts as a user
		/// panel.
		/// </summary>
		public static string GetPanelFileKind(char cd)
		{
			string rt="";
			if('0'==cd)
			{
				rt ="Top";
			}
			else if ('*' == cd)
			{
				rt = "直前のパネル";
			}
			else if ('K'==cd)
			{
				rt = "英数キーボード";
			}
			else if ('H' == cd)
			{
				rt = "ひらがな";
			}
			else if ('N' == cd)
			{
				rt = "ひらがなミニ";
			}
			else if ('M' == cd)
			{
				rt = "マウス";
			}
			else if ('T' == cd)
			{
				rt = "テンキー";
			}
			else if ('S' == cd)
			{
				rt = "特殊キー";
			}
			else if ('U' == cd)
			{
				rt = "ホイールアップ";
			}
			else if ('D' == cd)
			{
				rt = "ホイールダウン";
			}
			else
			{
				rt = "ユーザーパネル";
			}
			return rt;
		}
		/// <summary>
		/// Inverse of GetPanelFileKind: for example, "テンキー" gives "T" and "ユーザーパネル" with "7" gives
		/// "7". An empty or unknown kind, or a user-panel code that is not one character long,
		/// gives "".
		/// </summary>
		public static string GetPanelFileName(string kind, string cd)
		{
			string rt = "";
			if ("" != kind)
			{
				if ("Top" == kind)
				{
					rt = "0";
				}
				else if ("直前のパネル" == kind)
				{
					rt = "*";
				}
				else if ("英数キーボード" == kind)
				{
					rt = "K";
				}
				else if ("ひらがな" == kind)
				{
					rt = "H";
				}
				else if ("ひらがなミニ" == kind)
				{
					rt = "N";
				}
				else if ("マウス" == kind)
				{
					rt = "M";
				}
				else if ("テンキー" == kind)
				{
					rt = "T";
				}
				else if ("特殊キー" == kind)
				{
					rt = "S";
				}
				else if ("ホイールアップ" == kind)
				{
					rt = "U";
				}
				else if ("ホイールダウン" == kind)
				{
					rt = "D";
				}
				else if (kind == "ユーザーパネル" && cd.Length == 1)
				{
					rt = cd ?? "";
				}
			}
			return rt;
		}
		public override bool UseSoundFile(string fnm)
		{
			return false;
		}
		/// <summary>
		/// Handles three option keys: "短文" splits 'B' text into rows exactly as CCommandHLDialog
		/// does, while "キーマクロ" for '+' and "ジャンプマウス" for 'J' each write one "key=data" row. In each
		/// case the key character at ct also becomes SubCommand.
		/// </summary>
		public override string SetOptionValue(string key, int ct)
		{
			if("短文"==key && 'B'==mCommand)
			{
				const string pStr = CData.KeyCharForData;
				mSubCommand=pStr[ct];
				string buf = "";
				string textNm = mStringData.Replace("\\r\\n", "\n");
				while(-1 != textNm.IndexOf("\n\n"))
				{
					textNm = textNm.Replace("\n\n", "\n \n");
				}
				StrToken sp = new StrToken(textNm);
				string nm = sp.GetNext("\n");
				while (null != nm)
				{
					buf += pStr[ct] + "," + nm + "\r\n";
					nm = sp.GetNext("\n");
				}

				if("" == buf)
				{
					this.Clear();
				}
				else
				{
					mSubCommand = pStr[ct];
				}
				return buf;
			}
			else if("キーマクロ"==key && '+'==mCommand)
			{
				// ct must be below the length of CData.KeyCharForData, or indexing throws.
				const string pStr = CData.KeyCharForData;
				mSubCommand =pStr[ct];
				string buf = pStr[ct] + "=" + mStringData + "\r\n";
				mSubCommand = CData.KeyCharForData[ct];
				return buf;
			}
			else if("ジャンプマウス"==key && 'J'==mCommand)
			{
				const string pStr = CData.KeyCharForData;
				mSubCommand =pStr[ct];
				string buf = pStr[ct] + "=" + mStringData + "\r\n";
				mSubCommand = CData.KeyCharForData[ct];
				return buf;
			}

			return "";
		}

		protected override void CheckErrorCommand()
		{
			if(0==mOption) mOption=' ';
			if(0==mGroup) mGroup=' ';
			if(0==mSubCommand) mSubCommand=' ';

			if(mCommand==' ')
			{
				Clear();
			}
			else if(mCommand=='G')
			{
				if(mSubCommand==' ')
				{
					Clear();
				}
			}
		}
		
		/// <summary>
		/// Same table matching and fallback order as the other GetLabel methods; the category rules
		/// come from this class's OKCategory.
		/// </summary>
		public override string GetLabel() 
		{
			string rt="";
			E_CommandKind cm = this.GetCommandKind();
			string rt2="";
			string rt3 = "";
			foreach(CCommandTable ct in CCommand.CommandTable)
			{
				if (OKCategory(ct, cm))
				{
					if (Command == ct.MainCommand)
					{
						if(ct.SubCommand==0)
						{
							rt2 =ct.Label;
						}

						if (ct.SubCommand == 0 && SubCommand == ' ')
						{
							rt =ct.Label;
							break;
						}
						else if (ct.SubCommand==SubCommand)
						{
							if (ct.Option == 0)
							{
								rt3 = ct.Label;//SubCommandだけ一致し,OptionがSubCommandとOptionともにゼロ

							}
							if (ct.Option == 0 && Option == ' ')
							{
								rt = ct.Label;
								break;
							}
							else if (ct.Option == Option)
							{
								rt = ct.Label;//SubCommandだけ一致し,OptionもSubCommandも一致
								break;
							}
						}
					}
				}
			}

			if(("" == rt))
			{
				if (rt3 != "")
				{
					rt = rt3;
				}
				else if (rt2!="")
				{
					rt =rt2;
				}
			}
			return rt;
		}
		/// <summary>
		/// Rows must belong to the current panel kind. SpecialKey is the broadest kind and accepts
		/// "K", "P", "T" and "k" rows, while SCAKey accepts only "k" rows; Mouse accepts "M" and
		/// "D", and PanelPosition accepts "I".
		/// </summary>
		public override bool OKCategory(CCommandTable ct, E_CommandKind cm)
		{
			bool rt=false;
			if(ct.PanelKind==CPanelFileInfo.PanelKindCode)
			{
				if (cm == E_CommandKind.OtherCommand)
				{
					if ("C" == ct.CommandCategory) rt=true;
				}
				else
				{
					if (cm == E_CommandKind.SpecialKey)
					{
						if ("K" == ct.CommandCategory || "P" == ct.CommandCategory || "T" == ct.CommandCategory || "k" == ct.CommandCategory)
						{
							rt = true;
						}
					}
					else if (cm == E_CommandKind.SCAKey)
					{
						if ("k" == ct.CommandCategory)
						{
							rt = true;
						}
					}
					else if (cm == E_CommandKind.ChangePanel)
					{
						if ("P" == ct.CommandCategory)
						{
							rt = true;
						}
					}
					else if (cm == E_CommandKind.PanelPosition)
					{
						if ("I" == ct.CommandCategory)
						{
							rt = true;
						}
					}
					else if (cm == E_CommandKind.Mouse)
					{
						if ("M" == ct.CommandCategory|| "D" == ct.CommandCategory)
						{
							rt = true;
						}
					}
				}
			}	
			return rt;
		}

		protected override string GetCommandDisplayLabel()
		{
			if('全'==Command)
			{
				if('\u3000'==mSubCommand)
				{
					return "全角ｽﾍﾟｰｽ";
				}
				else
				{
					return "全－" + mSubCommand;
				}
			}
			else if('*'==Command)
			{
				// The half-width label has a second line holding the simultaneous-key name that
				// CData derives from Option.
				string stDoujiName=CData.GetDoujiKeyCode(Option);
				if(' '==mSubCommand)
				{
					return "半角ｽﾍﾟｰｽ\r\n"+stDoujiName;
				}
				else
				{
					return "半－" + mSubCommand + "\r\n"+stDoujiName;
				}
			}
			else if('B'==Command)
			{
				return "文:" + mStringData.Replace("\\r\\n", "\r\n");
			}
			else if ('G' == Command)
			{
				// Panel names resolve through GetPanelFileKind, and an unrecognised code is shown
				// in brackets; for example, code '7' displays "[7]".
				string fcnStr=GetPanelFileKind(mSubCommand);
				if("ユーザーパネル"==fcnStr)
				{
					fcnStr="["+mSubCommand+"]";
				}
				return "ﾊﾟﾈﾙ変更\r\n"+fcnStr;
			}
			else if('X'==Command)
			{
				return "リレー"+mSubCommand;
			}
			else if ('+' == Command)
			{
				return "Macro";
			}
			else if ('K' == Command || 'P' == Command || 'T' == Command)
			{
				// Key commands show the table label with the Option's simultaneous-key name on a
				// second line.
				string s0 = CData.GetDoujiKeyCode(Option);
				return GetLabel() +"\r\n"+ s0;
			}
			else if('J'==Command)
			{
				return "ｼﾞｬﾝﾌﾟ\r\n" + mStringData;
			}
			else if('@'==Command)
			{
				if('_'==mSubCommand)
				{
					return "無";
				}
			}
			return GetLabel();
		}
		/// <summary>
		/// Maps each main code to a kind. A '@' command is None with sub-code '_' and PanelPosition
		/// with 'P', and every other combination falls back to OtherCommand.
		/// </summary>
		public override E_CommandKind GetCommandKind()
		{
			if('全'==Command)
			{
				return E_CommandKind.Moji;
			}
			else if('*'==Command)
			{
				return E_CommandKind.Moji;
			}
			else if ('+' == Command)
			{
				return E_CommandKind.KeyMacro;
			}
			else if ('B' == Command)
			{
				return E_CommandKind.Tanbun;
			}
			else if ('D' == Command)
			{
				return E_CommandKind.Mouse;
			}
			else if ('M' == Command)
			{
				return E_CommandKind.Mouse;
			}
			else if ('G' == Command)
			{
				return E_CommandKind.ChangePanel;
			}
			else if ('k' == Command)
			{
				return E_CommandKind.SCAKey;
			}
			else if ('K' == Command)
			{
				return E_CommandKind.SpecialKey;
			}
			else if ('P' == Command)
			{
				return E_CommandKind.SpecialKey;
			}
			else if ('T' == Command)
			{
				return E_CommandKind.SpecialKey;
			}
			else if ('X' == Command)
			{
				return E_CommandKind.Relay;
			}
			else if ('J' == Command)
			{
				return E_CommandKind.JumpMouse;
			}
			else if ('@' == Command)
			{
				if ('_' == mSubCommand)
				{
					return E_CommandKind.None;
				}
				else if('P' == SubCommand)
				{
					return E_CommandKind.PanelPosition;
				}
			}
			return E_CommandKind.OtherCommand;
		}
	}
	/// <summary>
	/// Keyboard panel commands. Only the panel-code mapping is defined here; the instance
	/// GetPanelFileKind delegates to the static version so that it can also be called without an
	/// instance.
	/// </summary>
	public class CCommandAiKeyboard : CCommandAiMainBase
	{
		public override string GetPanelFileKind(char fn)
		{
			return GetPanelFileKind2(fn);
		}
		
		public static string GetPanelFileKind2(char cd)
		{
			string rt = "";
			if ('0' == cd)
			{
				rt = "Top";
			}
			else if ('*' == cd)
			{
				rt = "直前のパネル";
			}
			else if ('A' == cd)
			{
				rt = "英数キーボード";
			}
			else
			{
				rt = "ユーザーパネル";
			}
			return rt;
		}
		/// <summary>
		/// Maps a kind name to a panel code; "Top" gives "0", and a user-panel code must be exactly
		/// one character long, otherwise the result is "".
		/// </summary>
		public static string GetPanelFileName(string kind, string cd)
		{
			string rt = "";
			if ("" != kind)
			{
				if ("Top" == kind)
				{
					rt= "0";
				}
				else if("直前のパネル"==kind)
				{
					rt= "*";
				}
				else if("英数キーボード"==kind)
				{
					rt= "A";
				}
				else if("移動パネル"==kind)
				{
					rt= "M";
				}
				else if (kind == "ユーザーパネル" && cd.Length == 1)
				{
					rt= cd??"";
				}
			}
			return rt;
		}

	}
	public class CCommandAiMouseSisenMouse : CCommandAiMainBase
	{
		public override string GetPanelFileKind(char fn)
		{
			return GetPanelFileKind2(fn);
		}
		public static string GetPanelFileKind2(char cd)//AIで複数合体させる上,本番でAI無視キーボードもすると思うので,static
		{
			string rt="";
			if ('0' == cd)
			{
				rt = "Top";
			}
			else if ('*' == cd)
			{
				rt = "直前のパネル";
			}
			else
			{
				rt = "ユーザーパネル";
			}
			return rt;
		}
		/// <summary>
		/// With full set, the code is prefixed with "MousePanelM". For example, a user panel "5"
		/// gives "MousePanelM5" and an unknown kind gives just "MousePanelM"; without full the bare
		/// code is returned.
		/// </summary>
		public static string GetPanelFileName(string kind, string cd, bool full)
		{
			string rt = "";
			if ("" != kind)
			{
				if ("Top" == kind)
				{
					// With full set, the two Top variants return whole names at once, so "Top縦用"
					// can be told apart by its extra "T"; without full, both give "0".
					if (full)
					{
						return "MousePanelM0";
					}
					else
					{
						rt = "0";
					}
				}
				else if ("Top縦用" == kind)
				{
					if (full)
					{
						return "MousePanelM0T";
					}
					else
					{
						rt = "0";
					}
				}
				else if ("直前のパネル" == kind)
				{
					rt = "*";
				}
				else if (kind == "ユーザーパネル" && cd.Length == 1)
				{
					rt = cd ?? "";
				}
			}
			if (full)
			{
				return "MousePanelM" + rt;
			}
			else
			{
				return rt;
			}
		}
	}
}
