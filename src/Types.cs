using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>Kind of a button command; the values are only compared.</summary>
    public enum E_CommandKind
    {
        None,
        Moji,
        SCAKey,
        SpecialKey,
        Tanbun,
        Tanbun_Wav,
        Mouse,
        ChangePanel,
        PanelPosition,
        Close,
        File,
        Jikkou,
        KeyMacro,
        Relay,
        Remocon,
        MyVoice,
        JumpMouse,
        OtherCommand,
    }

    /// <summary>Kind of a panel. HL, Win and NULL name the main panels.</summary>
    public enum E_PanelKind
    {
        none = 0,
        HL_Main,
        HL_Dialog,
        HL_Web,
        HL_KikiSousa,
        HL_WinCtrl,
        AI_Key,
        AI_Mouse_SisenMouse,
        AI_Mouse_ZoomSelect,
        AI_Zoom,
        HL = HL_Main,
        Win = HL_Main,
        NULL = HL_Main,
    }

    /// <summary>IME state a table asks for; saved as a number in the project file.</summary>
    public enum E_SetIme
    {
        none = 0,
        on = 1,
        off = 2,
    }

    /// <summary>What the sound dialog's OK does with the file name it was given.</summary>
    public enum E_FileSaveKind
    {
        Error,
        new_Input,
        new_error,
        new_noname,
        change_same,
        change_noname,
        change_error,
        change_input,
    }

    public delegate void EVOnPanelCliick(int number, CButtonInfo info);
    public delegate void EVOnEemoconItemDelete(RemoconDataItemControl item);

    /// <summary>One row of PanelMakercommand.tbl.</summary>
    public class CCommandTable
    {
        public string PanelKind;
        public char MainCommand;
        public char SubCommand;
        public char Option;
        public string Label;
        public string CommandCategory;
        public string TgKind;
    }

    /// <summary>Which parts of a button a layout paste copies; all of them by default.</summary>
    public class CSetLayoutParam
    {
        public bool string1 = true;
        public bool string2 = true;
        public bool string3 = true;
        public bool BackColor = true;
        public bool ImageName = true;
        public bool BackBackgroundImageName = true;
        public bool ImageLayout = true;
        public bool Sound = true;
    }

    /// <summary>The four characters of one cell of a panel table.</summary>
    public class CSansyouTableButtonCommandInfo
    {
        public char MainCommand = ' ';
        public char SubCommand = ' ';
        public char Option = ' ';
        public char Group = ' ';
    }

    /// <summary>A copied command, kept apart from the button it came from.</summary>
    public class ClipCommand
    {
        public char Command;
        public char SubCommand;
        public char Option;
        public char Group;
        public string StringData;
        public List<string> StringList;

        public ClipCommand(CCommand cm)
        {
            Command = cm.Command;
            SubCommand = cm.SubCommand;
            Option = cm.Option;
            Group = cm.Group;
            StringData = cm.StringData;
            StringList = new List<string>(cm.StringList);
        }
    }

    /// <summary>A copied text layer.</summary>
    public class ClipTextAttribute
    {
        public string mHyoujiStr;
        public Font mStrFont;
        public ContentAlignment mTextPosition;
        public Color mStrForeColor;
        public Padding mPadding;

        public ClipTextAttribute(CTextAttribute t)
        {
            mHyoujiStr = t.VText;
            mStrFont = new Font(t.StrFont, t.StrFont.Style);
            mTextPosition = t.TextAligment;
            mStrForeColor = t.StrForeColor;
            mPadding = t.Padding;
        }
    }

    /// <summary>A copied button: what CButtonInfo.Set(ClipButtonInfo) pastes.</summary>
    public class ClipButtonInfo
    {
        public string mSoundFileName;
        public string ImageFileName;
        public string mBackgroundImageFileName;
        public Padding mImagePadding;
        public PictureBoxSizeMode mImageSizeMode;
        public Color mBackColor;
        public ClipCommand Command;
        public ClipTextAttribute[] TextData;

        public ClipButtonInfo(CButtonInfo bt)
        {
            mSoundFileName = bt.SoundFileName;
            ImageFileName = bt.ImageFileName;
            mBackgroundImageFileName = bt.BackgroundImageFileName;
            mImagePadding = bt.ImagePadding;
            mImageSizeMode = bt.ImageSizeMode;
            mBackColor = bt.BackColor;
            Command = new ClipCommand(bt.Command);
            TextData = new ClipTextAttribute[bt.TextData.Length];
            for (int i = 0; i < TextData.Length; i++)
            {
                TextData[i] = new ClipTextAttribute(bt.TextData[i]);
            }
        }
    }
}
