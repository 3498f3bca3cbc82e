/*
 * Keeps a static list that links each E_PanelKind to a combo-box label and to a string used in
 * XML; Init fills it. The lookups scan the list in order, return the first match and give
 * E_PanelKind.none or "" when nothing matches. GetEnumByFileName infers the kind from a file's
 * base name. It checks exact names, names with their last character dropped, and lowercase
 * prefixes, in a fixed order where the first hit wins.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using BritetorSpace;

namespace PanelMaker
{
    public class CPanelKind
    {
        static public List<KindDic> KindData = new List<KindDic>();

        /// <summary>
        /// Appends without clearing, so each call adds another copy of the nine entries. The
        /// lookups still return the first copy.
        /// </summary>
        static public void Init()
        {
            AddData(E_PanelKind.HL_Main, "HeartyLadderメイン", "HL_Main");
            AddData(E_PanelKind.HL_Dialog, "HeartyLadder文字入力ダイアログ", "HL_Dalog");
            AddData(E_PanelKind.HL_Web, "HeartyLadderインターネット", "HL_Web");
            AddData(E_PanelKind.HL_KikiSousa, "HeartyLadder機器操作", "HL_Romocon");
            AddData(E_PanelKind.HL_WinCtrl, "HeartyLadderWindows操作", "HL_WindowsCtrl");
            AddData(E_PanelKind.AI_Key, "HeartyAiキーボード", "AI_Keyboard");
            AddData(E_PanelKind.AI_Mouse_SisenMouse, "HeartyAiマウス視線マウスモード", "AI_MouseSisenMouse");
            AddData(E_PanelKind.AI_Mouse_ZoomSelect, "HeartyAiマウス拡大選択モード", "AI_MouseZoomSelect");
            AddData(E_PanelKind.AI_Zoom, "HeartyAi拡大選択時メニュー", "AI_Zoom");
        }

        static public E_PanelKind GetEnumByComboItem(string item)
        {
            foreach(KindDic dic in KindData)
            {
                if (dic.ItemString == item)
                {
                    return dic.kind;
                }
            }
            return E_PanelKind.none;
        }

        /// <summary>
        /// Names of one character or less give none. Exact == checks are case-sensitive, and
        /// isSameFileName checks ignore case.
        /// </summary>
        static public E_PanelKind GetEnumByFileName(string item)
        {
            string hn = Path.GetFileNameWithoutExtension(item);

            if (hn.Length <= 1)
            {
                return E_PanelKind.none;
            }

            // The base name minus its last character, so "MainPanel2.xml" gives "MainPanel" and
            // matches HL_Main whatever that last character is.
            string hn2 = hn.Substring(0, hn.Length - 1);

            if (hn == "５０音")
            {
                return E_PanelKind.HL_Main;
            }
            if (hn == "MainMove")
            {
                return E_PanelKind.HL_Main;
            }
            if (CHanyou.isSameFileName(hn, "５０音mini"))
            {
                return E_PanelKind.HL_Main;
            }
            if (CHanyou.isSameFileName(hn , "command"))
            {
                return E_PanelKind.HL_Main;
            }
            if (hn == "数字記号")
            {
                return E_PanelKind.HL_Main;
            }
            if (hn == "アルファベット")
            {
                return E_PanelKind.HL_Main;
            }
            if (CHanyou.isSameFileName(hn, "アルファベットmini"))
            {
                return E_PanelKind.HL_Main;
            }
            if (CHanyou.isSameFileName(hn2, "mainpanel"))
            {
                return E_PanelKind.HL_Main;
            }

            if (CHanyou.isSameFileName(hn, "５０音dlg"))
            {
                return E_PanelKind.HL_Dialog;
            }
            if (CHanyou.isSameFileName(hn, "５０音minidlg"))
            {
                return E_PanelKind.HL_Dialog;
            }
            if (CHanyou.isSameFileName(hn, "command_dlg"))
            {
                return E_PanelKind.HL_Dialog;
            }
            if (CHanyou.isSameFileName(hn, "dlgmove"))
            {
                return E_PanelKind.HL_Dialog;
            }
            if (CHanyou.isSameFileName(hn, "数字記号dlg"))
            {
                return E_PanelKind.HL_Dialog;
            }
            if (CHanyou.isSameFileName(hn, "アルファベットdlg"))
            {
                return E_PanelKind.HL_Dialog;
            }
            if (CHanyou.isSameFileName(hn, "アルファベットminidlg"))
            {
                return E_PanelKind.HL_Dialog;
            }
            if (CHanyou.isSameFileName(hn2, "inputdlgpanel"))
            {
                return E_PanelKind.HL_Dialog;
            }

            if (CHanyou.isSameFileName(hn2, "機器操作"))
            {
                return E_PanelKind.HL_KikiSousa;
            }
            if (CHanyou.isSameFileName(hn2, "winctrl"))
            {
                return E_PanelKind.HL_WinCtrl;
            }

            // Prefix checks on the lowercased name: "WebForm_3" gives HL_Web and "MousePanelZ1"
            // gives AI_Mouse_ZoomSelect.
            if (hn.ToLower().IndexOf("webform") == 0)
            {
                return E_PanelKind.HL_Web;
            }

            if (hn.ToLower().IndexOf("keyboardpanel") == 0)
            {
                return E_PanelKind.AI_Key;
            }
            if (hn.ToLower().IndexOf("mousepanelm") == 0)
            {
                return E_PanelKind.AI_Mouse_SisenMouse;
            }
            if (hn.ToLower().IndexOf("mousepanelz") == 0)
            {
                return E_PanelKind.AI_Mouse_ZoomSelect;
            }
            if (hn.ToLower().IndexOf("clickop") == 0)
            {
                return E_PanelKind.AI_Zoom;
            }
            return E_PanelKind.none;
        }


        static public E_PanelKind GetEnumByXmlStr(string xml)
        {
            foreach (KindDic dic in KindData)
            {
                if (dic.XmlString == xml)
                {
                    return dic.kind;
                }
            }
            return E_PanelKind.none;
        }

        /// <summary>
        /// An unknown kind gives "".
        /// </summary>
        static public string GetXmlString(E_PanelKind kdnum)
        {
            foreach (KindDic dic in KindData)
            {
                if (dic.kind == kdnum)
                {
                    return dic.XmlString;
                }
            }
            return "";
        }

        static public List<string> GetComboItems()
        {
            // The items come out in the same order Init added them.
            List<string> lis = new List<string>();

           foreach(KindDic dic in KindData)
           {
               lis.Add(dic.ItemString);
           }

            return lis;
        }

        static private void AddData(E_PanelKind kd, string item, string xml)
        {
            KindDic dc = new KindDic();
            dc.kind = kd;
            dc.ItemString = item;
            dc.XmlString = xml;
            KindData.Add(dc);
        }

        /// <summary>
        /// One row of the table: the enum value, its combo label and its XML string.
        /// </summary>
        public class KindDic
        {
            public E_PanelKind kind;
            public string ItemString;
            public string XmlString;
        }

    }
}
