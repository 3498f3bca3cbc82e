using System;
using System.Collections.Generic;

namespace PanelMaker
{
    /// <summary>A panel table read from a .tbl file (filled by the import issue).</summary>
    public class CSansyouTableInfo
    {
        public string ImageFile1 = "";
        public string ImageFile2 = "";
        public int PanelSuu;
        public int OrgYokoSize;
        public int OrgTateSize;
        public int YokoCount;
        public int TateCount;
        public bool UseAppliSize;
        public int YokoSize;
        public int TateSize;
        public bool ChangeSameSize;
        public E_SetIme ImeMode;
        public string LayoutName = "";
        public Dictionary<string, List<string>> TailData = new Dictionary<string, List<string>>();

        public bool LoadPanelData(string path) { return false; }

        public CSansyouTableButtonCommandInfo GetButtonInfo(int panel, int y, int x)
        {
            return new CSansyouTableButtonCommandInfo();
        }
    }
}
