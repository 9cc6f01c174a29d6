using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using AppStandard.Host;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AppStandard.Tests
{
    /// <summary>
    /// The stand-in order server as its own process (mono PtsServer.exe) on free ports.
    /// </summary>
    public sealed class ServerProcess : IDisposable
    {
        readonly Process process;
        public int Port { get; }
        public int UploadPort { get; }
        public string BaseUrl => "http://127.0.0.1:" + Port + "/";

        public ServerProcess()
        {
            Port = FreePort();
            UploadPort = FreePort();
            var info = new ProcessStartInfo("mono", "PtsServer.exe")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            info.EnvironmentVariables["APPSTANDARD_PORT"] = Port.ToString();
            info.EnvironmentVariables["APPSTANDARD_UPLOAD_PORT"] = UploadPort.ToString();
            process = Process.Start(info);
            // The server prints its addresses once it listens.
            Assert.StartsWith("PtsServer:", process.StandardOutput.ReadLine());
        }

        /// <summary>Test-only call of the server (e.g. POST test/pay?tx=ID).</summary>
        public string Call(string method, string path)
        {
            var request = WebRequest.Create(BaseUrl + path);
            request.Method = method;
            if (method == "POST")
            {
                request.ContentLength = 0;
            }
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
            }
            process.Dispose();
        }
    }

    /// <summary>
    /// A fresh temp data folder (with a Pictures folder) for one phone.
    /// </summary>
    public static class TestFolders
    {
        static readonly string Root = Path.Combine(Path.GetTempPath(), "appstandard-tests-" + Process.GetCurrentProcess().Id);

        /// <summary>Removes the folders of earlier test runs whose process has ended.</summary>
        static TestFolders()
        {
            foreach (var folder in Directory.GetDirectories(Path.GetTempPath(), "appstandard-tests-*"))
            {
                try
                {
                    Process.GetProcessById(int.Parse(folder.Substring(folder.LastIndexOf('-') + 1))).Dispose();
                }
                catch (ArgumentException)
                {
                    Directory.Delete(folder, true);
                }
            }
        }

        public static string NewDataFolder()
        {
            var folder = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "Pictures"));
            return folder;
        }

        /// <summary>Starts the real App on the stand-in phone in a fresh data folder.</summary>
        public static Phone StartPhone(int port = 9, string dataFolder = null)
        {
            dataFolder = dataFolder ?? NewDataFolder();
            // Each start on the phone is a new process, but the tests start their phones in this one:
            // drop the message subscribers of an earlier start (page models of a closed phone would
            // still answer messages) and put App's statics (the cart, the logged-in user) back to
            // their initial values.
            typeof(MessagingCenter).GetMethod("ClearSubscribers", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            foreach (var field in typeof(App).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
            {
                field.SetValue(null, null);
            }
            typeof(App).TypeInitializer?.Invoke(null, null);
            return Phone.Start(dataFolder, "127.0.0.1", port, Path.Combine(dataFolder, "Pictures"));
        }
    }
}
