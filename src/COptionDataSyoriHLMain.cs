/*
 * Builds the one-touch text and external-command sections for main panels. BeforeSyori makes two
 * passes, each over the first button set and then the second when the panel has one. The first
 * pass collects "短文" lines, copying referenced sound files into the resource folder. The second
 * pass collects "外部コマンド" lines. GetWriteData joins the non-empty blocks, short texts first, so
 * BeforeSyori must run before it.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace PanelMaker
{
	public class COptionDataSyoriHLMain : COptionDataSyori
	{
		string TanbunList = "";
		string RunList = "";

		string ResourceFolder = "";

		public COptionDataSyoriHLMain(CPanelFileInfo PInfo, List<ButtonPanel> BList, string Resfol)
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

                        // For a one-line result such as "A,bell.wav\r\n", the extension sits just
                        // before the CR LF and the file name lies between "A," and the CR LF. If
                        // the file exists in the sound folder, it is copied into the resource
                        // folder unless already there, and the line becomes "A,%bell.wav\r\n".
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

                                    string pre = c1.Substring(0, 2);
                                    string l = c1.Substring(2);
                                    c1 = pre + "%" + l;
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
            // 外部コマンド
            ct = 0;
            // External commands restart the index at zero, so they are numbered separately from
            // short texts.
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

                    string c1 = bi.Command.SetOptionValue("外部コマンド", ct);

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
        }

        public override string GetWriteData()
        {
            string lo = "";

            // Each block is written only when it has lines, so a panel with neither section gives
            // "".
            if(this.TanbunList != "")
            {
                lo += "<ワンタッチ文章>\r\n";
                lo += this.TanbunList;
                lo += "<END>\n";
            }

            // 外部コマンド
            if(this.RunList != "")
            {
                lo += "<外部コマンド>\r\n";
                lo += this.RunList;
                lo += "<END>\r\n";
            }

            return lo;
        }
	}
}
