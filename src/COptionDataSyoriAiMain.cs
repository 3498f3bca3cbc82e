/*
 * Builds the option data block for the AI main-unit output from the buttons' commands. BeforeSyori
 * must run first. It walks the first panel's buttons, and the second panel's when the panel file
 * has one, and asks each command for its remote-control, short-text and key-macro fragments,
 * appending them to three strings. Sound files named by wav short-text entries are copied into the
 * resource folder along the way. GetWriteData then wraps each non-empty string in its own tagged
 * block.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// 遠隔アイOTマスター　オプションデータ作成
    /// AI-1Gクリッカー Windows／Mac 本体用
    /// </summary>
    public class COptionDataSyoriAiMain : COptionDataSyori
    {
        string ResourceFolder;
        /// <summary>
        /// Only BeforeSyori appends to these and nothing here clears them, so each further call
        /// adds its fragments again.
        /// </summary>
        string RemoconData = "";
        string TanbunList = "";
        string RunList = "";

        public COptionDataSyoriAiMain(CPanelFileInfo PInfo, List<ButtonPanel> BList, string Resfol)
        {
            PanelInfo = PInfo;
            ButtonList = BList;
            ResourceFolder = Resfol;
        }

        /// <summary>
        /// 書き込み前処理
        /// </summary>
        public override void BeforeSyori()
        {
            // i numbers remote-control entries and, after a reset, key-macro entries; t numbers
            // short-text entries. A counter moves only when SetOptionValue returns a non-empty
            // fragment, so buttons without that kind of command take no number.
            int i;
            int t = 0;

            //リモコンデータ処理
            i = 0;
            // j picks the panel: 1 reads ButtonInfo1 and 2 reads ButtonInfo2. The break at the end
            // of the body stops after panel 1 when there is no second panel.
            for (int j = 1; j <= 2; j++)
            {
                foreach (ButtonPanel bp in ButtonList)
                {
                    CButtonInfo bi;
                    if (j == 1)
                    {
                        bi = bp.ButtonInfo1;
                    }
                    else
                    {
                        bi = bp.ButtonInfo2;
                    }

                    string str = bi.Command.SetOptionValue("リモコン", i);
                    if (str != "")
                    {
                        i++;
                        RemoconData += str;
                    }
                }
                // Short-text IDs are counted by t, separately from the remote-control IDs in i;
                // both run on across the two panels, so panel 2 takes keys of its own.

                foreach (ButtonPanel bp in ButtonList)
                {
                    CButtonInfo bi;
                    if (j == 1)
                    {
                        bi = bp.ButtonInfo1;
                    }
                    else
                    {
                        bi = bp.ButtonInfo2;
                    }

                    string str = bi.Command.SetOptionValue("短文", t);
                    if (str != "")
                    {
                        t++;

                        //wavコマンドで相対パス
                        if (str.Length > 6)
                        {
                            string ext = str.Substring(str.Length - 6, 4);
                            if (CHanyou.StrConvFileNameToUpper(ext) == ".WAV")
                            {
                                string filename;
                                string fullpath;
                                filename = str.Substring(2, str.Length - 4);
                                fullpath = CData.GetSoundFolder() + "\\" + filename;
                                // If the sound is not in the sound folder the entry is kept as
                                // returned. Otherwise it is copied once, and a copy already in the
                                // resource folder is not overwritten.
                                if (System.IO.File.Exists(fullpath))
                                {
                                    string outF = ResourceFolder + "\\" + filename;

                                    //リソースフォルダがなかったら作る
                                    if (System.IO.Directory.Exists(ResourceFolder) == false) System.IO.Directory.CreateDirectory(ResourceFolder);

                                    //コピーする
                                    if (System.IO.File.Exists(outF) == false) System.IO.File.Copy(fullpath, outF);

                                    //データファイル名を含めた相対パス生成
                                    string path;
                                    string titleName = CPanelFileInfo.TblFileName;   //"Panel.tbl" 一応念のため拡張子の有無チェック
                                    int k = CPanelFileInfo.TblFolder.Length - 1;
                                    while (true)
                                    {
                                        // This loop stops at the last '\' or '/' in TblFolder, or
                                        // at -1 when TblFolder has neither.
                                        if (k < 0 || CPanelFileInfo.TblFolder[k] == '\\' || CPanelFileInfo.TblFolder[k] == '/') break;
                                        k--;
                                    }
                                    // curDir is a backslash followed by the last folder name.
                                    string curDir = "\\" + CPanelFileInfo.TblFolder.Substring(k + 1);  //"PANEL089/Panel" 作業フォルダ名　テーブル名

                                    //相対パス作り
                                    string cmd = str.Substring(0, 2);
                                    path = str.Substring(2);   //$$をカット
                                    str = cmd + "%" + path; //%は本体のみで使われる。../を使えないので変わりに使用

                                }
                            }
                        }

                        TanbunList += str;
                    }
                }

                if (PanelInfo.HaveSecondPanel == false) break;
            }


            //キーマクロ処理
            i = 0;
            for (int j = 1; j <= 2; j++)
            {
                foreach (ButtonPanel bp in ButtonList)
                {
                    CButtonInfo bi;
                    if (j == 1)
                    {
                        bi = bp.ButtonInfo1;
                    }
                    else
                    {
                        bi = bp.ButtonInfo2;
                    }

                    string str = bi.Command.SetOptionValue("キーマクロ", i);
                    if (str != "")
                    {
                        RunList += str;
                        i++;
                    }
                }
                if (PanelInfo.HaveSecondPanel == false) break;
            }

        }


        /// <summary>
        /// データ部分を作成して返す
        /// </summary>
        /// <returns></returns>
        public override string GetWriteData()
        {
            // Blocks come in a fixed order: remote control, short text, key macro. An empty string
            // adds nothing, so calling this before BeforeSyori returns "". Headers end in CRLF,
            // while each <END> ends in LF alone.
            string dt;
            dt = "";
            if (RemoconData != "")
            {
                // Only the names TYO, BTO and NAN get a header; with any other name the data and
                // its <END> are still written, without a header.
                if (CPanelFileInfo.RemoconName == "TYO")
                {
                    dt += "<長大リモコンデータ>\r\n";
                }
                else if (CPanelFileInfo.RemoconName == "BTO")
                {
                    dt += "<ＢＴＯリモコンデータ>\r\n";
                }
                else if (CPanelFileInfo.RemoconName == "NAN")
                {
                    dt += "<なんでもＩＲリモコンデータ>\r\n";
                }

                dt += RemoconData;
                dt += "<END>\n";
            }

            if (TanbunList != "")
            {
                dt += "<ワンタッチ文章>\r\n";
                dt += TanbunList;
                dt += "<END>\n";
            }

            if (RunList != "")
            {
                dt += "<キーマクロ>\r\n";
                dt += RunList;
                dt += "<END>\n";
            }

            return dt;
        }


    }

}
