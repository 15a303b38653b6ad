/*
 * Builds a window of four tabs entirely in code: documents turned into PDFs by PdfCreator,
 * recipients taken from a form, the phone book or groups, a sending tab with price check, dispatch
 * and a confirmation table, and a settings tab. Each grid row's Tag holds its Document or
 * Recipient, so the grids themselves are the store of what gets priced and sent. Slow work runs on
 * background threads through Start, and every callback goes back to the UI thread with BeginInvoke
 * before it touches a control. ShowStatus disables the tabs while signing in or sending. A
 * successful sign-in fills the sender, profile, phone-book and group lists.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TorsaRel.Controls;
using TorsaRel.DormezoWebservice;
using TorsaRel.Properties;
using TorsaRel.Utilities;

namespace TorsaRel
{
    /// <summary>
    /// The main window: the documents, recipients, sending and settings cards. PDF conversion and
    /// web service calls run on worker threads; their callbacks bring the results back to the UI
    /// thread through BeginInvoke. Settings and account data are always read through
    /// CacheUtility.Instance, because clearCache replaces the object.
    /// </summary>
    class MainForm : Form
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(MainForm));

        /// <summary>
        /// A converted document: the printed TIFF it came from, its name, the PDF and its pages.
        /// </summary>
        private class Document
        {
            /// <summary>
            /// The TIFF that Sent deletes after a successful dispatch when the delete option is
            /// "1"; the PDF is kept only in memory.
            /// </summary>
            public string SourcePath;
            public string Name;
            /// <summary>
            /// Its length counts toward the TooLarge limit and the size column, and it is sent as
            /// file_content.
            /// </summary>
            public byte[] Pdf;
            /// <summary>
            /// Only the page count, not the PDF, goes to the price check.
            /// </summary>
            public int Pages;
        }

        /// <summary>
        /// Kept until OnLoad because the conversion callback uses BeginInvoke, which throws until
        /// the window handle exists. In the constructor that handle does not exist yet.
        /// </summary>
        private readonly string[] _args;

        /// <summary>
        /// The top-level tabs; ShowStatus disables them as a whole while a sign-in or send runs,
        /// but the balance and update row outside them stays usable.
        /// </summary>
        internal CardLayoutControl cards = new CardLayoutControl { Dock = DockStyle.Fill };
        internal Label balanceLabel = new Label { AutoSize = true, Padding = new Padding(0, 8, 20, 0) };
        /// <summary>
        /// Hidden until ShowStatus gives it text; shown under the tabs with the spinner image.
        /// </summary>
        internal Label statusLabel = new Label { Dock = DockStyle.Bottom, Height = 80, Visible = false, Image = Resources.Spinner_1s_71px, TextAlign = ContentAlignment.MiddleCenter };

        /// <summary>
        /// Switched by ShowHeader between the normal header and a red size-limit error.
        /// </summary>
        internal Label headerLabel = new Label { Dock = DockStyle.Top, Height = 40 };
        /// <summary>
        /// NewGrid's constraint requires DormezoGridView to be a DataGridView with a parameterless
        /// constructor.
        /// </summary>
        internal DormezoGridView documentsGrid = NewGrid<DormezoGridView>("Dokument", "Strony", "Rozmiar");

        /// <summary>
        /// Inner tabs; each tab's button builds a Recipient from that tab alone.
        /// </summary>
        internal CardRecipientControl recipientCards = new CardRecipientControl { Dock = DockStyle.Top, Height = 330 };
        internal TextBox nameBox = new TextBox(), name2Box = new TextBox(), streetBox = new TextBox(), homeBox = new TextBox(),
            flatBox = new TextBox(), postCodeBox = new TextBox(), cityBox = new TextBox();
        /// <summary>
        /// DropDownList limits the choice to listed names, and FormRecipient maps the chosen name
        /// to an id.
        /// </summary>
        internal ComboBox prefixBox = new ComboBox(), countryBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Sorted = true };
        /// <summary>
        /// Phone-book items are RecipientFromPhoneBook objects shown by their recipient_name; group
        /// items are plain strings, as GroupRecipient casts them.
        /// </summary>
        internal ListBox phoneBookList = new ListBox { Dock = DockStyle.Fill, DisplayMember = "recipient_name" }, groupList = new ListBox { Dock = DockStyle.Fill };
        /// <summary>
        /// Each row's Tag holds the Recipient sent to the price check and dispatch.
        /// </summary>
        internal DataGridView recipientsGrid = NewGrid<DataGridView>("Rodzaj", "Odbiorca", "Adres");

        /// <summary>
        /// Same yyyy-MM-dd format in which ShowSettings parses the stored date and Send stores it.
        /// </summary>
        internal DateTimePicker dateBox = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd" };
        /// <summary>
        /// mpkBox writes to the cache on every change; orderNameBox is read only when sending.
        /// </summary>
        internal TextBox mpkBox = new TextBox(), orderNameBox = new TextBox();
        internal Label priceLabel = new Label { AutoSize = true, Padding = new Padding(0, 8, 0, 0) };
        /// <summary>
        /// Columns follow the Shipment fields that Sent adds in the same order; this grid is what
        /// Export writes to CSV.
        /// </summary>
        internal DataGridView confirmationGrid = NewGrid<DataGridView>("Id", "Odbiorca", "Odbiorca cd.", "Adres", "Nr domu", "Nr lokalu",
            "Kod pocztowy", "Miasto", "Kraj", "Strony", "Cena", "Status");

        /// <summary>
        /// These fields reach the cache only when SaveSettings runs.
        /// </summary>
        internal TextBox loginBox = new TextBox(), passwordBox = new TextBox { UseSystemPasswordChar = true };
        /// <summary>
        /// An editable combo: the two listed addresses are offered, but any typed address is saved.
        /// </summary>
        internal ComboBox urlBox = new ComboBox();
        /// <summary>
        /// Stored in the cache as "1" or "0", not as a bool.
        /// </summary>
        internal CheckBox deleteFilesBox = new CheckBox { Text = "Usuń pliki po wysłaniu", AutoSize = true };
        /// <summary>
        /// Changing either selection writes both the name and the looked-up id into the cache.
        /// </summary>
        internal ComboBox senderBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList },
            profileBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        /// <param name="args">PdfCreator's arguments: the path of the printed TIFF and an optional document name.</param>
        public MainForm(string[] args)
        {
            _args = args;
            Text = "TorsaRel - Dormezo.pl";
            Icon = Resources.logo1;
            Size = new Size(860, 640);

            documentsGrid.BackgroundImage = Resources.dormezo_logo_w;
            documentsGrid.AllowUserToDeleteRows = true;
            // Clicks on the header row give RowIndex -1, which has no Document to preview.
            documentsGrid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Preview((Document)documentsGrid.Rows[e.RowIndex].Tag); };
            // Re-checks the size limit after rows go, whether by the Delete key or by the button.
            documentsGrid.RowsRemoved += (s, e) => ShowHeader();
            // The grid comes first so it fills the page; the header and button row are docked
            // around it.
            AddCard(cards, "Dokumenty", documentsGrid, headerLabel,
                Row(DockStyle.Bottom, NewButton("Dodaj dokument", (s, e) => AddDocuments()), NewButton("Usuń zaznaczone", (s, e) => DeleteSelected(documentsGrid))));

            prefixBox.Items.AddRange(new object[] { "ul.", "al.", "pl.", "os." });
            // Country names come from the cache before any sign-in, and "Polska" is preselected.
            countryBox.Items.AddRange(CacheUtility.Instance.getCountryNames());
            countryBox.SelectedItem = "Polska";
            // An empty caption pairs with the button; FieldTable leaves buttons at their own
            // width.
            AddCard(recipientCards, "Formularz", FieldTable("Nazwa", nameBox, "Nazwa cd.", name2Box, "Prefiks ulicy", prefixBox, "Ulica", streetBox,
                "Nr domu", homeBox, "Nr lokalu", flatBox, "Kod pocztowy", postCodeBox, "Miasto", cityBox, "Kraj", countryBox,
                "", NewButton("Dodaj odbiorcę", (s, e) => AddRecipient(FormRecipient))));
            AddCard(recipientCards, "Książka adresowa", phoneBookList,
                Row(DockStyle.Bottom, NewButton("Dodaj z książki", (s, e) => AddRecipient(PhoneBookRecipient))));
            AddCard(recipientCards, "Grupy", groupList, Row(DockStyle.Bottom, NewButton("Dodaj grupę", (s, e) => AddRecipient(GroupRecipient))));
            recipientsGrid.AllowUserToDeleteRows = true;
            AddCard(cards, "Odbiorcy", recipientsGrid, recipientCards,
                Row(DockStyle.Bottom, NewButton("Usuń zaznaczonych", (s, e) => DeleteSelected(recipientsGrid))));

            // MPK is saved to the cache on each keystroke, unlike the login settings, which wait
            // for SaveSettings.
            mpkBox.TextChanged += (s, e) => CacheUtility.Instance.MPK = mpkBox.Text;
            AddCard(cards, "Wysyłka", confirmationGrid,
                Row(DockStyle.Top, NewButton("Sprawdź cenę", (s, e) => CheckPrice()), NewButton("Wyślij", (s, e) => Send()), priceLabel),
                FieldTable("Data nadania", dateBox, "MPK", mpkBox, "Nazwa zlecenia", orderNameBox),
                Row(DockStyle.Bottom, NewButton("Eksportuj do CSV", (s, e) => Export())));

            // The default DropDown style still lets the user type another address.
            urlBox.Items.AddRange(new object[] { ConfigParameters.ProductionUrl, ConfigParameters.SandboxUrl });
            // These handlers also fire when FillLists sets the selections in code, which is how
            // the stored ids are refreshed.
            senderBox.SelectedIndexChanged += (s, e) => SelectSender();
            profileBox.SelectedIndexChanged += (s, e) => SelectProfile();
            AddCard(cards, "Konfiguracja", Row(DockStyle.Top, NewButton("Zapisz", (s, e) => SaveSettings()), NewButton("Wyloguj", (s, e) => SignOut())),
                FieldTable("Login", loginBox, "Hasło", passwordBox, "Adres usługi", urlBox, "", deleteFilesBox,
                    "Domyślny nadawca", senderBox, "Domyślny profil", profileBox));

            // The cards control is added first, so it fills what the bottom status label and the
            // top row leave.
            Controls.Add(cards);
            Controls.Add(statusLabel);
            Controls.Add(Row(DockStyle.Top, balanceLabel,
                NewButton("Doładuj konto", (s, e) => Open(ConfigParameters.UrlChangeBalanceString + CacheUtility.Instance.UserName, null), Resources.wallet_solid),
                NewButton("Sprawdź aktualizacje", (s, e) => CheckUpdates(), Resources.download_solid)));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // ParseExact here throws if the cached send date is not in yyyy-MM-dd form.
            ShowSettings();
            ShowHeader();
            ShowBalance();
            // All arguments go to one conversion and become one document, named by the second
            // argument if one is given.
            if (_args != null && _args.Length > 0)
                ConvertDocument(_args);
            // An automatic sign-in is tried only when both a login and a password are stored.
            if (!string.IsNullOrEmpty(CacheUtility.Instance.UserName) && !string.IsNullOrEmpty(CacheUtility.Instance.Password))
                SignIn();
        }

        // Documents

        private void AddDocuments()
        {
            // Each chosen file is converted alone as a one-element array, so its name comes from
            // the file name.
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "TIFF (*.tif;*.tiff)|*.tif;*.tiff", Multiselect = true })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    foreach (string file in dialog.FileNames)
                        ConvertDocument(new[] { file });
        }

        private void ConvertDocument(string[] args)
        {
            // The callback runs on the worker thread; a null pdf adds nothing and shows no message
            // here, and ToArray turns the result into the byte array a Document keeps.
            PdfCreator creator = new PdfCreator(args, (a, pdf, pages) => { if (pdf != null) BeginInvoke(new Action(() => AddDocument(a, pdf.ToArray(), pages))); });
            Start(creator.ThreadPdf);
        }

        private void AddDocument(string[] args, byte[] pdf, int pages)
        {
            // With no name argument, "C:\scan\a.tif" gives the name "a".
            Document document = new Document { SourcePath = args[0], Name = args.Length > 1 ? args[1] : Path.GetFileNameWithoutExtension(args[0]), Pdf = pdf, Pages = pages };
            // Size in kilobytes with one decimal: 1536 bytes gives "1.5 kB", with the current
            // culture's decimal separator.
            int index = documentsGrid.Rows.Add(document.Name, pages, string.Format("{0:0.0} kB", pdf.Length / 1024.0));
            documentsGrid.Rows[index].Tag = document;
            ShowHeader();
        }

        private List<Document> Documents()
        {
            // Every row is cast to a Document in grid order; NewGrid turns off the new-row
            // placeholder, which would have a null Tag.
            return documentsGrid.Rows.Cast<DataGridViewRow>().Select(row => (Document)row.Tag).ToList();
        }

        private bool TooLarge()
        {
            // Summed as long so many large PDFs cannot overflow an int before the comparison.
            return Documents().Sum(d => (long)d.Pdf.Length) > ConfigParameters.MaxSummaryFilesLimit;
        }

        private void ShowHeader()
        {
            bool tooLarge = TooLarge();
            headerLabel.Text = tooLarge ? ConfigParameters.MainHeaderErrorString : ConfigParameters.MainHeaderString;
            headerLabel.ForeColor = tooLarge ? Color.Red : SystemColors.ControlText;
        }

        private void Preview(Document document)
        {
            // Characters not allowed in file names are replaced by "_" ("a/b" gives "a_b"), and
            // any earlier temp file of the same name is overwritten.
            string file = Path.Combine(Path.GetTempPath(), string.Join("_", document.Name.Split(Path.GetInvalidFileNameChars())) + ".pdf");
            File.WriteAllBytes(file, document.Pdf);
            // A missing PDF viewer gets a specific message instead of the system's own.
            Open(file, ConfigParameters.ErrorWhenAcrobatReaderNotInstalled);
        }

        // Recipients

        private Recipient FormRecipient()
        {
            return new Recipient
            {
                source = "form", recipient_name = nameBox.Text, recipient_name2 = name2Box.Text, recipient_address_prefix = prefixBox.Text,
                recipient_address = streetBox.Text, recipient_home_number = homeBox.Text, recipient_flat_number = flatBox.Text,
                recipient_post_code = postCodeBox.Text, recipient_city = cityBox.Text,
                recipient_country = CacheUtility.Instance.getCountryId((string)countryBox.SelectedItem)
            };
        }

        private Recipient PhoneBookRecipient()
        {
            // With nothing selected the cast gives null and reading entry.id throws, which
            // AddRecipient turns into a warning.
            RecipientFromPhoneBook entry = (RecipientFromPhoneBook)phoneBookList.SelectedItem;
            // A phone-book recipient carries only its id, name, post code and city; the address
            // column shows just those.
            return new Recipient { source = "phonebook", id = entry.id, recipient_name = entry.recipient_name, recipient_post_code = entry.recipient_post_code, recipient_city = entry.recipient_city };
        }

        private Recipient GroupRecipient()
        {
            string group = (string)groupList.SelectedItem;
            return new Recipient { source = "group", id = CacheUtility.Instance.getRecipmentFromGroupByName(group), recipient_name = group };
        }

        private void AddRecipient(Func<Recipient> recipientFromCard)
        {
            try
            {
                Recipient r = recipientFromCard();
                // Only non-empty parts are joined, the flat with a "/ " before it: "ul.",
                // "Lipowa", "5", "3", "00-001", "Miasto" gives "ul. Lipowa 5 / 3 00-001 Miasto".
                string address = string.Join(" ", new[] { r.recipient_address_prefix, r.recipient_address, r.recipient_home_number,
                    string.IsNullOrEmpty(r.recipient_flat_number) ? null : "/ " + r.recipient_flat_number, r.recipient_post_code, r.recipient_city }
                    .Where(part => !string.IsNullOrEmpty(part)));
                // No duplicate check: adding the same recipient twice sends to it twice.
                int index = recipientsGrid.Rows.Add(r.source, r.recipient_name, address);
                recipientsGrid.Rows[index].Tag = r;
            }
            catch (Exception ex)
            {
                // Any failure while building the recipient, such as an empty selection, ends here
                // and adds no row.
                logger.Error("Blad przy dodawaniu odbiorcy " + ex.Message);
                Warn(ConfigParameters.ErrorWhenAddingRecipmentsString);
            }
        }

        /// <summary>The added recipients; with none, asks for them and gives null.</summary>
        private Recipient[] ChosenRecipients()
        {
            Recipient[] recipients = recipientsGrid.Rows.Cast<DataGridViewRow>().Select(row => (Recipient)row.Tag).ToArray();
            if (recipients.Length == 0)
                Warn(ConfigParameters.NoUsersChoosenString);
            return recipients.Length == 0 ? null : recipients;
        }

        // Price, sending and the confirmation

        private void CheckPrice()
        {
            Recipient[] recipients = ChosenRecipients();
            if (recipients == null)
                return;
            // Sends the page counts of the documents in grid order and the profile id current at
            // this moment; an empty documents grid still asks for a price.
            ThreadHelper helper = new ThreadHelper(Documents().Select(d => d.Pages).ToArray(), recipients, CacheUtility.Instance.DefaultConfigId,
                output => BeginInvoke(new Action(() => ShowPrice(output))));
            Start(helper.ThreadGetPrice);
        }

        private void ShowPrice(PriceReturnObject output)
        {
            // On a connection failure (null) the label keeps its last text; on an error result it
            // shows the description.
            if (output != null)
                priceLabel.Text = output.result == "OK" ? string.Format("Cena zlecenia: {0:0.00} zł", output.price) : output.result_description;
        }

        private void Send()
        {
            Recipient[] recipients = ChosenRecipients();
            if (recipients == null)
                return;
            // Checked again here because ShowHeader only warns and does not stop sending.
            if (TooLarge())
            {
                Warn(ConfigParameters.MainHeaderErrorString);
                return;
            }
            // The date and order name go into the cache before the worker starts, since
            // ThreadHelper receives only the files, recipients and profile id.
            CacheUtility.Instance.SendDate = dateBox.Value.ToString("yyyy-MM-dd");
            CacheUtility.Instance.OrderName = orderNameBox.Text;
            // The list is captured now so Sent deletes the sources of exactly the documents that
            // were sent.
            List<Document> documents = Documents();
            // The document name plus ".pdf" becomes the file name on the service.
            DocumentFile[] files = documents.Select(d => new DocumentFile { file_name = d.Name + ".pdf", file_content = d.Pdf }).ToArray();
            // Disables the tabs until Sent clears the status.
            ShowStatus(ConfigParameters.SendDocumentsString + "\r\n" + ConfigParameters.SendDocumentsSubString);
            ThreadHelper helper = new ThreadHelper(files, recipients, CacheUtility.Instance.DefaultConfigId,
                output => BeginInvoke(new Action(() => Sent(output, documents))));
            Start(helper.ThreadDispatchDocuments);
        }

        /// <summary>A null output means a connection error, which ThreadHelper has shown already.</summary>
        private void Sent(DispatchReturnObject output, List<Document> documents)
        {
            // Cleared before any early return, so every outcome re-enables the tabs.
            ShowStatus(null);
            if (output == null)
                return;
            if (output.result != "OK")
            {
                Warn(output.result_description);
                return;
            }
            // The old confirmation is replaced only on success; after an error it stays.
            confirmationGrid.Rows.Clear();
            foreach (Shipment s in output.shipments ?? new Shipment[0])
                confirmationGrid.Rows.Add(s.id, s.recipient_name, s.recipient_name2, s.recipient_address, s.recipient_home_number, s.recipient_flat_number,
                    s.recipient_post_code, s.recipient_city, s.recipient_country, s.page_number, string.Format("{0:0.00}", s.price), s.status);
            // The dispatch changes the balance, so it is fetched again.
            RefreshBalance();
            // Only the source TIFFs are deleted; the documents stay in the grid.
            if (CacheUtility.Instance.DeleteFilesAtComplete == "1")
                foreach (Document document in documents)
                    File.Delete(document.SourcePath);
        }

        private void Export()
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "CSV (*.csv)|*.csv", FileName = "potwierdzenie.csv" })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    ExportUtility.exportToCsv(confirmationGrid, dialog.FileName);
        }

        // Settings, signing in and the account

        private void ShowSettings()
        {
            CacheUtility cache = CacheUtility.Instance;
            loginBox.Text = cache.UserName;
            passwordBox.Text = cache.Password;
            urlBox.Text = cache.WebservicesURL;
            deleteFilesBox.Checked = cache.DeleteFilesAtComplete == "1";
            mpkBox.Text = cache.MPK;
            // Parsed with no culture, in the exact yyyy-MM-dd form that Send stores.
            dateBox.Value = DateTime.ParseExact(cache.SendDate, "yyyy-MM-dd", null);
        }

        private void SaveSettings()
        {
            CacheUtility cache = CacheUtility.Instance;
            cache.UserName = loginBox.Text;
            cache.Password = passwordBox.Text;
            cache.WebservicesURL = urlBox.Text;
            cache.DeleteFilesAtComplete = deleteFilesBox.Checked ? "1" : "0";
            cache.saveKeysToRegistry(true);
            // Signing in again checks the new credentials and refreshes the lists.
            SignIn();
        }

        private void SignIn()
        {
            // Disables the tabs until SignedIn clears the status.
            ShowStatus(ConfigParameters.LoadnigConfigurationString);
            Start(() =>
            {
                // The check runs on the worker; the result is read only back on the UI thread.
                CacheUtility.Instance.checkUser();
                BeginInvoke(new Action(SignedIn));
            });
        }

        private void SignedIn()
        {
            ShowStatus(null);
            if (CacheUtility.Instance.IsUserLoggedIn)
                FillLists();
            else
                MessageBox.Show(ConfigParameters.IncorrectUserDescription, ConfigParameters.IncorrectUserHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void SignOut()
        {
            // Clears the stored keys and then the cache; ShowSettings and FillLists then show
            // whatever the cleared cache holds.
            CacheUtility.Instance.deleteKeysFromRegistry();
            CacheUtility.Instance.clearCache();
            ShowSettings();
            FillLists();
        }

        /// <summary>
        /// The stored default sender and profile are read before the lists are refilled; selecting
        /// them sets both CacheUtility's name and id, so what is shown is what is sent and saved.
        /// </summary>
        private void FillLists()
        {
            CacheUtility cache = CacheUtility.Instance;
            string sender = cache.DefaultSender, profile = cache.DefaultConfig;
            senderBox.Items.Clear();
            // SelectSender casts items to string, so this list must hold names.
            senderBox.Items.AddRange(cache.ListOfSenders.ToArray());
            senderBox.SelectedItem = sender;
            profileBox.Items.Clear();
            // The built-in default profile is always first and is selected when no profile is
            // stored.
            profileBox.Items.Add(ConfigParameters.DefaultProfileName);
            profileBox.Items.AddRange(cache.ListOfConfigProfiles.ToArray());
            profileBox.SelectedItem = profile ?? ConfigParameters.DefaultProfileName;
            phoneBookList.Items.Clear();
            phoneBookList.Items.AddRange(cache.ListOfRecipientFromPhoneBook.ToArray());
            groupList.Items.Clear();
            groupList.Items.AddRange(cache.ListOfGroups.ToArray());
            ShowBalance();
        }

        private void SelectSender()
        {
            string name = (string)senderBox.SelectedItem;
            // Null while FillLists clears the items; returning then keeps the stored default.
            if (name == null)
                return;
            CacheUtility.Instance.DefaultSender = name;
            CacheUtility.Instance.DefaultSenderId = CacheUtility.Instance.getSenderIdByName(name);
        }

        private void SelectProfile()
        {
            string name = (string)profileBox.SelectedItem;
            if (name == null)
                return;
            CacheUtility.Instance.DefaultConfig = name;
            // The built-in default profile name also goes through getConfigIdByName.
            CacheUtility.Instance.DefaultConfigId = CacheUtility.Instance.getConfigIdByName(name);
        }

        private void ShowBalance()
        {
            CacheUtility cache = CacheUtility.Instance;
            // The + binds tighter than ?:, so the limit is appended only when signed in: balance
            // 12.5, postpaid, limit 100 gives "Saldo: 12.50 zł, limit: 100.00 zł".
            balanceLabel.Text = !cache.IsUserLoggedIn ? "Niezalogowano" : string.Format("Saldo: {0:0.00} zł", cache.Balance)
                + (cache.Postpaid ? string.Format(", limit: {0:0.00} zł", cache.Limit) : "");
        }

        private void RefreshBalance()
        {
            // Uses the credentials in the cache, not the ones typed in the settings tab.
            ThreadHelper helper = new ThreadHelper(CacheUtility.Instance.UserName, CacheUtility.Instance.Password, output => BeginInvoke(new Action(() =>
            {
                // On failure the stored balance and limit stay, but the label is still redrawn.
                if (output != null && output.result == "OK")
                {
                    CacheUtility.Instance.Balance = (float)output.balance;
                    // The limit is updated only when the answer marks it as given.
                    if (output.limitSpecified)
                        CacheUtility.Instance.Limit = (float)output.limit;
                }
                ShowBalance();
            })));
            Start(helper.ThreadGetBalance);
        }

        private void CheckUpdates()
        {
            ThreadHelper helper = new ThreadHelper(output => BeginInvoke(new Action(() => ShowUpdates(output))));
            Start(helper.CheckUpdates);
        }

        private void ShowUpdates(CheckUpdatesReturnObject output)
        {
            // A null answer shows nothing here.
            if (output == null)
                return;
            // An empty version means no newer release.
            if (string.IsNullOrEmpty(output.version))
                MessageBox.Show(ConfigParameters.NoUpdatesAvailableString, ConfigParameters.UpdatesHeaderString, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else if (MessageBox.Show(string.Format(ConfigParameters.UpdatesAvailableString, output.version), ConfigParameters.UpdatesHeaderString,
                         MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                Open(output.url, null);
        }

        // Helpers

        private void ShowStatus(string text)
        {
            // Non-null text shows the spinner and disables the tabs; null hides it and enables
            // them again.
            statusLabel.Text = text;
            statusLabel.Visible = text != null;
            cards.Enabled = text == null;
        }

        /// <summary>Opens a file or an address in the system's program for it; error replaces the system's message.</summary>
        private void Open(string target, string error)
        {
            try
            {
                // A file path opens in its associated program and an address in the browser.
                Process.Start(target);
            }
            catch (Exception ex)
            {
                logger.Error("Nie mozna otworzyc " + target + ": " + ex.Message);
                // Logged with the system's reason, while the user sees the given message if there
                // is one.
                Warn(error ?? ex.Message);
            }
        }

        private void Warn(string message)
        {
            // The window title serves as the caption.
            MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private static void Start(ThreadStart work)
        {
            // Background threads do not keep the process alive once the window closes.
            new Thread(work) { IsBackground = true }.Start();
        }

        private static void DeleteSelected(DataGridView grid)
        {
            // The selection is copied first because removing rows changes SelectedRows during the
            // loop.
            foreach (DataGridViewRow row in grid.SelectedRows.Cast<DataGridViewRow>().ToList())
                grid.Rows.Remove(row);
        }

        private static T NewGrid<T>(params string[] columns) where T : DataGridView, new()
        {
            // Read-only, whole-row selection and no new-row placeholder, so every row's Tag holds
            // a real object.
            T grid = new T
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, BackgroundColor = Color.White,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            foreach (string column in columns)
                grid.Columns.Add(column, column);
            return grid;
        }

        private static Button NewButton(string text, EventHandler click, Image image = null)
        {
            Button button = new Button { Text = text, AutoSize = true, Image = image, TextImageRelation = TextImageRelation.ImageBeforeText };
            button.Click += click;
            return button;
        }

        private static FlowLayoutPanel Row(DockStyle dock, params Control[] controls)
        {
            // AutoSize lets a docked row take just the height of its controls.
            FlowLayoutPanel row = new FlowLayoutPanel { Dock = dock, AutoSize = true, Padding = new Padding(4) };
            row.Controls.AddRange(controls);
            return row;
        }

        /// <summary>A two-column table of captions and their fields.</summary>
        private static TableLayoutPanel FieldTable(params object[] captionsAndFields)
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, Padding = new Padding(4) };
            // Arguments are read in caption/field pairs; an odd count throws at i + 1.
            for (int i = 0; i < captionsAndFields.Length; i += 2)
            {
                // Captions must be strings; an empty string leaves the caption cell blank.
                table.Controls.Add(new Label { Text = (string)captionsAndFields[i], AutoSize = true, Anchor = AnchorStyles.Left });
                Control field = (Control)captionsAndFields[i + 1];
                // Buttons and check boxes keep their own size; every other field is 420 pixels
                // wide.
                if (!(field is Button || field is CheckBox))
                    field.Width = 420;
                table.Controls.Add(field);
            }
            return table;
        }

        /// <summary>Adds a card; the first control fills what the others, docked in order, leave.</summary>
        private static void AddCard(TabControl tabs, string title, params Control[] controls)
        {
            TabPage page = new TabPage(title);
            // Controls are added in the order given, which sets the docking order that lets the
            // first control fill the rest.
            page.Controls.AddRange(controls);
            tabs.TabPages.Add(page);
        }
    }
}
