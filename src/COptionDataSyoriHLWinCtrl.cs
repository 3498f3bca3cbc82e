/*
 * Builds the option data for window-control panels. BeforeSyori makes three passes, for short
 * texts, key macros and jump-mouse data. Each pass covers the first button set and then the second
 * when the panel has one, and each has its own index starting from zero. GetWriteData writes an
 * IME line, the short-text block, a Screen line with the primary screen size, the jump-mouse block
 * and the key-macro block, in that order. It relies on the lists BeforeSyori filled.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace PanelMaker
{
	public class COptionDataSyoriHLWinCtrl : COptionDataSyori
	{
		string TanbunList = "";
		string RunList = "";
		string JumpMouseList = "";

		string ResourceFolder = "";

		public COptionDataSyoriHLWinCtrl(CPanelFileInfo PInfo, List<ButtonPanel> BList, string Resfol)
		{
			this.PanelInfo = PInfo;
			this.ButtonList = BList;
			this.ResourceFolder = Resfol;
		}
        public override void BeforeSyori()
        {
            int ct = 0;
            for(int i = 1;i <= 2;i++)
            {
                foreach(ButtonPanel bt in ButtonList)
                {
                    CButtonInfo bi;

                    if(i == 1)
                    {
                        bi = bt.ButtonInfo1;
                    }
                    else
                    {
                        bi = bt.ButtonInfo2;
                    }

                    string c1 = bi.Command.SetOptionValue("短文", ct);

                    if(c1 != "")
                    {
                        ct++;

                        // A one-line sound entry such as "A,bell.wav\r\n" has its file copied from
                        // the sound folder into the resource folder. Its line is then rewritten to
                        // a path built from the table's folder and name. With TblFolder
                        // "C:\panels\work" and TblFileName "main.tbl", it becomes
                        // "A,$\work\main_リソース\bell.wav\r\n". If the sound file is missing, the
                        // line is kept as it was.
                        if(c1.Length > 6)
                        {
                            string fnm = c1.Substring(c1.Length - 6, 4);
                            if(CHanyou.StrConvFileNameToUpper(fnm) == ".WAV")
                            {
                                fnm = c1.Substring(2, c1.Length - 4);
                                string sfile = CData.GetSoundFolder() + "\\" + fnm;
                                if(File.Exists(sfile))
                                {
                                    string dfile = this.ResourceFolder + "\\" + fnm;

                                    if(!Directory.Exists(this.ResourceFolder))
                                    {
                                        Directory.CreateDirectory(this.ResourceFolder);
                                    }
                                    if(!File.Exists(dfile))
                                    {
                                        File.Copy(sfile, dfile);
                                    }

                                    string tblnm = CPanelFileInfo.TblFileName;
                                    string fol = CPanelFileInfo.TblFolder;
                                    // Scans back to the last '\' or '/' of TblFolder (or to -1
                                    // when it has neither), so folder is a backslash and the last
                                    // folder name.
                                    int ic = fol.Length - 1;
                                    while(true)
                                    {
                                        if(ic < 0 || fol[ic] == '\\' || fol[ic] == '/')
                                        {
                                            break;
                                        }
                                        ic--;
                                    }
                                    string folder = "\\" + fol.Substring(ic + 1);
                                    string pre = c1.Substring(0, 2);
                                    string l = c1.Substring(2);
                                    // The table name loses its last four characters, its
                                    // extension, before "_リソース" is added.
                                    c1 = pre + "$" + folder + "\\" + tblnm.Substring(0, tblnm.Length - 4) + "_リソース\\" + l;
                                }
                            }
                        }

                        this.TanbunList += c1;
                    }
                }

                if(this.PanelInfo.HaveSecondPanel == false)
                {
                    break;
                }
            }
            ////////////////////////////////
            // キーマクロ
            ct = 0;
            // Key macro lines are gathered into RunList, which GetWriteData writes under <キーマクロ>.
            for(int i = 1;i <= 2;i++)
            {
                foreach(ButtonPanel bt in ButtonList)
                {
                    CButtonInfo bi;

                    if(i == 1)
                    {
                        bi = bt.ButtonInfo1;
                    }
                    else
                    {
                        bi = bt.ButtonInfo2;
                    }

                    string c1 = bi.Command.SetOptionValue("キーマクロ", ct);

                    if(c1 != "")
                    {
                        this.RunList += c1;
                        ct++;
                    }
                }

                if(this.PanelInfo.HaveSecondPanel == false)
                {
                    break;
                }
            }
            ////////////////////////////////
            // ジャンプマウスの準備
            ct = 0;
            // Jump-mouse lines use their own index from zero.
            for(int i = 1;i <= 2;i++)
            {
                foreach(ButtonPanel bt in ButtonList)
                {
                    CButtonInfo bi;

                    if(i == 1)
                    {
                        bi = bt.ButtonInfo1;
                    }
                    else
                    {
                        bi = bt.ButtonInfo2;
                    }

                    string c1 = bi.Command.SetOptionValue("ジャンプマウス", ct);

                    if(c1 != "")
                    {
                        this.JumpMouseList += c1;
                        ct++;
                    }
                }

                if(this.PanelInfo.HaveSecondPanel == false)
                {
                    break;
                }
            }
        }
        public override string GetWriteData()
        {
            string lo = "";

            // An IME line is written only for the on and off modes; any other mode writes none.
            if(this.PanelInfo.ImeMode == E_SetIme.off)
            {
                lo += "SetImeOff\r\n";
            }
            else if(this.PanelInfo.ImeMode == E_SetIme.on)
            {
                lo += "SetImeOn\r\n";
            }

            if(this.TanbunList != "")
            {
                lo += "<ワンタッチ文章>\r\n";
                lo += this.TanbunList;
                lo += "<END>\r\n";
            }

            // This line is always written, with the primary screen size at the moment of writing,
            // for example "Screen=1920,1080".
            lo += "Screen=" + System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width.ToString() + "," + System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height.ToString() + "\r\n";

            // ジャンプマウスデータ
            if(this.JumpMouseList != "")
            {
                lo += "<ジャンプマウスデータ>\r\n";
                lo += this.JumpMouseList;
                lo += "<END>\r\n";
            }

            // キーマクロ
            if(this.RunList != "")
            {
                lo += "<キーマクロ>\r\n";
                lo += this.RunList;
                lo += "<END>\r\n";
            }

            return lo;
        }
	}
}
