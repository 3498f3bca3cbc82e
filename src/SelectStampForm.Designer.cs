namespace PanelMaker
{
    partial class SelectStampForm
    {

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// components is never assigned here; the runtime image buttons and their bitmaps are
        /// disposed in SelectStampForm_FormClosing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.BT_Cancel = new System.Windows.Forms.Button();
            this.FolderTree = new System.Windows.Forms.TreeView();
            this.TanbunPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.BT_NewImage = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.BT_NewImage);
            this.panel1.Controls.Add(this.BT_Cancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 668);
            this.panel1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1098, 66);
            this.panel1.TabIndex = 0;
            // 
            // BT_Cancel
            // 
            this.BT_Cancel.Location = new System.Drawing.Point(405, 4);
            this.BT_Cancel.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.BT_Cancel.Name = "BT_Cancel";
            this.BT_Cancel.Size = new System.Drawing.Size(243, 56);
            this.BT_Cancel.TabIndex = 0;
            this.BT_Cancel.Text = "キャンセル";
            this.BT_Cancel.UseVisualStyleBackColor = true;
            this.BT_Cancel.Click += new System.EventHandler(this.BT_Cancel_Click);
            // 
            // FolderTree
            // 
            this.FolderTree.AllowDrop = true;
            this.FolderTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.FolderTree.FullRowSelect = true;
            this.FolderTree.Location = new System.Drawing.Point(0, 0);
            this.FolderTree.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.FolderTree.Name = "FolderTree";
            this.FolderTree.Size = new System.Drawing.Size(206, 668);
            this.FolderTree.TabIndex = 1;
            this.FolderTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.FolderTree_AfterSelect);
            // 
            // TanbunPanel
            // 
            this.TanbunPanel.AutoScroll = true;
            this.TanbunPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.TanbunPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TanbunPanel.Location = new System.Drawing.Point(206, 0);
            this.TanbunPanel.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.TanbunPanel.Name = "TanbunPanel";
            this.TanbunPanel.Size = new System.Drawing.Size(892, 668);
            this.TanbunPanel.TabIndex = 6;
            // 
            // BT_NewImage
            // 
            this.BT_NewImage.Location = new System.Drawing.Point(102, 5);
            this.BT_NewImage.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.BT_NewImage.Name = "BT_NewImage";
            this.BT_NewImage.Size = new System.Drawing.Size(147, 56);
            this.BT_NewImage.TabIndex = 1;
            this.BT_NewImage.Text = "新たに取得";
            this.BT_NewImage.UseVisualStyleBackColor = true;
            this.BT_NewImage.Click += new System.EventHandler(this.BT_NewImage_Click);
            // 
            // SelectStampForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1098, 734);
            this.Controls.Add(this.TanbunPanel);
            this.Controls.Add(this.FolderTree);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "SelectStampForm";
            this.Text = "SelectStanpForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectStampForm_FormClosing);
            this.Load += new System.EventHandler(this.SelectStanpForm_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TreeView FolderTree;
        private System.Windows.Forms.FlowLayoutPanel TanbunPanel;
        private System.Windows.Forms.Button BT_Cancel;
        private System.Windows.Forms.Button BT_NewImage;
    }
}
