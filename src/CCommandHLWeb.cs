/*
 * Handles the commands of the web-form panel family. Static helpers translate between panel file
 * names, panel kind names and two-character panel command codes. The instance methods follow the
 * same scheme as CCommandAiMainBase: GetCommandKind classifies the main code, OKCategory filters
 * CCommand.CommandTable for GetLabel, and GetCommandDisplayLabel builds captions. SetOptionValue
 * answers only the "短文" key. Both 'G' and 'P' codes change panels, and only 'P' rows of the table
 * label them.
 */
using System;
using System.Windows.Forms;

using BritetorSpace;

namespace PanelMaker
{
	public class CCommandHLWeb : CCommand
	{
		public CCommandHLWeb()
		{
		}
        // ========================================
        public static string GetPanelFileKind(string nm)
        {
            string lo = "";
            // Matching uses the name after CHanyou.StrConvFileNameToUpper, so any letter case of
            // "WebForm_Key" gives キーボード. An empty name gives an empty kind, and every other name
            // counts as a user panel.
            string key = CHanyou.StrConvFileNameToUpper(nm);

            if(key == "WEBFORM")
            {
                lo = "Top";
            }
            else if(key == "")
            {
                lo = "";
            }
            else if(key == "WEBFORM_KEY")
            {
                lo = "キーボード";
            }
            else if(key == "WEBFORM_MOUSE")
            {
                lo = "マウス";
            }
            else if(key == "WEBFORM_MOVEMOUSE")
            {
                lo = "マウスカーソル";
            }
            else if(key == "WEBFORM_CTRL")
            {
                lo = "TopMini";
            }
            else if(key == "WEBFORM_NUMBER")
            {
                lo = "直接入力";
            }
            else
            {
                lo = "ユーザーパネル";
            }
            return lo;
        }
		/// <summary>
		/// This is the reverse of GetPanelFileKind. A user panel needs a one-character code and
		/// becomes "WebForm" plus that code, so "3" gives "WebForm3". A longer or empty code, an
		/// empty kind or an unknown kind gives "".
		/// </summary>
		public static string GetPanelFileName(string kind, string cd)
		{
			string lo = "";

			if(kind != "")
			{
				if(kind == "Top")
				{
					return "WebForm";
				}
				else if(kind == "キーボード")
				{
					return "WebForm_Key";
				}
				else if(kind == "マウス")
				{
					return "WebForm_Mouse";
				}
				else if(kind == "マウスカーソル")
				{
					return "WebForm_MoveMouse";
				}
				else if(kind == "TopMini")
				{
					return "WebForm_ctrl";
				}
				else if(kind == "直接入力")
				{
					lo = "WebForm_Number";
				}
				else if(kind == "ユーザーパネル")
				{
					if(cd.Length == 1)
					{
						lo = "WebForm" + cd;
					}
				}
				else if(kind == "直前のパネル")
				{
					lo = "*";
				}
			}

			return lo;
		}
		/// <summary>
		/// The kinds the web form provides map to "P" plus a letter, and these letters are the ones
		/// GetCommandDisplayLabel decodes for 'P'. The previous panel and user panels use 'G' with
		/// '*' or the code character.
		/// </summary>
		public static string GetPanelCommandCode(string kind, string cd)
		{
			string lo = "";

			if(kind != "")
			{
				if(kind == "Top")
				{
					lo = "PT";
				}
				else if(kind == "直接入力")
				{
					lo = "PN";
				}
				else if(kind == "キーボード")
				{
					lo = "PK";
				}
				else if(kind == "マウス")
				{
					lo = "PM";
				}
				else if(kind == "マウスカーソル")
				{
					lo = "Pm";
				}
				else if(kind == "TopMini")
				{
					lo = "PC";
				}
				else if(kind == "直前のパネル")
				{
					lo = "G*";
				}
				else if(kind == "ユーザーパネル")
				{
					if(cd.Length == 1)
					{
						lo = "G" + cd;
					}
				}
			}

			return lo;
		}

        // ==========================================================================
        // ==========================================================================
        public override bool UseSoundFile(string fnm)
        {
            // Commands of this family never refer to a sound file.
            return false;
        }

        // ========================================
        public override string SetOptionValue(string key, int ct)
		{
			// かな、リモコン以外。短文です
            if (key == "短文")
            {
                if(mCommand == 'B')
                {
                    mSubCommand = CData.KeyCharForData[ct];

                    string lo = "";

                    // リターンは変換対象
                    string mdata = mStringData.Replace("\\r\\n", "\n");

					// One Replace pass misses overlapping runs. "\n\n\n" needs two passes: it
					// becomes "\n \n\n" and then "\n \n \n". The loop ends once no two newlines
					// are adjacent.
					while(true)
					{
						// 連続改行を処理する
						if(mdata.IndexOf("\n\n") == -1)
						{
							break;
						}
						mdata = mdata.Replace("\n\n", "\n \n");
					}

					StrToken st = new StrToken(mdata);
                    string w = st.GetNext("\n");
                    while(w != null)
                    {
                        lo += CData.KeyCharForData[ct] + "," + w + "\r\n";
                        w = st.GetNext("\n");
                    }

                    // No lines means nothing to write, so the command is cleared. Otherwise the
                    // key character stays as its sub-command.
                    if(lo == "")
                    {
                        this.Clear();
                    }
                    else
                    {
                        mSubCommand = CData.KeyCharForData[ct];
                    }

                    return lo;
                }
            }
			return "";
		}

        // ==========================================================================
        // ==========================================================================
        protected override void CheckErrorCommand()
        {
            // Zero fields become spaces. Unlike the CCommandAiMainBase version, a 'G' with no
            // sub-command is kept; only a blank main code clears the command.
            if(mOption == 0)
            {
                mOption = ' ';
            }
            if(mGroup == 0)
            {
                mGroup = ' ';
            }
            if(mSubCommand == 0)
            {
                mSubCommand = ' ';
            }
            if(mCommand == ' ')
            {
                this.Clear();
            }
        }
        // ==========================================================================
        // ==========================================================================
        public override string GetLabel()
		{
			// This is the same lookup as CCommandAiMainBase.GetLabel. The first exact row wins,
			// then the last sub-command row with no option, then the last row with only the main
			// code, else "".
			string lo = "";

			E_CommandKind cm = this.GetCommandKind();

			string defLabel = "";
			string wLabel = "";

			foreach(CCommandTable ct in CCommand.CommandTable)
			{
				if(OKCategory(ct, cm))
				{
					if(this.Command == ct.MainCommand)
					{
						if(ct.SubCommand == 0)
						{
							defLabel = ct.Label;
						}
						if(ct.SubCommand == 0 &&
						   this.SubCommand == ' ')
						{
							lo = ct.Label;
							break;
						}

						if(ct.SubCommand == this.SubCommand)
						{
							if(ct.Option == 0)
							{
								wLabel = ct.Label;
							}

							if(ct.Option == 0 &&
							   this.Option == ' ')
							{
								lo = ct.Label;
								break;
							}
							if(ct.Option == this.Option)
							{
								lo = ct.Label;
								break;
							}
						}
					}
				}
			}

			if(lo == "")
			{
				if(wLabel != "")
				{
					lo = wLabel;
				}
				else if(defLabel != "")
				{
					lo = defLabel;
				}
			}

			return lo;
		}
        // ========================================
        public override bool OKCategory(CCommandTable ct, E_CommandKind cm)
        {
            bool isOK = false;

            // Unlike the CCommandAiMainBase filter, SpecialKey matches only 'K' rows and
            // ChangePanel matches 'P' rows.
            if(ct.PanelKind == CPanelFileInfo.PanelKindCode)
            {
                if(cm == E_CommandKind.OtherCommand && ct.CommandCategory == "C")
                {
                    isOK = true;
                }
                else if(cm == E_CommandKind.SpecialKey && ct.CommandCategory == "K")
                {
                    isOK = true;
                }
                else if(cm == E_CommandKind.SCAKey && ct.CommandCategory == "k")
                {
                    isOK = true;
                }
				else if(cm == E_CommandKind.ChangePanel && ct.CommandCategory == "P")
				{
					isOK = true;
				}
				else if(cm == E_CommandKind.Mouse && ct.CommandCategory == "M")
				{
					isOK = true;
				}
            }

            return isOK;
        }
        // ========================================
        protected override string GetCommandDisplayLabel()
		{
			if(Command == '全') // 全角かな
			{
				if(mSubCommand == '\u3000') // 全角スペース
				{
					return "全角ｽﾍﾟｰｽ";
				}
				else
				{
					return "全－" + mSubCommand;
				}
			}
			if(Command == '*') // 半角かな
			{
				string ks = CData.GetDoujiKeyCode(mOption);
				if(mSubCommand == ' ')
				{
					return "半角ｽﾍﾟｰｽ\r\n" + ks;
				}
				else
				{
					return "半－" + mSubCommand + "\r\n" + ks;
				}
			}
			if(Command == 'B')
			{
				return "文:" + mStringData.Replace("\\r\\n", "\r\n");
			}
			if(Command == 'P') // 'P'は直接パネルを指定する命令
			{
				string lo = "";
				// The sub-command letters are the ones GetPanelCommandCode produces. Any other
				// letter, 'T' included, is shown as Top.
				if(this.SubCommand == 'M')
				{
					lo = "Mouse";
				}
				else if(this.SubCommand == 'm')
				{
					lo = "MseCusor";
				}
				else if(this.SubCommand == 'K')
				{
					lo = "Key";
				}
				else if(this.SubCommand == 'C')
				{
					lo = "top_mini";
				}
				else if(this.SubCommand == 'N')
				{
					lo = "直接入力";
				}
				else
				{
					lo = "Top";
				}

                return "ﾊﾟﾈﾙ変更\r\n" + lo;
			}
			if(Command == 'G') // 'G'はワンタッチに指定したパネル、または次のパネルに移行
			{
				return "ﾊﾟﾈﾙ変更\r\n" + mSubCommand;
			}
			if(Command == 'X')
			{
				return "リレー" + this.mSubCommand;
			}
			if(Command == 'K') // 特殊キー送信
			{
				return GetLabel();
			}
			if(Command == '@' && this.mSubCommand == '_') // 何もしない
			{
				return "無";
			}
			return GetLabel();
		}
        // ========================================
        public override E_CommandKind GetCommandKind()
        {
			if(Command == '全') // 全角かな
			{
				return E_CommandKind.Moji;
			}
			if(Command == '*') // 半角かな
			{
				return E_CommandKind.Moji;
			}
			if(Command == 'B') // 文
			{
                return E_CommandKind.Tanbun;
			}
			if(Command == 'M') // マウス
			{
				return E_CommandKind.Mouse;
			}
			if(Command == 'G') // ワンタッチに指定したパネル、または次のパネルに移行
			{
				return E_CommandKind.ChangePanel;
			}
			if(Command == 'P') // 直接パネルを指定
			{
				return E_CommandKind.ChangePanel;
			}
			if(Command == 'K') // 特殊キー送信
			{
				return E_CommandKind.SpecialKey;
			}
			if(Command == 'k') // スキャンコードのキー送信
			{
				return E_CommandKind.SCAKey;
			}
			if(Command == 'X') // リレー
			{
				return E_CommandKind.Relay;
			}
			if(Command == '@' && this.mSubCommand == '_') // 何もしない
			{
				return E_CommandKind.None;
			}
			// '@' with any other sub-command, and any code not listed, is OtherCommand. This
			// family does not tell sound short texts apart.
			return E_CommandKind.OtherCommand;
		}
	}
}
