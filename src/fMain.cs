/*
 * Shows the main menu of the handheld program and starts each warehouse job from it. The
 * constructor creates the shared settings object first and then initialises the texts with its
 * Language, so that order matters; the Load handler later copies those texts into the captions.
 * Each menu button creates a new job form and shows it as a modal dialog, so the menu waits until
 * that job is closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pocket.ACS.Radix;


namespace PocketWelvobex
{
	/// <summary>
	/// Main menu: reads the settings from user.config and the texts of their language, and opens
	/// the warehouse jobs. Beenden closes it and so ends the program.
	/// </summary>
	public class fMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btKommissionierung;
		private System.Windows.Forms.Button btEingang;
		private System.Windows.Forms.Button btAusgang;
		private System.Windows.Forms.Button btUmbuchung;
		private System.Windows.Forms.Button btProduktionEinbuchung;
		private System.Windows.Forms.Button btWeiterFunktionen;
		private System.Windows.Forms.Button btBeenden;

		public fMain()
		{
			PocketWelvobexTechnik.Settings = new PocketWelvobexTechnikSettings();
			new PocketWelvobexTechnikText().Initializiation(PocketWelvobexTechnik.Settings.Language);
			InitializeComponent();
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Builds one menu button 632 pixels wide at the given top, anchored left and right so it
		/// stretches with the form, and adds it to the form; the tab index follows from the top,
		/// e.g. 39 / 36 = 1 and 414 / 36 = 11.
		/// </summary>
		private System.Windows.Forms.Button MenuButton(string name, int top, EventHandler click)
		{
			System.Windows.Forms.Button button = new System.Windows.Forms.Button();
			button.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			button.Font = new System.Drawing.Font("Tahoma", 12F);
			button.Location = new System.Drawing.Point(3, top);
			button.Name = name;
			button.Size = new System.Drawing.Size(632, 30);
			button.TabIndex = top / 36;
			button.Click += click;
			this.Controls.Add(button);
			return button;
		}

		/// <summary>
		/// Buttons sit 36 pixels apart from top 3; Beenden then gets a bottom anchor and a taller
		/// size so it stays at the foot of the screen.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.btKommissionierung = MenuButton("btKommissionierung", 3, this.btKommissionierung_Click);
			this.btEingang = MenuButton("btEingang", 39, this.btEingang_Click);
			this.btAusgang = MenuButton("btAusgang", 75, this.btAusgang_Click);
			this.btUmbuchung = MenuButton("btUmbuchung", 111, this.btUmbuchung_Click);
			this.btProduktionEinbuchung = MenuButton("btProduktionEinbuchung", 147, this.btProduktionEinbuchung_Click);
			this.btWeiterFunktionen = MenuButton("btWeiterFunktionen", 183, this.btWeiterFunktionen_Click);
			this.btBeenden = MenuButton("btBeenden", 414, this.btBeenden_Click);
			this.btBeenden.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.btBeenden.Size = new System.Drawing.Size(632, 38);
			// 
			// fMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.ControlBox = false;
			this.Name = "fMain";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.fMain_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void fMain_Load(object sender, System.EventArgs e)
		{
			Pocket.ACS.Radix.Common.SetFormSize( this );
			// Captions are set here and not in the designer code, since the texts depend on the
			// language read in the constructor.
			InitTexte();
		}

		private void InitTexte()
		{
			this.Text = ACSText.Menu;
			this.btKommissionierung.Text = PocketWelvobexTechnikText.Kommissionierung;
			this.btEingang.Text = ACSText.UmbuchungEingang;
			this.btAusgang.Text = ACSText.UmbuchungAusgang;
			this.btUmbuchung.Text = ACSText.Umbuchung;
			this.btProduktionEinbuchung.Text = ACSText.ProduktionEinbuchung;
			this.btWeiterFunktionen.Text = PocketWelvobexTechnikText.WeiterFunktionen;
			this.btBeenden.Text = PocketWelvobexTechnikText.Beenden;
		}

		private void btKommissionierung_Click(object sender, System.EventArgs e)
		{
			new fKommissionierung().ShowDialog();
		}

		private void btEingang_Click(object sender, System.EventArgs e)
		{
			new fEinbuchung("", "").ShowDialog();
		}

		private void btAusgang_Click(object sender, System.EventArgs e)
		{
			new fAusbuchung().ShowDialog();
		}

		private void btUmbuchung_Click(object sender, System.EventArgs e)
		{
			new fUmbuchung().ShowDialog();
		}

		private void btProduktionEinbuchung_Click(object sender, System.EventArgs e)
		{
			new fProduktionEinbuchung().ShowDialog();
		}

		private void btWeiterFunktionen_Click(object sender, System.EventArgs e)
		{
			new fMain2().ShowDialog();
		}

		private void btBeenden_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
