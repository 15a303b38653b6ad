/*
 * Drives MainForm end to end: each test resets the program's registry settings and cache through
 * StandIn, opens the window with Ui.Open, acts on its controls, and pumps messages with Ui.WaitFor
 * until the results show in the controls. A MessageBoxes instance is opened before the form, so
 * any box the form shows is closed and its text recorded instead of blocking the thread, and tests
 * then assert on those texts. Tests that must not reach a service point the program at a free port
 * that nothing listens on.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TorsaRel.DormezoWebservice;
using TorsaRel.Utilities;
using Xunit;

namespace TorsaRel.Tests
{
    /// <summary>The main window as Program creates it, under Xvfb, against the stand-in service.</summary>
    public class MainFormTests
    {
        /// <summary>
        /// A TIFF path plus a name given as arguments must become one grid row with that name and
        /// the frame count. A double-click must write a preview PDF, and the header label must
        /// follow the size limit as rows come and go.
        /// </summary>
        [Fact]
        public void ATiffFromTheArgumentsIsListedPreviewedAndTheHeaderWatchesTheSizeLimit()
        {
            // Empties the registry and cache and sets the address to a free port, but starts no
            // service.
            StandIn.Reset(StandIn.FreePort());
            // The limit is a static shared by every test, so it is kept here and restored in the
            // finally block.
            long limit = ConfigParameters.MaxSummaryFilesLimit;
            ConfigParameters.MaxSummaryFilesLimit = 1000; // the PDF of two-frames.tif is larger
            // The test expects the preview under the temp folder, named after the document with
            // its slash replaced by an underscore; deleting it first makes the File.Exists check
            // prove this run wrote it.
            string preview = Path.Combine(Path.GetTempPath(), "Pismo 12_2026.pdf");
            File.Delete(preview);
            try
            {
                using (new MessageBoxes()) // without a PDF viewer the preview warns
                using (MainForm form = Ui.Open(Ui.Data("two-frames.tif"), "Pismo 12/2026"))
                {
                    // The row may appear only after queued work runs, so messages are pumped until
                    // it does.
                    Ui.WaitFor(() => form.documentsGrid.Rows.Count == 1);
                    // Cell 0 holds the name from the second argument, and cell 1 holds the frame
                    // count of two-frames.tif, 2.
                    Assert.Equal(new object[] { "Pismo 12/2026", 2 }, new[] { form.documentsGrid.Rows[0].Cells[0].Value, form.documentsGrid.Rows[0].Cells[1].Value });
                    Assert.Equal(ConfigParameters.MainHeaderErrorString, form.headerLabel.Text);

                    // OnCellDoubleClick is protected, so it is invoked through reflection to raise
                    // the grid's double-click for row 0, column 0, as a real double-click would.
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(form.documentsGrid, new object[] { new DataGridViewCellEventArgs(0, 0) });
                    Assert.True(File.Exists(preview));

                    // Removing the only row brings the total under the limit, so the header must
                    // switch back with no other action.
                    form.documentsGrid.Rows.RemoveAt(0);
                    Assert.Equal(ConfigParameters.MainHeaderString, form.headerLabel.Text);

                    // The background image stands in the middle of the grid, which lies below the header.
                    Bitmap logo = new Bitmap(20, 20), shot = new Bitmap(form.documentsGrid.Width, form.documentsGrid.Height);
                    // A 20 x 20 red image centred in the grid covers its midpoint, so the sampled
                    // pixel is red only if the image is drawn in the middle.
                    Graphics.FromImage(logo).Clear(Color.Red);
                    form.documentsGrid.BackgroundImage = logo;
                    // DrawToBitmap renders the grid into shot off screen, so the check does not
                    // depend on what the display shows.
                    form.documentsGrid.DrawToBitmap(shot, form.documentsGrid.ClientRectangle);
                    Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(shot.Width / 2, shot.Height / 2).ToArgb());
                }
            }
            finally
            {
                // Restored even when an assertion fails, so later tests see the original limit.
                ConfigParameters.MaxSummaryFilesLimit = limit;
            }
        }

        /// <summary>
        /// With a wrong password, "Zapisz" shows IncorrectUserDescription and leaves the senders
        /// empty. With the right password it signs in and fills senders, profiles and balance, and
        /// a later save stores the chosen sender. A second window must rebuild all of that from the
        /// registry, and "Wyloguj" must wipe both the fields and the registry.
        /// </summary>
        [Fact]
        public void SaveSignsInUnlessThePasswordIsWrongAndTheNextStartSignsInAgain()
        {
            using (StandIn standIn = new StandIn())
            using (MessageBoxes boxes = new MessageBoxes())
            {
                using (MainForm form = Ui.Open())
                {
                    // StandIn's constructor set WebservicesURL, so a form opened on otherwise
                    // empty settings must show that address.
                    Assert.Equal(standIn.Url, form.urlBox.Text);
                    form.loginBox.Text = "demo";
                    form.passwordBox.Text = "zle";
                    Ui.Click(form, "Zapisz");
                    // This is the only box expected in the whole test, as the final Assert.Single
                    // checks.
                    Ui.WaitFor(() => boxes.Texts.Count == 1);
                    Assert.Equal(ConfigParameters.IncorrectUserDescription, boxes.Texts[0]);
                    Assert.Empty(form.senderBox.Items);

                    form.passwordBox.Text = "demo123";
                    form.mpkBox.Text = "MPK-1";
                    Ui.Click(form, "Zapisz");
                    // "Kadry (2)" is selected because the service names it as the default sender.
                    Ui.WaitFor(() => form.senderBox.Items.Count == 2);
                    Assert.Equal("Kadry (2)", form.senderBox.SelectedItem);
                    // The program's default profile name comes first, ahead of the service's two
                    // profiles.
                    Assert.Equal(new[] { ConfigParameters.DefaultProfileName, "Ekonomiczny", "Priorytet" }, form.profileBox.Items.Cast<string>());
                    Assert.StartsWith("Saldo: 100", form.balanceLabel.Text);
                    form.senderBox.SelectedItem = "Biuro (1)";
                    Ui.Click(form, "Zapisz");
                    // Waiting for the status label to hide lets the save finish before the form is
                    // disposed.
                    Ui.WaitFor(() => !form.statusLabel.Visible);
                }
                // Only the in-memory cache is cleared; the registry keys stay, so the second
                // window must start from them.
                CacheUtility.Instance.clearCache();
                using (MainForm form = Ui.Open())
                {
                    // Two senders appearing shows that the second window signed in by itself from
                    // the saved login.
                    Ui.WaitFor(() => form.senderBox.Items.Count == 2);
                    Assert.Equal(new object[] { "demo", standIn.Url, "MPK-1", "Biuro (1)" },
                        new[] { form.loginBox.Text, form.urlBox.Text, form.mpkBox.Text, form.senderBox.SelectedItem });

                    Ui.Click(form, "Wyloguj");
                    Assert.Equal(new object[] { "", 0, 0 }, new object[] { form.loginBox.Text, form.senderBox.Items.Count, form.groupList.Items.Count });
                    // readKeysFromRegistry returning false shows that the keys were deleted, not
                    // only the fields emptied.
                    Assert.False(CacheUtility.Instance.readKeysFromRegistry());
                }
                Assert.Single(boxes.Texts);
            }
        }

        /// <summary>
        /// Signs in from saved registry keys, opens the form with a TIFF, adds one typed recipient
        /// and one group, then prices, sends and exports the order. With DeleteFilesAtComplete set
        /// to "1", the sent TIFF is expected to disappear, so a temp copy is used rather than the
        /// shared data file.
        /// </summary>
        [Fact]
        public void AnOrderIsPricedSentConfirmedAndExported()
        {
            using (new StandIn())
            using (MessageBoxes boxes = new MessageBoxes())
            {
                string tiff = Path.GetTempFileName();
                File.Copy(Ui.Data("two-frames.tif"), tiff, true);
                CacheUtility.Instance.UserName = "demo";
                CacheUtility.Instance.Password = "demo123";
                CacheUtility.Instance.DeleteFilesAtComplete = "1";
                // Saving before the form opens lets the form sign in at start-up, as the wait for
                // the group list shows.
                CacheUtility.Instance.saveKeysToRegistry(true);
                using (MainForm form = Ui.Open(tiff, "Pismo"))
                {
                    Ui.WaitFor(() => form.groupList.Items.Count == 1 && form.documentsGrid.Rows.Count == 1);
                    // The quotes in the name are checked later in both the confirmation grid and
                    // the CSV quoting.
                    form.nameBox.Text = "Firma \"Alfa\"";
                    form.cityBox.Text = "Berlin";
                    form.countryBox.SelectedItem = "Niemcy";
                    Ui.Click(form, "Dodaj odbiorcę");
                    form.groupList.SelectedItem = "Klienci";
                    Ui.Click(form, "Dodaj grupę");
                    // Each row's Tag holds its Recipient. The typed entry has source "form" and
                    // "Niemcy" turned into "DE"; the group entry has source "group" and the
                    // group's id 201.
                    Recipient[] recipients = form.recipientsGrid.Rows.Cast<DataGridViewRow>().Select(row => (Recipient)row.Tag).ToArray();
                    Assert.Equal(new[] { "form", "DE", "group", "201" },
                        new[] { recipients[0].source, recipients[0].recipient_country, recipients[1].source, recipients[1].id.ToString() });

                    // Three letters of two pages: 3 x (3.00 + 2 x 0.50).
                    Ui.Click(form, "Sprawdź cenę");
                    // The label stays empty until the price arrives; formatting 12f the same way
                    // keeps the check independent of the decimal separator.
                    Ui.WaitFor(() => form.priceLabel.Text != "");
                    Assert.Equal(string.Format("Cena zlecenia: {0:0.00} zł", 12f), form.priceLabel.Text);

                    Ui.Click(form, "Wyślij");
                    // Three rows are one per letter: the typed recipient plus the group's two
                    // members. The balance drops from 100 by the price of 12 to 88.
                    Ui.WaitFor(() => form.confirmationGrid.Rows.Count == 3 && form.balanceLabel.Text.StartsWith("Saldo: 88"));
                    Assert.Equal(new[] { "Firma \"Alfa\"", "Jan Kowalski", "Anna Nowak" },
                        form.confirmationGrid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[1].Value));
                    Assert.False(File.Exists(tiff));

                    string csv = Path.ChangeExtension(tiff, ".csv");
                    ExportUtility.exportToCsv(form.confirmationGrid, csv);
                    // The export is read as UTF-16, and its four lines are a header plus the three
                    // confirmation rows.
                    string[] lines = File.ReadAllLines(csv, Encoding.Unicode);
                    Assert.Equal(4, lines.Length);
                    // Each field must equal its cell's text, and the doubled quotes must read back
                    // as the original ones.
                    Assert.Equal(form.confirmationGrid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()), Ui.CsvFields(lines[1]));
                    Assert.Equal("Firma \"Alfa\"", Ui.CsvFields(lines[1])[1]);
                }
                // No step of the order raised a message box.
                Assert.Empty(boxes.Texts);
            }
        }

        /// <summary>
        /// Without recipients, both buttons must stop at the recipients check and show
        /// NoUsersChoosenString each.
        /// </summary>
        [Fact]
        public void PriceAndSendWithoutRecipientsAskForThemAndCallNothing()
        {
            // No service listens there: a call would show a connection error.
            StandIn.Reset(StandIn.FreePort());
            using (MessageBoxes boxes = new MessageBoxes())
            using (MainForm form = Ui.Open())
            {
                Ui.Click(form, "Sprawdź cenę");
                Ui.Click(form, "Wyślij");
                // Pumping messages for two seconds gives any stray call time to fail and show its
                // box before the texts are compared.
                DateTime end = DateTime.Now.AddSeconds(2);
                Ui.WaitFor(() => DateTime.Now > end);
                // Exactly two texts, both the recipients warning, mean that neither click reached
                // the service.
                Assert.Equal(new[] { ConfigParameters.NoUsersChoosenString, ConfigParameters.NoUsersChoosenString }, boxes.Texts);
            }
        }
    }
}
