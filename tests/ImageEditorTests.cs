/*
 * Drives EditImageForm through its private event handlers by reflection and checks the PNG files
 * it writes. Each test gets a fresh temporary folder as the project location and a 50 x 40 panel
 * in the static MainForm.PanelInfo. Both are undone in Dispose, and the "Statics" collection keeps
 * other classes that share these statics from running at the same time. A test saves a source
 * picture with MakeImage, builds the form on that name and calls Init. It then replays mouse and
 * button handlers and reloads the saved file to check its size, pixels and backups.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PanelMaker;
using Xunit;

[Collection("Statics")]
public class ImageEditorTests : IDisposable
{
    /// <summary>
    /// Unique per instance, and xUnit creates a new instance for every test, so no two tests share
    /// files.
    /// </summary>
    readonly string Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    public ImageEditorTests()
    {
        Directory.CreateDirectory(Dir);
        // Set before GetImageFolder is called, because the image folder and every GetImageFileName
        // path are derived from ProjectFileName.
        CData.ProjectFileName = Dir + "/p.pnprj";
        Directory.CreateDirectory(CData.GetImageFolder());
        // The result is cropped to this size, which is why a 200 x 100 source comes back as 50 x
        // 40.
        MainForm.PanelInfo = new CPanelFileInfo { Width = 50, Height = 40 };
    }

    public void Dispose()
    {
        MainForm.PanelInfo = null;
        Directory.Delete(Dir, true);
    }

    static void Call(EditImageForm f, string handler, EventArgs e = null)
    {
        // Handlers are private, so they are found by name. The form itself is the sender, and
        // EventArgs.Empty is used when no args are given.
        typeof(EditImageForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, e ?? EventArgs.Empty });
    }

    static MouseEventArgs At(int x, int y) => new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);

    /// <summary>Saves a picture for the project under name, drawn by paint.</summary>
    static void MakeImage(string name, int w, int h, Action<Graphics> paint)
    {
        using (Bitmap b = new Bitmap(w, h))
        using (Graphics g = Graphics.FromImage(b))
        {
            paint(g);
            b.Save(CData.GetImageFileName(name), System.Drawing.Imaging.ImageFormat.Png);
        }
    }

    static Bitmap Load(string fn)
    {
        // Copies the bitmap so the file opened by new Bitmap(fn) is released when the using block
        // ends. GDI+ would otherwise hold the file until the returned bitmap is disposed.
        using (Bitmap b = new Bitmap(fn)) return new Bitmap(b);
    }

    [Fact]
    public void OkSavesTheImageUnderTheButtonFrameUnderANewNameAndBacksUpTheOld()
    {
        // Left half red, right half blue; the image is dragged 120 pixels left under the frame.
        MakeImage("Image-0000", 200, 100, g => { g.Clear(Color.Red); g.FillRectangle(Brushes.Blue, 100, 0, 100, 100); });
        using (EditImageForm f = new EditImageForm("Image-0000"))
        {
            f.Init();
            // Down at x 130 and up at x 10 drags the picture 120 pixels left, so the frame shows
            // columns from the blue half (100 to 199).
            Call(f, "PB_Image_MouseDown", At(130, 10));
            Call(f, "PB_Image_MouseUp", At(10, 10));
            Call(f, "BT_OK_Click");

            Assert.Equal(DialogResult.OK, f.DialogResult);
            // The saved name advances the source's number by one, from Image-0000 to Image-0001.
            Assert.Equal("Image-0001", f.RetFileName);
        }
        using (Bitmap b = Load(CData.GetImageFileName("Image-0001")))
        {
            Assert.Equal(new Size(50, 40), b.Size);
            Assert.Equal(Color.Blue.ToArgb(), b.GetPixel(25, 20).ToArgb());
        }
        Assert.Single(Directory.GetFiles(CData.BackupImageFolder));
    }

    [Fact]
    public void OkSavesTheAreaClickedInTransparencyModeAsTransparent()
    {
        MakeImage("Image-0000", 50, 40, g => { g.Clear(Color.White); g.FillRectangle(Brushes.Red, 20, 10, 10, 10); });
        using (EditImageForm f = new EditImageForm("Image-0000"))
        {
            f.Init();
            ((RadioButton)typeof(EditImageForm).GetField("RB_Toumei", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Checked = true;
            // (2, 2) is white, so the white area around the red square at 20..29 x 10..19 is
            // filled.
            Call(f, "PB_Image_MouseDown", At(2, 2));
            // A click beside the 50 x 40 image fills nothing.
            Call(f, "PB_Image_MouseDown", At(300, 200));
            Call(f, "BT_OK_Click");
        }
        using (Bitmap b = Load(CData.GetImageFileName("Image-0001")))
        {
            Assert.Equal(0, b.GetPixel(2, 2).A);
            // (45, 35) is white and joined to (2, 2) around the square, so it is filled too. (25,
            // 15) lies inside the square and keeps its red.
            Assert.Equal(0, b.GetPixel(45, 35).A);
            Assert.Equal(Color.Red.ToArgb(), b.GetPixel(25, 15).ToArgb());
        }
    }

    [Fact]
    public void OkKeepsTheTransparentPixelsOfAPictureEditedAgain()
    {
        // The source already has a transparent background, and saving without edits must keep its
        // alpha of 0.
        MakeImage("Image-0000", 50, 40, g => { g.Clear(Color.Transparent); g.FillRectangle(Brushes.Red, 20, 10, 10, 10); });
        using (EditImageForm f = new EditImageForm("Image-0000"))
        {
            f.Init();
            Call(f, "BT_OK_Click");
        }
        using (Bitmap b = Load(CData.GetImageFileName("Image-0001")))
        {
            Assert.Equal(0, b.GetPixel(2, 2).A);
            Assert.Equal(Color.Red.ToArgb(), b.GetPixel(25, 15).ToArgb());
        }
    }

    [Fact]
    public void ReferenceModeSavesThePanelSizeToTheTempFileAndTouchesNoProject()
    {
        MainForm.PanelInfo = null;
        // With PanelInfo cleared, the saved picture takes this static size, as the 300 x 200
        // assert shows.
        EditImageForm.SansyouPanelSize = new Size(300, 200);
        try
        {
            using (EditImageForm f = new EditImageForm("$$$$$$$$$$"))
            {
                f.Init();
                Call(f, "BT_OK_Click");
                Assert.Equal("", f.RetFileName);
            }
            Assert.True(File.Exists(CData.ImageTempFileName));
            using (Bitmap b = Load(CData.ImageTempFileName))
                Assert.Equal(new Size(300, 200), b.Size);
            Assert.Empty(Directory.GetFiles(CData.GetImageFolder()));
        }
        finally
        {
            // Both statics are undone in finally, so a failed assert leaks neither the temporary
            // file nor the size into later tests.
            File.Delete(CData.ImageTempFileName);
            EditImageForm.SansyouPanelSize = Size.Empty;
        }
    }

    [Fact]
    public void CancelSavesNothing()
    {
        MakeImage("Image-0000", 50, 40, g => g.Clear(Color.White));
        using (EditImageForm f = new EditImageForm("Image-0000"))
        {
            f.Init();
            ((RadioButton)typeof(EditImageForm).GetField("RB_Toumei", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Checked = true;
            Call(f, "PB_Image_MouseDown", At(2, 2));
            // Cancel after a fill must write no new image and create no backup folder.
            Call(f, "BT_Cancel_Click");

            Assert.Equal(DialogResult.Cancel, f.DialogResult);
            Assert.Equal("", f.RetFileName);
        }
        // Only the source picture is left.
        Assert.Single(Directory.GetFiles(CData.GetImageFolder()));
        Assert.False(Directory.Exists(CData.BackupFolder));
    }
}
