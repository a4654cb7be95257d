/*
 * The training form: choose the training data file and the training result file, then Run asks
 * for the net's size, trains the net and writes the training result file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GeoXplore
{
	public class TrainRBFLN : System.Windows.Forms.Form
	{
		/// <summary>
		/// Separate from the statics of RBFLNClassification; RbflnFunctions.readfile1 and
		/// writetrainingresults take their paths from these, as the tests show by setting them
		/// directly.
		/// </summary>
		public static string inFile1, outFile;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.ComponentModel.Container components = null;

		public TrainRBFLN()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TrainRBFLN));
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Times New Roman", 15.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(48, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(312, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = "RBFLN Training";
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.Transparent;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.button1.Location = new System.Drawing.Point(88, 72);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(232, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "Training data file";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.Color.Transparent;
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button2.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.button2.Location = new System.Drawing.Point(88, 112);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(232, 23);
			this.button2.TabIndex = 2;
			this.button2.Text = "Training result file";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button3
			// 
			this.button3.BackColor = System.Drawing.Color.Transparent;
			this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button3.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.button3.Location = new System.Drawing.Point(88, 160);
			this.button3.Name = "button3";
			this.button3.TabIndex = 3;
			this.button3.Text = "Run";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button4
			// 
			this.button4.BackColor = System.Drawing.Color.Transparent;
			this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button4.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.button4.Location = new System.Drawing.Point(245, 160);
			this.button4.Name = "button4";
			this.button4.TabIndex = 4;
			this.button4.Text = "Return";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// TrainRBFLN
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(408, 216);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "TrainRBFLN";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Rbfln Training";
			this.ResumeLayout(false);
		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			// A cancelled dialog keeps the previously chosen path.
			if (openFileDialog1.ShowDialog() == DialogResult.OK) inFile1 = openFileDialog1.FileName;
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			if (saveFileDialog1.ShowDialog() == DialogResult.OK) outFile = saveFileDialog1.FileName;
		}

		/// <summary>
		/// Reads the training data, asks for the net's size, then trains, measures the error and
		/// writes the training result file.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			// The training data is read before the output path is checked and before the size
			// dialog opens, so a missing output path is reported only after the data file has been
			// read.
			if (RbflnFunctions.readfile1() == 0)
			{
				MessageBox.Show("Please select the training data file first.");
				return;
			}
			if (outFile == null)
			{
				MessageBox.Show("Please select the training result file first.");
				return;
			}
			RbflnM sizeDialog = new RbflnM();
			// Cancelling here stops after the data has been read; nothing is trained or written.
			if (sizeDialog.ShowDialog() != DialogResult.OK) return;
			// Order matters: learnmenu trains with RbflnM.M and RbflnM.its, error then sets
			// sqerror from the trained net, and only after that is the net written out.
			RbflnFunctions.learnmenu();
			RbflnFunctions.error();
			RbflnFunctions.writetrainingresults();
			// Shown whatever writetrainingresults returned, with the iteration count and squared
			// error left by the calls above.
			MessageBox.Show("The RBFLN training results have been saved.\nIterations: " + RbflnFunctions.totalits + "\nSquared error: " + RbflnFunctions.sqerror);
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			// When no argument selects classify mode this is the main form, so closing it ends the
			// program.
			this.Close();
		}
	}
}
