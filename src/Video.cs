/*
 * Dialog for video output settings: width, frame rate, output file name and a folder. The caller
 * sets Breite, Seitenverhältnis, Wiederholrate, Datei and Pfad before showing it. Video_Load
 * copies these into the controls and computes the disabled height spinner as width divided by
 * Seitenverhältnis. Spinner events write width and frame rate back into fields while the user
 * edits, and the folder button updates Pfad. Afterwards the caller reads OK, because OK and Cancel
 * both just close the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace Startrails
{
	/// <summary>
	/// Zusammenfassung für Video.
	/// </summary>
	public class Video: System.Windows.Forms.Form
	{
		private System.Resources.ResourceManager LocRM;
		private System.Windows.Forms.Button OKbtn;
		private System.Windows.Forms.Button cancelBtn;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Stays 0 unless the OK button was clicked, so closing by Cancel or the window frame reads
		/// as 0 through the OK property.
		/// </summary>
		private int _OK = 0;
		public bool _bUpdate=true;
		private System.Windows.Forms.Button _PathButton;
		private System.Windows.Forms.Label label4;
		private int _Breite;
		private double _Seitenverhältnis;
		private int _Wiederholrate;
		private string _Pfad;
		private System.Windows.Forms.NumericUpDown _spnVideoHorz;
		private System.Windows.Forms.NumericUpDown _spnVideoVert;
		private System.Windows.Forms.NumericUpDown _spnWiederholrate;
		private System.Windows.Forms.TextBox _edAVIFile;
		private string _Datei;
		private System.Windows.Forms.FolderBrowserDialog _folderBrowserDialog;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Video()
		{
			//
			// Erforderlich für die Unterstützung des Windows Form-Designer
			//
			InitializeComponent();

		    LocRM = new System.Resources.ResourceManager("startrails.WinFormStrings",typeof(Startrails).Assembly);

            cancelBtn.Text = LocRM.GetString("strVideocancelBtn");
			label1.Text = LocRM.GetString("strVideolabel1");
			label2.Text = LocRM.GetString("strVideolabel2");
			label3.Text = LocRM.GetString("strVideolabel3");
			label4.Text = LocRM.GetString("strVideolabel4");
			this.Text=LocRM.GetString("strVideothis");

		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
            
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Video));
            this.OKbtn = new System.Windows.Forms.Button();
            this._spnVideoHorz = new System.Windows.Forms.NumericUpDown();
            this.cancelBtn = new System.Windows.Forms.Button();
            this._spnVideoVert = new System.Windows.Forms.NumericUpDown();
            this._spnWiederholrate = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._edAVIFile = new System.Windows.Forms.TextBox();
            this._PathButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this._folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this._spnVideoHorz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spnVideoVert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spnWiederholrate)).BeginInit();
            this.SuspendLayout();
            // 
            // OKbtn
            // 
            this.OKbtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.OKbtn.Location = new System.Drawing.Point(270, 112);
            this.OKbtn.Name = "OKbtn";
            this.OKbtn.Size = new System.Drawing.Size(75, 23);
            this.OKbtn.TabIndex = 6;
            this.OKbtn.Text = "OK";
            this.OKbtn.Click += new System.EventHandler(this.OKbtn_Click);
            // 
            // _spnVideoHorz
            // 
            this._spnVideoHorz.Location = new System.Drawing.Point(221, 9);
            this._spnVideoHorz.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this._spnVideoHorz.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._spnVideoHorz.Name = "_spnVideoHorz";
            this._spnVideoHorz.Size = new System.Drawing.Size(80, 20);
            this._spnVideoHorz.TabIndex = 5;
            this._spnVideoHorz.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._spnVideoHorz.Value = new decimal(new int[] {
            640,
            0,
            0,
            0});
            this._spnVideoHorz.ValueChanged += new System.EventHandler(this._spnVideoHorz_ValueChanged);
            this._spnVideoHorz.KeyUp += new System.Windows.Forms.KeyEventHandler(this._spnVideoHorz_KeyUp);
            // 
            // cancelBtn
            // 
            this.cancelBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cancelBtn.Location = new System.Drawing.Point(355, 112);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 7;
            this.cancelBtn.Text = "Abbrechen";
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // _spnVideoVert
            // 
            this._spnVideoVert.Enabled = false;
            this._spnVideoVert.Location = new System.Drawing.Point(325, 9);
            this._spnVideoVert.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this._spnVideoVert.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._spnVideoVert.Name = "_spnVideoVert";
            this._spnVideoVert.Size = new System.Drawing.Size(80, 20);
            this._spnVideoVert.TabIndex = 8;
            this._spnVideoVert.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._spnVideoVert.Value = new decimal(new int[] {
            480,
            0,
            0,
            0});
            this._spnVideoVert.ValueChanged += new System.EventHandler(this._spnVideoVert_ValueChanged);
            // 
            // _spnWiederholrate
            // 
            this._spnWiederholrate.Location = new System.Drawing.Point(221, 41);
            this._spnWiederholrate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._spnWiederholrate.Name = "_spnWiederholrate";
            this._spnWiederholrate.Size = new System.Drawing.Size(80, 20);
            this._spnWiederholrate.TabIndex = 9;
            this._spnWiederholrate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._spnWiederholrate.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this._spnWiederholrate.ValueChanged += new System.EventHandler(this._spnWiederholrate_ValueChanged);
            // 
            // label1
            // 
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(16, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(199, 31);
            this.label1.TabIndex = 10;
            this.label1.Text = "Ausgabegröße (Breite/Höhe)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(16, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Bildwiederholrate";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(312, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Bilder/s";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // _edAVIFile
            // 
            this._edAVIFile.Location = new System.Drawing.Point(222, 73);
            this._edAVIFile.Name = "_edAVIFile";
            this._edAVIFile.Size = new System.Drawing.Size(177, 20);
            this._edAVIFile.TabIndex = 13;
            this._edAVIFile.Text = "Startrails";
            // 
            // _PathButton
            // 
            this._PathButton.Image = ((System.Drawing.Image)(resources.GetObject("_PathButton.Image")));
            this._PathButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._PathButton.Location = new System.Drawing.Point(405, 71);
            this._PathButton.Name = "_PathButton";
            this._PathButton.Size = new System.Drawing.Size(25, 23);
            this._PathButton.TabIndex = 14;
            this._PathButton.Click += new System.EventHandler(this._PathButton_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(18, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "Ausgabe";
            // 
            // Video
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(444, 148);
            this.Controls.Add(this.label4);
            this.Controls.Add(this._PathButton);
            this.Controls.Add(this._edAVIFile);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._spnWiederholrate);
            this.Controls.Add(this._spnVideoVert);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.OKbtn);
            this.Controls.Add(this._spnVideoHorz);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Video";
            this.ShowInTaskbar = false;
            this.Text = "Videoausgabe";
            this.Load += new System.EventHandler(this.Video_Load);
            ((System.ComponentModel.ISupportInitialize)(this._spnVideoHorz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spnVideoVert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spnWiederholrate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void label3_Click(object sender, System.EventArgs e)
		{
		
		}

		private void _spnVideoHorz_ValueChanged(object sender, System.EventArgs e)
		{
			// Keeps height tied to width, e.g. 640 / 1.3333 gives 480; the result must stay within
			// the height spinner's 1..10000 range or setting Value throws.
			_spnVideoVert.Value=Convert.ToInt32(Convert.ToDouble(_spnVideoHorz.Value)/_Seitenverhältnis);
			_Breite=Convert.ToInt32(_spnVideoHorz.Value);

		}

		private void OKbtn_Click(object sender, System.EventArgs e)
		{
			_OK=1;
			// The file name is only taken over on OK, so Cancel leaves the caller's Datei
			// unchanged.
			_Datei=this._edAVIFile.Text;
			Close();
		}

		private void cancelBtn_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void _spnVideoVert_ValueChanged(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Shows the caller's values: the width spinner starts at Breite, and the last two lines
		/// compute the height (Breite / Seitenverhältnis) and Breite from it, also when the spinner
		/// already held Breite and so raised no ValueChanged.
		/// </summary>
		private void Video_Load(object sender, System.EventArgs e)
		{
			// Breite must lie in 1..10000 and Wiederholrate in 1..100, the spinners' ranges, or
			// setting Value throws.
			_spnVideoHorz.Value=_Breite;
			_spnWiederholrate.Value=_Wiederholrate;
			_edAVIFile.Text=_Datei;
			// Seitenverhältnis must be set and nonzero first: dividing by zero gives infinity,
			// which Convert.ToInt32 rejects with an OverflowException.
			_spnVideoVert.Value=Convert.ToInt32(Convert.ToDouble(_spnVideoHorz.Value)/_Seitenverhältnis);
			_Breite=Convert.ToInt32(_spnVideoHorz.Value);
		}

		public int Breite
		{
			set{_Breite=value;}
			get{return _Breite;}
		}
		/// <summary>
		/// Width divided by height, used to derive the height from the width.
		/// </summary>
		public double Seitenverhältnis
		{
			set{_Seitenverhältnis=value;}
			get{return _Seitenverhältnis;}
		}
		public int Wiederholrate
		{
			set{_Wiederholrate=value;}
			get{return _Wiederholrate;}
		}
		public string Pfad
		{
			set{_Pfad=value;}
			get{return _Pfad;}
		}
		public string Datei
		{
			set{_Datei=value;}
			get{return _Datei;}
		}
		public int OK
		{
			get{return _OK;}
		}
		private void _spnWiederholrate_ValueChanged(object sender, System.EventArgs e)
		{
			// Keeps the field in step with the spinner, so the caller sees the last value even
			// after Cancel.
			_Wiederholrate=Convert.ToInt32(_spnWiederholrate.Value);
		}

		private void _PathButton_Click(object sender, System.EventArgs e)
		{
			// Opens the browser at the current Pfad and changes Pfad only when the folder dialog
			// returns OK; that change stays even if this dialog is later cancelled.
			_folderBrowserDialog.SelectedPath=_Pfad;
			_folderBrowserDialog.Description=LocRM.GetString("strVideoPath");
			if (_folderBrowserDialog.ShowDialog()==DialogResult.OK)			
				_Pfad=_folderBrowserDialog.SelectedPath;
		}

		private void _spnVideoHorz_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Repeats the height and width update from ValueChanged after each key release in the
			// width spinner.
			_spnVideoVert.Value=Convert.ToInt32(Convert.ToDouble(_spnVideoHorz.Value)/_Seitenverhältnis);
			_Breite=Convert.ToInt32(_spnVideoHorz.Value);
		}
	}
}
