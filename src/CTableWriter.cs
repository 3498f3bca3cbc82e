using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// Export of a project as a panel table (.tbl) with its panel images and read-aloud sounds, in
    /// the form the table import reads.
    /// </summary>
    public static class CTableWriter
    {
        /// <summary>
        /// The current table path to hand to SetHeartyPanelTblFileForm: "" when the project was
        /// never exported, the bare file name when only the name is known (an imported table).
        /// </summary>
        public static string GetTableFileName()
        {
            if (CPanelFileInfo.TblFileName == "")
            {
                return "";
            }
            return Path.Combine(CPanelFileInfo.TblFolder, CPanelFileInfo.TblFileName);
        }

        /// <summary>
        /// Takes the choices of SetHeartyPanelTblFileForm (closed with OK) into the project.
        /// </summary>
        public static void TakeDialogResult(CPanelFileInfo pinfo, SetHeartyPanelTblFileForm f)
        {
            // The dialog joins its path with '\', which Path does not split outside Windows.
            string fnm = f.TableFileName.Replace('\\', Path.DirectorySeparatorChar);
            CPanelFileInfo.TblFolder = Path.GetDirectoryName(fnm);
            CPanelFileInfo.TblFileName = Path.GetFileName(fnm);
            pinfo.UseSoundPanel = f.UseSound;
            pinfo.UseChangeSize = f.RetUseChangeSize;
            pinfo.SameTopSize = f.RetSameSize;
            pinfo.AWidth = f.RetAWidth;
            pinfo.AHeight = f.RetAHeight;
            if (CPanelFileInfo.PanelKind == E_PanelKind.HL_WinCtrl)
            {
                pinfo.ImeMode = f.RetSetIme;
            }
            if (f.RetLayoutName != null)
            {
                pinfo.LayoutName = f.RetLayoutName;
            }
        }

        /// <summary>
        /// Writes &lt;TblFolder&gt;/&lt;TblFileName&gt;, the panel images beside it and, with
        /// UseSoundPanel, the read-aloud sounds in &lt;TblFolder&gt;/&lt;base&gt;/. The option builder
        /// renumbers the commands, so the project is to be saved afterwards. buttonPanels holds one
        /// ButtonPanel per cell, row by row, sharing the CButtonInfo objects of pinfo.
        /// </summary>
        public static void Export(CPanelFileInfo pinfo, List<ButtonPanel> buttonPanels)
        {
            string folder = CPanelFileInfo.TblFolder;
            string title = Path.GetFileNameWithoutExtension(CPanelFileInfo.TblFileName);
            int panels = pinfo.HaveSecondPanel ? 2 : 1;

            COptionDataSyori op = GetOptionDataSyori(pinfo, buttonPanels, folder + "\\" + title + "_リソース");
            op.BeforeSyori();

            string[] images = SavePanelImages(pinfo, panels);

            StringBuilder sb = new StringBuilder();
            sb.Append(string.Join("\t", images) + "\r\n");
            sb.Append(pinfo.Width + "," + pinfo.Height + "," + pinfo.XCount + "," + pinfo.YCount);
            if (pinfo.UseChangeSize)
            {
                sb.Append(",1," + pinfo.AWidth + "," + pinfo.AHeight + "," + (pinfo.SameTopSize ? "1" : "0"));
            }
            sb.Append("\r\n");
            for (int p = 1; p <= panels; p++)
            {
                for (int y = 0; y < pinfo.YCount; y++)
                {
                    for (int x = 0; x < pinfo.XCount; x++)
                    {
                        ButtonPanel bp = buttonPanels[pinfo.GetButtonPositionNumber(x, y)];
                        CCommand c = (p == 1 ? bp.ButtonInfo1 : bp.ButtonInfo2).Command;
                        sb.Append(c.Command).Append(c.SubCommand).Append(c.Option).Append(c.Group);
                    }
                    sb.Append("\r\n");
                }
            }
            if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Key || CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_SisenMouse || CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_ZoomSelect)
            {
                sb.Append("レイアウト名=" + pinfo.LayoutName + "\r\n");
            }
            sb.Append(op.GetWriteData());
            File.WriteAllText(folder + "\\" + CPanelFileInfo.TblFileName, sb.ToString(), Encoding.GetEncoding(932));

            if (pinfo.UseSoundPanel)
            {
                SaveSounds(pinfo, buttonPanels, panels, folder + "\\" + title);
            }
        }

        static COptionDataSyori GetOptionDataSyori(CPanelFileInfo pinfo, List<ButtonPanel> bl, string res)
        {
            switch (CPanelFileInfo.PanelKind)
            {
                case E_PanelKind.HL_Main:
                    return new COptionDataSyoriHLMain(pinfo, bl, res);
                case E_PanelKind.HL_Dialog:
                    return new COptionDataSyoriHLDialog(pinfo, bl, res);
                case E_PanelKind.HL_KikiSousa:
                    return new COptionDataSyoriHLKikiSousa(pinfo, bl, res);
                case E_PanelKind.HL_WinCtrl:
                    return new COptionDataSyoriHLWinCtrl(pinfo, bl, res);
                case E_PanelKind.HL_Web:
                    return new COptionDataSyoriHLWeb(pinfo, bl, res);
                case E_PanelKind.AI_Key:
                case E_PanelKind.AI_Mouse_SisenMouse:
                case E_PanelKind.AI_Mouse_ZoomSelect:
                    return new COptionDataSyoriAiMain(pinfo, bl, res);
                default:
                    return new COptionDataSyori();
            }
        }

        /// <summary>
        /// Saves the picture of each panel (the whole grid, XCount*Width x YCount*Height, drawn by
        /// the editor) under the name GetTableBmpFileName gives. Returns the file names for line 1.
        /// </summary>
        static string[] SavePanelImages(CPanelFileInfo pinfo, int panels)
        {
            string[] names = new string[panels];
            for (int p = 1; p <= panels; p++)
            {
                string fnm = pinfo.GetTableBmpFileName(p, false, false);
                names[p - 1] = fnm.Substring(fnm.LastIndexOf('\\') + 1);
                using (Bitmap bmp = ButtonPanel.MainFm.RenderPanel(p))
                {
                    // GDI+ is not reached by the '\' mapping of Mono, so this path is joined by Path.
                    bmp.Save(Path.Combine(CPanelFileInfo.TblFolder, names[p - 1]), ImageFormat.Bmp);
                }
            }
            return names;
        }

        /// <summary>
        /// Copies each button, row and column sound into the folder as the names the import reads:
        /// P&lt;p&gt;-&lt;xx&gt;-&lt;yy&gt;.wav, P&lt;p&gt;--&lt;yy&gt;.wav and P&lt;p&gt;-&lt;xx&gt;.wav,
        /// p 0 for panel 1 and 1 for panel 2. Sounds of an earlier export are removed first, so that
        /// the import does not give them back to buttons that lost theirs.
        /// </summary>
        static void SaveSounds(CPanelFileInfo pinfo, List<ButtonPanel> bl, int panels, string folder)
        {
            Directory.CreateDirectory(folder);
            foreach (string f in Directory.GetFiles(folder, "P*.wav"))
            {
                File.Delete(f);
            }
            for (int p = 0; p < panels; p++)
            {
                for (int i = 0; i < bl.Count; i++)
                {
                    Point pt = pinfo.GetButtonPoint(i);
                    CButtonInfo bi = p == 0 ? bl[i].ButtonInfo1 : bl[i].ButtonInfo2;
                    CopySound(bi.SoundFileName, folder + "\\P" + p + "-" + pt.X.ToString("00") + "-" + pt.Y.ToString("00") + ".wav");
                }
                Dictionary<int, string> hs = p == 0 ? pinfo.HorizonSound1 : pinfo.HorizonSound2;
                for (int y = 0; y < pinfo.YCount; y++)
                {
                    if (hs.ContainsKey(y)) CopySound(hs[y], folder + "\\P" + p + "--" + y.ToString("00") + ".wav");
                }
                Dictionary<int, string> vs = p == 0 ? pinfo.VerticalSound1 : pinfo.VerticalSound2;
                for (int x = 0; x < pinfo.XCount; x++)
                {
                    if (vs.ContainsKey(x)) CopySound(vs[x], folder + "\\P" + p + "-" + x.ToString("00") + ".wav");
                }
            }
        }

        static void CopySound(string name, string dst)
        {
            if (name != "" && File.Exists(CData.GetSoundFileName(name)))
            {
                File.Copy(CData.GetSoundFileName(name), dst, true);
            }
        }
    }
}
