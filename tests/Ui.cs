/*
 * Base class for all UI tests. Each instance copies the sample data to a unique temporary file,
 * points the configuration at it, builds the main form and starts a timer. While a test step pumps
 * messages, each tick looks for a new modal dialog, records its text and runs the next queued
 * answer on it, or cancels the dialog when none is queued. Dispose closes every opened form and
 * deletes the data file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pocket.ACS.Radix.Server;
using PocketWelvobex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PocketWelvobex.Tests
{
    /// <summary>
    /// Drives the forms as a user does: a fresh copy of the sample data, the settings and texts
    /// built by fMain, typing, Enter and clicks; dialogs are answered by a timer.
    /// </summary>
    public abstract class Ui : IDisposable
    {
        /// <summary>
        /// Texts of the message boxes and error dialogs seen so far, in the order they appeared.
        /// </summary>
        protected readonly List<string> Meldungen = new List<string>();
        /// <summary>
        /// Answers in the order dialogs will open; each dialog consumes one.
        /// </summary>
        private readonly Queue<Action<Form>> antworten = new Queue<Action<Form>>();
        /// <summary>
        /// The dialog handled last, so that a dialog staying open over several ticks is handled
        /// only once.
        /// </summary>
        private Form zuletzt;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread whenever messages are pumped, also inside a
        /// modal loop or DoEvents. That is how dialogs opened by a click get answered.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 100 };
        private readonly List<Form> offen = new List<Form>();

        protected Ui(string benutzer = "LAGER", string sprache = "DE")
        {
            // A unique file per instance keeps each test's bookings out of the others and leaves
            // the shipped sample untouched.
            string daten = Path.Combine(Path.GetTempPath(), "pw-test-" + Guid.NewGuid().ToString("N") + ".xml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"), daten);
            // These values are written before fMain is created, because fMain builds the settings
            // and texts from the configuration.
            ACS.Config.WriteConfig("Server", "Daten", daten);
            ACS.Config.WriteConfig("User", "Benutzer", benutzer);
            ACS.Config.WriteConfig("User", "Language", sprache);
            offen.Add(Hauptmenue = new fMain());
            timer.Tick += Antworten;
            timer.Start();
        }

        protected fMain Hauptmenue { get; }

        public void Dispose()
        {
            timer.Stop();
            foreach (Form f in offen) f.Dispose();
            // Runs after the forms are disposed and deletes the file named by Store.Datei.
            File.Delete(Store.Datei);
        }

        /// <summary>
        /// Loads again on every access instead of keeping one instance. Tests that change data save
        /// through the instance they got before opening a form.
        /// </summary>
        protected static Store Daten => Store.Laden();

        protected T Oeffnen<T>(T form) where T : Form
        {
            offen.Add(form);
            form.Show();
            // Lets messages posted while the form was being shown run before the test touches its
            // controls.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// The next dialog that opens (a message box or a form) gets this answer, run from its
        /// own message loop; a dialog with no answer waiting is cancelled. The text of a message
        /// box or an error dialog is kept in Meldungen.
        /// </summary>
        protected void Antwort(Action<Form> antwort) => antworten.Enqueue(antwort);
        /// <summary>
        /// Setting DialogResult closes a modal form, so the default answer ends the dialog with OK.
        /// </summary>
        protected void Antwort(DialogResult ergebnis = DialogResult.OK) => Antwort(f => f.DialogResult = ergebnis);

        private void Antworten(object sender, EventArgs e)
        {
            // Takes the modal form opened last, so that a dialog opened from another dialog is
            // answered first.
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (dialog == null || dialog == zuletzt) return;
            zuletzt = dialog;
            // A message box's text is read by reflection from the private field of that name. For
            // an error dialog the text comes from its edMessage box.
            FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (text != null) Meldungen.Add((string)text.GetValue(dialog));
            else if (dialog is Pocket.ACS.Radix.fACSError) Meldungen.Add(Feld(dialog, "edMessage").Text);
            // Without a queued answer the dialog is cancelled, so an unexpected dialog cannot
            // block a test.
            if (antworten.Count == 0) { dialog.DialogResult = DialogResult.Cancel; return; }
            // BeginInvoke runs the answer from the dialog's own message loop rather than inside
            // the tick. Dialogs it opens in turn are then caught by later ticks.
            dialog.BeginInvoke(antworten.Dequeue(), dialog);
        }

        /// <summary>
        /// Searches the controls by name recursively. Single throws when the name is missing or
        /// appears more than once.
        /// </summary>
        protected static T Ctl<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true).Single();
        protected static TextBox Feld(Form f, string name) => Ctl<TextBox>(f, name);

        protected static void Enter(Form f, string name, string text = null)
        {
            TextBox box = Feld(f, name);
            if (text != null) box.Text = text;
            // Raises the protected OnKeyPress with a carriage return, so KeyPress handlers see
            // Enter as if it had been typed. With null text, the field keeps its content.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyPressEventArgs('\r') });
            Application.DoEvents();
        }

        protected static void Klick(Form f, string name)
        {
            Ctl<Button>(f, name).PerformClick();
            Application.DoEvents();
        }

        protected static void Waehlen(Form f, string combo, string eintrag)
        {
            ComboBox box = Ctl<ComboBox>(f, combo);
            // An entry that is not in the list gives index -1, which clears the selection.
            box.SelectedIndex = box.Items.IndexOf(eintrag);
            Application.DoEvents();
        }

        protected static double Bestand(string artid, string snid, string depotid) => Daten.Bestand(artid, snid, depotid);
    }
}
