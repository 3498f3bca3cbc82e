/*
 * Base control for command-input panels: subclasses override the no-op virtual hooks, and
 * GetPanelImage loads panel thumbnails for them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace PanelMaker
{
    public partial class InputCommand : UserControl
    {
        protected ButtonPanel BPanel;
        public IntPtr WindowHandle;

        public InputCommand()
        {
            InitializeComponent();
        }
        public virtual void ClearField()
        {
        }

        public virtual void SetParamater(ButtonPanel bp)
        {
        }

        /// <summary>
        /// The default accepts any command, returning true without touching cm.
        /// </summary>
        public virtual bool SetParamaterToData(CCommand cm)
        {
            return true;
        }

        /// <summary>
        /// Looks for nm first in CPanelFileInfo.TblFolder, then in the パネルデータ folder under
        /// CData.HeartyAiRunFolder if CPanelFileInfo.isAiPanel is set, or under CData.InstallFolder
        /// otherwise. Returns null if neither folder has the file, else page pnum via
        /// CData.GetTableImage.
        /// </summary>
        protected Bitmap GetPanelImage(string nm,int pnum)
        {
            string paneldatafolder = CPanelFileInfo.TblFolder;
            string askpaneldatafolder = (CPanelFileInfo.isAiPanel) ? CData.HeartyAiRunFolder + "\\パネルデータ" : CData.InstallFolder + "\\パネルデータ";
            string sel;
            if (System.IO.File.Exists(paneldatafolder + "\\" + nm))
            {
                sel = paneldatafolder + "\\" + nm;
            }
            else if (System.IO.File.Exists(askpaneldatafolder + "\\" + nm))
            {
                sel = askpaneldatafolder + "\\" + nm;
            }
            else
            {
                return null;
            }
            return (CData.GetTableImage(sel, pnum));
        }
    }
}
