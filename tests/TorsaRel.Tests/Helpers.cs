using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using TorsaRel.Utilities;
using Xunit;

// The tests share the registry, CacheUtility.Instance and the UI thread's messages.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorsaRel.Tests
{
    /// <summary>
    /// The stand-in service on a free port, started from its data.xml (changed as the test asks),
    /// with the program's settings emptied and its address pointed at the stand-in.
    /// </summary>
    sealed class StandIn : IDisposable
    {
        private readonly DormezoService.Service service;
        public readonly string Url;

        public StandIn(Action<XElement> changeData = null)
        {
            XElement data = XElement.Load(Ui.Data("data.xml"));
            changeData?.Invoke(data);
            string file = Path.GetTempFileName();
            data.Save(file);
            int port = FreePort();
            service = new DormezoService.Service(file, port);
            service.Start();
            Url = Reset(port);
        }

        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Empties the registry and the cache, then points the program at the port.</summary>
        public static string Reset(int port)
        {
            CacheUtility.Instance.deleteKeysFromRegistry();
            CacheUtility.Instance.clearCache();
            return CacheUtility.Instance.WebservicesURL = "http://127.0.0.1:" + port + "/printer/webservices.php";
        }

        public static void SignIn()
        {
            CacheUtility.Instance.UserName = "demo";
            CacheUtility.Instance.Password = "demo123";
            CacheUtility.Instance.checkUser();
            Assert.True(CacheUtility.Instance.IsUserLoggedIn);
        }

        public void Dispose()
        {
            service.Stop();
        }
    }

    /// <summary>
    /// Closes every message box while it lives, from any thread, and keeps their texts: an open
    /// box would block the test.
    /// </summary>
    sealed class MessageBoxes : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        private volatile bool running = true;

        public MessageBoxes()
        {
            new Thread(() =>
            {
                HashSet<Form> seen = new HashSet<Form>();
                while (running)
                {
                    try
                    {
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                            if (seen.Add(box))
                            {
                                lock (Texts)
                                    Texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                                box.BeginInvoke(new Action(box.Close));
                            }
                    }
                    catch (InvalidOperationException)
                    {
                        // the list of forms changed while it was read: read it again
                    }
                    Thread.Sleep(50);
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            running = false;
        }
    }

    static class Ui
    {
        public static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
        }

        /// <summary>The main window as Program creates it, shown.</summary>
        public static MainForm Open(params string[] args)
        {
            MainForm form = new MainForm(args);
            form.Show();
            return form;
        }

        /// <summary>Pumps this thread's messages until the condition holds; fails after 30 s.</summary>
        public static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Shows the cards that hold the button with this text, and clicks it.</summary>
        public static void Click(Control root, string text)
        {
            Button button = Find(root, text);
            for (Control c = button; c != null; c = c.Parent)
                if (c is TabPage)
                    ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            button.PerformClick();
        }

        private static Button Find(Control root, string text)
        {
            return root is Button && root.Text == text ? (Button)root
                : root.Controls.Cast<Control>().Select(c => Find(c, text)).FirstOrDefault(b => b != null);
        }

        /// <summary>The fields of a CSV line whose every field is quoted, quotes inside doubled.</summary>
        public static string[] CsvFields(string line)
        {
            return Regex.Matches(line, "\"((?:[^\"]|\"\")*)\"").Cast<Match>().Select(m => m.Groups[1].Value.Replace("\"\"", "\"")).ToArray();
        }
    }
}
