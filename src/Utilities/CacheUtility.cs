/*
 * Holds one shared object with the signed-in user's credentials and settings, plus name lists
 * fetched from the web service proxy, so forms can fill drop-downs and map display names back to
 * ids. Construction sets defaults and then overlays the values stored under the current user's
 * registry key, and saveKeysToRegistry and deleteKeysFromRegistry write or remove those values
 * again. checkUser asks the service for the balance and, when the answer is OK, calls
 * fillUserCache, which rebuilds each name list together with its lookup dictionaries. The
 * get...ByName and get...ById helpers read only those dictionaries, so until a fill has succeeded
 * they return 0 or null.
 */
using log4net;
using Microsoft.Win32;
using TorsaRel.DormezoWebservice;
using TorsaRel.Types;
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;

namespace TorsaRel.Utilities
{
    /// <summary>
    /// The constructor is private, so objects are created only by the Instance property and by
    /// clearCache.
    /// </summary>
    class CacheUtility
    {
        /// <summary>
        /// clearCache replaces this whole object, so code that kept an earlier reference goes on
        /// reading the old object's values.
        /// </summary>
        private static volatile CacheUtility _instance;
        private static readonly ILog logger = LogManager.GetLogger(typeof(CacheUtility));

        /// <summary>
        /// Guards the creation and replacement of _instance in Instance and clearCache; it does not
        /// guard reads or writes of the other fields.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// User name and password are stored in the registry as bytes from SecurityUtility.Protect,
        /// and they are passed as plain arguments on every service call.
        /// </summary>
        private string _username;
        private string _password;
        private string _mPK;
        private string _webservicesURL;

        private string _orderName;

        /// <summary>
        /// Each default is kept twice: as a name (_defaultSender, _defaultConfig) set through the
        /// property setters, and as an id (_defaultSenderId, _defaultConfigId) that goes to and
        /// from the registry. The name getters read the id and the id getters read the name, so the
        /// two only agree when a caller sets both.
        /// </summary>
        private string _defaultSender;
        private int _defaultSenderId;
        private int _defaultConfigId;
        private string _defaultConfig;
        /// <summary>
        /// Written only by the DefaultConfigProfile setter.
        /// </summary>
        private ConfigProfile configProfile;

        /// <summary>
        /// Filled from getBalance in fillUserCache; _limit is updated only for postpaid accounts
        /// whose response marks the limit as present, and otherwise keeps its previous value.
        /// </summary>
        private float _balance;
        private float _limit;
        private bool _postpaid;

        private bool _isUserLoggedIn;

        /// <summary>
        /// A string flag that is "0" unless the registry holds a non-empty value.
        /// </summary>
        private string _deleteFilesAtComplete;

        /// <summary>
        /// Each list feeds the UI, and the dictionaries below map the same display strings to ids
        /// and back; fillUserCache replaces each list together with its dictionaries.
        /// </summary>
        private List<string> listOfConfigProfiles;
        private List<string> listOfSenders;
        private List<string> listOfRecipmentsFromBook;
        private List<string> listOfGroups;

        private List<RecipientFromPhoneBook> listOfRecipientFromPhoneBook;

        private Dictionary<string, int> sendersIdByName;
        private Dictionary<int, string> sendersNameById;
        private Dictionary<string, int> configIdByName;
        private Dictionary<int, string> configNameById;
        private Dictionary<int, ConfigProfile> configProfileById;
        private Dictionary<string, int> recipmentIdFromPhoneBookByName;
        private Dictionary<string, int> groupIdByName;

        /// <summary>
        /// Used only through getCountryId and getCountryNames.
        /// </summary>
        private Country country;
        private string sendDate;

        private delegate void ShowMassageHandler(string message);


        public string UserName { get => _username;  set => _username = value; }
        public string Password { get => _password; set => _password = value; }

        /// <summary>
        /// Looks up the name for _defaultSenderId, not the stored _defaultSender. On a miss
        /// TryGetValue resets sender to null, so the result is null rather than "" when the id is
        /// absent, for example before fillUserCache has run.
        /// </summary>
        public string DefaultSender {
            get
            {
                string sender = "";
                sendersNameById.TryGetValue(_defaultSenderId, out sender);
                return sender;
            }
            set
            {
                _defaultSender = value;
            }
        }

        /// <summary>
        /// Resolves _defaultSender through sendersIdByName and returns 0 when the name is null or
        /// unknown. With the constructor's "-1" the result stays 0 until a setter or fillUserCache
        /// stores a real display string.
        /// </summary>
        public int DefaultSenderId
        {
            get
            {
                int result = 0;
                if (_defaultSender != null) {
                    sendersIdByName.TryGetValue(_defaultSender, out result);
                }
                return result;
            }
            set
            {
                try
                {
                    _defaultSenderId = value;
                   
                }catch(Exception e)
                {
                    logger.Error(e.Message);
                }
            }
        }

        /// <summary>
        /// Tries the stored id first and, on a miss, the profile with id 0; the result is still
        /// null when neither exists.
        /// </summary>
        public string DefaultConfig
        {
            get
            {
                string config = "";
                configNameById.TryGetValue(_defaultConfigId, out config);
                if (config == null)
                {
                    configNameById.TryGetValue(0, out config);
                }
                return config;
            }
            set
            {
                _defaultConfig = value;

            }
        }

        /// <summary>
        /// Mirrors DefaultSenderId: the name set through DefaultConfig is resolved in
        /// configIdByName, and an unknown or null name gives 0.
        /// </summary>
        public int DefaultConfigId
        {
            get
            {
                int result = 0;
                if (_defaultConfig != null)
                {
                    configIdByName.TryGetValue(_defaultConfig, out result);
                }
                return result;
            }
            set
            {
                _defaultConfigId = value;
            }
        }

        /// <summary>
        /// This looks the profile up by the stored id (_defaultConfigId), like DefaultConfig. The
        /// setter's value is stored but never read back here.
        /// </summary>
        public ConfigProfile DefaultConfigProfile
        {
            get
            {
                ConfigProfile result = null;
                configProfileById.TryGetValue(_defaultConfigId, out result);
                return result;
            }
            set
            {
                configProfile = value;
            }
        }

        public Dictionary<string, int> RecipmentIdByName { get => recipmentIdFromPhoneBookByName; set => recipmentIdFromPhoneBookByName = value; }
        public float Balance { get => _balance; set => _balance = value; }
        public float Limit { get => _limit; set => _limit = value; }
        public bool Postpaid { get => _postpaid; set => _postpaid = value; }
        public bool IsUserLoggedIn { get => _isUserLoggedIn; set => _isUserLoggedIn = value; }
        /// <summary>
        /// Setting a list here does not touch the dictionaries that fillUserCache keeps beside it,
        /// and setting SendersIdByName leaves sendersNameById as it was.
        /// </summary>
        public List<string> ListOfConfigProfiles { get => listOfConfigProfiles; set => listOfConfigProfiles = value; }
        public List<string> ListOfSenders { get => listOfSenders; set => listOfSenders = value; }
        public List<string> ListOfRecipmentsFromBook { get => listOfRecipmentsFromBook; set => listOfRecipmentsFromBook = value; }
        public List<string> ListOfGroups { get => listOfGroups; set => listOfGroups = value; }
        public Dictionary<string, int> SendersIdByName { get => sendersIdByName; set => sendersIdByName = value; }

        /**
         * Singleton
         */

        private CacheUtility()
        {
            // Defaults are set before readKeysFromRegistry, so any stored value overrides them and
            // a missing one keeps the default; the URL falls back to
            // ConfigParameters.ProductionUrl.
            _username = "";
            _password = "";
            _mPK = "";
            _webservicesURL = ConfigParameters.ProductionUrl;

            _orderName = "";

            // "-1" is non-empty, so saveKeysToRegistry(true) still writes DefaultSender and
            // DefaultConfig: the stored ids, 0 until the registry or a setter gives others.
            _defaultSender = "-1";
            _defaultConfig = "-1";

            _deleteFilesAtComplete = "0";

            listOfConfigProfiles = new List<string>();
            listOfSenders = new List<string>();
            listOfRecipmentsFromBook = new List<string>();
            listOfGroups = new List<string>();

            listOfRecipientFromPhoneBook = new List<RecipientFromPhoneBook>();

            sendersIdByName = new Dictionary<string, int>();
            sendersNameById = new Dictionary<int, string>();
            configIdByName = new Dictionary<string, int>();
            configNameById = new Dictionary<int, string>();
            configProfileById = new Dictionary<int, ConfigProfile>();
            recipmentIdFromPhoneBookByName = new Dictionary<string, int>();
            groupIdByName = new Dictionary<string, int>();

            country = new Country();

            // The send date is the current time shifted by DispatchDateOffset hours and kept as a
            // date-only string. With an offset of 2, an instance built at 23:00 already holds the
            // next day's date.
            DateTime dt = DateTime.Now;
            dt = dt.AddHours(ConfigParameters.DispatchDateOffset);
            sendDate = dt.ToString("yyyy-MM-dd");

            // Loads credentials, ids, MPK, URL and the delete flag; its boolean result is ignored
            // here.
            readKeysFromRegistry();
        }

        /// <summary>
        /// Every read takes the lock, and the first read builds the object, so that first caller
        /// also does the registry read while holding the lock.
        /// </summary>
        public static CacheUtility Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new CacheUtility();
                    }
                }

                return _instance;
            }
        }




        public string SendDate
        {
            get
            {
                return sendDate;
            }

            set
            {
                sendDate = value;
            }
        }

        public string MPK
        {
            get { return _mPK; }
            set
            {
                _mPK = value;
                // Each assignment is persisted at once; saveKeysToRegistry(false) writes only MPK,
                // and only when it is non-empty.
                saveKeysToRegistry(false);
            }
        }

        public string OrderName
        {
            get
            {
                return _orderName;
            }

            set
            {
                _orderName = value;
            }
        }

        public string DeleteFilesAtComplete
        {
            get
            {
                return _deleteFilesAtComplete;
            }

            set
            {
                _deleteFilesAtComplete = value;
            }
        }

        public string WebservicesURL
        {
            get
            {
                return _webservicesURL;
            }

            set
            {
                _webservicesURL = value;
            }
        }

        public List<RecipientFromPhoneBook> ListOfRecipientFromPhoneBook
        {
            get
            {
                return listOfRecipientFromPhoneBook;
            }

            set
            {
                listOfRecipientFromPhoneBook = value;
            }
        }

        /// <summary>
        /// Returns "" for a null name or when Country throws; otherwise it returns whatever
        /// Country.getCountryId gives.
        /// </summary>
        public String getCountryId(String _name)
        {
            String _result = "";

            try
            {
                if (_name != null)
                {
                    _result = country.getCountryId(_name);
                }
            }
            catch (Exception ex)
            {

                logger.Error(ex.Message);
            }

            return _result;
        }

        /// <summary>
        /// When Country throws, the result is an empty array rather than null.
        /// </summary>
        public String[] getCountryNames()
        {
            String[] result = new String[0];
            try
            {
                result = country.getNames();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }

            return result;
        }


        /// <summary>
        /// Returns true only when both user name and password come back non-empty. Every failure is
        /// logged rather than thrown, and fields read before a failing value keep what was read.
        /// CreateSubKey opens the key for writing and creates it when it is missing.
        /// </summary>
        public bool readKeysFromRegistry()
        {
            bool result = false;
            if (logger.IsDebugEnabled)
            {
                logger.Debug(@"Czytanie wartosci z rejestru - START");
            }
            try
            {
                RegistryKey rkey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Dormezo.pl\TorsaRel");
                if (rkey == null)
                {
                    logger.Error(@"Nie mozna przeczytac klucza z rejestru: SOFTWARE\Dormezo.pl\TorsaRel");
                }
                else
                {

                    try
                    {
                        _username = SecurityUtility.Unprotect((byte[])rkey.GetValue("User"));
                        _password = SecurityUtility.Unprotect((byte[])rkey.GetValue("Password"));
                        // A missing MPK value casts to null here, replacing the constructor's
                        // empty string.
                        _mPK = (string)rkey.GetValue("MPK");

                        _deleteFilesAtComplete = (string)rkey.GetValue("DeleteFiles");
                        if (string.IsNullOrEmpty(_deleteFilesAtComplete)) _deleteFilesAtComplete = "0";

                        _webservicesURL = (string)rkey.GetValue("URL");
                        if (string.IsNullOrEmpty(_webservicesURL)) _webservicesURL = ConfigParameters.ProductionUrl;

                        // The ids are stored as DWORDs and come back boxed as int. When a value is
                        // absent the current id is kept, which is 0 on a fresh object.
                        object sendersIdRegistry = rkey.GetValue("DefaultSender");
                        object configIdRegistry = rkey.GetValue("DefaultConfig");
                        if (sendersIdRegistry != null)
                        {
                            _defaultSenderId = (int)sendersIdRegistry;
                        }
                        if (configIdRegistry != null)
                        {
                            _defaultConfigId = (int)configIdRegistry;
                        }
                        // Decides only the return value; the fields are assigned whether or not
                        // this test passes.
                        if (_username != null && _username.Length > 0 && _password != null && _password.Length > 0)
                        {
                            result = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Error("nie mozna przeczytac wartosci z rejestru " + ex.Message);
                    }
                    finally
                    {
                        rkey.Close();
                    }
                }
            }
            catch (Exception ex1)
            {
                logger.Error("Blad przy czytaniu z rejestru " + ex1.Message);
            }
            if (logger.IsDebugEnabled)
            {
                logger.Debug(@"Czytanie wartosci z rejestru - KONIEC");
            }

            return result;
        }

        /// <summary>
        /// With saveAll false only MPK is written; with true, every non-empty field is written.
        /// Null or empty fields are skipped, not deleted, so an older stored value stays until
        /// deleteKeysFromRegistry. CreateSubKey runs outside the try, so a failure to open the key
        /// reaches the caller, while failures during writing are only logged.
        /// </summary>
        public void saveKeysToRegistry(bool saveAll)
        {

            if (logger.IsDebugEnabled)
            {
                logger.Debug(@"Zapisywanie wartosci w rejestrze - START");
            }
            RegistryKey rkey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Dormezo.pl\TorsaRel");

            if (rkey == null)
            {
                logger.Error(@"Nie mozna przeczytac klucza z rejestru przy zapisywaniu wartosci: SOFTWARE\Dormezo.pl\TorsaRel");
                return;
            }

            try
            {
                if (saveAll)
                {

                    // The bytes written here are what readKeysFromRegistry later passes to
                    // SecurityUtility.Unprotect.
                    if (_username != null && _username.Length > 0) rkey.SetValue("User", SecurityUtility.Protect(_username), RegistryValueKind.Binary);
                    if (_password != null && _password.Length > 0) rkey.SetValue("Password", SecurityUtility.Protect(_password), RegistryValueKind.Binary);

                    // The stored ids are written, the ones readKeysFromRegistry reads back.
                    if (_defaultSender != null && _defaultSender.Length > 0) rkey.SetValue("DefaultSender", _defaultSenderId, RegistryValueKind.DWord);
                    if (_defaultConfig != null && _defaultConfig.Length > 0) rkey.SetValue("DefaultConfig", _defaultConfigId, RegistryValueKind.DWord);

                    if (_mPK != null && _mPK.Length > 0) rkey.SetValue("MPK", MPK, RegistryValueKind.String);
                    if (_deleteFilesAtComplete != null && _deleteFilesAtComplete.Length > 0) rkey.SetValue("DeleteFiles", DeleteFilesAtComplete, RegistryValueKind.String);

                    if (_webservicesURL != null && _webservicesURL.Length > 0) rkey.SetValue("URL", WebservicesURL, RegistryValueKind.String);
                }
                else
                {
                    if (_mPK != null && _mPK.Length > 0) rkey.SetValue("MPK", MPK, RegistryValueKind.String);
                }
            }
            catch (Exception ex)
            {
                logger.Error("Nie mozna zapisac wartosci w rejestrze " + ex.Message);
            }
            finally
            {
                rkey.Close();
            }

            if (logger.IsDebugEnabled)
            {
                logger.Debug(@"Zapisywanie wartosci w rejestrze - KONIEC");
            }
        }

        /// <summary>
        /// Passing false to DeleteValue means an absent value raises no error. Only the registry
        /// and the login flag change; the in-memory credentials and lists stay as they are until
        /// clearCache.
        /// </summary>
        public void deleteKeysFromRegistry()
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug(@"Kasowanie wartosci z rejestru - START");
            }
            RegistryKey rkey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Dormezo.pl\TorsaRel");

            if (rkey == null)
            {
                logger.Error(@"Nie mozna przeczytac klucza z rejestru przy kasowaniu wartosci: SOFTWARE\Dormezo.pl\TorsaRel");
                return;
            }

            try
            {
                rkey.DeleteValue("User", false);
                rkey.DeleteValue("Password", false);
                rkey.DeleteValue("DefaultSender", false);
                rkey.DeleteValue("DefaultConfig", false);
                rkey.DeleteValue("DeleteFiles", false);
                rkey.DeleteValue("URL", false);
                rkey.DeleteValue("MPK", false);
                // Clears the flag on whatever object Instance holds now, which is this one unless
                // clearCache has replaced it.
                Instance.IsUserLoggedIn = false;

            }
            catch (Exception ex)
            {
                logger.Error("Nie mozna kasowac wartosci w rejestrze " + ex.Message);
            }
            finally
            {
                rkey.Close();
            }

            if (logger.IsDebugEnabled)
            {
                logger.Debug(@"Kasowanie wartosci z rejestru - KONIEC");
            }
        }

        /// <summary>
        /// Builds a fresh object that rereads the registry, so values still stored there come back.
        /// The current object is left unchanged for anyone still holding it.
        /// </summary>
        public void clearCache()
        {
            lock (syncRoot)
            {
                _instance = new CacheUtility();
            }
        }

        /// <summary>
        /// Does nothing unless both credentials are non-empty. The balance call runs first; if it
        /// throws, the outer catch logs the error, shows a message box and refreshes none of the
        /// lists. Each of the four list sections after it has its own try, so one failing section
        /// leaves the others updated.
        /// </summary>
        public void fillUserCache()
        {
            try
            {
                if (_username != null && _password != null && _username.Length > 0 && _password.Length > 0)
                {
                    Dormezopl _service = new Dormezopl();
                    // The transport credentials come from ConfigParameters; the user's own name
                    // and password travel as call arguments.
                    _service.Credentials = new NetworkCredential(ConfigParameters.WsUser, ConfigParameters.WsPass, ConfigParameters.WsDomain);

                    BalanceReturnObject _result = _service.getBalance(_username, _password);
                    if (_result.result != null && _result.result.Equals("OK"))
                    {
                        _balance = (float)_result.balance;
                        // postpaid is nullable, and .Value throws when it is missing; that
                        // exception lands in the outer catch and skips every list below.
                        _postpaid = _result.postpaid.Value >= 1;
                        if (_postpaid)
                        {
                            if (_result.limitSpecified)
                            {
                                _limit = (float)_result.limit;
                            }
                        }
                    }

                    try
                    {
                        ConfigProfilesReturnObject result = _service.getConfigProfiles(_username, _password, "1");
                        // The new collections are created before filling, so a failure partway
                        // through leaves this section partly filled instead of restoring the
                        // previous data. One such failure is Dictionary.Add throwing on a repeated
                        // name or id.
                        listOfConfigProfiles = new List<string>();
                        configIdByName = new Dictionary<string, int>();
                        configNameById = new Dictionary<int, string>();
                        configProfileById = new Dictionary<int, ConfigProfile>();

                        if (result.config_profiles != null)
                        {
                            foreach (ConfigProfile cp in result.config_profiles)
                            {
                                listOfConfigProfiles.Add(cp.config_name);
                                configIdByName.Add(cp.config_name, cp.config_id.Value);
                                configNameById.Add(cp.config_id.Value, cp.config_name);
                                configProfileById.Add(cp.config_id.Value, cp);
                            }
                        }

                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug("Dodano " + listOfConfigProfiles.Count + " profili konfiguracji do cache listy");
                        }

                    }
                    catch (Exception ex)
                    {
                        logger.Error("Blad przy dodawaniu profili konfiguracji do cachu " + ex.Message);
                    }

                    try
                    {
                        SendersReturnObject result = _service.getSenders(_username, _password);
                        listOfSenders = new List<string>();
                        sendersIdByName = new Dictionary<string, int>();
                        sendersNameById = new Dictionary<int, string>();
                  

                        // Only senders whose active flag is "1" are kept, each under the display
                        // string of name plus id in parentheses; sender "Shop" with id 12 becomes
                        // "Shop (12)".
                        if (result.senders != null)
                        {
                            string defaultName = "";
                            bool foundId = false;
                            foreach (Sender s in result.senders)
                            {
                                if (s.active != null && s.active.Equals("1"))
                                {
                                    listOfSenders.Add(s.sender_name + " (" + s.sender_id + ")");
                                    sendersIdByName.Add(s.sender_name + " (" + s.sender_id + ")", s.sender_id.Value);
                                    sendersNameById.Add(s.sender_id.Value, s.sender_name + " (" + s.sender_id + ")");
                                    if (s.@default != null && s.@default.Equals("1"))
                                    {
                                        defaultName = s.sender_name + " (" + s.sender_id + ")";

                                    }
                                    // sender_id is compared as a nullable, so a sender without an
                                    // id never matches.
                                    if(s.sender_id == _defaultSenderId)
                                    {
                                        foundId = true;
                                    }
                                }
                            }
                            // When the stored id is not among the active senders, the sender
                            // flagged as default takes over. With none flagged, defaultName stays
                            // "" and the lookup misses, which sets _defaultSenderId to 0.
                            if (!foundId)
                            {
                                _defaultSender = defaultName;
                                sendersIdByName.TryGetValue(defaultName, out _defaultSenderId);

                            }
                        }
           

                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug("Dodano " + listOfSenders.Count + " nadawcow do cache listy");
                        }

                    }
                    catch (Exception ex)
                    {
                        logger.Error("Bload przy dodawaniu nadawcow do cachu" + ex.Message);
                    }
                    try
                    {
                        // Unlike the earlier calls, this one reads the credentials through
                        // Instance, which can be a different object after clearCache.
                        RecipientsReturnObject result = _service.getRecipientsFromPhoneBook(Instance.UserName, Instance.Password);
                        recipmentIdFromPhoneBookByName = new Dictionary<string, int>();
                        listOfRecipientFromPhoneBook = new List<RecipientFromPhoneBook>();
                        if (result.recipients != null)
                        {
                            listOfRecipientFromPhoneBook.AddRange(result.recipients);
                            foreach (RecipientFromPhoneBook r in result.recipients)
                            {
                                // The indexer is used here, so a repeated recipient name keeps the
                                // id of its last occurrence instead of throwing.
                                recipmentIdFromPhoneBookByName[r.recipient_name] = r.id.Value;
                            }
                        }

                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug("Dodano " + listOfRecipientFromPhoneBook.Count + " odbiorcow z ksiazki do cache listy");
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Error("Blad przy dodawaniu odbiorcow z ksiazki do cache listy " + ex.Message);
                    }
                    try
                    {
                        AddressGroupsReturnObject result = _service.getAddressGroups(Instance.UserName, Instance.Password);
                        listOfGroups = new List<string>();
                        groupIdByName = new Dictionary<string, int>();
                        if (result.address_groups != null)
                        {
                            foreach (AddressGroup ag in result.address_groups)
                            {
                                listOfGroups.Add(ag.group_name);
                                // Add throws on a repeated group name, ending this section with
                                // the groups added so far.
                                groupIdByName.Add(ag.group_name, ag.group_id.Value);
                            }
                        }

                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug("Dodano " + listOfGroups.Count + " grup do cache listy");
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Error("Blad przy dodawaniu grup do cache listy" + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("Blad w czasie polaczenia z webservicem. Metoda fillUserCache:" + ex.Message);

                ShowMassage(ex.Message);
            }
        }

        /// <summary>
        /// Leaves _isUserLoggedIn unchanged when either credential is empty, and also when the call
        /// throws, which is logged and shown. An OK answer triggers fillUserCache, which asks for
        /// the balance again; any other answer marks the user as logged out.
        /// </summary>
        public void checkUser()
        {
            try
            {
                if (_username != null && _password != null && _username.Length > 0 && _password.Length > 0)
                {
                    Dormezopl _service = new Dormezopl();
                    _service.Credentials = new NetworkCredential(ConfigParameters.WsUser, ConfigParameters.WsPass, ConfigParameters.WsDomain);
                    BalanceReturnObject _result = _service.getBalance(_username, _password);
                    if (_result.result != null && _result.result.Equals("OK"))
                    {
                        _isUserLoggedIn = true;
                        fillUserCache();
                    }
                    else
                    {
                        _isUserLoggedIn = false;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("Blad w czasie polaczenia z webservicem. Metoda getbalance:" + ex.Message);

                ShowMassage(ex.Message);
            }
        }

        /// <summary>
        /// TryGetValue resets result to 0 on a miss; a null name makes it throw
        /// ArgumentNullException, which is not caught here.
        /// </summary>
        public int getConfigIdByName(string name)
        {
            Int32 result = 0;
            configIdByName.TryGetValue(name, out result);
            return result;
        }

        /// <summary>
        /// On a miss TryGetValue replaces the initial "" with null, so unknown ids give null.
        /// </summary>
        public string getConfigNameById(int id)
        {
            string result = "";
            configNameById.TryGetValue(id, out result);
            return result;
        }

        /// <summary>
        /// Expects the full display string built in fillUserCache, such as "Shop (12)", not the
        /// bare sender name.
        /// </summary>
        public int getSenderIdByName(string name)
        {
            Int32 result = 0;
            sendersIdByName.TryGetValue(name, out result);
            return result;
        }

        /// <summary>
        /// Gives that same display string for an id, or null for an unknown one.
        /// </summary>
        public string getSenderNameById(int id)
        {
            string result = "";
            sendersNameById.TryGetValue(id, out result);
            return result;
        }

        /// <summary>
        /// Keys are the recipient names from the phone book, with the last id winning for repeated
        /// names.
        /// </summary>
        public int getRecipmentIdByName(string name)
        {
            Int32 result = 0;
            recipmentIdFromPhoneBookByName.TryGetValue(name, out result);
            return result;
        }

        /// <summary>
        /// Returns the address group id stored for that name, or 0 when it is unknown.
        /// </summary>
        public int getRecipmentFromGroupByName(string name)
        {
            Int32 result = 0;
            groupIdByName.TryGetValue(name, out result);
            return result;
        }

        /// <summary>
        /// Shows a modal error box, which blocks the calling thread until it is dismissed; the
        /// caption comes from ConfigParameters.
        /// </summary>
        private void ShowMassage(string message)
        {
            MessageBox.Show(message, ConfigParameters.ErrorHeaderWhenProblemWithConnection, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
