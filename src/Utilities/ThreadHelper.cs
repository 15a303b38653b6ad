/*
 * Runs one web-service request per instance: a price check, a document dispatch, a balance query
 * or an update check, and hands the result to a callback delegate. Each constructor stores the
 * inputs and the callback for one request, so an instance must be run through the matching method;
 * any other method still sends its request but finds its callback null and skips it. Every method
 * builds a fresh proxy with the login, domain and timeout from ConfigParameters, calls one
 * operation and passes the result to the callback. On any exception the error is logged and shown
 * in a message box, and the callback still runs with whatever output was held at that point, which
 * is null when the web call itself failed.
 */
using TorsaRel.DormezoWebservice;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using log4net.Repository.Hierarchy;
using System.Reflection;
using System.Windows.Forms;
namespace TorsaRel.Utilities
{
    class ThreadHelper
    {
          
        private static readonly ILog logger = LogManager.GetLogger(
           System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public delegate void PriceReturnResultDelegate(PriceReturnObject output);
        public delegate void CheckUpdatesReturnResultDelegate(CheckUpdatesReturnObject output);
        public delegate void DispatchReturnResultDelegate(DispatchReturnObject output);
        public delegate void BalanceReturnResultDelegate(BalanceReturnObject output); 

        private delegate void ShowMassageHandler(String message);

        // obsluga callbakow
        private PriceReturnResultDelegate _priceCallback;
        private CheckUpdatesReturnResultDelegate _updateCallback;
        private DispatchReturnResultDelegate _dispatchCallback;
        private BalanceReturnResultDelegate _balanceCallback;

        /// <summary>
        /// Only the balance constructor sets these two fields. The price and dispatch requests read
        /// the login from CacheUtility instead.
        /// </summary>
        private String _username = "";
        private String _password = "";

        private DocumentFile[] _arOfDocuments;
        private int[] _arOfDocumentsPages;
        private Recipient[] _recipments;
        /// <summary>
        /// ThreadGetPrice passes this to getPrice. ThreadDispatchDocuments takes config_id from
        /// CacheUtility.Instance.DefaultConfigId instead, so the value given to the dispatch
        /// constructor does not reach the request.
        /// </summary>
        private int _configId;

    
        /// <summary>
        /// A price request sends only the int array of page values, not the document files;
        /// _arOfDocuments stays null on instances built here.
        /// </summary>
        public ThreadHelper(int[] arOfDocumentsPages, Recipient[] recipments, int configId, PriceReturnResultDelegate callback)
        {
            this._arOfDocumentsPages = arOfDocumentsPages;
            this._recipments = recipments;
            this._configId = configId;
            this._priceCallback = callback;
        }
        /// <summary>
        /// A dispatch request sends the document files themselves; _arOfDocumentsPages stays null
        /// on instances built here.
        /// </summary>
        public ThreadHelper(DocumentFile[] arOfDocuments, Recipient[] recipments, int configId, DispatchReturnResultDelegate callback)
        {
            this._arOfDocuments = arOfDocuments;
            this._recipments = recipments;
            this._configId = configId;
            this._dispatchCallback = callback;
        }
        public ThreadHelper(String user, String password, BalanceReturnResultDelegate callback)
        {
            this._username = user;
            this._password = password;
            this._balanceCallback = callback;
        }
        public ThreadHelper(CheckUpdatesReturnResultDelegate callback) {
            this._updateCallback = callback;
        }
        public void CheckUpdates()
        {
            CheckUpdatesReturnObject output = null;
            try {
                Dormezopl WS = new Dormezopl();
                WS.Credentials = new NetworkCredential(ConfigParameters.WsUser, ConfigParameters.WsPass, ConfigParameters.WsDomain);
                WS.Timeout = ConfigParameters.WebServicesTimeout;

                String appVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                output = WS.checkUpdates(appVersion);
                if (_updateCallback != null)
                    _updateCallback(output);
            }

            catch (Exception e)
            {   logger.Error("Problem w metodzie CheckUpdates " + e.Message);
                ShowMassage(e.Message);
                // output is whatever had been assigned before the exception. If the callback
                // itself throws inside the try block, it is called a second time here with the
                // same result.
                if (_updateCallback != null)
                    _updateCallback(output);
            }
        }
        public void ThreadGetPrice()
        {
            PriceReturnObject output = null;
            try
            {
                Dormezopl WS = new Dormezopl();
                WS.Credentials = new NetworkCredential(ConfigParameters.WsUser, ConfigParameters.WsPass, ConfigParameters.WsDomain);
                WS.Timeout = ConfigParameters.WebServicesTimeout;

                // Login and password come from the CacheUtility singleton, not from this
                // instance's fields. The fixed "1" is passed in the same position as in the
                // dispatch call.
                output = WS.getPrice(CacheUtility.Instance.UserName, CacheUtility.Instance.Password, "1", this._arOfDocumentsPages, this._recipments, this._configId);
                if (_priceCallback != null)
                    _priceCallback(output);
            }

            catch (Exception e)
            {   logger.Error("Problem w metodzie ThreadGetPrice " + e.Message);
                ShowMassage(e.Message);
                if (_priceCallback != null)
                    _priceCallback(output);
            }
        }

        public void ThreadGetBalance()
        {
            BalanceReturnObject output = null;
            try
            {
                Dormezopl WS = new Dormezopl();
                WS.Credentials = new NetworkCredential(ConfigParameters.WsUser, ConfigParameters.WsPass, ConfigParameters.WsDomain);
                WS.Timeout = ConfigParameters.WebServicesTimeout;

                // Unlike the price and dispatch requests, the balance query uses the credentials
                // given to the constructor, which need not match those held in CacheUtility.
                output = WS.getBalance(this._username, this._password);
                if (_balanceCallback != null)
                    _balanceCallback(output);
            }

            catch (Exception e)
            {   logger.Error("Problem w metodzie ThreadGetBalance " + e.Message);
                ShowMassage(e.Message);
                if (_balanceCallback != null)
                    _balanceCallback(output);
            }
        }

        public void ThreadDispatchDocuments()
        {
            DispatchReturnObject output = null;
            try { 
                if (logger.IsDebugEnabled)
                    logger.Debug("Wysylanie dokumentow w nowym watku - START");
                Dormezopl WS = new Dormezopl();
                WS.Credentials = new NetworkCredential(ConfigParameters.WsUser, ConfigParameters.WsPass, ConfigParameters.WsDomain);
                WS.Timeout = ConfigParameters.WebServicesTimeout;
                
                // Options go out as string name/value pairs in this order: sender_id, the optional
                // config_id, dispatch_date, mpk and order_name. The numeric ids are therefore
                // converted with ToString.
                List<Option> additionalOptions = new List<Option>();
                Option senderOption = new Option();
                senderOption.name = "sender_id";
                senderOption.value = CacheUtility.Instance.DefaultSenderId.ToString();
                additionalOptions.Add(senderOption);

                // config_id is sent only when a non-zero default is set.
                if (CacheUtility.Instance.DefaultConfigId != 0)
                {
                    Option configOption = new Option();
                    configOption.name = "config_id";
                    configOption.value = CacheUtility.Instance.DefaultConfigId.ToString();
                    additionalOptions.Add(configOption);
                }


                Option sendOption = new Option();
                sendOption.name = "dispatch_date";
                sendOption.value = CacheUtility.Instance.SendDate;
                additionalOptions.Add(sendOption);

                Option mpkOption = new Option();
                mpkOption.name = "mpk";
                mpkOption.value = CacheUtility.Instance.MPK;
                additionalOptions.Add(mpkOption);

                Option orderNameOption = new Option();
                orderNameOption.name = "order_name";
                orderNameOption.value = CacheUtility.Instance.OrderName;
                additionalOptions.Add(orderNameOption);

                // The dispatch callback gets null only when the dispatch call itself fails; the
                // catch block passes on whatever result came back.
                output = WS.dispatch(CacheUtility.Instance.UserName, CacheUtility.Instance.Password, "1", this._arOfDocuments,
                                                          this._recipments, additionalOptions.ToArray());
                if (logger.IsDebugEnabled)
                    logger.Debug("Wysylanie dokumentow w nowym watku - KONIEC");
                if (_dispatchCallback != null)
                    _dispatchCallback(output);
            }

            catch (Exception e)
            {   logger.Error("Blad podczas wysylania dokumentów " + e.Message);
                ShowMassage(e.Message);
                // NULL oznacza blad transakcji
                if (_dispatchCallback != null)
                    _dispatchCallback(output);
            }
        }
        /// <summary>
        /// MessageBox.Show runs directly on whichever thread executes the request, under the
        /// connection-problem header, for every exception caught above, not only network failures.
        /// </summary>
        private void ShowMassage(String message)
        {
            MessageBox.Show(message,
                            ConfigParameters.ErrorHeaderWhenProblemWithConnection,
                           MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
