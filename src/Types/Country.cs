/*
 * Maps Polish country names to two-letter ISO 3166-1 alpha-2 codes through a dictionary filled in
 * the constructor. getNames exposes the names, for example to fill a picker, and getCountryId
 * turns a chosen name back into its code, so the two methods share one table and a name taken from
 * getNames always resolves. Each instance builds its own copy of the table, so construction is the
 * only required step before calling either method. Failures inside the lookups are written to a
 * shared log4net logger instead of being thrown to the caller.
 */
using TorsaRel.Controls;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TorsaRel.Types
{
    /// <summary>
    /// Holds the name-to-code table for one instance; callers create it, then query it by name,
    /// never by code.
    /// </summary>
    class Country
    {
        /// <summary>
        /// Plain auto-properties; neither lookup method reads or writes Name or Code, so setting
        /// them does not change what getCountryId or getNames return.
        /// </summary>
        public string Name { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// Keyed by the Polish display name, using the default comparer, so lookups are ordinal and
        /// case-sensitive and diacritics must match exactly: "Polska" finds "PL" while "polska" or
        /// "Polska " finds nothing. It is an instance field, so every new Country allocates and
        /// refills its own dictionary.
        /// </summary>
        private Dictionary<string, string> countryCodeByName = new Dictionary<string, string>();
        /// <summary>
        /// Fills the table in one pass. Dictionary.Add throws ArgumentException on a repeated key,
        /// so each name added here must be unique or the constructor fails and no instance is
        /// created; codes are not checked for repeats.
        /// </summary>
        public Country()
        {
            // Entries are listed in alphabetical order of the code, not of the Polish name, which
            // keeps a new code easy to place by scanning the code column.
            countryCodeByName.Add("Andora", "AD");
            countryCodeByName.Add("Zjednoczone Emiraty Arabskie", "AE");
            countryCodeByName.Add("Afganistan", "AF");
            countryCodeByName.Add("Antigua i Barbuda", "AG");
            countryCodeByName.Add("Anguilla", "AI");
            countryCodeByName.Add("Albania", "AL");
            countryCodeByName.Add("Armenia", "AM");
            countryCodeByName.Add("Angola", "AO");
            countryCodeByName.Add("Argentyna", "AR");
            countryCodeByName.Add("Samoa Amerykańskie", "AS");
            countryCodeByName.Add("Austria", "AT");
            countryCodeByName.Add("Australia", "AU");
            countryCodeByName.Add("Aruba", "AW");
            countryCodeByName.Add("Wyspy Alandzkie", "AX");
            countryCodeByName.Add("Azerbejdżan", "AZ");
            countryCodeByName.Add("Bośnia i Hercegowina", "BA");
            countryCodeByName.Add("Barbados", "BB");
            countryCodeByName.Add("Bangladesz", "BD");
            countryCodeByName.Add("Belgia", "BE");
            countryCodeByName.Add("Burkina Faso", "BF");
            countryCodeByName.Add("Bułgaria", "BG");
            countryCodeByName.Add("Bahrajn", "BH");
            countryCodeByName.Add("Burundi", "BI");
            countryCodeByName.Add("Benin", "BJ");
            countryCodeByName.Add("Saint-Barthélemy", "BL");
            countryCodeByName.Add("Bermudy", "BM");
            countryCodeByName.Add("Brunei", "BN");
            countryCodeByName.Add("Boliwia", "BO");
            countryCodeByName.Add("Bonaire, Sint Eustatius i Saba", "BQ");
            countryCodeByName.Add("Brazylia", "BR");
            countryCodeByName.Add("Bahamy", "BS");
            countryCodeByName.Add("Bhutan", "BT");
            countryCodeByName.Add("Botswana", "BW");
            countryCodeByName.Add("Białoruś", "BY");
            countryCodeByName.Add("Belize", "BZ");
            countryCodeByName.Add("Kanada", "CA");
            countryCodeByName.Add("Wyspy Kokosowe", "CC");
            countryCodeByName.Add("Demokratyczna Republika Konga", "CD");
            countryCodeByName.Add("Republika Środkowoafrykańska", "CF");
            countryCodeByName.Add("Kongo", "CG");
            countryCodeByName.Add("Szwajcaria", "CH");
            countryCodeByName.Add("Wybrzeże Kości Słoniowej", "CI");
            countryCodeByName.Add("Wyspy Cooka", "CK");
            countryCodeByName.Add("Chile", "CL");
            countryCodeByName.Add("Kamerun", "CM");
            countryCodeByName.Add("Chiny", "CN");
            countryCodeByName.Add("Kolumbia", "CO");
            countryCodeByName.Add("Kostaryka", "CR");
            countryCodeByName.Add("Kuba", "CU");
            countryCodeByName.Add("Republika Zielonego Przylądka", "CV");
            countryCodeByName.Add("Curaçao", "CW");
            countryCodeByName.Add("Wyspa Bożego Narodzenia", "CX");
            countryCodeByName.Add("Cypr", "CY");
            countryCodeByName.Add("Czechy", "CZ");
            countryCodeByName.Add("Niemcy", "DE");
            countryCodeByName.Add("Dżibuti", "DJ");
            countryCodeByName.Add("Dania", "DK");
            countryCodeByName.Add("Dominika", "DM");
            countryCodeByName.Add("Dominikana", "DO");
            countryCodeByName.Add("Algieria", "DZ");
            countryCodeByName.Add("Ekwador", "EC");
            countryCodeByName.Add("Estonia", "EE");
            countryCodeByName.Add("Egipt", "EG");
            countryCodeByName.Add("Sahara Zachodnia", "EH");
            countryCodeByName.Add("Erytrea", "ER");
            countryCodeByName.Add("Hiszpania", "ES");
            countryCodeByName.Add("Etiopia", "ET");
            countryCodeByName.Add("Finlandia", "FI");
            countryCodeByName.Add("Fidżi", "FJ");
            countryCodeByName.Add("Falklandy", "FK");
            countryCodeByName.Add("Mikronezja", "FM");
            countryCodeByName.Add("Wyspy Owcze", "FO");
            countryCodeByName.Add("Francja", "FR");
            countryCodeByName.Add("Gabon", "GA");
            countryCodeByName.Add("Wielka Brytania", "GB");
            countryCodeByName.Add("Grenada", "GD");
            countryCodeByName.Add("Gruzja", "GE");
            countryCodeByName.Add("Gujana Francuska", "GF");
            countryCodeByName.Add("Guernsey", "GG");
            countryCodeByName.Add("Ghana", "GH");
            countryCodeByName.Add("Gibraltar", "GI");
            countryCodeByName.Add("Grenlandia", "GL");
            countryCodeByName.Add("Gambia", "GM");
            countryCodeByName.Add("Gwinea", "GN");
            countryCodeByName.Add("Gwadelupa", "GP");
            countryCodeByName.Add("Gwinea Równikowa", "GQ");
            countryCodeByName.Add("Grecja", "GR");
            countryCodeByName.Add("Georgia Południowa i Sandwich Południowy", "GS");
            countryCodeByName.Add("Gwatemala", "GT");
            countryCodeByName.Add("Guam", "GU");
            countryCodeByName.Add("Gwinea Bissau", "GW");
            countryCodeByName.Add("Gujana", "GY");
            countryCodeByName.Add("Hongkong", "HK");
            countryCodeByName.Add("Honduras", "HN");
            countryCodeByName.Add("Chorwacja", "HR");
            countryCodeByName.Add("Haiti", "HT");
            countryCodeByName.Add("Węgry", "HU");
            countryCodeByName.Add("Indonezja", "ID");
            countryCodeByName.Add("Irlandia", "IE");
            countryCodeByName.Add("Izrael", "IL");
            countryCodeByName.Add("Wyspa Man", "IM");
            countryCodeByName.Add("Indie", "IN");
            countryCodeByName.Add("Brytyjskie Terytorium Oceanu Indyjskiego", "IO");
            countryCodeByName.Add("Irak", "IQ");
            countryCodeByName.Add("Iran", "IR");
            countryCodeByName.Add("Islandia", "IS");
            countryCodeByName.Add("Włochy", "IT");
            countryCodeByName.Add("Jersey", "JE");
            countryCodeByName.Add("Jamajka", "JM");
            countryCodeByName.Add("Jordania", "JO");
            countryCodeByName.Add("Japonia", "JP");
            countryCodeByName.Add("Kenia", "KE");
            countryCodeByName.Add("Kirgistan", "KG");
            countryCodeByName.Add("Kambodża", "KH");
            countryCodeByName.Add("Kiribati", "KI");
            countryCodeByName.Add("Komory", "KM");
            countryCodeByName.Add("Saint Kitts i Nevis", "KN");
            countryCodeByName.Add("Korea Północna", "KP");
            countryCodeByName.Add("Korea Południowa", "KR");
            countryCodeByName.Add("Kuwejt", "KW");
            countryCodeByName.Add("Kajmany", "KY");
            countryCodeByName.Add("Kazachstan", "KZ");
            countryCodeByName.Add("Laos", "LA");
            countryCodeByName.Add("Liban", "LB");
            countryCodeByName.Add("Saint Lucia", "LC");
            countryCodeByName.Add("Liechtenstein", "LI");
            countryCodeByName.Add("Sri Lanka", "LK");
            countryCodeByName.Add("Liberia", "LR");
            countryCodeByName.Add("Lesotho", "LS");
            countryCodeByName.Add("Litwa", "LT");
            countryCodeByName.Add("Luksemburg", "LU");
            countryCodeByName.Add("Łotwa", "LV");
            countryCodeByName.Add("Libia", "LY");
            countryCodeByName.Add("Maroko", "MA");
            countryCodeByName.Add("Monako", "MC");
            countryCodeByName.Add("Mołdawia", "MD");
            countryCodeByName.Add("Czarnogóra", "ME");
            countryCodeByName.Add("Saint-Martin", "MF");
            countryCodeByName.Add("Madagaskar", "MG");
            countryCodeByName.Add("Wyspy Marshalla", "MH");
            countryCodeByName.Add("Macedonia", "MK");
            countryCodeByName.Add("Mali", "ML");
            countryCodeByName.Add("Birma", "MM");
            countryCodeByName.Add("Mongolia", "MN");
            countryCodeByName.Add("Makau", "MO");
            countryCodeByName.Add("Mariany Północne", "MP");
            countryCodeByName.Add("Martynika", "MQ");
            countryCodeByName.Add("Mauretania", "MR");
            countryCodeByName.Add("Montserrat", "MS");
            countryCodeByName.Add("Malta", "MT");
            countryCodeByName.Add("Mauritius", "MU");
            countryCodeByName.Add("Malediwy", "MV");
            countryCodeByName.Add("Malawi", "MW");
            countryCodeByName.Add("Meksyk", "MX");
            countryCodeByName.Add("Malezja", "MY");
            countryCodeByName.Add("Mozambik", "MZ");
            countryCodeByName.Add("Namibia", "NA");
            countryCodeByName.Add("Nowa Kaledonia", "NC");
            countryCodeByName.Add("Niger", "NE");
            countryCodeByName.Add("Norfolk", "NF");
            countryCodeByName.Add("Nigeria", "NG");
            countryCodeByName.Add("Nikaragua", "NI");
            countryCodeByName.Add("Holandia", "NL");
            countryCodeByName.Add("Norwegia", "NO");
            countryCodeByName.Add("Nepal", "NP");
            countryCodeByName.Add("Nauru", "NR");
            countryCodeByName.Add("Niue", "NU");
            countryCodeByName.Add("Nowa Zelandia", "NZ");
            countryCodeByName.Add("Oman", "OM");
            countryCodeByName.Add("Panama", "PA");
            countryCodeByName.Add("Peru", "PE");
            countryCodeByName.Add("Polinezja Francuska", "PF");
            countryCodeByName.Add("Papua-Nowa Gwinea", "PG");
            countryCodeByName.Add("Filipiny", "PH");
            countryCodeByName.Add("Pakistan", "PK");
            // Example used below: getCountryId("Polska") returns "PL".
            countryCodeByName.Add("Polska", "PL");
            countryCodeByName.Add("Saint-Pierre i Miquelon", "PM");
            countryCodeByName.Add("Pitcairn", "PN");
            countryCodeByName.Add("Portoryko", "PR");
            countryCodeByName.Add("Portugalia", "PT");
            countryCodeByName.Add("Palau", "PW");
            countryCodeByName.Add("Paragwaj", "PY");
            countryCodeByName.Add("Katar", "QA");
            countryCodeByName.Add("Reunion", "RE");
            countryCodeByName.Add("Rumunia", "RO");
            countryCodeByName.Add("Serbia", "RS");
            countryCodeByName.Add("Rosja", "RU");
            countryCodeByName.Add("Rwanda", "RW");
            countryCodeByName.Add("Arabia Saudyjska", "SA");
            countryCodeByName.Add("Wyspy Salomona", "SB");
            countryCodeByName.Add("Seszele", "SC");
            countryCodeByName.Add("Sudan", "SD");
            countryCodeByName.Add("Szwecja", "SE");
            countryCodeByName.Add("Singapur", "SG");
            countryCodeByName.Add("Wyspa Świętej Heleny, Wyspa Wniebowstąpienia i Tristan da Cunha", "SH");
            countryCodeByName.Add("Słowenia", "SI");
            countryCodeByName.Add("Svalbard i Jan Mayen", "SJ");
            countryCodeByName.Add("Słowacja", "SK");
            countryCodeByName.Add("Sierra Leone", "SL");
            countryCodeByName.Add("San Marino", "SM");
            countryCodeByName.Add("Senegal", "SN");
            countryCodeByName.Add("Somalia", "SO");
            countryCodeByName.Add("Surinam", "SR");
            countryCodeByName.Add("Sudan Południowy", "SS");
            countryCodeByName.Add("Wyspy Świętego Tomasza i Książęca", "ST");
            countryCodeByName.Add("Salwador", "SV");
            countryCodeByName.Add("Sint Maarten", "SX");
            countryCodeByName.Add("Syria", "SY");
            countryCodeByName.Add("Suazi", "SZ");
            countryCodeByName.Add("Turks i Caicos", "TC");
            countryCodeByName.Add("Czad", "TD");
            countryCodeByName.Add("Francuskie Terytoria Południowe i Antarktyczne", "TF");
            countryCodeByName.Add("Togo", "TG");
            countryCodeByName.Add("Tajlandia", "TH");
            countryCodeByName.Add("Tadżykistan", "TJ");
            countryCodeByName.Add("Tokelau", "TK");
            countryCodeByName.Add("Timor Wschodni", "TL");
            countryCodeByName.Add("Turkmenistan", "TM");
            countryCodeByName.Add("Tunezja", "TN");
            countryCodeByName.Add("Tonga", "TO");
            countryCodeByName.Add("Turcja", "TR");
            countryCodeByName.Add("Trynidad i Tobago", "TT");
            countryCodeByName.Add("Tuvalu", "TV");
            countryCodeByName.Add("Tajwan", "TW");
            countryCodeByName.Add("Tanzania", "TZ");
            countryCodeByName.Add("Ukraina", "UA");
            countryCodeByName.Add("Uganda", "UG");
            countryCodeByName.Add("Dalekie Wyspy Mniejsze Stanów Zjednoczonych", "UM");
            countryCodeByName.Add("Stany Zjednoczone", "US");
            countryCodeByName.Add("Urugwaj", "UY");
            countryCodeByName.Add("Uzbekistan", "UZ");
            countryCodeByName.Add("Watykan", "VA");
            countryCodeByName.Add("Saint Vincent i Grenadyny", "VC");
            countryCodeByName.Add("Wenezuela", "VE");
            countryCodeByName.Add("Brytyjskie Wyspy Dziewicze", "VG");
            countryCodeByName.Add("Wyspy Dziewicze Stanów Zjednoczonych", "VI");
            countryCodeByName.Add("Wietnam", "VN");
            countryCodeByName.Add("Vanuatu", "VU");
            countryCodeByName.Add("Wallis i Futuna", "WF");
            countryCodeByName.Add("Samoa", "WS");
            countryCodeByName.Add("Jemen", "YE");
            countryCodeByName.Add("Majotta", "YT");
            countryCodeByName.Add("Republika Południowej Afryki", "ZA");
            countryCodeByName.Add("Zambia", "ZM");
            // Last entry; anything added after it still only becomes visible to instances created
            // after the change.
            countryCodeByName.Add("Zimbabwe", "ZW");
        }

        /// <summary>
        /// Returns the code for an exact name match. The result depends on the input: a null name
        /// skips the lookup and returns the empty string; a known name returns its code; an unknown
        /// name returns null, because TryGetValue overwrites _id with the default value of string
        /// on a miss. Callers therefore need to handle both "" and null as no match.
        /// </summary>
        public string getCountryId(string _name)
        {
            // The empty string survives only when the lookup is skipped; TryGetValue always
            // assigns its out argument.
            string _id = "";
            try
            {
                // Dictionary lookups throw ArgumentNullException for a null key, so this guard
                // turns a null name into the empty-string result instead of an exception.
                if (_name != null)
                {
                    // The bool result is ignored; success or failure shows only through the value
                    // written into _id, for example "Polska" gives "PL" and "Polonia" gives null.
                    countryCodeByName.TryGetValue(_name, out _id);
                }
            }
            catch (Exception e)
            {
                // Only the exception message is logged, not the stack trace, and the method then
                // returns whatever _id held at that point.
                logger.Error(e.Message);
            }
            // Returns "" for a null name, the code on a hit and null on a miss.
            return _id;
        }

        /// <summary>
        /// Returns every name in the table as a new array, so callers may change or sort the result
        /// without touching the dictionary. Each returned name is an exact key, so passing it to
        /// getCountryId yields its code. Dictionary does not promise any key order, so callers that
        /// need names in alphabetical order must sort them.
        /// </summary>
        public string[] getNames()
        {
            // Starts as an empty array so the method returns a usable, non-null result if the copy
            // below is skipped or fails.
            string[] _names = new string[] { };
            try
            {
                // Both checks guard the copy; when either fails, the empty array from above is
                // returned.
                if (countryCodeByName != null && countryCodeByName.Keys != null)
                {
                    // ToArray copies the keys at the moment of the call, so the array is a
                    // snapshot of the names and holds no reference to the dictionary.
                    _names = countryCodeByName.Keys.ToArray();
                }
            }
            catch (Exception e)
            {
                // As in getCountryId, only the message is logged, and the caller still receives
                // the empty array.
                logger.Error(e.Message);
            }
            // Never null: either the copied names or an empty array.
            return _names;
        }

        /// <summary>
        /// Static and readonly, so one logger is shared by every Country instance. Static fields
        /// are initialized before the type is first used, so it is ready before any method can log,
        /// even though it is declared after them. GetLogger(typeof(Country)) names the logger after
        /// the full type name, which is how log4net configuration can filter or route these
        /// messages.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(Country));
    }
}
