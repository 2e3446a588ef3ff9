namespace caldevel
{
    partial class Form1
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            bllmselectionofllmfile = new Button();
            ofdllmselectionofllmfile = new OpenFileDialog();
            label1 = new Label();
            labllmselectedfilepathandfilename = new Label();
            labprompt = new Label();
            tbpromptfromuser = new TextBox();
            tbreplyfromllm = new TextBox();
            label2 = new Label();
            menuStrip1 = new MenuStrip();
            programToolStripMenuItem = new ToolStripMenuItem();
            miinfo = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            miaban = new ToolStripMenuItem();
            mODELLLMToolStripMenuItem = new ToolStripMenuItem();
            millmselectionofllmfile = new ToolStripMenuItem();
            conversatieToolStripMenuItem = new ToolStripMenuItem();
            miconvsavetofile = new ToolStripMenuItem();
            statusStrip1 = new StatusStrip();
            tslabdatetimenow = new ToolStripStatusLabel();
            tspbar = new ToolStripProgressBar();
            timerdatetimenow = new System.Windows.Forms.Timer(components);
            berasetextreplies = new Button();
            sfdconvsavetofile = new SaveFileDialog();
            label3 = new Label();
            nudtemp = new NumericUpDown();
            nudtopk = new NumericUpDown();
            label4 = new Label();
            nudtopp = new NumericUpDown();
            label5 = new Label();
            nudcontextsize = new NumericUpDown();
            label6 = new Label();
            bmodelparamsset = new Button();
            menuStrip1.SuspendLayout();
            statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudtemp).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudtopk).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudtopp).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudcontextsize).BeginInit();
            SuspendLayout();
            // 
            // bllmselectionofllmfile
            // 
            bllmselectionofllmfile.BackColor = Color.MidnightBlue;
            bllmselectionofllmfile.Cursor = Cursors.Hand;
            bllmselectionofllmfile.ForeColor = Color.Yellow;
            bllmselectionofllmfile.Location = new Point(484, 130);
            bllmselectionofllmfile.Name = "bllmselectionofllmfile";
            bllmselectionofllmfile.Size = new Size(300, 31);
            bllmselectionofllmfile.TabIndex = 0;
            bllmselectionofllmfile.Text = "Click aici sau in meniul \"MODEL - LLM\" pentru selectare";
            bllmselectionofllmfile.UseVisualStyleBackColor = false;
            bllmselectionofllmfile.Visible = false;
            bllmselectionofllmfile.Click += bllmselectionofllmfile_Click;
            // 
            // ofdllmselectionofllmfile
            // 
            ofdllmselectionofllmfile.FileName = "openFileDialog1";
            // 
            // label1
            // 
            label1.BackColor = Color.Indigo;
            label1.BorderStyle = BorderStyle.Fixed3D;
            label1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.ForeColor = Color.Yellow;
            label1.Location = new Point(12, 60);
            label1.Name = "label1";
            label1.Size = new Size(234, 31);
            label1.TabIndex = 1;
            label1.Text = "Parametrii LLM cu care se va dialoga:";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labllmselectedfilepathandfilename
            // 
            labllmselectedfilepathandfilename.BackColor = Color.MidnightBlue;
            labllmselectedfilepathandfilename.BorderStyle = BorderStyle.Fixed3D;
            labllmselectedfilepathandfilename.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labllmselectedfilepathandfilename.ForeColor = Color.Yellow;
            labllmselectedfilepathandfilename.Location = new Point(12, 94);
            labllmselectedfilepathandfilename.Name = "labllmselectedfilepathandfilename";
            labllmselectedfilepathandfilename.Size = new Size(488, 30);
            labllmselectedfilepathandfilename.TabIndex = 2;
            labllmselectedfilepathandfilename.Text = "[calea spre fisierul modelului]";
            labllmselectedfilepathandfilename.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labprompt
            // 
            labprompt.BackColor = Color.Transparent;
            labprompt.BorderStyle = BorderStyle.Fixed3D;
            labprompt.Location = new Point(12, 130);
            labprompt.Name = "labprompt";
            labprompt.Size = new Size(560, 20);
            labprompt.TabIndex = 3;
            labprompt.Text = "Textul de trimis catre LLM ------ trimiterea se face apasand tasta ENTER:";
            labprompt.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbpromptfromuser
            // 
            tbpromptfromuser.BackColor = Color.Black;
            tbpromptfromuser.Enabled = false;
            tbpromptfromuser.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            tbpromptfromuser.ForeColor = Color.Lime;
            tbpromptfromuser.Location = new Point(12, 153);
            tbpromptfromuser.Multiline = true;
            tbpromptfromuser.Name = "tbpromptfromuser";
            tbpromptfromuser.Size = new Size(760, 40);
            tbpromptfromuser.TabIndex = 5;
            tbpromptfromuser.KeyUp += tbpromptfromuser_KeyUp;
            // 
            // tbreplyfromllm
            // 
            tbreplyfromllm.BackColor = Color.Black;
            tbreplyfromllm.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            tbreplyfromllm.ForeColor = Color.Cyan;
            tbreplyfromllm.Location = new Point(12, 219);
            tbreplyfromllm.Multiline = true;
            tbreplyfromllm.Name = "tbreplyfromllm";
            tbreplyfromllm.ReadOnly = true;
            tbreplyfromllm.ScrollBars = ScrollBars.Vertical;
            tbreplyfromllm.Size = new Size(760, 317);
            tbreplyfromllm.TabIndex = 6;
            // 
            // label2
            // 
            label2.BackColor = Color.Transparent;
            label2.BorderStyle = BorderStyle.Fixed3D;
            label2.Location = new Point(12, 196);
            label2.Name = "label2";
            label2.Size = new Size(560, 20);
            label2.TabIndex = 5;
            label2.Text = "Replica de la LLM:";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // menuStrip1
            // 
            menuStrip1.Font = new Font("Tahoma", 8F);
            menuStrip1.Items.AddRange(new ToolStripItem[] { programToolStripMenuItem, mODELLLMToolStripMenuItem, conversatieToolStripMenuItem });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(784, 24);
            menuStrip1.TabIndex = 8;
            menuStrip1.Text = "menuStrip1";
            // 
            // programToolStripMenuItem
            // 
            programToolStripMenuItem.BackColor = Color.MidnightBlue;
            programToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { miinfo, toolStripSeparator1, miaban });
            programToolStripMenuItem.Font = new Font("Tahoma", 8F, FontStyle.Bold | FontStyle.Italic);
            programToolStripMenuItem.ForeColor = Color.White;
            programToolStripMenuItem.Name = "programToolStripMenuItem";
            programToolStripMenuItem.Size = new Size(68, 20);
            programToolStripMenuItem.Text = "Program";
            // 
            // miinfo
            // 
            miinfo.BackColor = Color.Indigo;
            miinfo.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            miinfo.ForeColor = Color.White;
            miinfo.Name = "miinfo";
            miinfo.Size = new Size(117, 22);
            miinfo.Text = "Info";
            miinfo.Click += miinfo_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(114, 6);
            // 
            // miaban
            // 
            miaban.BackColor = Color.DarkRed;
            miaban.Font = new Font("Tahoma", 8F);
            miaban.ForeColor = Color.Yellow;
            miaban.Name = "miaban";
            miaban.Size = new Size(117, 22);
            miaban.Text = "Abandon";
            miaban.Click += miaban_Click;
            // 
            // mODELLLMToolStripMenuItem
            // 
            mODELLLMToolStripMenuItem.BackColor = Color.Black;
            mODELLLMToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { millmselectionofllmfile });
            mODELLLMToolStripMenuItem.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            mODELLLMToolStripMenuItem.ForeColor = Color.Cyan;
            mODELLLMToolStripMenuItem.Name = "mODELLLMToolStripMenuItem";
            mODELLLMToolStripMenuItem.Size = new Size(90, 20);
            mODELLLMToolStripMenuItem.Text = "MODEL - LLM";
            // 
            // millmselectionofllmfile
            // 
            millmselectionofllmfile.BackColor = Color.Black;
            millmselectionofllmfile.Enabled = false;
            millmselectionofllmfile.ForeColor = Color.Cyan;
            millmselectionofllmfile.Name = "millmselectionofllmfile";
            millmselectionofllmfile.Size = new Size(290, 22);
            millmselectionofllmfile.Text = "Click aici pentru a ALEGE un model LLM";
            millmselectionofllmfile.Click += millmselectionofllmfile_Click;
            // 
            // conversatieToolStripMenuItem
            // 
            conversatieToolStripMenuItem.BackColor = Color.DarkSlateGray;
            conversatieToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { miconvsavetofile });
            conversatieToolStripMenuItem.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            conversatieToolStripMenuItem.ForeColor = Color.Azure;
            conversatieToolStripMenuItem.Name = "conversatieToolStripMenuItem";
            conversatieToolStripMenuItem.Size = new Size(87, 20);
            conversatieToolStripMenuItem.Text = "Conversatie";
            // 
            // miconvsavetofile
            // 
            miconvsavetofile.BackColor = Color.DarkSlateGray;
            miconvsavetofile.ForeColor = Color.White;
            miconvsavetofile.Name = "miconvsavetofile";
            miconvsavetofile.Size = new Size(161, 22);
            miconvsavetofile.Text = "Salvare in fisier";
            miconvsavetofile.Click += miconvsavetofile_Click;
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] { tslabdatetimenow, tspbar });
            statusStrip1.Location = new Point(0, 539);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(784, 22);
            statusStrip1.TabIndex = 9;
            statusStrip1.Text = "statusStrip1";
            // 
            // tslabdatetimenow
            // 
            tslabdatetimenow.BackColor = Color.DarkSlateGray;
            tslabdatetimenow.Font = new Font("Tahoma", 8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            tslabdatetimenow.ForeColor = Color.White;
            tslabdatetimenow.Name = "tslabdatetimenow";
            tslabdatetimenow.Size = new Size(92, 17);
            tslabdatetimenow.Text = "[datetimenow]";
            // 
            // tspbar
            // 
            tspbar.BackColor = Color.Black;
            tspbar.ForeColor = Color.Lime;
            tspbar.Name = "tspbar";
            tspbar.Size = new Size(100, 16);
            tspbar.Step = 1;
            tspbar.Style = ProgressBarStyle.Continuous;
            // 
            // timerdatetimenow
            // 
            timerdatetimenow.Enabled = true;
            timerdatetimenow.Interval = 15000;
            timerdatetimenow.Tick += timerdatetimenow_Tick;
            // 
            // berasetextreplies
            // 
            berasetextreplies.BackColor = Color.DarkRed;
            berasetextreplies.Cursor = Cursors.Hand;
            berasetextreplies.Font = new Font("Tahoma", 8.25F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            berasetextreplies.ForeColor = Color.White;
            berasetextreplies.Location = new Point(572, 195);
            berasetextreplies.Name = "berasetextreplies";
            berasetextreplies.Size = new Size(200, 23);
            berasetextreplies.TabIndex = 7;
            berasetextreplies.Text = "Sterg toate replicile";
            berasetextreplies.UseVisualStyleBackColor = false;
            berasetextreplies.Click += berasetextreplies_Click;
            // 
            // label3
            // 
            label3.BackColor = Color.Navy;
            label3.BorderStyle = BorderStyle.Fixed3D;
            label3.ForeColor = Color.White;
            label3.Location = new Point(252, 65);
            label3.Name = "label3";
            label3.Size = new Size(90, 20);
            label3.TabIndex = 10;
            label3.Text = "Temperatura:";
            label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // nudtemp
            // 
            nudtemp.BackColor = Color.DarkBlue;
            nudtemp.Cursor = Cursors.Hand;
            nudtemp.DecimalPlaces = 1;
            nudtemp.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            nudtemp.ForeColor = Color.White;
            nudtemp.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            nudtemp.Location = new Point(348, 65);
            nudtemp.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
            nudtemp.Name = "nudtemp";
            nudtemp.ReadOnly = true;
            nudtemp.Size = new Size(40, 21);
            nudtemp.TabIndex = 0;
            nudtemp.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // nudtopk
            // 
            nudtopk.BackColor = Color.DarkBlue;
            nudtopk.Cursor = Cursors.Hand;
            nudtopk.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            nudtopk.ForeColor = Color.White;
            nudtopk.Location = new Point(450, 65);
            nudtopk.Name = "nudtopk";
            nudtopk.ReadOnly = true;
            nudtopk.Size = new Size(50, 21);
            nudtopk.TabIndex = 1;
            nudtopk.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // label4
            // 
            label4.BackColor = Color.Navy;
            label4.BorderStyle = BorderStyle.Fixed3D;
            label4.ForeColor = Color.White;
            label4.Location = new Point(394, 65);
            label4.Name = "label4";
            label4.Size = new Size(50, 20);
            label4.TabIndex = 12;
            label4.Text = "Top K:";
            label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // nudtopp
            // 
            nudtopp.BackColor = Color.DarkBlue;
            nudtopp.Cursor = Cursors.Hand;
            nudtopp.DecimalPlaces = 1;
            nudtopp.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            nudtopp.ForeColor = Color.White;
            nudtopp.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            nudtopp.Location = new Point(562, 65);
            nudtopp.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            nudtopp.Name = "nudtopp";
            nudtopp.ReadOnly = true;
            nudtopp.Size = new Size(40, 21);
            nudtopp.TabIndex = 2;
            nudtopp.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // label5
            // 
            label5.BackColor = Color.Navy;
            label5.BorderStyle = BorderStyle.Fixed3D;
            label5.ForeColor = Color.White;
            label5.Location = new Point(506, 65);
            label5.Name = "label5";
            label5.Size = new Size(50, 20);
            label5.TabIndex = 14;
            label5.Text = "Top P:";
            label5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // nudcontextsize
            // 
            nudcontextsize.BackColor = Color.DarkBlue;
            nudcontextsize.Cursor = Cursors.Hand;
            nudcontextsize.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            nudcontextsize.ForeColor = Color.White;
            nudcontextsize.Increment = new decimal(new int[] { 2048, 0, 0, 0 });
            nudcontextsize.Location = new Point(704, 65);
            nudcontextsize.Maximum = new decimal(new int[] { 32768, 0, 0, 0 });
            nudcontextsize.Minimum = new decimal(new int[] { 2048, 0, 0, 0 });
            nudcontextsize.Name = "nudcontextsize";
            nudcontextsize.ReadOnly = true;
            nudcontextsize.Size = new Size(68, 21);
            nudcontextsize.TabIndex = 3;
            nudcontextsize.Value = new decimal(new int[] { 2048, 0, 0, 0 });
            // 
            // label6
            // 
            label6.BackColor = Color.Navy;
            label6.BorderStyle = BorderStyle.Fixed3D;
            label6.ForeColor = Color.White;
            label6.Location = new Point(608, 65);
            label6.Name = "label6";
            label6.Size = new Size(90, 20);
            label6.TabIndex = 16;
            label6.Text = "Context_size:";
            label6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // bmodelparamsset
            // 
            bmodelparamsset.BackColor = Color.Indigo;
            bmodelparamsset.Cursor = Cursors.Hand;
            bmodelparamsset.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            bmodelparamsset.ForeColor = Color.Yellow;
            bmodelparamsset.Location = new Point(506, 94);
            bmodelparamsset.Name = "bmodelparamsset";
            bmodelparamsset.Size = new Size(266, 30);
            bmodelparamsset.TabIndex = 4;
            bmodelparamsset.Text = "Vor fi folosite TOATE ^aceste valori";
            bmodelparamsset.UseVisualStyleBackColor = false;
            bmodelparamsset.Click += bmodelparamsset_Click;
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(784, 561);
            ControlBox = false;
            Controls.Add(bmodelparamsset);
            Controls.Add(nudcontextsize);
            Controls.Add(label6);
            Controls.Add(nudtopp);
            Controls.Add(label5);
            Controls.Add(nudtopk);
            Controls.Add(label4);
            Controls.Add(nudtemp);
            Controls.Add(label3);
            Controls.Add(berasetextreplies);
            Controls.Add(statusStrip1);
            Controls.Add(tbreplyfromllm);
            Controls.Add(label2);
            Controls.Add(tbpromptfromuser);
            Controls.Add(labprompt);
            Controls.Add(labllmselectedfilepathandfilename);
            Controls.Add(label1);
            Controls.Add(bllmselectionofllmfile);
            Controls.Add(menuStrip1);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            MainMenuStrip = menuStrip1;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form1";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "CaldeVel --- 2024.02 ->";
            Load += Form1_Load;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudtemp).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudtopk).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudtopp).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudcontextsize).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private Button bllmselectionofllmfile;
        private OpenFileDialog ofdllmselectionofllmfile;
        private Label label1;
        private Label labllmselectedfilepathandfilename;
        private Label labprompt;
        private TextBox tbpromptfromuser;
        private TextBox tbreplyfromllm;
        private Label label2;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem programToolStripMenuItem;
        private ToolStripMenuItem miinfo;
        private ToolStripMenuItem miaban;
        private ToolStripSeparator toolStripSeparator1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tslabdatetimenow;
        private System.Windows.Forms.Timer timerdatetimenow;
        private ToolStripProgressBar tspbar;
        private ToolStripMenuItem mODELLLMToolStripMenuItem;
        private ToolStripMenuItem millmselectionofllmfile;
        private Button berasetextreplies;
        private ToolStripMenuItem conversatieToolStripMenuItem;
        private ToolStripMenuItem miconvsavetofile;
        private SaveFileDialog sfdconvsavetofile;
        private Label label3;
        private NumericUpDown nudtemp;
        private NumericUpDown nudtopk;
        private Label label4;
        private NumericUpDown nudtopp;
        private Label label5;
        private NumericUpDown nudcontextsize;
        private Label label6;
        private Button bmodelparamsset;
    }
}
