/*
 * Exercises CacheUtility and ThreadHelper without a window, against a service that StandIn starts
 * for each test from data.xml, sometimes with changed data. Each private helper at the end builds
 * a ThreadHelper whose callback stores its output in a local, runs the thread method on the test
 * thread, and returns what was stored. The tests share CacheUtility.Instance, whose settings
 * StandIn empties first, and most of them sign in through StandIn.SignIn before calling the
 * service.
 */
using System.IO;
using System.Linq;
using TorsaRel.DormezoWebservice;
using TorsaRel.Utilities;
using Xunit;

namespace TorsaRel.Tests
{
    /// <summary>CacheUtility and ThreadHelper against the stand-in service, as the program joins them.</summary>
    public class ServiceTests
    {
        /// <summary>
        /// A recipient typed in by hand: source "form" carries name, city and country instead of an
        /// id.
        /// </summary>
        private static readonly Recipient FormRecipient = new Recipient { source = "form", recipient_name = "Jan Nowak", recipient_city = "Łódź", recipient_country = "PL" };
        /// <summary>
        /// A group referenced only by id 201; the service expands it into its members.
        /// </summary>
        private static readonly Recipient Group = new Recipient { source = "group", id = 201 };

        [Fact]
        public void CheckUserSignsInAndFillsTheCacheOnlyWithTheRightPassword()
        {
            using (new StandIn())
            {
                CacheUtility cache = CacheUtility.Instance;
                cache.UserName = "demo";
                cache.Password = "zle";
                // A wrong password leaves the user signed out, and nothing from the service is
                // cached.
                cache.checkUser();
                Assert.False(cache.IsUserLoggedIn);
                Assert.Empty(cache.ListOfSenders);

                cache.Password = "demo123";
                // checkUser must drop this stored id in favour of the service's default sender,
                // Kadry with id 2.
                cache.DefaultSenderId = 3; // a stored id of the inactive sender
                cache.checkUser();
                Assert.True(cache.IsUserLoggedIn);
                Assert.Equal(100f, cache.Balance);
                // Only the active senders are listed, with the inactive id 3 left out.
                Assert.Equal(new[] { "Biuro (1)", "Kadry (2)" }, cache.ListOfSenders);
                Assert.Equal("Kadry (2)", cache.DefaultSender);
                Assert.Equal(2, cache.DefaultSenderId);
                Assert.Equal(new[] { "Ekonomiczny", "Priorytet" }, cache.ListOfConfigProfiles);
                Assert.Equal(new[] { 101, 102, 103 }, cache.ListOfRecipientFromPhoneBook.Select(r => r.id.Value));
                Assert.Equal(new[] { "Klienci" }, cache.ListOfGroups);
                // Both lookups find an id by name in the lists that checkUser cached.
                Assert.Equal(201, cache.getRecipmentFromGroupByName("Klienci"));
                Assert.Equal(102, cache.getRecipmentIdByName("Firma Beta Sp. z o.o."));
            }
        }

        [Fact]
        public void ThreadGetPriceCountsEachGroupMemberWithTheChosenProfileFees()
        {
            using (new StandIn())
            {
                StandIn.SignIn();
                // Three letters of 2 + 3 pages: default fees 3.00 + 0.50 a page, profile 11 5.00 + 0.60 a page.
                Assert.Equal(16.5f, Price(0).price);
                Assert.Equal(24f, Price(11).price);
            }
        }

        [Fact]
        public void ThreadDispatchDocumentsSendsAShipmentPerRecipientAndLowersTheBalance()
        {
            using (new StandIn())
            {
                StandIn.SignIn(); // the sender is the service's default, Kadry (2)
                // The test expects the profile chosen by name to bring its fees through
                // DefaultConfigId, which Dispatch passes to ThreadHelper.
                CacheUtility.Instance.DefaultConfig = "Ekonomiczny";
                DocumentFile[] documents = { Pdf(), Pdf() };
                Recipient[] recipients = { new Recipient { source = "phonebook", id = 102 }, FormRecipient };

                DispatchReturnObject result = Dispatch(documents, recipients);
                Assert.Equal("OK", result.result);
                // There is one shipment per recipient, in the order given; phone-book id 102 comes
                // back with its name.
                Assert.Equal(new[] { "Firma Beta Sp. z o.o.", "Jan Nowak" }, result.shipments.Select(s => s.recipient_name));
                // Two PDFs of two pages with the profile's fees: 2.00 + 4 x 0.20 a letter.
                Assert.All(result.shipments, s => { Assert.Equal(4, s.page_number); Assert.Equal(2.8f, s.price); });
                // 100 minus two shipments of 2.80 leaves 94.40.
                Assert.Equal(94.4f, Balance().balance);

                // The default profile sends no config_id, which the service would refuse as unknown.
                CacheUtility.Instance.DefaultConfig = ConfigParameters.DefaultProfileName;
                // Without config_id the default fees apply: 3.00 + 4 x 0.50 = 5.00.
                Assert.Equal(5f, Dispatch(documents, recipients).shipments[0].price);
            }
        }

        [Fact]
        public void ThreadDispatchDocumentsIsRefusedWhenTheBalanceCannotCoverThePrice()
        {
            // Lowers the account balance in the service's data to 1.00 before the service starts.
            using (new StandIn(data => data.Element("account").SetAttributeValue("balance", "1.00")))
            {
                StandIn.SignIn();
                // One PDF to the group's members costs more than 1.00.
                DispatchReturnObject result = Dispatch(new[] { Pdf() }, new[] { Group });
                Assert.Equal("ERROR", result.result);
                Assert.StartsWith("Brak wystarczających środków", result.result_description);
                // A refused dispatch charges nothing.
                Assert.Equal(1f, Balance().balance);
            }
        }

        [Fact]
        public void CheckUpdatesOffersOnlyANewerRelease()
        {
            using (new StandIn())
            {
                CheckUpdatesReturnObject result = Updates();
                Assert.Equal("1.1.0.0", result.version);
                Assert.EndsWith("TorsaRel-1.1.0.0.exe", result.url);
            }
            using (new StandIn(data => data.Element("release").SetAttributeValue("version", "1.0.0.0")))
            {
                CheckUpdatesReturnObject result = Updates();
                Assert.Equal("OK", result.result);
                Assert.True(string.IsNullOrEmpty(result.version));
            }
        }

        [Fact]
        public void SettingsRoundTripThroughTheRegistry()
        {
            using (StandIn standIn = new StandIn())
            {
                StandIn.SignIn();
                CacheUtility cache = CacheUtility.Instance;
                cache.DefaultSender = "Biuro (1)";
                cache.DefaultSenderId = 1;
                cache.DefaultConfig = "Priorytet";
                cache.DefaultConfigId = 11;
                cache.DeleteFilesAtComplete = "1";
                cache.MPK = "MPK-7";
                // Stores every setting set above, along with the signed-in login.
                cache.saveKeysToRegistry(true);

                // clearCache drops the in-memory state; reading Instance again rebuilds it from
                // the registry.
                cache.clearCache();
                cache = CacheUtility.Instance;
                Assert.Equal(new[] { "demo", "demo123", standIn.Url, "MPK-7", "1" },
                    new[] { cache.UserName, cache.Password, cache.WebservicesURL, cache.MPK, cache.DeleteFilesAtComplete });
                // checkUser turns the stored ids back into the sender and profile names, using the
                // service's lists.
                cache.checkUser();
                Assert.Equal("Biuro (1)", cache.DefaultSender);
                Assert.Equal("Priorytet", cache.DefaultConfig);
                Assert.Equal(11, cache.DefaultConfigProfile.config_id);

                // Saved again with only the ids read back, the defaults stay.
                cache.saveKeysToRegistry(true);
                cache.clearCache();
                cache = CacheUtility.Instance;
                cache.checkUser();
                Assert.Equal(new[] { "Biuro (1)", "Priorytet" }, new[] { cache.DefaultSender, cache.DefaultConfig });

                cache.deleteKeysFromRegistry();
                // With the registry emptied, setting MPK writes that one key. After clearing, the
                // login is empty, the address falls back to ProductionUrl, and MPK remains.
                cache.MPK = "MPK-8"; // saved alone
                cache.clearCache();
                Assert.Equal(new[] { "", ConfigParameters.ProductionUrl, "MPK-8" },
                    new[] { CacheUtility.Instance.UserName, CacheUtility.Instance.WebservicesURL, CacheUtility.Instance.MPK });

                CacheUtility.Instance.deleteKeysFromRegistry();
                CacheUtility.Instance.clearCache();
                // After a full delete, MPK reads back as null, unlike UserName, which reads back
                // empty.
                Assert.Null(CacheUtility.Instance.MPK);
            }
        }

        /// <summary>
        /// Converts the two-frame TIFF through PdfCreator's callback, so each document has 2 pages,
        /// and two documents make the dispatch test's 4.
        /// </summary>
        private static DocumentFile Pdf()
        {
            MemoryStream pdf = null;
            new PdfCreator(new[] { Ui.Data("two-frames.tif") }, (a, value, pages) => pdf = value).ThreadPdf();
            return new DocumentFile { file_name = "pismo.pdf", file_content = pdf.ToArray() };
        }

        private static PriceReturnObject Price(int configId)
        {
            PriceReturnObject result = null;
            // Pricing sends page counts of 2 and 3 rather than files, together with the form
            // recipient and the group.
            new ThreadHelper(new[] { 2, 3 }, new[] { FormRecipient, Group }, configId, output => result = output).ThreadGetPrice();
            return result;
        }

        private static DispatchReturnObject Dispatch(DocumentFile[] documents, Recipient[] recipients)
        {
            DispatchReturnObject result = null;
            // Uses the cache's current profile id, so the caller chooses fees by setting
            // DefaultConfig first.
            new ThreadHelper(documents, recipients, CacheUtility.Instance.DefaultConfigId, output => result = output).ThreadDispatchDocuments();
            return result;
        }

        private static BalanceReturnObject Balance()
        {
            BalanceReturnObject result = null;
            new ThreadHelper(CacheUtility.Instance.UserName, CacheUtility.Instance.Password, output => result = output).ThreadGetBalance();
            return result;
        }

        private static CheckUpdatesReturnObject Updates()
        {
            CheckUpdatesReturnObject result = null;
            // The update check needs no sign-in.
            new ThreadHelper(output => result = output).CheckUpdates();
            return result;
        }
    }
}
