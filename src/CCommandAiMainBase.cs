/*
 * Handles the commands of one panel family. Each command is a main code character (Command) plus a
 * sub-command, an option and string data, and the methods here classify it, label it and turn it
 * into option-file text. GetCommandKind maps the main code to a kind, and OKCategory uses that
 * kind to filter the rows of CCommand.CommandTable that GetLabel searches. GetCommandDisplayLabel
 * builds the button caption and falls back to GetLabel. SetOptionValue is called with a section
 * key and a running index; it rewrites mCommand or mSubCommand from that index and returns the
 * section's lines, or "" when the command does not belong to that section.
 */
using System;
using System.Windows.Forms;
using BritetorSpace;

namespace PanelMaker
{
	public class CCommandAiMainBase : CCommand
	{
		public CCommandAiMainBase()
		{

		}
        // ==========================================================================
        // ==========================================================================
        public override bool UseSoundFile(string nm)
        {
            // True only for a 'B' command whose string data ends in .WAV and whose data without
            // those four characters matches nm under CHanyou.isSameFileName. For example, data
            // "bell.wav" with nm "bell" gives true.
            bool lo = false;

            if(Command == 'B')
            {
                string fnm = StringData;
                // The data must be longer than four characters, so a bare ".wav" with no name in
                // front is not counted.
                if(fnm.Length > 4)
                {
                    fnm = fnm.Substring(fnm.Length - 4);
                    if(CHanyou.isSameFileName(fnm, ".WAV"))
                    {
                        if(CHanyou.isSameFileName(nm, StringData.Substring(0, StringData.Length - 4)))
                        {
                            lo = true;
                        }
                    }
                }
            }
            return lo;
        }

        // ========================================
        public override string SetOptionValue(string key, int ct)
		{
			if(key == "リモコン")
			{
				// A remote-control command has a digit main code. The index ct is split into two
				// hex digits that become the new main code and sub-command. For example, ct 26
				// gives c1 1 and c2 10, so key2 is "1A", mCommand is '1' and mSubCommand is 'A'.
				// Each entry of mStringList then becomes an indented line "1A=entry".
				if('0' <= mCommand && mCommand <= '9')
				{
					string lo = "";

					int c1 = ct / 16;
					int c2 = ct % 16;

					string rhex = "0123456789ABCDEF";

					string key2 = "" + rhex[c1] + rhex[c2];
					mCommand = rhex[c1];
					mSubCommand = rhex[c2];

                    foreach (string rs in mStringList)
                    {
                        lo += "    " + key2 + "=" + rs + "\r\n";

                        // ct is a local copy, so the increment below only affects this test. Only
                        // the first entry written while ct is 0 gets the extra SendPortNum line,
                        // and only when the remote is "TYO".
                        if (ct == 0 &&
                            CPanelFileInfo.RemoconName == "TYO")
                        {
                            lo += "    " + key2 + "=SendPortNum" + this.mStringData + "\r\n";
                        }

                        ct++;
                    }

					return lo;
				}
			}
            else if (key == "短文")
            {
                if(mCommand == 'B')
                {

                    // A short-text command takes the key character for index ct as its
                    // sub-command. Each line of its text comes back as "key,line".
                    mSubCommand = CData.KeyCharForData[ct];

                    string lo = "";

                    // リターンは変換対象
                    string mdata = mStringData.Replace("\\r\\n", "\n");

					// Replace does not match overlapping runs, so "\n\n\n" first becomes "\n
					// \n\n". The loop repeats until no two newlines are adjacent, which leaves a
					// single space on each blank line.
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

                    // Text that gives no lines clears the command and returns "".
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
            else if (key == "キーマクロ")
            {
                // A key macro becomes the single line "key=string data", keyed by the character
                // for index ct.
                if(mCommand == '+')
                {
                    mSubCommand = CData.KeyCharForData[ct];

                    string lo = CData.KeyCharForData[ct] + "=" + mStringData + "\r\n";

                    mSubCommand = CData.KeyCharForData[ct];

                    return lo;
                }
            }
			// Any other key, or a command of the wrong kind for the key, adds nothing.
			return "";
		}

        // ==========================================================================
        // ==========================================================================
        protected override void CheckErrorCommand()
        {
			// Zero code fields are set to spaces, which the rest of the class treats as "not set".
			// A blank main code, or a 'G' with no target sub-command, leaves nothing usable, so
			// the command is cleared.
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
				return;
			}

			if(this.mCommand == 'G' && this.mSubCommand == ' ')
			{
				this.Clear();
			}
		}
        /// <summary>
        /// This default gives no panel kind. Subclasses map a panel code character to a kind name,
        /// which the 'G' caption uses.
        /// </summary>
        public virtual string GetPanelFileKind(char fn)
        {
            return "";
        }
        // ==========================================================================
        // ==========================================================================
        public override string GetLabel()
		{
			string lo = "";

			E_CommandKind cm = this.GetCommandKind();

			string defLabel = "";
			string wLabel = "";

			// First match wins: a row with this main code and no sub-command when this command's
			// sub-command is blank, or a row with the same sub-command whose option matches, or
			// that has no option while this command's option is blank. Without such a row, the
			// last row with a matching sub-command and no option (wLabel) is used, then the last
			// row with only the main code (defLabel), otherwise "".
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

            // Only rows for the current panel kind count. SpecialKey accepts the K, P, T and k
            // categories, and each other listed kind accepts one category. Kinds not listed, such
            // as Moji or Relay, never match.
            if(ct.PanelKind == CPanelFileInfo.PanelKindCode)
            {
                if(cm == E_CommandKind.OtherCommand && ct.CommandCategory == "C")
                {
                    isOK = true;
                }
                else if(cm == E_CommandKind.SpecialKey)
                {
						if(ct.CommandCategory == "K" ||
						   ct.CommandCategory == "P" ||
						   ct.CommandCategory == "T" ||
						   ct.CommandCategory == "k")
						{
							isOK = true;
						}
                }
                else if(cm == E_CommandKind.SCAKey && ct.CommandCategory == "k")
                {
                    isOK = true;
                }
				else if(cm == E_CommandKind.ChangePanel && ct.CommandCategory == "G")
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
			// A remote command shows "Re" followed by its first entry without the entry's first
			// character.
			if('0' <= Command && Command <= '9')
			{
				string src = this.mStringList[0];

				return "Re" + src.Substring(1);
			}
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
				// A half-width kana caption adds, on a second line, the text CData.GetDoujiKeyCode
				// returns for the option.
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
			if(Command == 'G') // 'G'は直接パネルを指定する命令
			{
				string lo = GetPanelFileKind(this.mSubCommand);
                // A user panel, which is the fallback kind, shows its code character in brackets
                // instead of the kind name.
                if(lo == "ユーザーパネル")
                {
                    lo = "[" + this.mSubCommand + "]";
                }
                return "ﾊﾟﾈﾙ変更\r\n" + lo;
			}
            if (Command == 'X')
            {
                return "リレー" + mSubCommand;
            }
            if (Command == '+')
            {
                return "Macro";
            }
            if (Command == 'K' ||
                Command == 'P' ||
                Command == 'T')
            {
                string key = CData.GetDoujiKeyCode(mOption);

                return GetLabel() + "\r\n" + key;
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
			if('0' <= Command && Command <= '9')
			{
				return E_CommandKind.Remocon;
			}
			if(Command == '全') // 全角かな
			{
				return E_CommandKind.Moji;
			}
			if(Command == '*') // 半角かな
			{
				return E_CommandKind.Moji;
			}
			if(Command == '+') // キーマクロ
			{
				return E_CommandKind.KeyMacro;
			}
			if(Command == 'B') // 文
			{
                // A 'B' command is a sound short text when its data ends in .WAV after
                // CHanyou.StrConvFileNameToUpper. Data of four characters or fewer is always a
                // plain short text.
                string fnm = StringData;
				if(fnm.Length > 4)
				{
					fnm = fnm.Substring(fnm.Length - 4);
                    if (CHanyou.StrConvFileNameToUpper(fnm) == ".WAV")
					{
						return E_CommandKind.Tanbun_Wav;
					}
				}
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
			if(Command == 'k') // スキャンコードのキー送信
			{
				return E_CommandKind.SCAKey;
			}
            if (Command == 'K')
            {
                return E_CommandKind.SpecialKey;
            }
            if (Command == 'P')
            {
                return E_CommandKind.SpecialKey;
            }
            if (Command == 'T')
            {
                return E_CommandKind.SpecialKey;
            }
            if (Command == 'X') // リレー
            {
                return E_CommandKind.Relay;
            }
			if(Command == 'M') // マウス
			{
				return E_CommandKind.Mouse;
			}
			if(Command == '@' && this.mSubCommand == '_') // 何もしない
			{
				return E_CommandKind.None;
			}
			// '@' with any other sub-command, and any code not listed above, is OtherCommand.
			return E_CommandKind.OtherCommand;
		}
	}
}
