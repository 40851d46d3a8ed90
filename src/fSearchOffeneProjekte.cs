/*
 * Shows a modal list of open projects and returns the project id the user picks, or an empty
 * string. OpenOffeneProjekteSearch first reads the user's PROJEKT_REGISTER setting through
 * BenutzerProxy and stores it in prjregid before opening the dialog. The Load handler then fetches
 * the open projects for that register through VerkaufProxy, sorts them and binds key and customer
 * rows to the grid. The select button and a grid double click both take the project at the current
 * row and close the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Pocket.ACS.Radix;
using Pocket.ACS.Radix.VerkaufNS;
using BenutzerNS = Pocket.ACS.Radix.BenutzerNS;

namespace PocketWelvobex
{
	public class fSearchOffeneProjekte : System.Windows.Forms.Form
    {
        /// <summary>
        /// After Load, this array has the same order as the grid rows, so the current row index can
        /// be used to index into it.
        /// </summary>
        private Projekt[] liProjekte;
		private Projekt oProjekt;
		/// <summary>
		/// Must be set before ShowDialog, because the Load handler passes it as the register
		/// filter.
		/// </summary>
		private string prjregid;

		public static string OpenOffeneProjekteSearch()
		{
			using (fSearchOffeneProjekte form = new fSearchOffeneProjekte())
			{
				// Ermittelt die Prjregid für die Suche nach Projekten
				form.prjregid = "";
				BenutzerNS.Radixeinstellung einstellung = null;
				Cursor.Current = Cursors.WaitCursor;
				BenutzerProxy.Try(q =>
				{
					return q.getBenutzerEinstellung("", PocketWelvobexTechnik.Settings.oBenutzer.ID, "PROJEKT_REGISTER", out einstellung);
				});
				Cursor.Current = Cursors.Default;

				if (einstellung != null)
				{
					form.prjregid = einstellung.Value;
				}
				// Without a register setting, the dialog is never shown and the caller gets an
				// empty string.
				if (string.IsNullOrEmpty(form.prjregid))
				{
					return "";
				}

				// Load runs during this call, and oProjekt is only read after the dialog has
				// closed.
				form.ShowDialog();
				if (form.oProjekt != null)
                {
					return form.oProjekt.Prjid;
				}
				else
				{
					return "";
				}
			}
			
		}

        public fSearchOffeneProjekte()
        {
            InitializeComponent();
            Common.SetFormSize(this);
        }

        private void fSearchOffeneProjekte_Load(object sender, System.EventArgs e)
        {
			Text = PocketWelvobexTechnikText.OffeneProjekte;
			this.colPrjKey.HeaderText = PocketWelvobexTechnikText.Projekt;
			this.colKunde.HeaderText = PocketWelvobexTechnikText.Kunde;
			this.btAuswahl.Text = PocketWelvobexTechnikText.Auswahl;
			this.btZurueck.Text = PocketWelvobexTechnikText.KeineSerie;

			this.liProjekte = null;
			this.Grid.DataSource = null;
			Cursor.Current = Cursors.WaitCursor;
			var result = VerkaufProxy.Try(q =>
			{
				return q.GetProjektListe(new FilterProjekt
				{
					NurOffene = true,
					NurOffeneSpecified = true,
					Prjregid = prjregid
				}, out liProjekte);
			});
			Cursor.Current = Cursors.Default;
			// If the service call fails, the error is shown and the form closes, so the caller
			// receives an empty string.
			if (result.ResultOK == false)
			{
				MessageBox.Show(Common.GetErrorFromServiceResult(result, PocketWelvobexTechnik.Settings.Language));
				this.Close();
				return;
			}
			else
			{
				if (liProjekte != null && liProjekte.Any() == true)
				{
					// Sorting replaces the array so that grid row i matches liProjekte[i]. For
					// example, keys 101, 205 and 150 become 205, 150, 101, and row 0 is 205.
					this.liProjekte = (from q in liProjekte
					                   orderby q.PrjKey descending
					                   select q).ToArray();
					var x = (from q in this.liProjekte
						      select new
						{
							PrjKey = q.PrjKey,
							Kunde = q.Kunde != null ? !string.IsNullOrEmpty(q.Kunde.Bezeichnung) ? q.Kunde.Bezeichnung : "" : ""
						}).ToList();
					this.Grid.DataSource= x;
					// Setting the table style's mapping name to the type name of the bound list
					// lets the PrjKey and Kunde column styles apply.
					this.Grid.TableStyles[0].MappingName = ((System.Collections.IList)this.Grid.DataSource).GetType().Name;
				}
			}
		}

        private void btZurueck_Click(object sender, System.EventArgs e)
        {
            oProjekt = null;
            // Setting DialogResult closes the modal dialog.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btAuswahl_Click(object sender, System.EventArgs e)
        {
            // When the list is empty, oProjekt stays null, so DialogResult is not set and the
            // dialog stays open.
            if (liProjekte != null && liProjekte.ToList<Projekt>().Any<Projekt>())
            {
                oProjekt = liProjekte[Grid.CurrentRowIndex];
            }
            else
            {
                oProjekt = null;
            }
            if (oProjekt != null) DialogResult = DialogResult.OK;
        }

        private void Grid_DoubleClick(object sender, System.EventArgs e)
        {
            // Behaves the same as the select button.
            if (liProjekte != null && liProjekte.ToList<Projekt>().Any<Projekt>())
            {
                oProjekt = liProjekte[Grid.CurrentRowIndex];
            }
            else
            {
                oProjekt = null;
            }
            if (oProjekt != null) DialogResult = DialogResult.OK;
        }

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
            this.btZurueck = new System.Windows.Forms.Button();
            this.btAuswahl = new System.Windows.Forms.Button();
            this.Grid = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.colPrjKey = new System.Windows.Forms.DataGridTextBoxColumn();
            this.taBew = new System.Data.DataTable();
            this.dcID = new System.Data.DataColumn();
            this.dcArtikel = new System.Data.DataColumn();
            this.dcMengeOri = new System.Data.DataColumn();
            this.dcMenge = new System.Data.DataColumn();
            this.colKunde = new System.Windows.Forms.DataGridTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.taBew)).BeginInit();
            this.SuspendLayout();
            // 
            // btZurueck
            // 
            this.btZurueck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btZurueck.Location = new System.Drawing.Point(140, 414);
            this.btZurueck.Name = "btZurueck";
            this.btZurueck.Size = new System.Drawing.Size(495, 38);
            this.btZurueck.TabIndex = 30;
            this.btZurueck.Text = "Zurück";
            this.btZurueck.Click += new System.EventHandler(this.btZurueck_Click);
            // 
            // btAuswahl
            // 
            this.btAuswahl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btAuswahl.Location = new System.Drawing.Point(3, 414);
            this.btAuswahl.Name = "btAuswahl";
            this.btAuswahl.Size = new System.Drawing.Size(130, 38);
            this.btAuswahl.TabIndex = 20;
            this.btAuswahl.Text = "Auswahl";
            this.btAuswahl.Click += new System.EventHandler(this.btAuswahl_Click);
            // 
            // Grid
            // 
            this.Grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Grid.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.Grid.Location = new System.Drawing.Point(3, 3);
            this.Grid.Name = "Grid";
            this.Grid.RowHeadersVisible = false;
            this.Grid.Size = new System.Drawing.Size(632, 405);
            this.Grid.TabIndex = 10;
            this.Grid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
            this.Grid.DoubleClick += new System.EventHandler(this.Grid_DoubleClick);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colPrjKey,
            this.colKunde});
            // 
            // colPrjKey
            // 
            this.colPrjKey.Format = "";
            this.colPrjKey.FormatInfo = null;
            this.colPrjKey.HeaderText = "Key";
            this.colPrjKey.MappingName = "PrjKey";
            this.colPrjKey.Width = 80;
            // 
            // taBew
            // 
            this.taBew.Columns.AddRange(new System.Data.DataColumn[] {
            this.dcID,
            this.dcArtikel,
            this.dcMengeOri,
            this.dcMenge});
            this.taBew.DisplayExpression = "";
            this.taBew.Prefix = "";
            this.taBew.TableName = "Ladelistebew";
            // 
            // dcID
            // 
            this.dcID.ColumnMapping = System.Data.MappingType.Element;
            this.dcID.ColumnName = "ID";
            this.dcID.DataType = typeof(string);
            this.dcID.DateTimeMode = System.Data.DataSetDateTime.UnspecifiedLocal;
            this.dcID.Expression = "";
            this.dcID.Prefix = "";
            // 
            // dcArtikel
            // 
            this.dcArtikel.ColumnMapping = System.Data.MappingType.Element;
            this.dcArtikel.ColumnName = "Artikel";
            this.dcArtikel.DataType = typeof(string);
            this.dcArtikel.DateTimeMode = System.Data.DataSetDateTime.UnspecifiedLocal;
            this.dcArtikel.Expression = "";
            this.dcArtikel.Prefix = "";
            // 
            // dcMengeOri
            // 
            this.dcMengeOri.ColumnMapping = System.Data.MappingType.Element;
            this.dcMengeOri.ColumnName = "Menge";
            this.dcMengeOri.DataType = typeof(string);
            this.dcMengeOri.DateTimeMode = System.Data.DataSetDateTime.UnspecifiedLocal;
            this.dcMengeOri.Expression = "";
            this.dcMengeOri.Prefix = "";
            // 
            // dcMenge
            // 
            this.dcMenge.ColumnMapping = System.Data.MappingType.Element;
            this.dcMenge.ColumnName = "Mengekommission";
            this.dcMenge.DataType = typeof(string);
            this.dcMenge.DateTimeMode = System.Data.DataSetDateTime.UnspecifiedLocal;
            this.dcMenge.Expression = "";
            this.dcMenge.Prefix = "";
            // 
            // colKunde
            // 
            this.colKunde.Format = "";
            this.colKunde.FormatInfo = null;
            this.colKunde.HeaderText = "Kunde";
            this.colKunde.MappingName = "Kunde";
            this.colKunde.Width = 150;
            // 
            // fSearchOffeneProjekte
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.ControlBox = false;
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.btAuswahl);
            this.Controls.Add(this.btZurueck);
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Name = "fSearchOffeneProjekte";
            this.Text = "Offene Projekte";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.fSearchOffeneProjekte_Load);
            ((System.ComponentModel.ISupportInitialize)(this.taBew)).EndInit();
            this.ResumeLayout(false);

        }

        private Button btZurueck;
        private Button btAuswahl;
        private DataGrid Grid;
        private System.Data.DataTable taBew;
        private System.Data.DataColumn dcID;
        private System.Data.DataColumn dcArtikel;
        private System.Data.DataColumn dcMengeOri;
        private System.Data.DataColumn dcMenge;
        private DataGridTableStyle dataGridTableStyle1;
        /// <summary>
        /// The mapping names PrjKey and Kunde must match the property names of the rows bound in
        /// Load.
        /// </summary>
        private DataGridTextBoxColumn colPrjKey;
        private DataGridTextBoxColumn colKunde;
        private IContainer components;
    }
}
