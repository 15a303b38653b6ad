// Stand-in for the Dormezo.pl web service, not the real one: the real service can't be had here.
// It answers the eight SOAP 1.1 rpc/encoded operations of the contract (shared/SERVICE.md) over
// HTTP on 127.0.0.1, computing every answer from the request and from data.xml; balances live in
// memory for the run. Usage: mono DormezoService.exe PORT [data.xml]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace DormezoService
{
    public class Service
    {
        static readonly XNamespace Env = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Enc = "http://schemas.xmlsoap.org/soap/encoding/";
        static readonly XNamespace Xsd = "http://www.w3.org/2001/XMLSchema";
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        static readonly XNamespace Ns = "http://api.dormezo.pl/webservices.php";

        static readonly Dictionary<string, string> ReturnTypes = new Dictionary<string, string> {
            { "getBalance", "BalanceReturnObject" }, { "getConfigProfiles", "ConfigProfilesReturnObject" },
            { "getSenders", "SendersReturnObject" }, { "getRecipientsFromPhoneBook", "RecipientsReturnObject" },
            { "getAddressGroups", "AddressGroupsReturnObject" }, { "getPrice", "PriceReturnObject" },
            { "dispatch", "DispatchReturnObject" }, { "checkUpdates", "CheckUpdatesReturnObject" } };

        readonly XElement data;
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<XElement, decimal> balances = new Dictionary<XElement, decimal>();
        int lastShipmentId = 1000;
        XElement body;

        public Service(string dataFile, int port)
        {
            data = XElement.Load(dataFile);
            foreach (XElement account in data.Elements("account"))
                balances[account] = (decimal)account.Attribute("balance");
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml");
            new Service(dataFile, int.Parse(args[0])).Start();
            Console.WriteLine("Dormezo.pl stand-in listening on http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Answers requests one at a time on a background thread until Stop.</summary>
        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); } catch (Exception) { return; }
                    Handle(context);
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        void Handle(HttpListenerContext context)
        {
            XElement answer;
            try
            {
                body = XDocument.Load(context.Request.InputStream).Root.Element(Env + "Body");
                XElement call = body.Elements().First();
                answer = new XElement(Ns + (call.Name.LocalName + "Response"), Answer(call.Name.LocalName, call));
            }
            catch (Exception e)
            {
                context.Response.StatusCode = 500;
                answer = new XElement(Env + "Fault", new XElement("faultcode", "SOAP-ENV:Server"), new XElement("faultstring", e.Message));
            }
            XElement envelope = new XElement(Env + "Envelope",
                new XAttribute(XNamespace.Xmlns + "SOAP-ENV", Env), new XAttribute(XNamespace.Xmlns + "SOAP-ENC", Enc),
                new XAttribute(XNamespace.Xmlns + "xsd", Xsd), new XAttribute(XNamespace.Xmlns + "xsi", Xsi),
                new XAttribute(XNamespace.Xmlns + "ns1", Ns), new XAttribute(Env + "encodingStyle", Enc.NamespaceName),
                new XElement(Env + "Body", answer));
            byte[] bytes = new UTF8Encoding(false).GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        XElement Answer(string operation, XElement call)
        {
            string type = ReturnTypes[operation];
            if (operation == "checkUpdates")
            {
                XElement release = data.Element("release");
                Version sent;
                bool newer = !Version.TryParse(Text(call, "version"), out sent) || new Version((string)release.Attribute("version")) > sent;
                return Result(type, null, newer ? new[] { Field("version", (string)release.Attribute("version")), Field("url", (string)release.Attribute("url")) } : null);
            }
            XElement account = data.Elements("account").FirstOrDefault(a =>
                (string)a.Attribute("login") == Text(call, "login") && (string)a.Attribute("password") == Text(call, "password"));
            if (account == null)
                return Result(type, "Niepoprawny login lub hasło");
            switch (operation)
            {
                case "getBalance":
                    return Result(type, null, Field("balance", (float)balances[account]), Field("limit", (float)account.Attribute("limit")), Field("postpaid", (int)account.Attribute("postpaid")));
                case "getConfigProfiles":
                    return Result(type, null, Array("config_profiles", "ConfigProfile", account.Elements("profile").Select(p => new[] {
                        Field("config_id", (int)p.Attribute("id")), Field("config_name", (string)p.Attribute("name")) })));
                case "getSenders":
                    return Result(type, null, Array("senders", "Sender", account.Elements("sender").Select(s => new[] {
                        Field("sender_id", (int)s.Attribute("id")), Field("sender_name", (string)s.Attribute("name")),
                        Field("active", (string)s.Attribute("active")), Field("default", (string)s.Attribute("default")) })));
                case "getRecipientsFromPhoneBook":
                    return Result(type, null, Array("recipients", "RecipientFromPhoneBook", account.Elements("recipient").Select(r => new[] {
                        Field("id", (int)r.Attribute("id")), Field("recipient_name", (string)r.Attribute("name")),
                        Field("recipient_post_code", (string)r.Attribute("post_code")), Field("recipient_city", (string)r.Attribute("city")) })));
                case "getAddressGroups":
                    return Result(type, null, Array("address_groups", "AddressGroup", account.Elements("group").Select(g => new[] {
                        Field("group_id", (int)g.Attribute("id")), Field("group_name", (string)g.Attribute("name")) })));
                case "getPrice":
                    {
                        List<XElement> letters = Letters(account, call);
                        if (letters == null || letters.Count == 0)
                            return Result(type, letters == null ? "Nieznany odbiorca" : "Brak odbiorców przesyłki");
                        int pages = Items(call, "pages").Sum(p => int.Parse(p.Value));
                        return Result(type, null, Field("price", (float)(letters.Count * LetterPrice(account, int.Parse(Text(call, "config_id")), pages))));
                    }
                default:
                    return Dispatch(account, call);
            }
        }

        XElement Dispatch(XElement account, XElement call)
        {
            string type = "DispatchReturnObject";
            List<XElement> documents = Items(call, "documents").ToList();
            List<XElement> letters = Letters(account, call);
            Dictionary<string, string> options = Items(call, "options").ToDictionary(o => Text(o, "name"), o => Text(o, "value"));
            string senderId, configId;
            options.TryGetValue("sender_id", out senderId);
            if (documents.Count == 0)
                return Result(type, "Brak dokumentów w zleceniu");
            if (letters == null || letters.Count == 0)
                return Result(type, letters == null ? "Nieznany odbiorca" : "Brak odbiorców przesyłki");
            if (!account.Elements("sender").Any(s => (string)s.Attribute("id") == senderId && (string)s.Attribute("active") == "1"))
                return Result(type, "Nieznany nadawca: " + senderId);

            if (options.TryGetValue("config_id", out configId) && !account.Elements("profile").Any(p => (string)p.Attribute("id") == configId))
                return Result(type, "Nieznany profil konfiguracji: " + configId);

            // Pages are counted in the PDFs themselves: one page object per "/Type /Page".
            int pages = documents.Sum(d => Regex.Matches(Encoding.GetEncoding("ISO-8859-1").GetString(
                Convert.FromBase64String(Text(d, "file_content") ?? "")), @"/Type\s*/Page\b").Count);
            decimal letterPrice = LetterPrice(account, configId == null ? 0 : int.Parse(configId), pages);
            decimal price = letters.Count * letterPrice;
            decimal available = balances[account] + ((int)account.Attribute("postpaid") >= 1 ? (decimal)account.Attribute("limit") : 0);
            if (price > available)
                return Result(type, string.Format(CultureInfo.InvariantCulture, "Brak wystarczających środków na koncie: zlecenie kosztuje {0:0.00} zł, dostępne {1:0.00} zł", price, available));

            balances[account] -= price;
            return Result(type, null, Array("shipments", "Shipment", letters.Select(r => new[] {
                Field("id", (++lastShipmentId).ToString()), Field("recipient_name", (string)r.Attribute("name")),
                Field("recipient_name2", (string)r.Attribute("name2")), Field("recipient_address", (string)r.Attribute("address")),
                Field("recipient_home_number", (string)r.Attribute("home")), Field("recipient_flat_number", (string)r.Attribute("flat")),
                Field("recipient_post_code", (string)r.Attribute("post_code")), Field("recipient_city", (string)r.Attribute("city")),
                Field("recipient_country", (string)r.Attribute("country")), Field("page_number", pages),
                Field("price", (float)letterPrice), Field("status", "przyjęta") }).ToList()));
        }

        /// <summary>
        /// One letter per recipient, a group counting as each of its members, as phone-book-like
        /// elements; null when a phone-book entry or a group is unknown.
        /// </summary>
        List<XElement> Letters(XElement account, XElement call)
        {
            List<XElement> letters = new List<XElement>();
            foreach (XElement r in Items(call, "recipients"))
            {
                string source = Text(r, "source"), id = Text(r, "id");
                if (source == "form")
                {
                    letters.Add(new XElement("recipient", new XAttribute("name", Text(r, "recipient_name") ?? ""),
                        new XAttribute("name2", Text(r, "recipient_name2") ?? ""),
                        new XAttribute("address", ((Text(r, "recipient_address_prefix") ?? "") + " " + Text(r, "recipient_address")).Trim()),
                        new XAttribute("home", Text(r, "recipient_home_number") ?? ""), new XAttribute("flat", Text(r, "recipient_flat_number") ?? ""),
                        new XAttribute("post_code", Text(r, "recipient_post_code") ?? ""), new XAttribute("city", Text(r, "recipient_city") ?? ""),
                        new XAttribute("country", Text(r, "recipient_country") ?? "")));
                    continue;
                }
                XElement group = account.Elements("group").FirstOrDefault(g => source == "group" && (string)g.Attribute("id") == id);
                string[] members = group != null ? ((string)group.Attribute("members")).Split(' ') : new[] { source == "phonebook" ? id : null };
                foreach (string member in members)
                {
                    XElement entry = account.Elements("recipient").FirstOrDefault(e => (string)e.Attribute("id") == member);
                    if (entry == null)
                        return null;
                    letters.Add(entry);
                }
            }
            return letters;
        }

        /// <summary>The letter fee plus the pages times the page fee, of the profile if it is the account's.</summary>
        decimal LetterPrice(XElement account, int configId, int pages)
        {
            XElement fees = account.Elements("profile").FirstOrDefault(p => (int)p.Attribute("id") == configId) ?? data.Element("fees");
            return (decimal)fees.Attribute("letter") + pages * (decimal)fees.Attribute("page");
        }

        /// <summary>The element itself, or the multi-reference element its href points at.</summary>
        XElement Resolve(XElement e)
        {
            string href = e == null ? null : (string)e.Attribute("href");
            return href == null ? e : body.Elements().First(x => (string)x.Attribute("id") == href.Substring(1));
        }

        XElement Part(XElement parent, string name)
        {
            return Resolve(parent.Elements().FirstOrDefault(e => e.Name.LocalName == name));
        }

        string Text(XElement parent, string name)
        {
            XElement e = Part(parent, name);
            return e == null || (string)e.Attribute(Xsi + "nil") == "true" ? null : e.Value;
        }

        IEnumerable<XElement> Items(XElement parent, string name)
        {
            XElement array = Part(parent, name);
            return array == null ? Enumerable.Empty<XElement>() : array.Elements().Select(Resolve);
        }

        static XElement Result(string type, string error, params XElement[] fields)
        {
            return new XElement("return", new XAttribute(Xsi + "type", "ns1:" + type),
                Field("result", error == null ? "OK" : "ERROR"), Field("result_code", error == null ? "0" : "1"),
                error == null ? null : Field("result_description", error), fields);
        }

        static XElement Field(string name, object value)
        {
            string type = value is int ? "xsd:int" : value is float ? "xsd:float" : "xsd:string";
            return new XElement(name, new XAttribute(Xsi + "type", type), Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        static XElement Array(string name, string type, IEnumerable<XElement[]> items)
        {
            List<XElement[]> list = items.ToList();
            return new XElement(name, new XAttribute(Xsi + "type", "SOAP-ENC:Array"), new XAttribute(Enc + "arrayType", "ns1:" + type + "[" + list.Count + "]"),
                list.Select(fields => new XElement("item", new XAttribute(Xsi + "type", "ns1:" + type), fields)));
        }
    }
}
