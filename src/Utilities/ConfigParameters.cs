/*
 * Holds application-wide settings as public static fields: Polish user-facing message texts, CSV
 * export delimiters, size and timeout limits, and the web-service login values. Other classes read
 * them directly, for example ExportUtility for the CSV separator and qualifier and ThreadHelper
 * for the credentials and timeout. None of the fields is readonly, so any code can reassign them
 * at run time.
 */
using System;

namespace TorsaRel.Utilities
{
    public sealed class ConfigParameters
    {
        public ConfigParameters()
        {
        }

        public static String MainHeaderString = "Poniżej znajdują się wszystkie dokumenty, które zostaną przesłane\r\ndo Dormezo.pl i będą umieszczone w zlecanej przesyłce";
        public static String MainHeaderErrorString = "Łączny rozmiar plików z dokumentami przekroczył dopuszczalne 10 MB.\r\nUsuń część dokumentów ze zlecenia";
        public static String ChooseComboBoxMainString = "";
        public static String LoadnigConfigurationString = "Proszę czekać...\r\nTrwa odczyt konfiguracji";
        public static String NoUsersChoosenString = "Nie dodano żadnego odbiorcy przesyłki. Proszę wprowadzić dane odbiorców korzystając z dostępnego formularza lub wczytać ich z wczesniej zdefiniowanej grupy/książki adresowej.";
        public static String ErrorWhenCheckingUserString = "Wystąpił błąd podczas sprawdzania danych Użytkownika";
        public static String ErrorWhenAddingRecipmentsString = "Wystąpił błąd podczas dodawania odbiorcy";
        public static String ErrorWhenAcrobatReaderNotInstalled = "Podgląd dokumentów jest możliwy, gdy na komputerze jest zainstalowana aplikacja do otwierania plików PDF.";
        public static String ErrorHeaderWhenProblemWithConnection = "Problem z połączeniem internetowym";
        public static String UpdatesHeaderString = "Aktualizacje programu";
        public static String NoUpdatesAvailableString = "Korzystasz z aktualnej wersji programu";
        /// <summary>
        /// {0} is a composite-format placeholder, so this text is meant to go through String.Format
        /// with the new version number as the argument.
        /// </summary>
        public static String UpdatesAvailableString = "Dostępna jest nowa wersja programu: {0}.\r\nCzy chesz pobrać nową wersję teraz?";
        /// <summary>
        /// ExportUtility writes this separator after every field and then cuts the last character
        /// off each line. That removes the trailing separator only while it stays one character
        /// long.
        /// </summary>
        public static String ExportSeparatorString = ";";
        public static String ExportQualifierString = "\"";
        public static String SendDocumentsString = "Trwa transmisja zlecenia";
        public static String SendDocumentsSubString = "W zależności od prędkości Twojego łącza\r\nmoże to potrwać do kilku minut";
        public static String UrlChangeBalanceString = "http://api.mail-service.example/topup.php?login=";
        public static String DefaultProfileName = "Profil domyślny";
        /// <summary>
        /// 10485760 is 10 × 1024 × 1024 bytes, the 10 MB total named in MainHeaderErrorString.
        /// </summary>
        public static long MaxSummaryFilesLimit = 10485760L;
        /// <summary>
        /// ThreadHelper assigns this value to the Timeout of each web-service proxy it creates, so
        /// all four requests share one limit.
        /// </summary>
        public static int WebServicesTimeout = 600000;
        public static int DispatchDateOffset = 20;
        public static String IncorrectUserDescription = "Proszę zaktualizowac login i hasło w konfiguracji programu.";
        public static String IncorrectUserHeader = "Niepoprawny login lub hasło";

        // Parametry logowania do webserwisów
        // UWAGA tych parametrów normalnie nie należy zmieniać
        public static String WsUser = "<WS_USER>";
        public static String WsPass = "<WS_PASSWORD>";
        public static String WsDomain = "";

        // adres serwera produkcyjnego
        public static String ProductionUrl = "https://api.mail-service.example:443/printer/webservices.php";

        // adres serwera testowego
        public static String SandboxUrl = "https://api.mail-service.example:443/printer/webservices-sandbox.php";



    }
}
