/*
 * Lets a user move stock between depots. An article is scanned or looked up, a serial number is
 * read or derived from it, a source depot and quantity are chosen, and each entry is collected as
 * a Pakete row until all rows are booked into one target depot. Every scan or selection change
 * goes through SetButtonState and CheckDataSetFocus, which together decide which field gets focus
 * and which prompt laInfo shows. The helpers, the depot array, the two selected depots and
 * liPakete are state shared by all handlers. Load must create the helpers and the list before
 * InitDepots and InitForm, because both already run the focus logic. Buchen sends one LagerService
 * booking per row, passing each returned movement's Lagerid into the next call, and then resets
 * the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Resources;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Pocket.ACS.Radix;
using Pocket.ACS.Radix.LagerNS;
using Pocket.ACS.Radix.StammdatenNS;
using LagerNS = Pocket.ACS.Radix.LagerNS;
using StammdatenNS = Pocket.ACS.Radix.StammdatenNS;

namespace PocketWelvobex
{
	/// <summary>
	/// Summary description for fUmbuchung.
	/// </summary>
	public class fUmbuchung : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btAbbrechen;
		private System.Windows.Forms.Button btBuchen;
		private System.Windows.Forms.TextBox edArtikel;
		private System.Windows.Forms.Label laArtikel;
		private System.Windows.Forms.Label laZielDepot;
		private System.Windows.Forms.ComboBox edZielDepot;
		/// <summary>
		/// Read-only text box used as the single status line; both helpers also receive it, and
		/// every prompt from CheckDataSetFocus is written here.
		/// </summary>
		private System.Windows.Forms.TextBox laInfo;
		protected System.Windows.Forms.DataGrid Grid;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle;
		private System.Windows.Forms.Button btnLoeschen;
		private System.Windows.Forms.TextBox edMenge;
		private System.Windows.Forms.Button btAdd;
		private System.Windows.Forms.Label laMenge;
		private System.Windows.Forms.DataGridTextBoxColumn colArtkode;
		private System.Windows.Forms.DataGridTextBoxColumn colSnseriennummer;
		private System.Windows.Forms.TextBox edSeriennummer;
		private System.Windows.Forms.Label laSeriennummer;
		private System.Windows.Forms.ComboBox edQuelldepot;
		private System.Windows.Forms.Label laQuelldepot;
		private System.Windows.Forms.DataGridTextBoxColumn colMengeMitMasseinheit;

		/// <summary>
		/// Wraps edArtikel; its oArtikel is the loaded article, or null while none is known, and
		/// every check in this form starts from it.
		/// </summary>
		private ArtikelHelper oArtikelHelper;
		/// <summary>
		/// Wraps edSeriennummer; oSeriennummer stays null until a serial number has been resolved.
		/// </summary>
		private SeriennummerHelper oSeriennummerHelper;
		/// <summary>
		/// All depots returned by the service, including inactive and blocked ones that the combo
		/// boxes leave out; looked up by code or by Depotid.
		/// </summary>
		private Depot[] liDepots;
		/// <summary>
		/// Depot matching the target combo text, or null; booking is only enabled while it is set.
		/// </summary>
		private Depot oSelectedZielDepot;
		/// <summary>
		/// Depot chosen in the source combo, or null; required for articles without serial numbers
		/// and reset after each added row.
		/// </summary>
		private Depot oSelectedQuellDepot;
		/// <summary>
		/// Booking template loaded for the key UMBUCHUNG; stays null if the lookup failed, which
		/// Buchen reports instead of booking.
		/// </summary>
		private Lagerschablone lagerschablone;
		/// <summary>
		/// Session context converted for the Lager service and passed to every booking call.
		/// </summary>
		private LagerNS.UserContext oUserContextLager;
		private StammdatenNS.UserContext oUserContextStammdaten;

		private System.ComponentModel.IContainer components = null;

		public fUmbuchung()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.btAbbrechen = new System.Windows.Forms.Button();
			this.btBuchen = new System.Windows.Forms.Button();
			this.edArtikel = new System.Windows.Forms.TextBox();
			this.laArtikel = new System.Windows.Forms.Label();
			this.laZielDepot = new System.Windows.Forms.Label();
			this.edZielDepot = new System.Windows.Forms.ComboBox();
			this.laInfo = new System.Windows.Forms.TextBox();
			this.Grid = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.colArtkode = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colSnseriennummer = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colMengeMitMasseinheit = new System.Windows.Forms.DataGridTextBoxColumn();
			this.btnLoeschen = new System.Windows.Forms.Button();
			this.edMenge = new System.Windows.Forms.TextBox();
			this.btAdd = new System.Windows.Forms.Button();
			this.laMenge = new System.Windows.Forms.Label();
			this.edSeriennummer = new System.Windows.Forms.TextBox();
			this.laSeriennummer = new System.Windows.Forms.Label();
			this.edQuelldepot = new System.Windows.Forms.ComboBox();
			this.laQuelldepot = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btAbbrechen
			// 
			this.btAbbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btAbbrechen.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btAbbrechen.Location = new System.Drawing.Point(115, 398);
			this.btAbbrechen.Name = "btAbbrechen";
			this.btAbbrechen.Size = new System.Drawing.Size(520, 28);
			this.btAbbrechen.TabIndex = 100;
			this.btAbbrechen.Text = "Abbrechen";
			this.btAbbrechen.Click += new System.EventHandler(this.btAbbrechen_Click);
			// 
			// btBuchen
			// 
			this.btBuchen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btBuchen.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btBuchen.Location = new System.Drawing.Point(3, 398);
			this.btBuchen.Name = "btBuchen";
			this.btBuchen.Size = new System.Drawing.Size(106, 28);
			this.btBuchen.TabIndex = 90;
			this.btBuchen.Text = "Buchen";
			this.btBuchen.Click += new System.EventHandler(this.btBuchen_Click);
			// 
			// edArtikel
			// 
			this.edArtikel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.edArtikel.Location = new System.Drawing.Point(71, 3);
			this.edArtikel.Name = "edArtikel";
			this.edArtikel.Size = new System.Drawing.Size(564, 23);
			this.edArtikel.TabIndex = 10;
			this.edArtikel.GotFocus += new System.EventHandler(this.edTextbox_GotFocus);
			this.edArtikel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edArtikel_KeyPress);
			this.edArtikel.LostFocus += new System.EventHandler(this.edArtikel_LostFocus);
			// 
			// laArtikel
			// 
			this.laArtikel.Font = new System.Drawing.Font("Tahoma", 8F);
			this.laArtikel.Location = new System.Drawing.Point(4, 5);
			this.laArtikel.Name = "laArtikel";
			this.laArtikel.Size = new System.Drawing.Size(85, 18);
			this.laArtikel.Text = "Artikel";
			// 
			// laZielDepot
			// 
			this.laZielDepot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.laZielDepot.Font = new System.Drawing.Font("Tahoma", 8F);
			this.laZielDepot.Location = new System.Drawing.Point(4, 373);
			this.laZielDepot.Name = "laZielDepot";
			this.laZielDepot.Size = new System.Drawing.Size(85, 18);
			this.laZielDepot.Text = "Nach Depot";
			// 
			// edZielDepot
			// 
			this.edZielDepot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.edZielDepot.Location = new System.Drawing.Point(71, 370);
			this.edZielDepot.Name = "edZielDepot";
			this.edZielDepot.Size = new System.Drawing.Size(564, 23);
			this.edZielDepot.TabIndex = 50;
			this.edZielDepot.TabStop = false;
			this.edZielDepot.SelectedIndexChanged += new System.EventHandler(this.edZielDepot_SelectedIndexChanged);
			// 
			// laInfo
			// 
			this.laInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.laInfo.BackColor = System.Drawing.SystemColors.Info;
			this.laInfo.Font = new System.Drawing.Font("Tahoma", 8F);
			this.laInfo.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.laInfo.Location = new System.Drawing.Point(3, 432);
			this.laInfo.Name = "laInfo";
			this.laInfo.ReadOnly = true;
			this.laInfo.Size = new System.Drawing.Size(632, 19);
			this.laInfo.TabIndex = 110;
			this.laInfo.TabStop = false;
			// 
			// Grid
			// 
			this.Grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.Grid.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
			this.Grid.Location = new System.Drawing.Point(4, 109);
			this.Grid.Name = "Grid";
			this.Grid.RowHeadersVisible = false;
			this.Grid.Size = new System.Drawing.Size(631, 257);
			this.Grid.TabIndex = 118;
			this.Grid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																							  this.dataGridTableStyle});
			// 
			// dataGridTableStyle
			// 
			this.dataGridTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												 this.colArtkode,
																												 this.colSnseriennummer,
																												 this.colMengeMitMasseinheit});
			this.dataGridTableStyle.MappingName = "Pakete[]";
			// 
			// colArtkode
			// 
			this.colArtkode.Format = "";
			this.colArtkode.FormatInfo = null;
			this.colArtkode.HeaderText = "Artikel";
			this.colArtkode.MappingName = "Artkode";
			this.colArtkode.Width = 60;
			// 
			// colSnseriennummer
			// 
			this.colSnseriennummer.Format = "";
			this.colSnseriennummer.FormatInfo = null;
			this.colSnseriennummer.HeaderText = "Seriennr.";
			this.colSnseriennummer.MappingName = "Snseriennummer";
			this.colSnseriennummer.Width = 60;
			// 
			// colMengeMitMasseinheit
			// 
			this.colMengeMitMasseinheit.Format = "";
			this.colMengeMitMasseinheit.FormatInfo = null;
			this.colMengeMitMasseinheit.HeaderText = "Menge";
			this.colMengeMitMasseinheit.MappingName = "MengeMitMasseinheit";
			this.colMengeMitMasseinheit.Width = 100;
			// 
			// btnLoeschen
			// 
			this.btnLoeschen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLoeschen.Location = new System.Drawing.Point(606, 80);
			this.btnLoeschen.Name = "btnLoeschen";
			this.btnLoeschen.Size = new System.Drawing.Size(29, 23);
			this.btnLoeschen.TabIndex = 119;
			this.btnLoeschen.Text = "X";
			this.btnLoeschen.Click += new System.EventHandler(this.btnLoeschen_Click);
			// 
			// edMenge
			// 
			this.edMenge.Location = new System.Drawing.Point(71, 80);
			this.edMenge.Name = "edMenge";
			this.edMenge.Size = new System.Drawing.Size(56, 23);
			this.edMenge.TabIndex = 120;
			this.edMenge.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edMengeProPaket_KeyPress);
			// 
			// btAdd
			// 
			this.btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btAdd.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btAdd.Location = new System.Drawing.Point(133, 80);
			this.btAdd.Name = "btAdd";
			this.btAdd.Size = new System.Drawing.Size(467, 23);
			this.btAdd.TabIndex = 124;
			this.btAdd.Text = "Hinzufügen";
			this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
			// 
			// laMenge
			// 
			this.laMenge.Font = new System.Drawing.Font("Tahoma", 8F);
			this.laMenge.Location = new System.Drawing.Point(4, 82);
			this.laMenge.Name = "laMenge";
			this.laMenge.Size = new System.Drawing.Size(59, 18);
			this.laMenge.Text = "Menge";
			// 
			// edSeriennummer
			// 
			this.edSeriennummer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.edSeriennummer.Location = new System.Drawing.Point(71, 28);
			this.edSeriennummer.Name = "edSeriennummer";
			this.edSeriennummer.Size = new System.Drawing.Size(564, 23);
			this.edSeriennummer.TabIndex = 135;
			this.edSeriennummer.GotFocus += new System.EventHandler(this.edTextbox_GotFocus);
			this.edSeriennummer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edSeriennummer_KeyPress);
			this.edSeriennummer.LostFocus += new System.EventHandler(this.edSeriennummer_LostFocus);
			// 
			// laSeriennummer
			// 
			this.laSeriennummer.Font = new System.Drawing.Font("Tahoma", 8F);
			this.laSeriennummer.Location = new System.Drawing.Point(4, 30);
			this.laSeriennummer.Name = "laSeriennummer";
			this.laSeriennummer.Size = new System.Drawing.Size(85, 18);
			this.laSeriennummer.Text = "SN-Nummer";
			// 
			// edQuelldepot
			// 
			this.edQuelldepot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.edQuelldepot.Location = new System.Drawing.Point(71, 53);
			this.edQuelldepot.Name = "edQuelldepot";
			this.edQuelldepot.Size = new System.Drawing.Size(564, 23);
			this.edQuelldepot.TabIndex = 143;
			this.edQuelldepot.TabStop = false;
			this.edQuelldepot.SelectedIndexChanged += new System.EventHandler(this.edQuelldepot_SelectedIndexChanged);
			// 
			// laQuelldepot
			// 
			this.laQuelldepot.Font = new System.Drawing.Font("Tahoma", 8F);
			this.laQuelldepot.Location = new System.Drawing.Point(4, 56);
			this.laQuelldepot.Name = "laQuelldepot";
			this.laQuelldepot.Size = new System.Drawing.Size(85, 18);
			this.laQuelldepot.Text = "Von Depot";
			// 
			// fUmbuchung
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.ControlBox = false;
			this.Controls.Add(this.edQuelldepot);
			this.Controls.Add(this.laQuelldepot);
			this.Controls.Add(this.edSeriennummer);
			this.Controls.Add(this.laSeriennummer);
			this.Controls.Add(this.laMenge);
			this.Controls.Add(this.btAdd);
			this.Controls.Add(this.edMenge);
			this.Controls.Add(this.btnLoeschen);
			this.Controls.Add(this.Grid);
			this.Controls.Add(this.laInfo);
			this.Controls.Add(this.edZielDepot);
			this.Controls.Add(this.laZielDepot);
			this.Controls.Add(this.btAbbrechen);
			this.Controls.Add(this.btBuchen);
			this.Controls.Add(this.edArtikel);
			this.Controls.Add(this.laArtikel);
			this.KeyPreview = true;
			this.Name = "fUmbuchung";
			this.Text = "Umbuchung";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.fUmbuchung_Load);
			this.ResumeLayout(false);
		}
		#endregion

		//-------------------------------------------------------------------------------
		private void fUmbuchung_Load(object sender, System.EventArgs e)
		{
			Common.SetFormSize(this);

			// Artikelhelper instanzieren
			oArtikelHelper = new ArtikelHelper(edArtikel, 
				ArtikelHelper.ArtikelEditTextart.Suchbegriff, 
				null, 
				null, 
				ArtikelHelper.Masseinheitart.Einheit, 
				"DE",
				laInfo);

			// Seriennummerhelper instanzieren
			oSeriennummerHelper = new SeriennummerHelper(edSeriennummer, laInfo, "DE");

			// Worte zuweisen
			this.Text = ACSText.Umbuchung;
			// Labels get their ACSText strings; laMenge keeps a unit name that the scan code
			// switches between Stück and Btm.
			laZielDepot.Text = ACSText.ZielDepot;
			laQuelldepot.Text = ACSText.QuellDepot;
			laArtikel.Text = ACSText.Artikel;
			laSeriennummer.Text = ACSText.Seriennummer;
			btBuchen.Text = ACSText.Buchen;
			btAbbrechen.Text = ACSText.Cancel;

			// UserContexte holen
			this.oUserContextLager = Common.ConvertUserContext<LagerNS.UserContext>(PocketWelvobexTechnik.Settings.oUserContext);
			this.oUserContextStammdaten = Common.ConvertUserContext<StammdatenNS.UserContext>(PocketWelvobexTechnik.Settings.oUserContext);

			// Created before InitForm, whose Clear call needs an existing list.
			liPakete = new List<Pakete>();

			// Order matters: depots first so the combos are filled, then the template, then
			// InitForm resets the inputs and sets the first prompt.
			InitDepots();
			InitLagerschablonen();
			InitForm();
		}

		//-------------------------------------------------------------------------------
		private void InitDepots()
		{
			// Zieldepot initialisieren
			edZielDepot.DropDownStyle = ComboBoxStyle.DropDownList;
			// With DropDownList set above, the Text can only be one of the added codes, which is
			// what ZielDepotChanged matches against.
			edZielDepot.Items.Clear();
			oSelectedZielDepot = null;
			
			// Quelldepot initialisieren
			edQuelldepot.DropDownStyle = ComboBoxStyle.DropDownList;
			edQuelldepot.Items.Clear();
			oSelectedQuellDepot = null;

			// Combofelder für Lagerort füllen
			liDepots = null;
			// Depots are loaded once per form; a failed call or an empty list leaves both combos
			// empty, so no depot can be chosen.
			Cursor.Current = Cursors.WaitCursor;
			LagerNS.ServiceResult Result = LagerProxy.Try(
				delegate(LagerService service) 
				{ 
					// Liste der Depots holen
					return service.GetDepotList(false, true, out liDepots);
				} 
				);
			Cursor.Current = Cursors.Default;
			if(Result.ResultOK && liDepots != null && liDepots.Any())
			{
				// Zieldepot
				foreach(Depot loDepot in liDepots)
				{
					if(loDepot.Inaktiv)
					{ continue; }

					// A depot is skipped when GesperrtAb is set and not later than today: a block
					// starting today excludes it, one starting tomorrow still offers it.
					if(loDepot.GesperrtAb != null
						&& (loDepot.GesperrtAb ?? DateTime.MaxValue) <= DateTime.Today)
					{ continue; }

					// Codes are trimmed here and in every lookup, so padded codes from the service
					// still match the combo text.
					edZielDepot.Items.Add(loDepot.Depotkode.Trim());
				}

				// Quelldepot
				foreach(Depot loDepot in liDepots)
				{
					if(loDepot.Inaktiv)
					{ continue; }

					if(loDepot.GesperrtAb != null
						&& (loDepot.GesperrtAb ?? DateTime.MaxValue) <= DateTime.Today)
					{ continue; }

					// The source combo is filled with the same filter as the target combo.
					edQuelldepot.Items.Add(loDepot.Depotkode.Trim());
				}
			}
			// Both selections start empty; the target call runs the full focus check, and the
			// source call with true repeats it.
			edZielDepot.SelectedIndex = -1;
			ZielDepotChanged();
			edQuelldepot.SelectedIndex = -1;
			QuellDepotChanged(true);
		}

		//-------------------------------------------------------------------------------
		private void ZielDepotChanged()
		{
			oSelectedZielDepot = null;
			if(edZielDepot.SelectedIndex >= 0)
			{
				// Lookup by trimmed code; with duplicate codes the first depot in liDepots wins.
				oSelectedZielDepot = liDepots.Where(q => q.Depotkode.Trim() == edZielDepot.Text.Trim()).FirstOrDefault();
			}
			SetButtonState();
			CheckDataSetFocus();
		}

		//-------------------------------------------------------------------------------
		private void QuellDepotChanged(bool isCheck)
		{
			// isCheck false lets AddPaket clear the selection without running the prompt logic in
			// the middle of adding a row.
			oSelectedQuellDepot = null;
			if(edQuelldepot.SelectedIndex >= 0)
			{
				oSelectedQuellDepot = liDepots.Where(q => q.Depotkode.Trim() == edQuelldepot.Text.Trim()).FirstOrDefault();
			}
			
			if(isCheck)
			{
				SetButtonState();
				CheckDataSetFocus();
			}
		}

		//-------------------------------------------------------------------------------
		private void InitLagerschablonen()
		{
			// Schablone holen
			Cursor.Current = Cursors.WaitCursor;
			// The service result is ignored; only whether lagerschablone was filled matters, and
			// Buchen checks that.
			LagerProxy.Try(
				delegate(LagerService service) 
				{ 
					// Schablone 'UMBUCHUNG' holen
					return service.GetLagerschabloneAusKonfig("UMBUCHUNG", 
						out lagerschablone);
				} 
				);
			Cursor.Current = Cursors.Default;
		}

		//-------------------------------------------------------------------------------
		private void InitForm()
		{
			// Full reset: unlike InitArtikel this also empties liPakete, while the target depot
			// selection is kept.
			laInfo.Text = "";
			oSeriennummerHelper.Clear();
			oArtikelHelper.Clear();
			
			edMenge.Text = "";

			liPakete.Clear();
			InitArtikel();
		}

		//-------------------------------------------------------------------------------
		private void InitArtikel()
		{
			// Resets only the per-row inputs and the source depot, keeping collected rows and the
			// target depot, then redraws the grid and picks the next prompt.
			laInfo.Text = "";
			oSeriennummerHelper.Clear();
			oArtikelHelper.Clear();
			edMenge.Text = "";
			oSelectedQuellDepot = null;
			edQuelldepot.SelectedIndex = -1;

			// Default unit label until a scanned article sets another one.
			laMenge.Text = "Stück";

			RefreshPaketetabelle();
			SetButtonState();
			CheckDataSetFocus();
		}

		//-------------------------------------------------------------------------------
		private void RefreshPaketetabelle()
		{
			// The grid shows a snapshot array, so every change to liPakete needs this refresh;
			// clearing DataSource first forces the rebind.
			Grid.DataSource = null;
			if(liPakete != null)
			{
				Grid.DataSource = liPakete.ToArray();
				// The table style is matched by the bound type's name, Pakete[] for this array,
				// which is the mapping name the designer set.
				Grid.TableStyles[0].MappingName = Grid.DataSource.GetType().Name;
			}
		}

		//-------------------------------------------------------------------------------
		private void SetButtonState()
		{
			// Buchen
			btBuchen.Enabled = liPakete != null && liPakete.Count > 0;
			// Booking needs at least one row and a target depot; source depots are stored in the
			// rows themselves.
			if(btBuchen.Enabled)
			{
				btBuchen.Enabled = oSelectedZielDepot != null;
			}
		}

		//-------------------------------------------------------------------------------
		private void ControlEnableDisable(TextBox oTextBox, bool Enable)
		{
			// Disabled boxes also get the inactive border colour so their state is visible.
			oTextBox.Enabled = Enable;
			if(Enable)
			{
				oTextBox.BackColor = SystemColors.Window;
			}
			else
			{
				oTextBox.BackColor = SystemColors.InactiveBorder;
			}
		}

		//-------------------------------------------------------------------------------
		private void CheckDataSetFocus()
		{
			// Artikel
			if(oArtikelHelper.oArtikel == null)
			{
				// Each check stops at the first missing input, in the order article, serial
				// number, source depot, quantity proposal, quantity.
				this.laInfo.Text = ACSText.ScanArtikel;
				oArtikelHelper.Clear();
				edArtikel.Focus();
				return;
			}

			// Seriennummer
			if(oSeriennummerHelper.oSeriennummer == null 
				&& oArtikelHelper.oArtikel.Artseriennummer == 1)
			{
				// Only Artseriennummer == 1 demands a serial; for 0 the source depot is needed
				// instead, and other values skip both checks.
				this.laInfo.Text = ACSText.ScanSeriennummer;
				oSeriennummerHelper.Clear();
				edSeriennummer.Focus();
				return;
			}

			// Quelldepot ist pflicht, wenn kein SnseriennummerI
			if(oSeriennummerHelper.oSeriennummer == null 
				&& oArtikelHelper.oArtikel.Artseriennummer == 0
				&& oSelectedQuellDepot == null)
			{
				// A scanned serial supplies its own depot, so the source combo is required only
				// when none was scanned.
				this.laInfo.Text = ACSText.QuellDepotEingeben;
				edQuelldepot.Focus();
				return;
			}

			// ggf. Vorschlag der SN-Menge
			if(!VorschlagSNMenge())
			{
				// False means VorschlagSNMenge already added the row or found no stock record with
				// positive quantity; clearing the article makes the recursive call stop at the
				// first check and ask for the next article.
				this.laInfo.Text = "";
				oSeriennummerHelper.Clear();
				oArtikelHelper.Clear();
				edMenge.Text = "";
				laMenge.Text = "Stück";

				RefreshPaketetabelle();
				SetButtonState();
				CheckDataSetFocus();
				return;
			}

			// Menge
			if(GetMenge() == 0)
			{
				// VorschlagSNMenge cleared edMenge before this test, so the only value seen here
				// is a proposal it wrote.
				this.laInfo.Text = "Menge eingeben";
				edMenge.Text = "";
				edMenge.Focus();
				return;
			}

			// Enter Menge bestätigen
			this.laInfo.Text = "Menge bestätigen";
			// Focus stays on edMenge so that Enter there adds the row via AddPaket.
			edMenge.Focus();
			return;
		}

		//-------------------------------------------------------------------------------
		private double GetMenge()
		{
			// Parses edMenge with the configured decimal separator; AddPaket treats a result of 0
			// as no quantity.
			return Common.ConvertToMitTrenner(edMenge.Text, 3, PocketWelvobexTechnik.Settings.Dezimaltrennzeichen);
		}
		
		//-------------------------------------------------------------------------------
		private bool VorschlagSNMenge()
		{
			// Clears any typed quantity on every call, whether or not a proposal follows.
			edMenge.Text = "";

			// Seriennummer gescannt?
			if (oSeriennummerHelper.oSeriennummer != null)
			{
				// Bestandsliste holen
				Seriennummerlagermenge[] seriennummerlagermenge = null;
				Cursor.Current = Cursors.WaitCursor;
				LagerProxy.Try(
					delegate(LagerService service)
					{
						return service.GetSeriennummerLagermengenliste(
							oSeriennummerHelper.oSeriennummer.Snid, 
							"", 
							"",
							out seriennummerlagermenge);
					}
					);
				Cursor.Current = Cursors.Default;

				if (seriennummerlagermenge != null && seriennummerlagermenge.Count() > 0)
				{
					// Only the first record with a positive quantity is used; zero and negative
					// records are ignored.
					Seriennummerlagermenge snlagermenge = seriennummerlagermenge.Where(q => q.Menge > 0
						).FirstOrDefault();
					if (snlagermenge != null)
					{
						// The count includes records with zero quantity, so one positive record
						// next to a zero record takes the else path.
						if (seriennummerlagermenge.Count() == 1
							&& oSeriennummerHelper.oSeriennummer != null
							&& oSeriennummerHelper.oSeriennummer.Artikel != null)
						{
							// es gibt nur einen Lagerbestand
							string MengeMitMasseinheit = snlagermenge.Menge.ToString() + " " + oSeriennummerHelper.oSeriennummer.Artikel.Masskode;

							// Masszahlen holen Stück und Breitemeter
							Artikelmassverwaltungwerte artikelmassverwaltungwerte = null;
							// The display text starts as the quantity plus Masskode and is
							// replaced once the measure values come back.
							Cursor.Current = Cursors.WaitCursor;
							StammdatenProxy.Try(
								delegate(StammdatenService service)
								{
									return service.GetArtikelmassverwaltungswerte(new Artikelmasse()
										{
											Artid = oSeriennummerHelper.oSeriennummer.Artikel.Artid,
											Menge = snlagermenge.Menge,
											MengeSpecified = true,
											isMengeStkBtm = false,
											isMengeStkBtmSpecified = true
										}, 
										out artikelmassverwaltungwerte);
								}
								);
							Cursor.Current = Cursors.Default;
							if (artikelmassverwaltungwerte != null)
							{
								// Artstueckberechnen == 1 shows the package piece count with Stk,
								// otherwise its width meters with Btm; both values come from the
								// serial number, not from the stock quantity.
								if (artikelmassverwaltungwerte.Artstueckberechnen == 1)
								{
									MengeMitMasseinheit = oSeriennummerHelper.oSeriennummer.Snpaketstueck + " Stk";
								}
								else
								{
									MengeMitMasseinheit = oSeriennummerHelper.oSeriennummer.Snpaketbreitenmeter + " Btm";
								}
							}

							// Tabelle aktualisieren
							if (liPakete == null)
								liPakete = new List<Pakete>();
							// Menge and Bestand are both the full stock quantity, so the row moves
							// the whole package out of the record's depot.
							liPakete.Add(new Pakete()
								{
									Artid = oSeriennummerHelper.oSeriennummer.Artikel.Artid,
									Artkode = oSeriennummerHelper.oSeriennummer.Artikel.Artkode.Trim(),
									Artsuchbegriff = oSeriennummerHelper.oSeriennummer.Artikel.Artsuchtext.Trim(),
									Snid = oSeriennummerHelper.oSeriennummer.Snid,
									Snseriennummer = oSeriennummerHelper.oSeriennummer.Snseriennummer.Trim(),
									Menge = snlagermenge.Menge,
									Bestand = snlagermenge.Menge,
									MengeMitMasseinheit = MengeMitMasseinheit,
									DepotidQuell = snlagermenge.Depotid
								});
							// Returning false tells CheckDataSetFocus to clear the inputs for the
							// next article.
							return false;
						}
						else
						{
							// Depot zuordnen, falls vorhanden
							if (!string.IsNullOrEmpty(snlagermenge.Depotid))
							{
								// The record's depot is preselected in the source combo when its
								// code is among the offered items; otherwise IndexOf gives -1 and
								// nothing is selected.
								Depot oDepot = liDepots.Where(q => q.Depotid == snlagermenge.Depotid).FirstOrDefault();
								if (oDepot != null && !string.IsNullOrEmpty(oDepot.Depotkode))
								{
									edQuelldepot.SelectedIndex = edQuelldepot.Items.IndexOf(oDepot.Depotkode.Trim());
								}
							}
						}
						// Proposes the stock with up to three decimals in the current culture, for
						// example 2.5 as 2.5 and 3 as 3.
						edMenge.Text = snlagermenge.Menge.ToString("0.###");
						return true;
					}
				}
				// A serial number with several stock records keeps its proposed quantity and
				// source depot for confirmation (true). Any other serial number returns false and
				// the caller resets the entry. Without a serial number this returns true.
				return false;
			}
			return true;
		}

		//-------------------------------------------------------------------------------
		private void btAbbrechen_Click(object sender, System.EventArgs e)
		{
			// Closing with Cancel discards any collected rows without booking.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		//-------------------------------------------------------------------------------
		private void edArtikel_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Artikel suchen
			if(e.KeyChar == (char)Keys.Enter)
			{
				// Enter starts the lookup; leaving the field does the same via LostFocus.
				ScanArtikel();
			}
		}

		//-------------------------------------------------------------------------------
		private void edArtikel_LostFocus(object sender, System.EventArgs e)
		{
			if(!string.IsNullOrEmpty(edArtikel.Text.Trim()))
			{
				// Re-scans only when the text differs from the loaded article's code, ignoring
				// case and padding, so tabbing away after a good scan does not repeat the lookup.
				if(oArtikelHelper.oArtikel == null 
					|| oArtikelHelper.oArtikel.Artkode.ToUpper().Trim() != edArtikel.Text.ToUpper().Trim())
				{
					ScanArtikel();
					if(oArtikelHelper.oArtikel == null)
					{
						// Focus is sent back while no article resolves.
						edArtikel.Focus();
					}
				}
			}
		}

		//-------------------------------------------------------------------------------
		private void ScanArtikel()
		{
			// Clears the loaded article first so that a failed lookup leaves it null for the
			// checks below.
			oArtikelHelper.oArtikel = null;
			this.laInfo.Text = "";

			if(!string.IsNullOrEmpty(edArtikel.Text.Trim()))
			{
				// Suchtext merken
				string SuchbegriffSave = edArtikel.Text.Trim();
				// The field is emptied before the lookup and refilled with the saved text only if
				// the lookup fails.
				edArtikel.Text = "";

				if(!PocketWelvobexTechnik.GetArtikelMitPreisgruppeLaenge(SuchbegriffSave, oArtikelHelper))
				{
					edArtikel.Text = SuchbegriffSave;

					// wenn nur ein SN vorhanden ist, holen Artikel und SN
					SeriennummerFilter snfilter = new SeriennummerFilter();
					// Fallback that treats the text as an available serial number in any depot;
					// only a single hit is accepted, and its article code is fed through the
					// article helper.
					snfilter.inSeriennummer = edArtikel.Text.Trim().ToUpper();
					snfilter.inDepotid = "";
					snfilter.inVerfuegbar = true;
					snfilter.inVerfuegbarSpecified = true;
					Seriennummer[] seriennummern = null;
					Cursor.Current = Cursors.WaitCursor;
					StammdatenProxy.Try(
						delegate(StammdatenService service)
						{
							return service.GetSeriennummerList(snfilter,
								out seriennummern);
						}
						);
					Cursor.Current = Cursors.Default;
					if(seriennummern != null && seriennummern.Count() == 1)
					{
						edArtikel.Text = seriennummern.FirstOrDefault().Artikel.Artkode.Trim();
						if(oArtikelHelper.Execute())
						{
							edSeriennummer.Text = seriennummern.FirstOrDefault().Snseriennummer;
							// The serial lookup is limited to the article just resolved.
							oSeriennummerHelper.Execute(oArtikelHelper.oArtikel.Artid);
						}
					}

				}
				// With still no article, EAN128 decoding is tried last; if that also fails, the
				// method returns without updating buttons or prompts.
				if(oArtikelHelper.oArtikel == null 
					&& !oArtikelHelper.ExecuteDecodeEAN128())
				{ 
					return; 
				}

				if(oArtikelHelper.oArtikel != null)
				{
					// Unit label follows the article: Artstueckberechnen == 1 shows pieces, any
					// other value Btm.
					if(oArtikelHelper.oArtikel.Artstueckberechnen == 1)
					{
						laMenge.Text = "Stück";
					}
					else
					{
						laMenge.Text = "Btm.";
					}
				}
			}
			SetButtonState();
			CheckDataSetFocus();
			return;
		}

		//-------------------------------------------------------------------------------
		private void edSeriennummer_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Seriennummer suchen
			if(e.KeyChar == (char)Keys.Enter)
			{
				ScanSeriennummer();
			}		
		}

		//-------------------------------------------------------------------------------
		private void edSeriennummer_LostFocus(object sender, System.EventArgs e)
		{
			if(!string.IsNullOrEmpty(edSeriennummer.Text.Trim()))
			{
				// Scans only when the article is unknown or requires a serial number, and only
				// when the text differs from the loaded serial.
				if(oArtikelHelper.oArtikel == null 
					|| oArtikelHelper.oArtikel.Artseriennummer == 1)
				{
					if(oSeriennummerHelper.oSeriennummer == null 
						|| oSeriennummerHelper.oSeriennummer.Snseriennummer.ToUpper().Trim() != edSeriennummer.Text.ToUpper().Trim())
					{
						ScanSeriennummer();
						if(oSeriennummerHelper.oSeriennummer == null)
						{
							edSeriennummer.Focus();
						}
					}
				}
			}
		}

		//-------------------------------------------------------------------------------
		private void ScanSeriennummer()
		{
			this.laInfo.Text = "";
			if(!string.IsNullOrEmpty(edSeriennummer.Text.Trim()))
			{
				// With an article loaded the serial lookup is limited to it; an empty Artid leaves
				// it open.
				string Artid = "";
				if(oArtikelHelper.oArtikel != null)
				{
					Artid = oArtikelHelper.oArtikel.Artid;
				}
				// On failure the method returns before the state update.
				if(!oSeriennummerHelper.Execute(Artid))
				{ return; }

				if(oArtikelHelper.oArtikel == null)
				{
					// A serial found without an article fills in its article code and loads that
					// article.
					edArtikel.Text = oSeriennummerHelper.oSeriennummer.Artikel.Artkode.Trim();
					if(!oArtikelHelper.Execute())
					{ return; }
				}
			}
			SetButtonState();
			CheckDataSetFocus();
			return;
		}

		//-------------------------------------------------------------------------------
		private void btBuchen_Click(object sender, System.EventArgs e)
		{
			Buchen();
		}

		//-------------------------------------------------------------------------------
		private void Buchen()
		{
			// Zieldepot?
			if(oSelectedZielDepot == null)
			{
				// Guards run in order: target depot, template, at least one row; each failure
				// stops before any booking.
				this.laInfo.Text = ACSText.ZielDepotEingeben;
				edZielDepot.Focus();
				return;
			}

			// Lagerschablone?
			if(lagerschablone == null)
			{
				System.Windows.Forms.MessageBox.Show(
					"Lagerschablone nicht gesetzt",
					this.Text,
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Exclamation,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);
				return;
			}

			// Sind Artikel vorhanden?
			if(liPakete == null || liPakete.Count == 0)
			{
				System.Windows.Forms.MessageBox.Show(
					"Keine Artikel erfasst!",
					this.Text,
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Exclamation,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);
				return;
			}

			// Lagerbuchungen erstellen
			List<string> liFehler = new List<string>();
			LagerbuchungParameter parameter = new LagerbuchungParameter();
			parameter.Lagerschabid = lagerschablone.Lagerschabid;
			parameter.MengeSpecified = true;
			parameter.CheckVerfuegbarkeit = KontrolleVerfuegbarkeit.RueckmeldungWennNichtInBestand;
			parameter.CheckVerfuegbarkeitSpecified = true;
			// The project is chosen once through the search dialog and used for every row.
			parameter.Prjid = fSearchOffeneProjekte.OpenOffeneProjekteSearch();	// Projektauswahl holen
			Lagerbewegung oLagerbuchung = null;
			foreach(Pakete paket in liPakete)
			{
				// The first row sends an empty Lagerid; each later row sends the Lagerid of the
				// movement returned by the previous call.
				parameter.Lagerid = oLagerbuchung != null ? oLagerbuchung.Lagerid : "";
				parameter.Artid = paket.Artid;
				// Menge is converted from double to decimal for the service.
				parameter.Menge = Convert.ToDecimal(paket.Menge);
				parameter.Snid = paket.Snid;
				// The source depot comes from each row, while the target depot is the same for all
				// rows.
				parameter.Depotid = paket.DepotidQuell;
				parameter.Depotid_Ziel = oSelectedZielDepot.Depotid;

				Cursor.Current = Cursors.WaitCursor;
				LagerNS.ServiceResult result = LagerProxy.Try(
					delegate(LagerService service) 
					{ 
						return service.CreateLagerbuchungWithParameter(parameter, 
							oUserContextLager,
							out oLagerbuchung); 
					} 
					);
				Cursor.Current = Cursors.Default;
				// A failed row is recorded and the loop continues, so the other rows are still
				// booked.
				if(!result.ResultOK)
				{
					liFehler.Add(Common.GetErrorFromServiceResult(result, "DE"));
				}
			}
			
			if(liFehler.Count == 0)
			{
				System.Windows.Forms.MessageBox.Show(
					"Umbuchungen erstellt",
					this.Text,
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Information,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);
			}
			else
			{
				// All messages are joined one per line into a single error dialog.
				string text = string.Join(Environment.NewLine, liFehler.ToArray());
				fACSError fehler = new fACSError(text, text, ACSText.ErrorMessage);
				fehler.ShowDialog();
			}

			// Runs after success and failure alike, so the list is emptied and failed rows must be
			// entered again.
			InitForm();
		}

		//-------------------------------------------------------------------------------
		private void edTextbox_GotFocus(object sender, System.EventArgs e)
		{
			// Selects the whole text on focus so that a new scan replaces the old value.
			TextBox edTextbox = sender as TextBox;
			edTextbox.SelectAll();
		}
		
		//-------------------------------------------------------------------------------
		private void edMenge_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar != (char)Keys.Enter)
			{
				// Keys other than Enter go to Common.HandleNumKeyPress; Enter only re-runs the
				// button and focus checks.
				Common.HandleNumKeyPress(sender, e);
				return;
			}
			SetButtonState();
			CheckDataSetFocus();
		}

		//-------------------------------------------------------------------------------
		private void edZielDepot_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ZielDepotChanged();
		}

		//-------------------------------------------------------------------------------
		private void btAdd_Click(object sender, System.EventArgs e)
		{
			AddPaket();	
		}

		//-------------------------------------------------------------------------------
		private void AddPaket()
		{
			// These guards mirror CheckDataSetFocus, and each failure re-runs it so the missing
			// input is prompted.
			if(oArtikelHelper.oArtikel == null)
			{
				SetButtonState();
				CheckDataSetFocus();
				return;
			}

			// Seriennummer gescannt?
			if(oSeriennummerHelper.oSeriennummer == null 
				&& oArtikelHelper.oArtikel.Artseriennummer == 1)
			{
				SetButtonState();
				CheckDataSetFocus();
				return;
			}

			if(oSeriennummerHelper.oSeriennummer == null 
				&& oArtikelHelper.oArtikel.Artseriennummer == 0
				&& oSelectedQuellDepot == null)
			{
				SetButtonState();
				CheckDataSetFocus();
				return;
			}

			double menge = GetMenge();
			// A quantity of zero stops here.
			if(menge == 0)
			{
				SetButtonState();
				CheckDataSetFocus();
				return;
			}

			// prüfen, ob Bestand für Artikelmenge vorhanden ist
			double lagermenge = 0;
			// The default source is the selected depot; a scanned serial overrides it with its
			// stock record's depot.
			string Depotid = oSelectedQuellDepot != null ? oSelectedQuellDepot.Depotid : "";
			
			// Seriennummer gescannt?
			if(oSeriennummerHelper.oSeriennummer != null)
			{
				// Depotmenge holen aus der Seriennummer
				Seriennummerlagermenge[] seriennummerlagermenge = null;
				Cursor.Current = Cursors.WaitCursor;
				LagerProxy.Try(
					delegate(LagerService service)
					{
						return service.GetSeriennummerLagermengenliste(
							oSeriennummerHelper.oSeriennummer.Snid, 
							"", 
							"",
							out seriennummerlagermenge);
					}
					);
				Cursor.Current = Cursors.Default;
				if(seriennummerlagermenge != null && seriennummerlagermenge.Count() > 0)
				{
					// Makes the same choice as VorschlagSNMenge: the first record with a positive
					// quantity.
					Seriennummerlagermenge snlagermenge = seriennummerlagermenge.Where(q => q.Menge > 0).FirstOrDefault();
					if(snlagermenge != null)
					{
						lagermenge = snlagermenge.Menge;
						Depotid = snlagermenge.Depotid;

						// Quelldepot zurücksetzen
						edQuelldepot.SelectedIndex = -1;
						// The combo is cleared because the serial's depot now applies; false
						// avoids re-entering the prompt logic.
						QuellDepotChanged(false);
					}
				}
			}
			// Ist kein SN, dann ermittele den Lagerbestand via Quelldepot
			else if (oSelectedQuellDepot != null)
			{
				// Lagermenge des Artikels im Quelldepot holen
				Artikellagermenge artikellagermenge = null;
				Cursor.Current = Cursors.WaitCursor;
				LagerProxy.Try(
					delegate(LagerService service)
					{
						// Reads the article's stock in the chosen source depot.
						return service.GetArtikelLagermenge(
							oArtikelHelper.oArtikel.Artid,
							oSelectedQuellDepot.Depotid,
							"",
							out artikellagermenge);
					}
					);
				Cursor.Current = Cursors.Default;

				if (artikellagermenge != null)
				{
					lagermenge = artikellagermenge.Menge;
				}
			}

			// bei Menge prüfen
			if(oSeriennummerHelper.oSeriennummer != null 
				&& menge != lagermenge)
			{
				// Packages move whole: with a serial the quantity must equal the stock, so a stock
				// of 25 with an entry of 10 is rejected. Without a serial the quantity is not
				// compared with the stock here.
				System.Windows.Forms.MessageBox.Show(
					"Teilmengen bei Pakete nicht erlaubt!",
					this.Text,
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Information,
					System.Windows.Forms.MessageBoxDefaultButton.Button1);
				SetButtonState();
				CheckDataSetFocus();
				return;
			}
			
			// The display text defaults to the quantity plus the article unit; for serial packages
			// it is replaced by piece or width values, as in VorschlagSNMenge.
			string MengeMitMasseinheit = menge.ToString() + " " + oArtikelHelper.oArtikel.Masskode;
			if(oSeriennummerHelper.oSeriennummer != null)
			{
				// Masszahlen holen Stück und Breitemeter
				Artikelmassverwaltungwerte artikelmassverwaltungwerte = null;
				Cursor.Current = Cursors.WaitCursor;
				StammdatenProxy.Try(
					delegate(StammdatenService service)
					{
						return service.GetArtikelmassverwaltungswerte(new Artikelmasse()
							{
								Artid = oArtikelHelper.oArtikel.Artid,
								Menge = menge,
								MengeSpecified = true,
								isMengeStkBtm = false,
								isMengeStkBtmSpecified = true
							}, 
							out artikelmassverwaltungwerte);
					}
					);
				Cursor.Current = Cursors.Default;
				if (artikelmassverwaltungwerte != null)
				{
					if (artikelmassverwaltungwerte.Artstueckberechnen == 1)
					{
						MengeMitMasseinheit = oSeriennummerHelper.oSeriennummer.Snpaketstueck + " Stk";
					}
					else
					{
						MengeMitMasseinheit = oSeriennummerHelper.oSeriennummer.Snpaketbreitenmeter + " Btm";
					}
				}
			}

			// Tabelle aktualisieren
			if(liPakete == null)
				liPakete = new List<Pakete>();
			// Snid and Snseriennummer are stored only when the article needs a serial; otherwise
			// they stay empty even if a serial supplied the depot and stock.
			liPakete.Add(new Pakete()
				{
					Artid = oArtikelHelper.oArtikel.Artid,
					Artkode = oArtikelHelper.oArtikel.Artkode.Trim(),
					Artsuchbegriff = oArtikelHelper.oArtikel.Artsuchtext.Trim(),
					Snid = oArtikelHelper.oArtikel.Artseriennummer == 1 && oSeriennummerHelper.oSeriennummer != null ? oSeriennummerHelper.oSeriennummer.Snid : "",
					Snseriennummer = oArtikelHelper.oArtikel.Artseriennummer == 1 && oSeriennummerHelper.oSeriennummer != null ? oSeriennummerHelper.oSeriennummer.Snseriennummer.Trim() : "",
					Menge = menge,
					Bestand = lagermenge,
					MengeMitMasseinheit = MengeMitMasseinheit,
					DepotidQuell = Depotid
				});

			// Resets the per-row inputs but keeps the list, then redraws it.
			InitArtikel();
		}

		//-------------------------------------------------------------------------------
		private void edMengeProPaket_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter in the quantity field adds the row directly.
			if(e.KeyChar == (char)Keys.Enter)
			{
				AddPaket();
			}
		}

		//-------------------------------------------------------------------------------
		private void btnLoeschen_Click(object sender, System.EventArgs e)
		{
			if(liPakete != null && liPakete.Count > 0)
			{
				// The grid row index maps straight to liPakete because the grid shows
				// liPakete.ToArray() in list order.
				if(liPakete.Count > Grid.CurrentRowIndex)
				{
					liPakete.RemoveAt(Grid.CurrentRowIndex);
					RefreshPaketetabelle();
				}
			}
		}

		//-------------------------------------------------------------------------------
		private void edQuelldepot_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			QuellDepotChanged(true);
		}


		#region Pakete
		/// <summary>
		/// Row model for one transfer; the grid shows Artkode, Snseriennummer and
		/// MengeMitMasseinheit, and Buchen reads Artid, Snid, Menge and DepotidQuell.
		/// </summary>
		private class Pakete
		{
			public string Artid {get; set;}
			public string Artkode {get; set;}
			public string Artsuchbegriff {get; set;}
			public string Snid {get; set;}
			public string Snseriennummer {get; set;}
			/// <summary>
			/// The source depot id is stored per row, so rows may come from different depots.
			/// </summary>
			public string DepotidQuell {get; set;}
			/// <summary>
			/// Menge is the quantity to book; Bestand is the stock found when the row was added.
			/// </summary>
			public double Menge {get; set;}
			public string MengeMitMasseinheit {get; set;}
			public double Bestand {get; set;}
			public Pakete() {}
		}
		/// <summary>
		/// Rows collected for booking; created in Load, filled by AddPaket and VorschlagSNMenge,
		/// and emptied by InitForm.
		/// </summary>
		List<Pakete> liPakete;
		#endregion



	}
}
