namespace ACPVSX
{
	partial class ACPWSX
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ACPWSX));
			this.button1 = new System.Windows.Forms.Button();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_Variable = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_Exposure = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_Nr = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox_Binning = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox_Filter = new System.Windows.Forms.TextBox();
			this.checkBox_Platesolve = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(42, 264);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 8;
			this.button1.Text = "ACP";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// richTextBox1
			// 
			this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.richTextBox1.Location = new System.Drawing.Point(316, 12);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(477, 427);
			this.richTextBox1.TabIndex = 7;
			this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(184, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(45, 13);
			this.label1.TabIndex = 6;
			this.label1.Text = "Variable";
			// 
			// textBox_Variable
			// 
			this.textBox_Variable.Location = new System.Drawing.Point(42, 12);
			this.textBox_Variable.Name = "textBox_Variable";
			this.textBox_Variable.Size = new System.Drawing.Size(136, 20);
			this.textBox_Variable.TabIndex = 5;
			this.textBox_Variable.Text = "YY Aur";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(184, 41);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(105, 13);
			this.label2.TabIndex = 10;
			this.label2.Text = "Exposure in seconds";
			// 
			// textBox_Exposure
			// 
			this.textBox_Exposure.Location = new System.Drawing.Point(42, 38);
			this.textBox_Exposure.Name = "textBox_Exposure";
			this.textBox_Exposure.Size = new System.Drawing.Size(136, 20);
			this.textBox_Exposure.TabIndex = 9;
			this.textBox_Exposure.Text = "60";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(184, 67);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(81, 13);
			this.label3.TabIndex = 12;
			this.label3.Text = "Nr of exposures";
			// 
			// textBox_Nr
			// 
			this.textBox_Nr.Location = new System.Drawing.Point(42, 64);
			this.textBox_Nr.Name = "textBox_Nr";
			this.textBox_Nr.Size = new System.Drawing.Size(136, 20);
			this.textBox_Nr.TabIndex = 11;
			this.textBox_Nr.Text = "1";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(184, 93);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(42, 13);
			this.label4.TabIndex = 14;
			this.label4.Text = "Binning";
			// 
			// textBox_Binning
			// 
			this.textBox_Binning.Location = new System.Drawing.Point(42, 90);
			this.textBox_Binning.Name = "textBox_Binning";
			this.textBox_Binning.Size = new System.Drawing.Size(136, 20);
			this.textBox_Binning.TabIndex = 13;
			this.textBox_Binning.Text = "1";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(184, 119);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(29, 13);
			this.label5.TabIndex = 16;
			this.label5.Text = "Filter";
			// 
			// textBox_Filter
			// 
			this.textBox_Filter.Location = new System.Drawing.Point(42, 116);
			this.textBox_Filter.Name = "textBox_Filter";
			this.textBox_Filter.Size = new System.Drawing.Size(136, 20);
			this.textBox_Filter.TabIndex = 15;
			this.textBox_Filter.Text = "V";
			// 
			// checkBox_Platesolve
			// 
			this.checkBox_Platesolve.AutoSize = true;
			this.checkBox_Platesolve.Location = new System.Drawing.Point(42, 155);
			this.checkBox_Platesolve.Name = "checkBox_Platesolve";
			this.checkBox_Platesolve.Size = new System.Drawing.Size(151, 17);
			this.checkBox_Platesolve.TabIndex = 17;
			this.checkBox_Platesolve.Text = "Platesolve (for iTelescope)";
			this.checkBox_Platesolve.UseVisualStyleBackColor = true;
			// 
			// ACPWSX
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(799, 463);
			this.Controls.Add(this.checkBox_Platesolve);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBox_Filter);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBox_Binning);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBox_Nr);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_Exposure);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_Variable);
			this.Name = "ACPWSX";
			this.Text = "ACPVSX";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Variable;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_Exposure;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_Nr;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox_Binning;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBox_Filter;
		private System.Windows.Forms.CheckBox checkBox_Platesolve;
	}
}
