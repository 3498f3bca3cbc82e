/*
 * Builds its controls in code and records in two clicks: the first creates the device and a WAV
 * writer and starts recording, and the second stops it. The dialog closes only in
 * RecordingStopped, after the writer is disposed. Cancel during recording sets a flag, and
 * RecordingStopped then deletes the file and closes with Cancel.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NAudio.Wave;

namespace PanelMaker
{
    /// <summary>
    /// Records from the microphone into a 16-bit mono 44.1 kHz WAV at wavPath until the user
    /// stops; the dialog then closes with OK. With no recording device it says so, leaves no file
    /// and closes with Cancel.
    /// </summary>
    public class RecordForm : Form
    {
        private string WavPath;
        private WaveInEvent WaveIn = null;
        private WaveFileWriter Writer = null;
        private Button BT_Record;
        private Button BT_Cancel;
        private Label LB_Status;
        private bool Cancelled = false;

        public RecordForm(string wavPath)
        {
            WavPath = wavPath;
            Text = "マイクで録音";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // Without a control box the dialog can be left only through its own buttons, so
            // recording is always stopped before it closes.
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(320, 110);
            LB_Status = new Label { Text = "「録音開始」を押して話して下さい。", Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(296, 40) };
            BT_Record = new Button { Text = "録音開始", Location = new System.Drawing.Point(12, 64), Size = new System.Drawing.Size(140, 32) };
            BT_Cancel = new Button { Text = "キャンセル", Location = new System.Drawing.Point(168, 64), Size = new System.Drawing.Size(140, 32) };
            BT_Record.Click += BT_Record_Click;
            BT_Cancel.Click += BT_Cancel_Click;
            Controls.Add(LB_Status);
            Controls.Add(BT_Record);
            Controls.Add(BT_Cancel);
            Shown += RecordForm_Shown;
        }

        private static bool HaveDevice()
        {
            try
            {
                // DeviceCount is read inside try because a failure here is treated as having no
                // device.
                return WaveInEvent.DeviceCount > 0;
            }
            catch (Exception)
            {
                // NAudio's WaveIn needs winmm, which only Windows has.
                return false;
            }
        }

        private void RecordForm_Shown(object sender, EventArgs e)
        {
            if (HaveDevice()) return;
            // File.Delete does nothing when the file is absent; this removes any file already at
            // WavPath so no file is left.
            File.Delete(WavPath);
            MessageBox.Show("録音できるデバイスがありません。");
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void BT_Record_Click(object sender, EventArgs e)
        {
            if (WaveIn == null)
            {
                WaveIn = new WaveInEvent();
                // 44100 Hz, 16 bits per sample, one channel.
                WaveIn.WaveFormat = new WaveFormat(44100, 16, 1);
                Writer = new WaveFileWriter(WavPath, WaveIn.WaveFormat);
                // Only BytesRecorded bytes are written, since the buffer can be longer than the
                // data it holds.
                WaveIn.DataAvailable += (s, a) => Writer.Write(a.Buffer, 0, a.BytesRecorded);
                WaveIn.RecordingStopped += WaveIn_RecordingStopped;
                WaveIn.StartRecording();
                BT_Record.Text = "停止";
                LB_Status.Text = "録音中...";
            }
            else
            {
                // The button is disabled so that Stop cannot be pressed twice; the dialog closes
                // in RecordingStopped.
                BT_Record.Enabled = false;
                WaveIn.StopRecording();
            }
        }

        private void BT_Cancel_Click(object sender, EventArgs e)
        {
            if (WaveIn != null)
            {
                // The flag is read in RecordingStopped, which deletes the file and ends the dialog
                // with Cancel.
                Cancelled = true;
                WaveIn.StopRecording();
                return;
            }
            DialogResult = DialogResult.Cancel;
            Close();
        }

        // Raised on this form's thread once the last buffer has been written.
        private void WaveIn_RecordingStopped(object sender, StoppedEventArgs e)
        {
            // The writer is disposed first so the WAV file is finished and no longer open before
            // it may be deleted.
            Writer.Dispose();
            WaveIn.Dispose();
            if (Cancelled) File.Delete(WavPath);
            DialogResult = Cancelled ? DialogResult.Cancel : DialogResult.OK;
            Close();
        }
    }
}
