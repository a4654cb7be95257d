/*
 * Asks for the size of the net before training: the number of centres, filled in with the
 * suggested value Mref, and the number of iterations. OK keeps both in M and its.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GeoXplore
{
	public class RbflnM : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static so that RbflnFunctions.learnmenu reads the size chosen here; they are assigned
		/// only on a valid OK, so a cancelled or rejected dialog leaves the previous values.
		/// </summary>
		public static int M, its;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.ComponentModel.Container components = null;

		public RbflnM()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The centres box is filled once, at construction, from RbflnFunctions.Mref; the
			// iterations box starts empty, so OK is refused until a number is typed there.
			textBox1.Text = RbflnFunctions.Mref.ToString();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RbflnM));
			this.button1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(24, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Number of centres (suggested value):";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(232, 24);
			this.textBox1.Name = "textBox1";
			this.textBox1.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(24, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(200, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "Number of iterations:";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(232, 64);
			this.textBox2.Name = "textBox2";
			this.textBox2.TabIndex = 3;
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.Transparent;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.button1.Location = new System.Drawing.Point(144, 112);
			this.button1.Name = "button1";
			this.button1.TabIndex = 4;
			this.button1.Text = "OK";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// RbflnM
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(360, 160);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RbflnM";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Rbfln Net Size";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Both boxes must hold whole numbers; otherwise a message is shown and the dialog stays
		/// open.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			int m, iterations;
			// Both boxes must parse as int and any int is kept: "12" passes, while "12.0" or an
			// empty box fails and neither static changes.
			if (!int.TryParse(textBox1.Text, out m) || !int.TryParse(textBox2.Text, out iterations))
			{
				MessageBox.Show("Please enter whole numbers for the number of centres and the number of iterations.");
				return;
			}
			M = m;
			its = iterations;
			// TrainRBFLN trains only when ShowDialog returns OK, which this assignment supplies;
			// closing the window any other way skips training.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
