/*
 * Holds the settings of one panel button and exposes them to a property grid. Each button has
 * three text blocks, an image, a background image, a sound, a background colour and a command
 * object. CButtonInfo owns three CTextAttribute objects and forwards its numbered grid properties
 * into them. Copying between buttons goes through the Set overloads, which are steered by
 * CSetLayoutParam flags, and comparison goes through isSame and Same. File-name setters keep a
 * name only if the resolved file exists. The two UITypeEditor classes open modal dialogs to pick
 * an image or sound name, and the sound editor also writes the recorded wave to disk.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;


namespace PanelMaker
{
    /// <summary>
    /// The expandable converter lets a property grid show an instance as a node that opens into its
    /// public properties.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class CTextAttribute
    {
        protected string mHyoujiStr = "";
        /// <summary>
        /// Each instance starts with its own Font object. The StrFont setter stores the given
        /// reference as it is, while Set builds a new Font from the source's font.
        /// </summary>
        private Font mStrFont = new Font("Meiryo UI", 9);

        private ContentAlignment mTextPosition = ContentAlignment.MiddleCenter;
        private Color mStrForeColor = Color.Black;
        private Padding mPadding = new Padding(0);

        public string VText
        {
            get { return mHyoujiStr; }
            set { mHyoujiStr = value; }
        }
        public Font StrFont
        {
            get { return mStrFont; }
            set { mStrFont = value; }
        }

        /// <summary>
        /// Setting the alignment always resets Padding to zero on every side. If a caller assigns
        /// both, Padding must be assigned after TextAligment, or the padding value is lost.
        /// </summary>
        public ContentAlignment TextAligment
        {
            get { return mTextPosition; }
            set
            {
                mTextPosition = value;
                mPadding = new Padding(0, 0, 0, 0);
            }
        }

        public Color StrForeColor
        {
            get { return mStrForeColor; }
            set { mStrForeColor = value; }
        }

        public Padding Padding
        {
            get { return mPadding; }
            set { mPadding = value; }
        }

        /// <summary>
        /// Copies another attribute into this one. When layout is true the displayed text is left
        /// alone and only the font, alignment, colour and padding are copied. This is how the
        /// layout-only copy in CButtonInfo.Set works.
        /// </summary>
        public void Set(CTextAttribute r, bool layout)
        {
            // A new Font is built from the source font and its style, so this instance does not
            // hold the same Font object as r.
            mStrFont = new Font(r.StrFont, r.StrFont.Style);

            // The field is written directly rather than through TextAligment, so the padding
            // copied below is not cleared by the alignment reset.
            mTextPosition = r.mTextPosition;
            if (!layout)
            {
                VText = r.VText;
            }
            StrForeColor = r.StrForeColor;
            mPadding = new Padding(r.Padding.Left, r.Padding.Top, r.Padding.Right, r.Padding.Bottom);
        }

        /// <summary>
        /// Same copy rules as the overload above, but the values are read straight from the fields
        /// of a ClipTextAttribute.
        /// </summary>
        public void Set(ClipTextAttribute r, bool layout)
        {
            mStrFont = new Font(r.mStrFont, r.mStrFont.Style);
            mTextPosition = r.mTextPosition;
            if (!layout)
            {
                VText = r.mHyoujiStr;
            }
            StrForeColor = r.mStrForeColor;
            mPadding = new Padding(r.mPadding.Left, r.mPadding.Top, r.mPadding.Right, r.mPadding.Bottom);
        }

        /// <summary>
        /// Checks the font, alignment, text, colour and padding in turn and returns false at the
        /// first difference. Font.Equals compares font attributes, not references, so two fonts
        /// created separately with the same settings count as equal. A null r throws.
        /// </summary>
        public bool Same(CTextAttribute r)
        {
            if (this.mStrFont.Equals(r.mStrFont) == false)
            {
                return false;
            }
            if (this.mTextPosition.Equals(r.mTextPosition) == false)
            {
                return false;
            }
            if (this.VText != r.VText)
            {
                return false;
            }
            if (this.StrForeColor != r.StrForeColor)
            {
                return false;
            }
            if (this.Padding.Equals(r.Padding) == false)
            {
                return false;
            }

            return true;
        }
    }



    /// <summary>
    /// Editable settings for one button. The numbered grid properties 1 to 3 map to TextData
    /// entries 0 to 2.
    /// </summary>
    public class CButtonInfo
    {
        /// <summary>
        /// This initial command is replaced in the constructor when the current panel kind matches
        /// one of the listed kinds. If none matches, it stays a CCommandHLMain.
        /// </summary>
        public CCommand Command = new CCommandHLMain();
        protected string mImageFileName = "";
        protected string mBackgroundImageFileName = "";
        private Padding mImagePadding = new Padding(0, 0, 0, 0);
        private PictureBoxSizeMode mImageSizeMode = PictureBoxSizeMode.StretchImage;
        protected Color mBackColor = Color.White;
        protected string mSoundFileName = "";
        /// <summary>
        /// Holds exactly TextCount entries, which the constructor and Clear fill with fresh
        /// objects. Any code holding one of these objects loses track of the button after Clear
        /// replaces it.
        /// </summary>
        public CTextAttribute[] TextData;
        public int Position;
        public const int TextCount = 3;

        /// <summary>
        /// Reads and writes the text of TextData[0]. The same forwarding pattern is repeated for
        /// every text property of blocks 1 to 3.
        /// </summary>
        [CategoryAttribute("テキスト1"),
        DisplayName("表示する文字")]
        public string DisplayString1
        {
            get
            {
                return TextData[0].VText;
            }

            set
            {
                TextData[0].VText = value;

            }
        }
        [CategoryAttribute("テキスト1"),
        DisplayName("文字のフォント")]
        public Font TextFont1
        {
            get
            {
                return TextData[0].StrFont;
            }

            set
            {
                TextData[0].StrFont = value;

            }
        }

        [CategoryAttribute("テキスト1"),
        DisplayName("文字の色")]
        public Color TextForeColor1
        {
            get
            {
                return TextData[0].StrForeColor;
            }

            set
            {
                TextData[0].StrForeColor = value;

            }
        }

        /// <summary>
        /// Passes through to CTextAttribute.TextAligment, so changing this also sets Padding1 back
        /// to zero.
        /// </summary>
        [CategoryAttribute("テキスト1"),
        DisplayName("文字の位置")]
        public ContentAlignment TextAligment1
        {
            get
            {
                return TextData[0].TextAligment;
            }

            set
            {
                TextData[0].TextAligment = value;

            }
        }

        [CategoryAttribute("テキスト1"),
        DisplayName("Padding　端からの位置")]
        public Padding Padding1
        {
            get
            {
                return TextData[0].Padding;
            }

            set
            {
                TextData[0].Padding = value;

            }
        }

        [CategoryAttribute("テキスト2"),
        DisplayName("表示する文字")]
        public string DisplayString2
        {
            get
            {
                return TextData[1].VText;
            }

            set
            {
                TextData[1].VText = value;

            }
        }
        [CategoryAttribute("テキスト2"),
        DisplayName("文字のフォント")]
        public Font TextFont2
        {
            get
            {
                return TextData[1].StrFont;
            }

            set
            {
                TextData[1].StrFont = value;

            }
        }
        [CategoryAttribute("テキスト2"),
        DisplayName("文字の色")]
        public Color TextForeColor2
        {
            get
            {
                return TextData[1].StrForeColor;
            }

            set
            {
                TextData[1].StrForeColor = value;

            }
        }

        /// <summary>
        /// Changing this also sets Padding2 back to zero, through the alignment setter of
        /// TextData[1].
        /// </summary>
        [CategoryAttribute("テキスト2"),
        DisplayName("文字の位置")]
        public ContentAlignment TextAligment2
        {
            get
            {
                return TextData[1].TextAligment;
            }

            set
            {
                TextData[1].TextAligment = value;

            }
        }

        [CategoryAttribute("テキスト2"),
        DisplayName("Padding　端からの位置")]
        public Padding Padding2
        {
            get
            {
                return TextData[1].Padding;
            }

            set
            {
                TextData[1].Padding = value;

            }
        }

        [CategoryAttribute("テキスト3"),
        DisplayName("表示する文字")]
        public string DisplayString3
        {
            get
            {
                return TextData[2].VText;
            }

            set
            {
                TextData[2].VText = value;

            }
        }
        [CategoryAttribute("テキスト3"),
        DisplayName("文字のフォント")]
        public Font TextFont3
        {
            get
            {
                return TextData[2].StrFont;
            }

            set
            {
                TextData[2].StrFont = value;

            }
        }
        [CategoryAttribute("テキスト3"),
        DisplayName("文字の色")]
        public Color TextForeColor3
        {
            get
            {
                return TextData[2].StrForeColor;
            }

            set
            {
                TextData[2].StrForeColor = value;

            }
        }

        /// <summary>
        /// Changing this also sets Padding3 back to zero, through the alignment setter of
        /// TextData[2].
        /// </summary>
        [CategoryAttribute("テキスト3"), DisplayName("文字の位置")]
        public ContentAlignment TextAligment3
        {
            get
            {
                return TextData[2].TextAligment;
            }

            set
            {
                TextData[2].TextAligment = value;

            }
        }

        [CategoryAttribute("テキスト3"), DisplayName("Padding　端からの位置")]
        public Padding Padding3
        {
            get
            {
                return TextData[2].Padding;
            }

            set
            {
                TextData[2].Padding = value;

            }
        }
        /// <summary>
        /// The ImagePropertyEditor attribute makes the grid open the image dialog for this value.
        /// </summary>
        [CategoryAttribute("背景"), DisplayName("背景画像ファイル名")]
        [Editor(typeof(ImagePropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string BackgroundImageFileName
        {
            get
            {
                return mBackgroundImageFileName;

            }
            // A non-empty name is resolved to a full path with CData.GetImageFileName. If no file
            // exists there, an empty string is stored instead. For example, a name whose file was
            // deleted becomes "", while "" itself is stored without any check.
            set
            {
                string s = value;
                if (value != "")
                {
                    if (!System.IO.File.Exists(CData.GetImageFileName(value)))
                    {
                        s = "";
                    }
                }
                mBackgroundImageFileName = s;
            }
        }

        [CategoryAttribute("画像"), DisplayName("画像ファイル名")]
        [Editor(typeof(ImagePropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ImageFileName
        {
            get
            {
                return mImageFileName;

            }
            // Uses the same existence check as BackgroundImageFileName. A name that does not
            // resolve to an existing file is stored as empty.
            set
            {
                string s = value;
                if (value != "")
                {
                    if (!System.IO.File.Exists(CData.GetImageFileName(value)))
                    {
                        s = "";
                    }
                }
                mImageFileName = s;
            }
        }

        /// <summary>
        /// Stored and returned as a plain value. Unlike the text paddings, no other setter in this
        /// class resets it.
        /// </summary>
        [CategoryAttribute("画像"), DisplayName("Padding　端からの位置")]
        public Padding ImagePadding
        {
            get
            {
                return mImagePadding;

            }
            set
            {
                mImagePadding = value;
            }
        }

        [CategoryAttribute("画像"), DisplayName("画像の位置")]
        public PictureBoxSizeMode ImageSizeMode
        {
            get
            {
                return mImageSizeMode;

            }
            set
            {
                mImageSizeMode = value;
            }
        }

        [CategoryAttribute("背景"), DisplayName("背景色")]
        public Color BackColor
        {
            get
            {
                return mBackColor;

            }
            set
            {
                mBackColor = value;
            }
        }

        [CategoryAttribute("サウンド"), DisplayName("サウンドファイル名")]
        [Editor(typeof(SoundPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string SoundFileName
        {
            get
            {
                return mSoundFileName;

            }
            // Resolves the name with CData.GetSoundFileName instead of the image resolver. A
            // missing file leaves the name empty.
            set
            {
                string s = value;
                if (value != "")
                {
                    if (!System.IO.File.Exists(CData.GetSoundFileName(value)))
                    {
                        s = "";
                    }
                }
                mSoundFileName = s;
            }
        }

        /// <summary>
        /// The command type is picked from the static CPanelFileInfo.PanelKind, so that value must
        /// be set before any button is constructed. Changing it later does not affect buttons that
        /// already exist.
        /// </summary>
        public CButtonInfo()
        {
            if (CPanelFileInfo.PanelKind == E_PanelKind.HL)
            {
                Command = new CCommandHLMain();

            }
            else if (CPanelFileInfo.PanelKind == E_PanelKind.HL_Dialog)
            {
                Command = new CCommandHLDialog();
            }
            else if (CPanelFileInfo.PanelKind == E_PanelKind.HL_KikiSousa)
            {
                Command = new CCommandHLKikiSousa();

            }
            else if (CPanelFileInfo.PanelKind == E_PanelKind.HL_WinCtrl)
            {
                Command = new CCommandHLWinCtrl();

            }
            else if (CPanelFileInfo.PanelKind == E_PanelKind.HL_Web)
            {
                Command = new CCommandHLWeb();
            }
            else if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Key)
            {
                Command = new CCommandAiKeyboard();

            }
            else if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_SisenMouse)
            {
                Command = new CCommandAiMouseSisenMouse();
            }
            else if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_ZoomSelect)
            {
                Command = new CCommandAiMouseZoomSelect();

            }
            else if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Zoom)
            {
                Command = new CCommandAIZoom();
            }




            // The text slots are built after the command is chosen and before Command.Clear, so
            // the object is fully filled before any command reset runs.
            TextData = new CTextAttribute[TextCount];

            for (int i = 0; i < TextCount; i++)
            {
                TextData[i] = new CTextAttribute();
            }

            Command.Clear();
        }
        /// <summary>
        /// Resets the button to its defaults but keeps the same Command object, clearing it rather
        /// than replacing it. The background image name survives when
        /// CPanelFileInfo.LockBackGroundImage is set.
        /// </summary>
        public void Clear()
        {
            mBackColor = Color.White;
            Command.Clear();
            mImageFileName = "";
            mSoundFileName = "";
            if (!CPanelFileInfo.LockBackGroundImage)
            {
                mBackgroundImageFileName = "";
            }
            mImagePadding = new Padding(0, 0, 0, 0);
            mImageSizeMode = PictureBoxSizeMode.StretchImage;

            // New CTextAttribute objects restore the default font, alignment, colour and padding,
            // and an empty text.
            for (int i = 0; i < TextCount; i++)
            {
                TextData[i] = new CTextAttribute();
            }

            Command.Clear();
        }

        /// <summary>
        /// Compares the file names, image padding and size mode, background colour, command and all
        /// three text blocks, and stops at the first difference. A null bt throws.
        /// </summary>
        public bool isSame(CButtonInfo bt)
        {
            if (this.mImageFileName != bt.ImageFileName)
            {
                return false;
            }
            if (this.mBackgroundImageFileName != bt.BackgroundImageFileName)
            {
                return false;
            }
            if (this.mSoundFileName != bt.mSoundFileName)
            {
                return false;
            }
            if (this.mImagePadding.Equals(bt.mImagePadding) == false)
            {
                return false;
            }
            if (this.mImageSizeMode != bt.mImageSizeMode)
            {
                return false;
            }
            if (mBackColor != bt.BackColor)
            {
                return false;
            }
            // Command equality is decided by the command object's own Same method.
            if (this.Command.Same(bt.Command) == false)
            {
                return false;
            }



            for (int i = 0; i < TextCount; i++)
            {
                if (this.TextData[i].Same(bt.TextData[i]) == false)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Copies settings from another button. With no para, a default CSetLayoutParam supplies
        /// the flags, the text strings are copied and the command is copied. With a para, layout is
        /// true, so text strings are never copied and the command is left as it is, whatever the
        /// flags say.
        /// </summary>
        public void Set(CButtonInfo bt, bool AllCopy, CSetLayoutParam para = null)
        {
            bool cmd = false;
            bool layout = true;
            if (para == null)
            {
                layout = false;
                cmd = true;
                para = new CSetLayoutParam();
            }
            if (para.Sound)
            {
                mSoundFileName = bt.SoundFileName;
            }
            if (para.ImageName)
            {
                mImageFileName = bt.ImageFileName;
            }
            // The background image is copied only when its flag is set. Even then, a lock blocks
            // it unless AllCopy is true. AllCopy has no effect when the flag is false.
            if (para.BackBackgroundImageName)
            {
                if (AllCopy || (CPanelFileInfo.LockBackGroundImage == false))
                {
                    mBackgroundImageFileName = bt.BackgroundImageFileName;
                }
            }
            if (para.ImageLayout)
            {
                // Padding is a value type, so rebuilding it from its four sides gives the same
                // value as a direct assignment.
                mImagePadding = new Padding(bt.mImagePadding.Left, bt.mImagePadding.Top, bt.mImagePadding.Right, bt.mImagePadding.Bottom);
                mImageSizeMode = bt.mImageSizeMode;
            }
            if (para.BackColor)
            {
                this.mBackColor = bt.BackColor;
            }
            if (cmd)
            {
                Command.Set(bt.Command);
            }

            // i is advanced after every flag whether or not that block was copied, so string1,
            // string2 and string3 always map to slots 0, 1 and 2.
            int i = 0;

            if (para.string1)
            {
                TextData[i].Set(bt.TextData[i], layout);
            }
            i++;
            if (para.string2)
            {
                TextData[i].Set(bt.TextData[i], layout);
            }
            i++;
            if (para.string3)
            {
                TextData[i].Set(bt.TextData[i], layout);
            }
            i++;
        }

        /// <summary>
        /// Copies from a clip-board button. This overload has no AllCopy argument. The
        /// background-image lock is applied only when para is null, by clearing that flag in the
        /// default parameters. A caller-supplied para is used as given, so the lock is not
        /// consulted.
        /// </summary>
        public void Set(ClipButtonInfo bt, CSetLayoutParam para = null)
        {
            bool cmd = false;
            bool layout = true;
            if (para == null)
            {
                layout = false;
                cmd = true;
                para = new CSetLayoutParam();
                // When the background is locked, this clearing step stops a full paste from
                // overwriting the background image name.
                if (CPanelFileInfo.LockBackGroundImage)
                {
                    para.BackBackgroundImageName = false;
                }
            }
            if (para.Sound)
            {
                mSoundFileName = bt.mSoundFileName;
            }
            if (para.ImageName)
            {
                mImageFileName = bt.ImageFileName;
            }
            // Reads the clip's field directly. Unlike assigning the property, this does not check
            // that the file exists.
            if (para.BackBackgroundImageName)
            {
                mBackgroundImageFileName = bt.mBackgroundImageFileName;
            }
            if (para.ImageLayout)
            {
                mImagePadding = new Padding(bt.mImagePadding.Left, bt.mImagePadding.Top, bt.mImagePadding.Right, bt.mImagePadding.Bottom);
                mImageSizeMode = bt.mImageSizeMode;
            }
            if (para.BackColor)
            {
                this.mBackColor = bt.mBackColor;
            }
            if (cmd)
            {
                Command.Set(bt.Command);
            }

            // Same slot mapping as the other overload: the three flags always select slots 0, 1
            // and 2.
            int i = 0;

            if (para.string1)
            {
                TextData[i].Set(bt.TextData[i], layout);
            }
            i++;
            if (para.string2)
            {
                TextData[i].Set(bt.TextData[i], layout);
            }
            i++;
            if (para.string3)
            {
                TextData[i].Set(bt.TextData[i], layout);
            }
            i++;
        }




    }


    /// <summary>
    /// Opens the image chooser from the property grid for the two image-name properties.
    /// </summary>
    public class ImagePropertyEditor : UITypeEditor
    {
        /// <summary>
        /// The modal style makes the grid show a button that opens the dialog.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            //メソッドオーバーライド
            //エディタのスタイルを返す
            return UITypeEditorEditStyle.Modal;
        }
        /// <summary>
        /// Shows EditImageForm loaded with the current name. It returns RetFileName on OK and the
        /// original value otherwise. The returned name then passes through the property setter,
        /// which stores an empty string if the file does not exist.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            //メソッドのオーバーライド
            //UIを表示し、値を編集する処理

            IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)); EditImageForm dialog = new EditImageForm(value as string);
            dialog.Init();
            string Fname;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                Fname = dialog.RetFileName;
            }
            else
            {
                Fname = (string)value;
            }
            // RetFileName has already been read into Fname, so the form can be disposed before
            // returning.
            dialog.Dispose();
            return Fname;
        }
    }

    /// <summary>
    /// Opens the sound chooser from the property grid for SoundFileName.
    /// </summary>
    public class SoundPropertyEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            //メソッドオーバーライド
            //エディタのスタイルを返す
            return UITypeEditorEditStyle.Modal;
        }
        /// <summary>
        /// Shows SelectSoundForm for the current name. On OK it writes the dialog's wave data to
        /// the resolved sound path and returns the chosen name, not the full path. On cancel it
        /// returns the value unchanged.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            //メソッドのオーバーライド
            //UIを表示し、値を編集する処理

            IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            SelectSoundForm dialog = new SelectSoundForm((string)value, "ファイル名", true);

            string fn = value as string;
            if (fn != "")
            {
                fn = CData.GetImageFileName(fn);
            }
            string fname;

            // The file write happens inside the OK branch, so cancelling never touches the disk.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                fname = dialog.FileName;
                // The chosen name is resolved to a full path with CData.GetSoundFileName, the same
                // resolver the SoundFileName setter uses, so the setter's existence check finds
                // the file just saved.
                string fn2 = CData.GetSoundFileName(fname);
                // Any existing file at that path is passed to CData.BackupSoundFile before saveWav
                // overwrites it. This order has to stay so the old content is handled before it is
                // replaced.
                if (System.IO.File.Exists(fn2))
                {
                    CData.BackupSoundFile(fn2);
                }
         
                dialog.MainWave.saveWav(fn2);
                
            }
            else
            {
                fname = (string)value;
            }
            // Disposed only after FileName and MainWave have been used.
            dialog.Dispose();


            return fname;
        }

    }
}
