/*
 * A WinForms dialog for picking, trimming and adjusting one sound clip, which it hands back to the
 * caller through MainWave and FileName. A clip can come from a dropped or chosen .wav/.mp3 file,
 * the microphone, the backup folder, or AquesTalk speech synthesis. Every source goes through
 * SetMainFile, which uses FormatWaveFile to write a 44100 Hz mono 16-bit copy to the shared
 * tmpfile, loads it back and deletes it. drawWave renders MainWave at Syukusyou samples per pixel.
 * The mouse handlers keep the selection in pixels (SelStart, SelWidth), and SaveFile and
 * BT_OK_Click multiply it by Syukusyou to get samples.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Media;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;

using NAudio.Wave;

namespace PanelMaker
{
	public class SelectSoundForm : Form
	{
		
		
		private PictureBox PictWav;
		private System.ComponentModel.IContainer components;
		private Panel PN_Wave;
		private PictureBox PictArea;
		
		/// <summary>
		/// The clip being edited; null until a source loads. BT_OK_Click replaces its samples with
		/// the selected cut before closing.
		/// </summary>
		public CwavName.Cwav MainWave = null;
		public string FileName = "";
		private Button BT_Shityou;
		private Button BT_SaveAs;
		private Label LB_Title;
		private TextBox ED_Name;
		private Label Message;
		private Button BT_OK;
		private Button BT_Record;
		
		/// <summary>
		/// Holds the selection highlight painted behind the waveform; each redraw disposes the
		/// previous bitmap and creates a new one.
		/// </summary>
		private Bitmap AreaBmp;
		
		/// <summary>
		/// Selection start in waveform pixels, not samples; see Syukusyou.
		/// </summary>
		private int SelStart;
		
		private int SelWidth = 0;
		
		private bool Selecting = false;
		
		private GroupBox GP_ForAquesTalk;
		private Label label2;
		private TrackBar Speed;
		private Label label3;
		private ComboBox comboBox1;
		private Button BT_Seisei;
		private TextBox ED_SeiseiText;
		private Button BT_AquesSityou;
		
		
		/// <summary>
		/// Samples per waveform pixel, set to 10000 divided by the zoom percent chosen in
		/// CB_Kakudairitu.
		/// </summary>
		private int Syukusyou = 100;
		
		private Button BT_Sansyou;
		private Button BT_Cancel;
		
		private Button BT_Volume;
		
		private ComboBox CB_Volume;
		
		private Label label4;
		private Button BT_Undo;
		private GroupBox 音量変更;
		private ComboBox CB_Kakudairitu;
		private Label label1;
		private Label label5;
		
		private Button BT_FromBackup;

		//***********************************************************************************
		//DLLの関数宣言
		
		[DllImport("AquesTalk2Da.dll")]
		private static extern void AquesTalk2Da_Release(IntPtr hMe);
		[DllImport("AquesTalk2Da.dll")]
		private static extern IntPtr AquesTalk2Da_Create();
		[DllImport("AquesTalk2.dll")]
		private static extern IntPtr AquesTalk2_Synthe(StringBuilder koe, int iSpeed, IntPtr sz, IntPtr phontDat);
		[DllImport("AquesTalk2.dll")]
		private static extern void AquesTalk2_FreeWave(IntPtr wav);
		
		[DllImport("AquesTalk2Da.dll")]
		private static extern int AquesTalk2Da_Play(IntPtr hMe, StringBuilder koe, int iSpeed, IntPtr phontDat, IntPtr hwnd, uint msg = 0, uint dwUser = 0);
		[DllImport("AquesTalk2Da.dll")]
		private static extern void AquesTalk2Da_Stop(IntPtr hMe);
		[DllImport("AquesTalk2Da.dll")]
		private static extern int AquesTalk2Da_IsPlay(IntPtr hMe);
		[DllImport("AquesTalk2Da.dll")]
		private static extern int AquesTalk2Da_PlaySync(StringBuilder str, int sp, IntPtr pt);

		 /// <summary>
		 /// Handle to the AquesTalk player; it is nonzero only after the constructor finds the
		 /// native libraries. Dispose releases it.
		 /// </summary>
		 protected IntPtr AquesTalkHandle = IntPtr.Zero;

		//*****************************************************************************************

		 string VoiceName = "";

		 /// <summary>
		 /// Native copy of the selected .phont file. It is passed to the synthesizer and freed when
		 /// LoadFile switches voices or when the form is disposed.
		 /// </summary>
		 IntPtr VoiceData = IntPtr.Zero;

		protected List<CTalkData> TalkData = new List<CTalkData>();
		
		//UNDOバッファ
		private CUndoSound Undo = null;

		//テスト時にトークされないファイルを検出するため最初だけは保存してから読み込ませることにする。
		private static string tmpfile = System.IO.Path.GetTempPath() + "Myvoice_temp.wav";
		
		//大きく変更しているか
		private bool BigChange = false;
		
		/// <summary>
		/// fnm is the existing sound name, or empty for a new one. When NameEdit is false, the name
		/// box is read-only.
		/// </summary>
		public SelectSoundForm(string fnm, string guide, bool NameEdit = true)
		{
			InitializeComponent();

			// Selecting index 0 fires CB_Kakudairitu_SelectedIndexChanged, which sets Syukusyou to
			// 100. drawWave then returns early because MainWave is still null.
			CB_Kakudairitu.SelectedIndex = 0;

			FileName = fnm;

			LB_Title.Text = guide;

			this.Message.Text = "";

			ED_Name.Text = FileName;
			if (!NameEdit) ED_Name.ReadOnly = true;

			PictWav.Left = 0;
			PictWav.Top = 0;
			PictArea.Left = 0;
			PictArea.Top = 0;
			PictArea.Height = PictWav.Height;

			// The waveform box becomes a transparent child of the highlight box, so the blue
			// selection drawn into PictArea shows through wherever the waveform bitmap is
			// transparent.
			PictWav.Parent = PictArea;
			PictWav.BackColor = Color.Transparent;

			// Speech synthesis is offered only when both native libraries and the phont folder
			// exist. Otherwise AquesTalkHandle stays zero and the group stays hidden.
			if (System.IO.File.Exists(CData.InstallFolder + "\\AquesTalk2Da.dll") &&
				System.IO.File.Exists(CData.InstallFolder + "\\AquesTalk2.dll") &&
				System.IO.Directory.Exists(CData.InstallFolder + "\\phont"))
			{
				AquesTalkHandle = AquesTalk2Da_Create();
				GP_ForAquesTalk.Visible = true;
			}

			// The backup button is enabled only when the backup folder holds at least one .wav
			// file.
			BT_FromBackup.Enabled = false;
			if (Directory.Exists(CData.BackupSoundFolder))
			{
				string[] fls = Directory.GetFiles(CData.BackupSoundFolder,"*.wav");
				if (fls!=null && fls.Length>0)
				{
					BT_FromBackup.Enabled = true;
				}
			}
		}
		
		
		/// <summary>
		/// Drops are allowed only for a single existing file ending in .wav or .mp3 in any letter
		/// case. A second entry makes the method return with Effect left at None.
		/// </summary>
		void SelectSoundForm_DragEnter(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;

			// ウィンドウにドラッグされてきたデータにファイル形式データがあるか確認
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) 
			{
				// ドロップされたすべてのファイル名を配列に取得
				string[] dropFiles = (string[])e.Data.GetData(DataFormats.FileDrop);

				// ファイル
				int ct=0;
				// This loop returns as soon as it counts a second entry, so only one-element lists
				// get past it. An empty list passes both loops.
				for (int i=dropFiles.Length-1; i>=0; i--)
				{
					ct++;
					if (ct>1) return;
				}

				foreach (string dropPath in dropFiles) 
				{
					// ディレクトリかどうかのチェック
					if (!File.Exists(dropPath))
					{
						return;
					}
					string ext = System.IO.Path.GetExtension(dropPath);
					if (!ext.Equals(".WAV", StringComparison.CurrentCultureIgnoreCase)  &&
						!ext.Equals(".MP3", StringComparison.CurrentCultureIgnoreCase))
					{
						return;
					}
				}
			
				// ファイルのときはドロップを許可する
				e.Effect = DragDropEffects.All;
			}
		}
		
		/// <summary>
		/// Only the first dropped path is used. If SetMainFile returns null, the previous clip
		/// stays, and BigChange is set either way.
		/// </summary>
		void SelectSoundForm_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				// ドロップされたすべてのファイル名を配列に取得
				string[] dropFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
				// ドロップされたファイルの数でループ
				for(int i=0; i<dropFiles.Length;i++)
				{
					string dropPath = dropFiles[i];
					// The ?? keeps the old MainWave when conversion fails, so the displayed wave
					// is not lost.
					this.MainWave = SetMainFile(dropPath) ?? this.MainWave;
					break;
				}
				BigChange = true;
				drawWave();
			}
		}
		
		///<summary>メインウェーブを書く</summary>
		private void drawWave()
		{
			if (MainWave==null)
			{
				return;
			}

			// Each sample becomes one point: x = i/Syukusyou and y = sample/320 + 100. With
			// Syukusyou 100, 44100 samples give a 441-pixel-wide bitmap, and a sample of 32000
			// sits at y = 200.
			short[] data = MainWave.getWaveData16();
			int ct = data.Length;
			Bitmap BMP = new Bitmap(ct/Syukusyou, 200);
			
			int i;
			System.Drawing.Point[] pts = new System.Drawing.Point[ct];
			for (i=0; i<ct; i++)
			{
				pts[i] = new System.Drawing.Point(i/Syukusyou, data[i]/320+100);
			}
			
			Graphics g = Graphics.FromImage(BMP);
			g.DrawLines(new Pen(new SolidBrush(Color.Black),1), pts);
			g.Dispose();

			if (this.PictWav.Image!=null)
			{
				this.PictWav.Image.Dispose();
			}

			// White is made transparent so the highlight in PictArea shows behind the trace. Both
			// boxes take the bitmap width so the scroll panel covers the whole clip.
			BMP.MakeTransparent(Color.White);
			this.PictWav.Image = BMP;
			this.PictWav.Width = BMP.Width;
			this.PictArea.Width = BMP.Width;
			
			// Every redraw resets the selection to the whole clip, so zooming or changing the
			// volume discards a partial selection.
			SelWidth = this.PictWav.Width-1;
			SelStart = 0;
			
			DrawSelectArea();
		}

		/// <summary>
		/// Converts any source into a mono 16-bit 44100 Hz Cwav. It returns null, and shows a
		/// message if errmsg is set, when FormatWaveFile rejects the file. Files outside the
		/// application sound folder are also leveled and have their trailing tail trimmed.
		/// </summary>
		public static CwavName.Cwav SetMainFile(string fnm, bool errmsg = true)
		{
			bool inner = false;	//アプリング内のサウンドか
			// A path counts as inner only when it starts with the sound folder path. Inner sounds
			// skip the offset, gain and tail steps below.
			if (fnm.IndexOf(CData.GetSoundFolder())==0) inner = true;
			CwavName.Cwav ret;

			//**********第１関門***********
			//mp3だったら、wavに変換します。
			if ( Path.GetExtension(fnm).Equals(".MP3",StringComparison.CurrentCultureIgnoreCase) )
			{
				// The MP3 is decoded to a PCM file in the temp folder, and fnm is redirected to
				// it, so the rest of the method sees only wav input.
				using (Mp3FileReader reader = new Mp3FileReader(fnm, f => new PanelMakerStubs.Mp3Decoder(f)))
				{
					string mp3tempwav = System.IO.Path.GetTempPath()+"work.wav";
						
					// convert MP3 to WAV PCM
					WaveFileWriter.CreateWaveFile(mp3tempwav, reader);

					fnm = mp3tempwav;
				}
			}
			//**********第１関門***********
			
			//**********第２関門***********
			//とりあえず、パスのどちらかにあります。作成パスに展開します。
			if ( !SelectSoundForm.FormatWaveFile(fnm) )
			{
				if (errmsg)
				{
					MessageBox.Show("フォーマットが変換できませんでした");
				}
				return null;
			}
			// FormatWaveFile has just written the normalized copy to tmpfile. It is read back here
			// and deleted a few lines later.
			ret = new CwavName.Cwav();
			ret.loadWav(tmpfile);
			
			//ステレオだった場合は、モノラルに変換しないとダメ
			if (ret.isStereo())
			{
				
				short[] data = ret.getWaveData16();
				short[] mdata = new short[data.Length/2];
				
				try
				{
					for (int i=0; i<mdata.Length; i++)
					{
						long a = (long)data[i*2]+data[i*2+1];
						mdata[i] = (short)(a/2);
					}
				}
				catch{};
				
				// The Cwav is reset by loading a fixed file from the install folder before the
				// mixed mono samples are written into it.
				ret.loadWav(CData.InstallFolder + "\\無音.wav");

				ret.SetWaveData16(mdata);
			}

			try
			{
				File.Delete(tmpfile);
			}
			catch{}
			//**********第２関門***********
			
			//**********アプリ内のサウンド以外***********
			//以下アプリ外のサウンドに対する処理
			if (!inner)
			{
				//最初から無音部分を削除
				short[] wdata = ret.getWaveData16();

				//まず最大、最小値を求める
				int min = 19999;
				int max = -19999;
				int i;
				for (i=0; i<wdata.Length; i++)
				{
					if (wdata[i]<min)
					{
						min = wdata[i];
					}
					if (wdata[i]>max)
					{
						max = wdata[i];
					}
				}

				// The offset is removed only when every sample lies on one side of zero. For
				// example, min 100 and max 300 give avr 200, so the clip is shifted down to span
				// -100..100.
				if (min>0 || max<0)
				{
					int avr = (min+max)/2;
					for (i=0; i<wdata.Length; i++)
					{
						wdata[i] = (short)(wdata[i]-avr);
					}
				}	

				//超小さかったら、増幅する
				int len = max-min;
				// Integer gain. A peak-to-peak range of 3000 gives 15000/3000 = 5, so the samples
				// are multiplied by 5. Any range of 7501 or more gives 1 and leaves the samples
				// unchanged.
				int ritu = len>0 ? 15000/len : 1;
				if (ritu>1)
				{
					for (i=0; i<wdata.Length; i++)
					{
						wdata[i] = (short)(wdata[i]*ritu);
					}
				}

				//最後のほうも最小にする
				short endd = wdata[wdata.Length-1];
				// The scan walks back from the end while samples stay within ±50 of the last
				// sample, stopping no lower than index 2000. The first louder sample marks the end
				// of the content.
				int point = wdata.Length-1;
				for (; point>2000; point--)
				{
					int den = wdata[point]-endd;
					if (den>50 || den<-50)
					{
						break;
					}
				}
				// A margin of 1000 samples is kept after that point. For example, 100000 samples
				// with the last loud sample at 60000 keep 61000. If the margin reaches the end,
				// the length becomes Length-1.
				point += 1000;
				if (point>=wdata.Length-2)
				{
					point = wdata.Length-1;
				}

				short[] data = new short[point];
				for (i=0; i<point; i++)
				{
					data[i] = wdata[i];
				}

				ret.SetWaveData16(data);
			}

			return ret;
		}

		// 与えられたファイルパスがフォーマットを満たしているか
		private static bool FormatWaveFile(string fnm)
		{

			////////////////////////////////////
			//設定の問題で使えないものがあるので、絶対にアクセス出来る所から読み込む
			CwavName.Cwav r = new CwavName.Cwav();
			// 8-bit data is widened to 16-bit by multiplying each byte by 16, so byte values
			// 0..255 become 0..4080.
			if (!r.loadWav(fnm)) return false;
			if (r.getWaveData16()==null) r.SetWaveData16(Array.ConvertAll(r.getWaveData8(), b => (short)(b*16)));
			UInt32 spls = r.getSamplesPerSec();

			//ステレオの時はモノラルに変換
			if (r.isStereo())
			{

				short[] data = r.getWaveData16();
				if (data==null)
				{
					byte[] data8 = r.getWaveData8();
					data = new short[data8.Length];
					for (int i=0; i<data.Length; i++)
					{
						data[i] = (short)(data8[i]*16);
					}
				}
				short[] mdata = new short[data.Length/2];
				
				try
				{
					for (int i=0; i<mdata.Length; i++)
					{
						long a = (long)data[i*2]+data[i*2+1];
						mdata[i] = (short)(a/2);
					}
				}
				catch{};
				
				r.loadWav(CData.JikkouFolder+"\\無音.wav");
	
				r.SetWaveData16(mdata);
			}

			// spls was read before the mono step, so the resampling below uses the source file's
			// rate.
			if (spls!=44100)
			{
				if (spls<44100)
				{
					double ritu = 44100.0/spls;
					
					short[] _wavedata = r.getWaveData16();
					if (_wavedata==null)
					{
						byte[] data8 = r.getWaveData8();
						_wavedata = new short[data8.Length];
						for (int k=0; k<_wavedata.Length; k++)
						{
							_wavedata[k] = (short)(data8[k]*16);
						}
					}


					// Upsampling first repeats samples: newwav[i] = old[i/ritu]. At 22050 Hz, ritu
					// is 2, so 1000 samples become 2000 samples made of equal pairs.
					int Siz = (int)(ritu*_wavedata.Length);
					short[] newwav = new short[Siz];

					int i,j;

					for (i=0; i<Siz; i++)
					{
						int a = (int)(i/ritu);
						newwav[i] = _wavedata[a];
					}
					
					//小さいので大きくする
					j=0;
					short old = newwav[0];
					for (i=1; i<Siz; i++)
					{

						// Runs of equal values are then replaced by a linear ramp toward the next
						// different value. For example, [0,0,100] gives dn 100 over kankaku 2, so
						// inc is 50 and index 1 becomes 50. The last index always closes the final
						// run.
						if ( newwav[i]==old && i!=Siz-1 ) continue;

						int nw = newwav[i];
						int dn = nw - old;
						int now = i;
						int kankaku = now-j;

						double inc = dn/(double)kankaku;

						int i2 =1;
						for (int i3=j+1; i3<now; i3++)
						{
							short w = (short)(old + (short)(inc*i2));
							i2++;
							newwav[i3] = w;
						}
						j = i;
						old = newwav[i];
					}					

					r.loadWav(CData.JikkouFolder+"\\無音.wav");
					r.SetWaveData16(newwav);
				}
				else
				{
					// Downsampling keeps the sample at i/ritu and drops the rest. At 48000 Hz,
					// ritu is 0.91875, so 48000 samples become 44100. The break guards against an
					// index past the end.
					double ritu = 44100.0/spls;

					short[] _wavedata = r.getWaveData16();

					int Siz = (int)(ritu*_wavedata.Length);
					short[] newwav = new short[Siz];

					int i;
					for (i=0; i<Siz; i++)
					{
						int a = (int)(i/ritu);
						if (a>_wavedata.Length-1)
						{
							break;
						}
						newwav[i] = _wavedata[a];
					}

					r.loadWav(CData.JikkouFolder+"\\無音.wav");
					r.SetWaveData16(newwav);
				}
				
			}

			// All sources converge here. The normalized result always goes to the shared tmpfile,
			// which SetMainFile reads back.
			r.saveWav(tmpfile);
			return true;
		}
		
		/// <summary>
		/// Pressing the mouse starts a new selection: the highlight is cleared to white and the
		/// anchor is recorded in pixels.
		/// </summary>
		private void PictWav_MouseDown(object sender, MouseEventArgs e)
		{
			if (AreaBmp != null) AreaBmp.Dispose();
			AreaBmp= new Bitmap(PictWav.Width, PictWav.Height);

			SelStart = e.X;
			Selecting = true;

			Graphics g = Graphics.FromImage(AreaBmp);
			g.FillRectangle(new SolidBrush(Color.White),new Rectangle(0,0,AreaBmp.Width, AreaBmp.Height));
			g.Dispose();
			PictArea.Image = AreaBmp;
		}
		
		private void PictWav_MouseMove(object sender, MouseEventArgs e)
		{
			if (Selecting)
			{
				//領域が表示域を越えたら右か左にスクロールする
				Point p = PN_Wave.PointToClient(Control.MousePosition);

				// Within 30 pixels of either panel edge, the view scrolls by 10 pixels. The getter
				// returns negative offsets while the setter takes positive ones, hence the
				// negation.
				if (p.X>PN_Wave.Width-30)
				{
					Point ofs = PN_Wave.AutoScrollPosition;
					Point newp = new Point(-ofs.X+10, ofs.Y);
					PN_Wave.AutoScrollPosition = newp;
				}
				else if (p.X<30)
				{
					Point ofs = PN_Wave.AutoScrollPosition;
					Point newp = new Point(-ofs.X-10, ofs.Y);
					PN_Wave.AutoScrollPosition = newp;
				}
				
				Graphics g = Graphics.FromImage(AreaBmp);

				int sx = SelStart;
				int wx = e.X-sx;

				g.FillRectangle(new SolidBrush(Color.White),new Rectangle(0,0,AreaBmp.Width, AreaBmp.Height));
				g.FillRectangle(new SolidBrush(Color.Blue),new Rectangle(sx,0,wx,AreaBmp.Height));
				
				PictArea.Image = AreaBmp;

				g.Dispose();
			}
		}
		
		/// <summary>
		/// Paints the settled selection in light blue. During a drag, MouseMove paints it in blue
		/// directly.
		/// </summary>
		private void DrawSelectArea()
		{
			if (AreaBmp != null) AreaBmp.Dispose();
			AreaBmp = new Bitmap(PictWav.Width, PictWav.Height);

			Graphics g = Graphics.FromImage(AreaBmp);

			int sx = SelStart;
			int wx = SelWidth;

			g.FillRectangle(new SolidBrush(Color.White),new Rectangle(0,0,AreaBmp.Width, AreaBmp.Height));
			g.FillRectangle(new SolidBrush(Color.LightBlue),new Rectangle(sx,0,wx,AreaBmp.Height));
			
			PictArea.Image = AreaBmp;
			g.Dispose();
		}
		
		private void PictWav_MouseUp(object sender, MouseEventArgs e)
		{
			Selecting = false;
			// SelWidth comes out negative when the drag ends left of the start. It is stored as
			// is.
			SelWidth = e.X - SelStart;
			DrawSelectArea();
		}
		
		/// <summary>
		/// Writes the current selection to tmpfile and starts asynchronous playback. Playback
		/// errors are ignored.
		/// </summary>
		private void BT_Shityou_Click(object sender, EventArgs e)
		{
			if (MainWave==null) return;
			SaveFile(tmpfile);
			SoundPlayer soundPlayer = new SoundPlayer(tmpfile);
			try
			{
				soundPlayer.Play();
			}
			catch{}
		}

		/// <summary>
		/// Writes only the selected range to fnm. For example, SelStart 50 and SelWidth 200 at
		/// Syukusyou 100 cut 20000 samples starting at sample 5000.
		/// </summary>
		private void SaveFile(string fnm)
		{
			//SelStartとSelWidthは画面の点と合っているので、縮小率をかけなければならない
			short[] cut = CwavName.Cwav.CutWave(MainWave.getWaveData16(), SelStart*Syukusyou, SelWidth*Syukusyou);
			
			// The new Cwav is reset from a fixed install-folder file, and its samples are replaced
			// with the cut.
			CwavName.Cwav ww = new CwavName.Cwav();
			ww.loadWav(CData.JikkouFolder+"\\無音.wav");
			ww.SetWaveData16(cut);
			ww.saveWav(fnm);
		}
		
		private void BT_SaveAs_Click(object sender, EventArgs e)
		{
			if (MainWave==null) return;
			SaveFileDialog sd = new SaveFileDialog();
			sd.Filter = "Wave File|*.wav";
			sd.InitialDirectory = CData.SoundSaveFolder;
			sd.Title = "Save a Sound File";
			
			if (sd.ShowDialog()== DialogResult.OK && sd.FileName != "")
			{
				// The chosen folder is remembered in the options file for the next Save As.
				CData.SoundSaveFolder = System.IO.Path.GetDirectoryName(sd.FileName);
				CData.SaveOptionFile("");

				string fnm = sd.FileName;
				SaveFile(fnm);
			}

			sd.Dispose();
		}
		
		private void ED_Name_TextChanged(object sender, EventArgs e)
		{
			//現在のファイル名のステータスを取得して
			E_FileSaveKind SKD = this.SaveFileKind;
			if (SKD==E_FileSaveKind.Error)
			{
				this.Message.Text = "不適切な文字が含まれています。";

				return;
			}
			else if (SKD==E_FileSaveKind.new_error || SKD==E_FileSaveKind.change_error)
			{
				this.Message.Text = "既に同名のファイルあり。";
				return;
			}
			else if (SKD==E_FileSaveKind.new_Input || SKD==E_FileSaveKind.new_noname)
			{
				this.Message.Text = "新規ファイル";
				return;
			}
			else if (SKD==E_FileSaveKind.change_same)
			{
				this.Message.Text = "既存ファイル";
				return;
			}
			else if (SKD==E_FileSaveKind.change_noname || SKD==E_FileSaveKind.change_input)
			{
				this.Message.Text = "新規ファイル";
				return;
			}
		}
		
		
		/// <summary>
		/// Classifies ED_Name against FileName and existing sound files. Names with invalid
		/// characters come first as Error. With no saved name, the result is new_noname, new_Input,
		/// or new_error if the file exists. With a saved name, it is change_same, change_noname,
		/// change_error or change_input.
		/// </summary>
		public E_FileSaveKind SaveFileKind
		{
			get
			{
				
				char[] ch = CHanyou.GetInvalidChars();
				int ind = this.ED_Name.Text.IndexOfAny(ch);
				if (ind>=0)
				{
					return E_FileSaveKind.Error;
				}

				//まだセーブされていなかった時
				if (FileName=="")
				{
					if (this.ED_Name.Text!="")
					{
						//xのダブりの可能性を調べなければならない
						if (File.Exists(CData.GetSoundFileName(this.ED_Name.Text)))
						{
							return E_FileSaveKind.new_error;
						}
						return E_FileSaveKind.new_Input;
					}
					else
					{
						return E_FileSaveKind.new_noname;
					}
				}

				//もう既にセーブされているとき
				if (CHanyou.isSameFileName(this.ED_Name.Text,FileName))
				{
					return E_FileSaveKind.change_same;
				}
				else if (this.ED_Name.Text=="")
				{
					return E_FileSaveKind.change_noname;
				}
				else
				{
					if (File.Exists(CData.GetSoundFileName(this.ED_Name.Text)))
					{
						return E_FileSaveKind.change_error;
					}
				}

				return E_FileSaveKind.change_input;
			}
		}
		
		/// <summary>
		/// The recorder writes its result to tmpfile. That same path is then both the input to
		/// SetMainFile and the output of FormatWaveFile.
		/// </summary>
		private void BT_Record_Click(object sender, EventArgs e)
		{
			//最初はwavで保存された後読み込む。
			RecordForm rf = new RecordForm(tmpfile);
			if (rf.ShowDialog()!=DialogResult.OK) { rf.Dispose(); return; }
			
			this.MainWave = SetMainFile(tmpfile);
			File.Delete(tmpfile);

			drawWave();
			rf.Dispose();
		}

		//*********************************************************
		//*********************ここからAquesTalk関係関数******************
		//*********************************************************

		private void SelectSoundForm_Shown(object sender, EventArgs e)
		{
			// The undo stack is created here and tied to BT_Undo, before any volume change can
			// push to it.
			this.Undo = new CUndoSound(BT_Undo);
			
			// Voice names come from the .phont files in the install folder. The last talker and
			// speed saved in CData are restored.
			if (AquesTalkHandle!=IntPtr.Zero)
			{
				string[] flist = Directory.GetFiles(CData.InstallFolder+"\\phont","*.phont");

				foreach (string fnm in flist)
				{
					
					string fn = System.IO.Path.GetFileNameWithoutExtension(fnm);
					comboBox1.Items.Add(fn);
				}

				this.comboBox1.Text = CData.TalkerName;
				Speed.Value = CData.TalkSpeed;
			}

			//ファイルの名前の指定があったらそれを有効にする
			if (ED_Name.Text!="")
			{
				// If a name was passed in and its file exists, that sound is loaded and drawn as
				// soon as the dialog appears.
				string snddir = CData.GetSoundFileName(ED_Name.Text);
				if (System.IO.File.Exists(snddir))
				{
					this.MainWave = SetMainFile(snddir);
					drawWave();
				}
			}
		}
		
		private void BT_Seisei_Click(object sender, EventArgs e)
		{
			// Slider values 5..30 become synthesizer speeds 50..300. The voice and speed are saved
			// only when generating, not when just listening.
			Talk(this.Speed.Value * 10, this.ED_SeiseiText.Text, true);

			CData.TalkerName = this.comboBox1.Text;
			CData.TalkSpeed = this.Speed.Value;
			CData.SaveOptionFile("");
		}
		
		private void BT_AquesSityou_Click(object sender, EventArgs e)
		{
			Talk(this.Speed.Value*10, this.ED_SeiseiText.Text, false);
		}
		
		private void LoadFile(string pfnm)
		{			
			// The same voice name returns at once. The name is recorded before the existence
			// check, so a missing .phont leaves VoiceData zero for repeated calls with that name.
			if (VoiceName==pfnm) return;
			if (VoiceData!=IntPtr.Zero)
			{
				Marshal.FreeHGlobal(VoiceData);
				VoiceData = IntPtr.Zero;
			}

			this.VoiceName = pfnm;
			
			string PCTName = CData.InstallFolder+"\\phont\\"+pfnm+".phont";
			if (!File.Exists(PCTName))
			{
				return ;
			}

			FileStream fs = new FileStream(PCTName,FileMode.Open,FileAccess.Read);
			byte[] _SourceDataBytes = new byte[fs.Length];
			fs.Read(_SourceDataBytes,0,_SourceDataBytes.Length);
			fs.Close();

			int wInitDataSize = Marshal.SizeOf(typeof(byte))*_SourceDataBytes.Length;
			VoiceData = Marshal.AllocHGlobal(wInitDataSize);
			Marshal.Copy(_SourceDataBytes,0,VoiceData,_SourceDataBytes.Length);
		}

		private unsafe void Talk(int sp, string str, bool sv)
		{
			

			// The voice is loaded before stopping playback, so VoiceData matches the combo box on
			// every call.
			LoadFile(this.comboBox1.Text);

			//読んでいたら止めてから、読む
			if (AquesTalk2Da_IsPlay(AquesTalkHandle)!=0)
			{
				AquesTalk2Da_Stop(AquesTalkHandle);
			}
			// A text the converter cannot read (or no dictionary) is reported, and nothing is made.
			try
			{
				SetTalkData(str, sp);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}

			// Only the first chunk from SetTalkData, TalkData[0], is synthesized or played. sv
			// selects between building a wave (true) and speaking directly (false).
			if (sv)
			{
				int k=0;
				// k lives on the stack, and its address lets the synthesizer report the byte size
				// of the returned buffer.
				IntPtr pSize = new IntPtr(&k);

				IntPtr p = AquesTalk2_Synthe(TalkData[0].Text, sp, pSize, VoiceData);

				unsafe
				{
					if (p!=IntPtr.Zero)
					{
						byte* synthData = (byte*)p.ToPointer();

						// The native buffer is copied byte by byte into tmpfile and freed. The
						// file then goes through SetMainFile like any other source.
						BinaryWriter bw = new BinaryWriter(new FileStream(tmpfile, FileMode.Create));
						try
						{
							for (int i = 0; i < k; ++i)
							{
								bw.Write(synthData[i]);
							}
						}
						finally
						{
							bw.Close();
						}
					
						AquesTalk2_FreeWave(p);

						this.MainWave = SetMainFile(tmpfile);
						File.Delete(tmpfile);
						drawWave();
						BigChange = true;
					}
				}
			}
			else
			{
				//作成されたばかりですのでトークします
				AquesTalk2Da_Play(AquesTalkHandle, TalkData[0].Text, sp, VoiceData, this.Handle, 5523, 0);
			}
		}

		/// <summary>
		/// Splits the text at each run of two or more 。, after first turning ・ into 。. For example,
		/// "あ。。。い" gives chunk "あ。" with Muon 2, then "い" with Muon 0. CVc2.Convert may throw, and
		/// Talk reports that to the user.
		/// </summary>
		protected void SetTalkData(string txt, int sp)
		{
			//置き換え
			txt = txt.Replace('・','。');
			

			TalkData.Clear();
			
			int i;
			CTalkData td;			
			string wstr = txt;

			while (true)
			{
				int n;

				// Each chunk keeps the first 。 of the run. Muon counts the extra 。 that follow it.
				n = wstr.IndexOf("。。");
				if (n==-1)
				{
					td = new CTalkData();
					td.Text = new StringBuilder(CVc2.Convert(wstr));
					td.Speed = sp;
					td.Muon = 0;
					this.TalkData.Add(td);
					break;
				}
				else
				{
					td = new CTalkData();
					td.Text = new StringBuilder(CVc2.Convert(wstr.Substring(0, n+1)));
				
					wstr = wstr.Substring(n+1);
					// A rest of only 。 still keeps the chunk, with wstr left empty.
					for (i=0; i<=wstr.Length; i++)
					{
						if (i==wstr.Length || wstr[i]!='。')
						{
							wstr = wstr.Substring(i);
							td.Muon = i;
							td.Speed = sp;
							this.TalkData.Add(td);
							break;
						}
					}

					//後ろに文字がなかったら、終わる
					bool ok = false;
					// The split stops when the remainder holds only 。, 、, CR or LF, so trailing
					// punctuation adds no chunk.
					for (i=0; i<wstr.Length; i++)
					{
						if (wstr[i]!='。' && wstr[i]!='、'
							&& wstr[i]!='\n' && wstr[i]!='\r'
							)
						{
							ok = true;
							break;
						}
					}
					if (!ok) break;
				}
			}
		}

		/// <summary>
		/// Both speech buttons are enabled only while the text box is not empty.
		/// </summary>
		private void ED_SeiseiText_TextChanged(object sender, EventArgs e)
		{
			bool OK = true;
			if (ED_SeiseiText.Text=="")
			{
				OK = false;
			}

			this.BT_Seisei.Enabled = OK;
			this.BT_AquesSityou.Enabled = OK;
		}
		
		private void BT_Sansyou_Click(object sender, EventArgs e)
		{
			OpenFile(CData.SansyouSoundFolder);
		}

		private void OpenFile(string path)
		{
			OpenFileDialog of = new OpenFileDialog();
			string defname = "";
			string initialDir = path;	
			of.FileName = defname;
			of.InitialDirectory = initialDir;
			of.Filter = "Sound File|*.wav;*.mp3";
			of.FilterIndex = 1;
			of.Title = "サウンドファイル";
			//ダイアログボックスを閉じる前に現在のディレクトリを復元  
			of.RestoreDirectory = true;
			//存在しないファイルの名前が指定されたとき警告を表示するか
			//デフォルトはTrue
			of.CheckFileExists = true;
			//存在しないパスが指定されたとき警告を表示するか
			//デフォルトはTrue
			of.CheckPathExists = true;
			
			if (of.ShowDialog()==DialogResult.OK)
			{
				if (!System.IO.File.Exists(of.FileName))
				{
					MessageBox.Show("ファイルがありません","", MessageBoxButtons.OK);
				}
				else
				{
					CData.SansyouSoundFolder = Path.GetDirectoryName(of.FileName);
					CData.SaveOptionFile("");

					// A load that fails keeps the previous clip. The folder is still remembered,
					// and BigChange is still set.
					this.MainWave = SetMainFile(of.FileName) ?? this.MainWave;
					drawWave();
					BigChange = true;
				}
			}
			of.Dispose();
		}
		
		private void BT_Cancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}
		
		/// <summary>
		/// Accepts the selection only if it spans at least 2200 samples (about 1/20 s at 44100 Hz).
		/// It then settles FileName from the name state and cuts MainWave to the selection. With
		/// Syukusyou 100, a 22-pixel selection is the minimum.
		/// </summary>
		private void BT_OK_Click(object sender, EventArgs e)
		{
			//1/20秒以下はとる
			if (MainWave==null || SelWidth*Syukusyou<2200)
			{
				MessageBox.Show("選択範囲が小さすぎます");
				return;
			}

			E_FileSaveKind SKD = SaveFileKind;
			//文字切りだし
			if (SKD==E_FileSaveKind.Error)
			{
				MessageBox.Show("不適切な文字が含まれています。");
				return;
			}

			// An empty name box always gets a newly generated name, whatever else changed.
			if (ED_Name.Text=="")
			{
				this.FileName = CData.GetNewSoundFileName("");
			}
			else if (BigChange)
			{
				int ct=0;
				string nm = ED_Name.Text;
				//同名を使っている可能性のある場合は何回使われているか
				if (SKD==E_FileSaveKind.change_error)
				{
					MessageBox.Show("同名のデータがあります。名称を変えて下さい。");
					return;
				}
				else if (SKD==E_FileSaveKind.new_error || SKD==E_FileSaveKind.change_same)
				{
					// Counts how many button sound fields and commands, across both button sides
					// when a second panel exists, refer to this name. That count decides whether
					// overwriting needs confirmation.
					foreach (ButtonPanel bp in MainForm.ButtonPanelList)
					{
						CButtonInfo bi = bp.ButtonInfo1;
						if (CHanyou.isSameFileName(bi.SoundFileName, nm))
						{
							ct++;
						}
						if (bi.Command.UseSoundFile(nm))
						{
							ct++;
						}
						if (MainForm.PanelInfo.HaveSecondPanel)
						{
							bi = bp.ButtonInfo2;
							if (CHanyou.isSameFileName(bi.SoundFileName, nm))
							{
								ct++;
							}
							if (bi.Command.UseSoundFile(nm))
							{
								ct++;
							}
						}
					}

					// Confirmation is asked when the name has more than one use, or any use while
					// FileName is still unset. Yes asks a second time; No offers a new name
					// derived from the typed one; Cancel aborts.
					if (ct>1 || ((ct>0)&&(SKD==E_FileSaveKind.new_error)))
					{
						DialogResult dr;
						dr = MessageBox.Show("このサウンドは "+ct.ToString()+"箇所で使われています。元のファイルに保存しますか？\r\n元のファイルに保存した場合、このファイルを使っているところに影響します", "", System.Windows.Forms.MessageBoxButtons.YesNoCancel);
						if (dr==System.Windows.Forms.DialogResult.Yes)
						{
							dr = MessageBox.Show("念のために聞きます。\r\n本当に元のファイルに保存しますか？\r\n元のファイルに保存した場合、このファイルを使っているところに影響します", "", System.Windows.Forms.MessageBoxButtons.YesNo);
							if (dr!=System.Windows.Forms.DialogResult.Yes)
							{
								return;
							}
						}
						else if (dr==System.Windows.Forms.DialogResult.No)
						{
							//そうなら、別名に保存します。
							dr = MessageBox.Show("このボタンだけのサウンドとして保存しますか？", "", System.Windows.Forms.MessageBoxButtons.YesNo);
							if (dr==System.Windows.Forms.DialogResult.Yes)
							{
								FileName = CData.GetNewSoundFileName(ED_Name.Text);
							}
							else
							{
								return;
							}
						}
						else
						{
							return;
						}
					}
					// When no dialog chose a different name, the typed name is used.
					if (FileName=="") FileName = nm;
				}
				else if (SKD==E_FileSaveKind.change_same)
				{
					FileName = ED_Name.Text;
				}
				else
				{
					if (SKD==E_FileSaveKind.change_error)
					{
						MessageBox.Show("同名のデータがあります。名称を変えて下さい。");
						return;
					}
					else if (SKD==E_FileSaveKind.change_input || SKD==E_FileSaveKind.new_Input)
					{
						FileName = ED_Name.Text;
					}
				}
			}
			else
			{
				//内容は変えていないが、名前を変えている場合
				if (SKD==E_FileSaveKind.change_error)
				{
					MessageBox.Show("同名のデータがあります。名称を変えて下さい。");
					return;
				}
				// When the content has not changed much, the typed name is taken as is, unless it
				// collides with another existing file.
				FileName = ED_Name.Text;
			}

			//コピーしていない場合はビットが長くならない
			//SelStartとSelWidthは画面の点と合っているので、縮小率をかけなければならない
			short[] cut = CwavName.Cwav.CutWave(MainWave.getWaveData16(), SelStart*Syukusyou, SelWidth*Syukusyou);
			// MainWave is cut to the selection only here, after every naming check has passed, so
			// returning early leaves the clip intact.
			MainWave.SetWaveData16(cut);

			DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}
		
		/// <summary>
		/// Scales all samples by the chosen percent. A parse failure or any other exception leaves
		/// the wave unchanged.
		/// </summary>
		private void BT_Volume_Click(object sender, EventArgs e)
		{
			int ritu = 0;
			try
			{
				ritu = Convert.ToInt16(CB_Volume.Text);
				short[] d = this.MainWave.getWaveData16();
				short[] newd = new short[d.Length];
				for (int i=0; i<newd.Length; i++)
				{
					// Scaled in int before dividing, so 150 turns 1000 into 1500; what goes past the
					// short range is held at its end instead of wrapping round.
					newd[i] = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, (int)d[i]*ritu/100));
				}
				this.MainWave.SetWaveData16(newd);
				this.drawWave();

				// The pre-change samples are pushed only after the new data is set and drawn.
				this.Undo.Push(d);
			}
			catch
			{
				ritu = 0;
			}
		}
		
		/// <summary>
		/// Restores the samples saved by the last volume change and redraws, which also resets the
		/// selection.
		/// </summary>
		private void BT_Undo_Click(object sender, EventArgs e)
		{
			short[] d = this.Undo.Pop();
			this.MainWave.SetWaveData16(d);
			d = null;
			this.drawWave();
		}
		
		private void CB_Kakudairitu_SelectedIndexChanged(object sender, EventArgs e)
		{
			int size = 100;
			try
			{
				size = Convert.ToInt32(CB_Kakudairitu.Text);
			}
			catch
			{
			
			}
			
			// The zoom percent becomes samples per pixel: 100 gives 100, 50 gives 200, and 10
			// gives 1000. If the text fails to parse, size stays 100.
			this.Syukusyou = 10000/size;
			
			drawWave();
		}
		
		private void BT_FromBackup_Click(object sender, EventArgs e)
		{
			OpenFile(CData.BackupSoundFolder);
		}
		
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			// The player made in the constructor and the voice LoadFile read are released here.
			if (AquesTalkHandle!=IntPtr.Zero)
			{
				AquesTalk2Da_Release(AquesTalkHandle);
				AquesTalkHandle = IntPtr.Zero;
			}
			if (VoiceData!=IntPtr.Zero)
			{
				Marshal.FreeHGlobal(VoiceData);
				VoiceData = IntPtr.Zero;
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Builds the controls and wires their events. The speech group starts hidden, and BT_Undo
		/// and both speech buttons start disabled.
		/// </summary>
		private void InitializeComponent()
		{
			this.PictWav = new System.Windows.Forms.PictureBox();
			this.PN_Wave = new System.Windows.Forms.Panel();
			this.PictArea = new System.Windows.Forms.PictureBox();
			this.BT_Shityou = new System.Windows.Forms.Button();
			this.BT_SaveAs = new System.Windows.Forms.Button();
			this.LB_Title = new System.Windows.Forms.Label();
			this.ED_Name = new System.Windows.Forms.TextBox();
			this.Message = new System.Windows.Forms.Label();
			this.BT_OK = new System.Windows.Forms.Button();
			this.BT_Record = new System.Windows.Forms.Button();
			this.GP_ForAquesTalk = new System.Windows.Forms.GroupBox();
			this.ED_SeiseiText = new System.Windows.Forms.TextBox();
			this.BT_AquesSityou = new System.Windows.Forms.Button();
			this.BT_Seisei = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.Speed = new System.Windows.Forms.TrackBar();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.BT_Sansyou = new System.Windows.Forms.Button();
			this.BT_Cancel = new System.Windows.Forms.Button();
			this.BT_Volume = new System.Windows.Forms.Button();
			this.CB_Volume = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.BT_Undo = new System.Windows.Forms.Button();
			this.音量変更 = new System.Windows.Forms.GroupBox();
			this.CB_Kakudairitu = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.BT_FromBackup = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.PictWav)).BeginInit();
			this.PN_Wave.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PictArea)).BeginInit();
			this.GP_ForAquesTalk.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Speed)).BeginInit();
			this.音量変更.SuspendLayout();
			this.SuspendLayout();
			// 
			// PictWav
			// 
			this.PictWav.Location = new System.Drawing.Point(72, 90);
			this.PictWav.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.PictWav.Name = "PictWav";
			this.PictWav.Size = new System.Drawing.Size(1425, 300);
			this.PictWav.TabIndex = 0;
			this.PictWav.TabStop = false;
			this.PictWav.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PictWav_MouseDown);
			this.PictWav.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PictWav_MouseMove);
			this.PictWav.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PictWav_MouseUp);
			// 
			// PN_Wave
			// 
			this.PN_Wave.AutoScroll = true;
			this.PN_Wave.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.PN_Wave.Controls.Add(this.PictWav);
			this.PN_Wave.Controls.Add(this.PictArea);
			this.PN_Wave.Location = new System.Drawing.Point(20, 78);
			this.PN_Wave.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.PN_Wave.Name = "PN_Wave";
			this.PN_Wave.Size = new System.Drawing.Size(1508, 300);
			this.PN_Wave.TabIndex = 1;
			// 
			// PictArea
			// 
			this.PictArea.Location = new System.Drawing.Point(197, 50);
			this.PictArea.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.PictArea.Name = "PictArea";
			this.PictArea.Size = new System.Drawing.Size(167, 75);
			this.PictArea.TabIndex = 1;
			this.PictArea.TabStop = false;
			// 
			// BT_Shityou
			// 
			this.BT_Shityou.Location = new System.Drawing.Point(918, 386);
			this.BT_Shityou.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_Shityou.Name = "BT_Shityou";
			this.BT_Shityou.Size = new System.Drawing.Size(210, 62);
			this.BT_Shityou.TabIndex = 2;
			this.BT_Shityou.Text = "試聴";
			this.BT_Shityou.UseVisualStyleBackColor = true;
			this.BT_Shityou.Click += new System.EventHandler(this.BT_Shityou_Click);
			// 
			// BT_SaveAs
			// 
			this.BT_SaveAs.Location = new System.Drawing.Point(1347, 420);
			this.BT_SaveAs.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_SaveAs.Name = "BT_SaveAs";
			this.BT_SaveAs.Size = new System.Drawing.Size(147, 70);
			this.BT_SaveAs.TabIndex = 3;
			this.BT_SaveAs.Text = "別に使うファイルとして保存";
			this.BT_SaveAs.UseVisualStyleBackColor = true;
			this.BT_SaveAs.Click += new System.EventHandler(this.BT_SaveAs_Click);
			// 
			// LB_Title
			// 
			this.LB_Title.AutoSize = true;
			this.LB_Title.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.LB_Title.Location = new System.Drawing.Point(43, 22);
			this.LB_Title.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.LB_Title.Name = "LB_Title";
			this.LB_Title.Size = new System.Drawing.Size(73, 29);
			this.LB_Title.TabIndex = 4;
			this.LB_Title.Text = "名称";
			// 
			// ED_Name
			// 
			this.ED_Name.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ED_Name.Location = new System.Drawing.Point(237, 18);
			this.ED_Name.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.ED_Name.Name = "ED_Name";
			this.ED_Name.Size = new System.Drawing.Size(341, 36);
			this.ED_Name.TabIndex = 5;
			this.ED_Name.TextChanged += new System.EventHandler(this.ED_Name_TextChanged);
			// 
			// Message
			// 
			this.Message.AutoSize = true;
			this.Message.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Message.Location = new System.Drawing.Point(590, 28);
			this.Message.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.Message.Name = "Message";
			this.Message.Size = new System.Drawing.Size(89, 29);
			this.Message.TabIndex = 6;
			this.Message.Text = "label2";
			// 
			// BT_OK
			// 
			this.BT_OK.Location = new System.Drawing.Point(1127, 680);
			this.BT_OK.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_OK.Name = "BT_OK";
			this.BT_OK.Size = new System.Drawing.Size(170, 52);
			this.BT_OK.TabIndex = 7;
			this.BT_OK.Text = "登録";
			this.BT_OK.UseVisualStyleBackColor = true;
			this.BT_OK.Click += new System.EventHandler(this.BT_OK_Click);
			// 
			// BT_Record
			// 
			this.BT_Record.Location = new System.Drawing.Point(565, 464);
			this.BT_Record.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_Record.Name = "BT_Record";
			this.BT_Record.Size = new System.Drawing.Size(148, 63);
			this.BT_Record.TabIndex = 8;
			this.BT_Record.Text = "マイクで録音";
			this.BT_Record.UseVisualStyleBackColor = true;
			this.BT_Record.Click += new System.EventHandler(this.BT_Record_Click);
			// 
			// GP_ForAquesTalk
			// 
			this.GP_ForAquesTalk.Controls.Add(this.ED_SeiseiText);
			this.GP_ForAquesTalk.Controls.Add(this.BT_AquesSityou);
			this.GP_ForAquesTalk.Controls.Add(this.BT_Seisei);
			this.GP_ForAquesTalk.Controls.Add(this.label2);
			this.GP_ForAquesTalk.Controls.Add(this.Speed);
			this.GP_ForAquesTalk.Controls.Add(this.label3);
			this.GP_ForAquesTalk.Controls.Add(this.comboBox1);
			this.GP_ForAquesTalk.ForeColor = System.Drawing.Color.Black;
			this.GP_ForAquesTalk.Location = new System.Drawing.Point(47, 387);
			this.GP_ForAquesTalk.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.GP_ForAquesTalk.Name = "GP_ForAquesTalk";
			this.GP_ForAquesTalk.Padding = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.GP_ForAquesTalk.Size = new System.Drawing.Size(487, 272);
			this.GP_ForAquesTalk.TabIndex = 9;
			this.GP_ForAquesTalk.TabStop = false;
			this.GP_ForAquesTalk.Text = "HeartyLadderのアクエストークで生成";
			this.GP_ForAquesTalk.Visible = false;
			// 
			// ED_SeiseiText
			// 
			this.ED_SeiseiText.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.ED_SeiseiText.Location = new System.Drawing.Point(32, 148);
			this.ED_SeiseiText.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.ED_SeiseiText.Name = "ED_SeiseiText";
			this.ED_SeiseiText.Size = new System.Drawing.Size(442, 25);
			this.ED_SeiseiText.TabIndex = 10;
			this.ED_SeiseiText.TextChanged += new System.EventHandler(this.ED_SeiseiText_TextChanged);
			// 
			// BT_AquesSityou
			// 
			this.BT_AquesSityou.Enabled = false;
			this.BT_AquesSityou.Location = new System.Drawing.Point(57, 186);
			this.BT_AquesSityou.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_AquesSityou.Name = "BT_AquesSityou";
			this.BT_AquesSityou.Size = new System.Drawing.Size(145, 60);
			this.BT_AquesSityou.TabIndex = 11;
			this.BT_AquesSityou.Text = "試聴";
			this.BT_AquesSityou.UseVisualStyleBackColor = true;
			this.BT_AquesSityou.Click += new System.EventHandler(this.BT_AquesSityou_Click);
			// 
			// BT_Seisei
			// 
			this.BT_Seisei.Enabled = false;
			this.BT_Seisei.Location = new System.Drawing.Point(263, 186);
			this.BT_Seisei.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_Seisei.Name = "BT_Seisei";
			this.BT_Seisei.Size = new System.Drawing.Size(145, 60);
			this.BT_Seisei.TabIndex = 10;
			this.BT_Seisei.Text = "生成";
			this.BT_Seisei.UseVisualStyleBackColor = true;
			this.BT_Seisei.Click += new System.EventHandler(this.BT_Seisei_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(0, 86);
			this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(104, 18);
			this.label2.TabIndex = 6;
			this.label2.Text = "話す時の速さ";
			// 
			// Speed
			// 
			this.Speed.Location = new System.Drawing.Point(125, 72);
			this.Speed.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.Speed.Maximum = 30;
			this.Speed.Minimum = 5;
			this.Speed.Name = "Speed";
			this.Speed.Size = new System.Drawing.Size(298, 69);
			this.Speed.TabIndex = 4;
			this.Speed.Value = 5;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(0, 34);
			this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(77, 18);
			this.label3.TabIndex = 3;
			this.label3.Text = "声の種類";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(108, 34);
			this.comboBox1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(199, 26);
			this.comboBox1.TabIndex = 2;
			// 
			// BT_Sansyou
			// 
			this.BT_Sansyou.Location = new System.Drawing.Point(565, 387);
			this.BT_Sansyou.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_Sansyou.Name = "BT_Sansyou";
			this.BT_Sansyou.Size = new System.Drawing.Size(148, 62);
			this.BT_Sansyou.TabIndex = 10;
			this.BT_Sansyou.Text = "ファイルより読込";
			this.BT_Sansyou.UseVisualStyleBackColor = true;
			this.BT_Sansyou.Click += new System.EventHandler(this.BT_Sansyou_Click);
			// 
			// BT_Cancel
			// 
			this.BT_Cancel.Location = new System.Drawing.Point(1347, 680);
			this.BT_Cancel.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_Cancel.Name = "BT_Cancel";
			this.BT_Cancel.Size = new System.Drawing.Size(170, 52);
			this.BT_Cancel.TabIndex = 11;
			this.BT_Cancel.Text = "キャンセル";
			this.BT_Cancel.UseVisualStyleBackColor = true;
			this.BT_Cancel.Click += new System.EventHandler(this.BT_Cancel_Click);
			// 
			// BT_Volume
			// 
			this.BT_Volume.Location = new System.Drawing.Point(145, 34);
			this.BT_Volume.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_Volume.Name = "BT_Volume";
			this.BT_Volume.Size = new System.Drawing.Size(125, 34);
			this.BT_Volume.TabIndex = 12;
			this.BT_Volume.Text = "変更";
			this.BT_Volume.UseVisualStyleBackColor = true;
			this.BT_Volume.Click += new System.EventHandler(this.BT_Volume_Click);
			// 
			// CB_Volume
			// 
			this.CB_Volume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB_Volume.FormattingEnabled = true;
			this.CB_Volume.Items.AddRange(new object[] {
									"10",
									"20",
									"30",
									"40",
									"50",
									"60",
									"70",
									"80",
									"90",
									"110",
									"120",
									"130",
									"140",
									"150",
									"160",
									"170",
									"180",
									"190",
									"200"});
			this.CB_Volume.Location = new System.Drawing.Point(15, 30);
			this.CB_Volume.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.CB_Volume.Name = "CB_Volume";
			this.CB_Volume.Size = new System.Drawing.Size(77, 26);
			this.CB_Volume.TabIndex = 13;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(106, 42);
			this.label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(26, 18);
			this.label4.TabIndex = 14;
			this.label4.Text = "％";
			// 
			// BT_Undo
			// 
			this.BT_Undo.Enabled = false;
			this.BT_Undo.Location = new System.Drawing.Point(47, 86);
			this.BT_Undo.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_Undo.Name = "BT_Undo";
			this.BT_Undo.Size = new System.Drawing.Size(125, 34);
			this.BT_Undo.TabIndex = 15;
			this.BT_Undo.Text = "戻す";
			this.BT_Undo.UseVisualStyleBackColor = true;
			this.BT_Undo.Click += new System.EventHandler(this.BT_Undo_Click);
			// 
			// 音量変更
			// 
			this.音量変更.Controls.Add(this.BT_Undo);
			this.音量変更.Controls.Add(this.BT_Volume);
			this.音量変更.Controls.Add(this.label4);
			this.音量変更.Controls.Add(this.CB_Volume);
			this.音量変更.Location = new System.Drawing.Point(783, 501);
			this.音量変更.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.音量変更.Name = "音量変更";
			this.音量変更.Padding = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.音量変更.Size = new System.Drawing.Size(290, 132);
			this.音量変更.TabIndex = 16;
			this.音量変更.TabStop = false;
			this.音量変更.Text = "音量変更";
			// 
			// CB_Kakudairitu
			// 
			this.CB_Kakudairitu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB_Kakudairitu.FormattingEnabled = true;
			this.CB_Kakudairitu.Items.AddRange(new object[] {
									"100",
									"75",
									"50",
									"25",
									"20",
									"10"});
			this.CB_Kakudairitu.Location = new System.Drawing.Point(1347, 28);
			this.CB_Kakudairitu.Name = "CB_Kakudairitu";
			this.CB_Kakudairitu.Size = new System.Drawing.Size(92, 26);
			this.CB_Kakudairitu.TabIndex = 17;
			this.CB_Kakudairitu.SelectedIndexChanged += new System.EventHandler(this.CB_Kakudairitu_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(1447, 31);
			this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(26, 18);
			this.label1.TabIndex = 18;
			this.label1.Text = "％";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(1278, 31);
			this.label5.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(62, 18);
			this.label5.TabIndex = 19;
			this.label5.Text = "縮小率";
			// 
			// BT_FromBackup
			// 
			this.BT_FromBackup.Location = new System.Drawing.Point(727, 386);
			this.BT_FromBackup.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_FromBackup.Name = "BT_FromBackup";
			this.BT_FromBackup.Size = new System.Drawing.Size(148, 62);
			this.BT_FromBackup.TabIndex = 20;
			this.BT_FromBackup.Text = "バックアップファイルより";
			this.BT_FromBackup.UseVisualStyleBackColor = true;
			this.BT_FromBackup.Click += new System.EventHandler(this.BT_FromBackup_Click);
			// 
			// SelectSoundForm
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1595, 750);
			this.Controls.Add(this.BT_FromBackup);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.CB_Kakudairitu);
			this.Controls.Add(this.音量変更);
			this.Controls.Add(this.BT_Cancel);
			this.Controls.Add(this.BT_Sansyou);
			this.Controls.Add(this.GP_ForAquesTalk);
			this.Controls.Add(this.BT_Record);
			this.Controls.Add(this.BT_OK);
			this.Controls.Add(this.Message);
			this.Controls.Add(this.ED_Name);
			this.Controls.Add(this.LB_Title);
			this.Controls.Add(this.BT_SaveAs);
			this.Controls.Add(this.BT_Shityou);
			this.Controls.Add(this.PN_Wave);
			this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.Name = "SelectSoundForm";
			this.Text = "SelectSoundForm";
			this.Shown += new System.EventHandler(this.SelectSoundForm_Shown);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.SelectSoundForm_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.SelectSoundForm_DragEnter);
			((System.ComponentModel.ISupportInitialize)(this.PictWav)).EndInit();
			this.PN_Wave.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.PictArea)).EndInit();
			this.GP_ForAquesTalk.ResumeLayout(false);
			this.GP_ForAquesTalk.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.Speed)).EndInit();
			this.音量変更.ResumeLayout(false);
			this.音量変更.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
