/*
 * Builds the one-touch text section for dialog panels. BeforeSyori walks the first button set,
 * then the second when the panel has one, and asks each command for its "短文" lines with a shared
 * running index, so each short text gets the next key character. GetWriteData wraps the collected
 * lines in a <ワンタッチ文章> block, or returns "" when there are none, so BeforeSyori must run first.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace PanelMaker
{
	public class COptionDataSyoriHLDialog : COptionDataSyori
	{
		string TanbunList = "";

		string ResourceFolder = "";

		public COptionDataSyoriHLDialog(CPanelFileInfo PInfo, List<ButtonPanel> BList, string Resfol)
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

                        // For a one-line result such as "A,bell.wav\r\n", the four characters
                        // before the CR LF are the extension, and the text between "A," and CR LF
                        // is the file name. When that file exists in the sound folder it is copied
                        // once into the resource folder, and the line becomes "A,%bell.wav\r\n". A
                        // missing file leaves the line unchanged.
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
        }
        public override string GetWriteData()
        {
            string lo = "";

            if(this.TanbunList != "")
            {
                lo += "<ワンタッチ文章>\r\n";
                lo += this.TanbunList;
                lo += "<END>\n";
            }

            return lo;
        }
	}
}
