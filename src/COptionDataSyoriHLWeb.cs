/*
 * Builds the option data for the HL web app output, which holds only one-touch short-text entries.
 * BeforeSyori gathers each command's short-text fragment from panel 1, and from panel 2 if there
 * is one, into one string. It copies referenced wav files into the resource folder and rewrites
 * those entries to point into the panel's resource subfolder. GetWriteData then wraps that string
 * in a single tagged block.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// HL-Auto〈トラウマＰｌｕｓ〉　Webアプリ版　オプションデータ作成
    /// </summary>
    public class COptionDataSyoriHLWeb : COptionDataSyori
    {
        string ResourceFolder;
        string TanbunList = "";

        public COptionDataSyoriHLWeb(CPanelFileInfo PInfo, List<ButtonPanel> BList, string Resfol)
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
            // One counter numbers short-text entries across both panels and moves only for
            // non-empty fragments.
            int i;


            //短文処理
            i = 0;

            //一枚は無条件で処理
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

                    string str = bi.Command.SetOptionValue("短文", i);
                    if (str != "")
                    {
                        i++;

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
                                // A sound missing from the sound folder leaves the entry
                                // unchanged; an existing copy in the resource folder is not
                                // overwritten.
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
                                        // This searches backward for the last '\' or '/', and
                                        // stops at -1 when TblFolder has neither.
                                        if (k < 0 || CPanelFileInfo.TblFolder[k] == '\\' || CPanelFileInfo.TblFolder[k] == '/') break;
                                        k--;
                                    }
                                    // For a TblFolder ending in "Work\Panel", curDir is "\Panel";
                                    // a folder ending in a separator gives just "\", and one with
                                    // no separator is used whole.
                                    string curDir = "\\" + CPanelFileInfo.TblFolder.Substring(k + 1);  //"PANEL089/Panel" 作業フォルダ名　テーブル名

                                    //相対パス作り
                                    string cmd = str.Substring(0, 2);
                                    path = str.Substring(2);   //$$をカット
                                    // With TblFileName "Panel.tbl" and curDir "\Panel",
                                    // "$$ab.wavXY" becomes "$$$\Panel\Panel_リソース\ab.wavXY". The
                                    // last four characters of TblFileName are always dropped, so
                                    // it needs at least four.
                                    str = cmd + "$" + curDir + "\\" + titleName.Substring(0, titleName.Length - 4) + "_リソース" + "\\" + path;

                                }
                            }
                        }

                        TanbunList += str;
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
            string dt;
            dt = "";

            // This yields an empty string when no short text was gathered, including when
            // BeforeSyori has not run.
            if (TanbunList != "")
            {
                dt += "<ワンタッチ文章>\r\n";
                dt += TanbunList;
                dt += "<END>\n";
            }

            return dt;
        }


    }

}
