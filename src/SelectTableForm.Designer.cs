namespace PanelMaker
{
    partial class SelectTableForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.TablePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.BT_Cancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 445);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(659, 44);
            this.panel1.TabIndex = 0;
            // 
            // BT_Cancel
            // 
            this.BT_Cancel.Location = new System.Drawing.Point(243, 3);
            this.BT_Cancel.Name = "BT_Cancel";
            this.BT_Cancel.Size = new System.Drawing.Size(146, 37);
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
            this.FolderTree.Name = "FolderTree";
            this.FolderTree.Size = new System.Drawing.Size(184, 445);
            this.FolderTree.TabIndex = 1;
            this.FolderTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.FolderTree_AfterSelect);
            // 
            // TablePanel
            // 
            this.TablePanel.AutoScroll = true;
            this.TablePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.TablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TablePanel.Location = new System.Drawing.Point(184, 0);
            this.TablePanel.Name = "TablePanel";
            this.TablePanel.Size = new System.Drawing.Size(475, 445);
            this.TablePanel.TabIndex = 6;
            // 
            // SelectTableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(659, 489);
            this.Controls.Add(this.TablePanel);
            this.Controls.Add(this.FolderTree);
            this.Controls.Add(this.panel1);
            this.Name = "SelectTableForm";
            this.Text = "パネル選択";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectTableForm_FormClosing);
            this.Load += new System.EventHandler(this.SelectTableForm_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TreeView FolderTree;
        private System.Windows.Forms.FlowLayoutPanel TablePanel;
        private System.Windows.Forms.Button BT_Cancel;
    }
}
