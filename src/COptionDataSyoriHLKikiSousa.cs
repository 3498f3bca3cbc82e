/*
 * Builds the remote-control and external-command sections for device-control panels. BeforeSyori
 * makes two separate passes, each over the first button set and then the second if the panel has
 * one. Each pass has its own index counted from zero, which advances only for commands that
 * returned lines. GetWriteData then writes each non-empty section between a header and <END>, so
 * BeforeSyori must run first.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace PanelMaker
{
    public class COptionDataSyoriHLKikiSousa : COptionDataSyori
    {
        string RemoconData = "";
        string RunList = "";

        string ResourceFolder = "";

        public COptionDataSyoriHLKikiSousa(CPanelFileInfo PInfo, List<ButtonPanel> BList, string Resfol)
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

                    // ct rises by one per command that returned lines, however many lines that
                    // command produced.
                    string c1 = bi.Command.SetOptionValue("リモコン", ct);

                    if(c1 != "")
                    {
                        ct++;
                        this.RemoconData += c1;
                    }
                }

                if(this.PanelInfo.HaveSecondPanel == false)
                {
                    break;
                }
            }

            /////////////////
            // 外部コマンド
            ct = 0;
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
                        ct++;
                        this.RunList += c1;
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

            if(this.RemoconData != "")
            {
                // The header names the remote type from CPanelFileInfo.RemoconName; the collected
                // lines follow it unchanged.
                if(CPanelFileInfo.RemoconName == "TYO")
                {
                    lo += "<長大リモコンデータ>\r\n";
                }
                else if(CPanelFileInfo.RemoconName == "BTO")
                {
                    lo += "<ＢＴＯリモコンデータ>\r\n";
                }
                else if(CPanelFileInfo.RemoconName == "NAN")
                {
                    lo += "<なんでもＩＲリモコンデータ>\r\n";
                }
                lo += this.RemoconData;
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
