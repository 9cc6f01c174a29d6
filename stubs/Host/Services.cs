// Stand-in for the Android head's platform services (AppStandard.Droid/DependencyServices) and for
// the phone's dialogs: the same services on this machine, with the data folder in place of the
// phone's storage and the console in place of its dialogs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using AppStandard.Interfaces;
using AppStandard.Model;
using SkiaSharp;
using Xamarin.Forms;
using ZXing;
using ZXing.Common;

namespace AppStandard.Host
{
    public static class Services
    {
        /// <summary>
        /// Registers the platform services with DependencyService, as the Droid head does.
        /// </summary>
        public static void Register(Phone phone)
        {
            DependencyService.RegisterSingleton<ISystemHelper>(new SystemHelper(phone.DataFolder));
            DependencyService.RegisterSingleton<IContactService>(new ContactService(phone.DataFolder));
            DependencyService.RegisterSingleton<IGetFontPath>(new GetFontPath());
            DependencyService.RegisterSingleton<IIpAddressManager>(new IpAddressManager());
            DependencyService.RegisterSingleton<IQRCodeWriter>(new QRCodeWriter());
            DependencyService.RegisterSingleton<ReviewService>(new StoreReview(phone));
            DependencyService.RegisterSingleton<ILocale>(new Locale());
        }

        /// <summary>
        /// Shipped files (the HTML texts, fonts) beside the exe, as the APK's assets.
        /// </summary>
        public static string AssetPath(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets", name);
        }
    }

    public class SystemHelper : ISystemHelper
    {
        readonly string dataFolder;

        public SystemHelper(string dataFolder)
        {
            this.dataFolder = dataFolder;
        }

        public string GetTemporaryDirectory()
        {
            return Directory.CreateDirectory(Path.Combine(dataFolder, "tmp")).FullName;
        }

        public string GetDocumentsDirectory()
        {
            return Directory.CreateDirectory(Path.Combine(dataFolder, "Documents")).FullName;
        }

        /// <summary>
        /// The name of the system's default typeface; the app maps names it does not list to its
        /// own default font.
        /// </summary>
        public string GetDefaultSystemFont()
        {
            return SKTypeface.Default.FamilyName;
        }

        public bool CopyFile(string sourcePath, string destPath)
        {
            try
            {
                File.Copy(sourcePath, destPath, true);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return false;
            }
        }

        public bool FileExists(string path)
        {
            return File.Exists(path);
        }

        public string ReadFileToString(string filename)
        {
            return File.ReadAllText(Services.AssetPath(filename));
        }
    }

    /// <summary>
    /// The phone's address book: contacts.txt in the data folder, one `Name#Street#PostalCode#City#Country`
    /// per line. As on Android, only contacts with a postal address are returned; lines with the
    /// same name are one contact with several addresses, the first being FirstAddress.
    /// </summary>
    public class ContactService : IContactService
    {
        readonly string file;

        public ContactService(string dataFolder)
        {
            file = Path.Combine(dataFolder, "contacts.txt");
        }

        public Task<IList<Contact>> GetContactListAsync()
        {
            return Task.Run(() => GetContactList());
        }

        public IList<Contact> GetContactList()
        {
            var contacts = new List<Contact>();
            if (!File.Exists(file))
            {
                return contacts;
            }
            foreach (var line in File.ReadAllLines(file))
            {
                var fields = line.Split('#').Select(f => f.Trim()).ToArray();
                if (fields[0].Length == 0 || fields.Length < 5 || fields.Skip(1).All(f => f.Length == 0))
                {
                    continue;
                }
                var address = new Address { Street = fields[1], PostalCode = fields[2], City = fields[3], Country = fields[4] };
                var contact = contacts.FirstOrDefault(c => c.Name == fields[0]);
                if (contact == null)
                {
                    contact = new Contact
                    {
                        Name = fields[0],
                        Grouping = fields[0][0].ToString(),
                        LastNameSorting = fields[0],
                        LastName = string.Empty,
                        FirstName = string.Empty,
                        FirstAddress = new Address { Street = address.Street, PostalCode = address.PostalCode, City = address.City, Country = address.Country }
                    };
                    contacts.Add(contact);
                }
                contact.Addresses.Add(address);
            }
            return contacts;
        }
    }

    /// <summary>
    /// A font file shipped in Assets/Fonts, else the system's default typeface.
    /// </summary>
    public class GetFontPath : IGetFontPath
    {
        public SKTypeface GetSkiaSharpFont(string fontName)
        {
            var path = Services.AssetPath(Path.Combine("Fonts", fontName ?? ""));
            return (File.Exists(path) ? SKTypeface.FromFile(path) : null) ?? SKTypeface.Default;
        }
    }

    public class IpAddressManager : IIpAddressManager
    {
        /// <summary>
        /// The first address DNS gives for this host.
        /// </summary>
        public string GetIpAddress()
        {
            return Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault()?.ToString();
        }
    }

    /// <summary>
    /// A 300x300 black-on-white QR code as a JPEG (quality 100) image source.
    /// </summary>
    public class QRCodeWriter : IQRCodeWriter
    {
        public ImageSource CreateQRCode(string barCodeContent)
        {
            var writer = new BarcodeWriterPixelData
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new EncodingOptions { Width = 300, Height = 300 }
            };
            var pixels = writer.Write(barCodeContent);
            byte[] jpeg;
            using (var bitmap = new SKBitmap(new SKImageInfo(pixels.Width, pixels.Height, SKColorType.Bgra8888, SKAlphaType.Premul)))
            {
                Marshal.Copy(pixels.Pixels, 0, bitmap.GetPixels(), pixels.Pixels.Length);
                using (var image = SKImage.FromBitmap(bitmap))
                using (var data = image.Encode(SKEncodedImageFormat.Jpeg, 100))
                {
                    jpeg = data.ToArray();
                }
            }
            return ImageSource.FromStream(() => new MemoryStream(jpeg));
        }
    }

    public class StoreReview : ReviewService
    {
        readonly Phone phone;

        public StoreReview(Phone phone)
        {
            this.phone = phone;
        }

        public void RequestReview()
        {
            phone.Print("(the store's review page for this app opens)");
        }
    }

    /// <summary>
    /// The phone's language: this machine's culture (English when it has none).
    /// </summary>
    public class Locale : ILocale
    {
        public string GetCurrent()
        {
            var name = CultureInfo.CurrentUICulture.Name;
            return string.IsNullOrEmpty(name) ? "en" : name;
        }

        public void SetLocale()
        {
            var culture = new CultureInfo(GetCurrent());
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }
    }

    /// <summary>
    /// The phone's dialogs on the console: alerts, confirms and action sheets ask and wait for the
    /// answer line (from any thread, without needing the UI thread); loading and toasts print.
    /// </summary>
    public class ConsoleDialogs : IUserDialogs
    {
        readonly Phone phone;
        object loading;

        public ConsoleDialogs(Phone phone)
        {
            this.phone = phone;
        }

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
        {
            return phone.Ask(Phone.Join(title, message), okText ?? "OK");
        }

        public Task AlertAsync(AlertConfig config)
        {
            return AlertAsync(config.Message, null, config.OkText);
        }

        public async Task<bool> ConfirmAsync(ConfirmConfig config)
        {
            return await phone.Ask(config.Message, config.OkText ?? "OK", config.CancelText ?? "Cancel") == 0;
        }

        public async Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons)
        {
            var options = (buttons ?? new string[0]).Concat(new[] { destructive, cancel }).Where(o => o != null).ToArray();
            return options[await phone.Ask(title ?? "", options)];
        }

        public IDisposable Loading(string message = null, Action onCancel = null, string cancelText = null, bool show = true)
        {
            if (!show)
            {
                return new Closing(null);
            }
            var shown = Show(message);
            return new Closing(() => Hide(shown));
        }

        public void ShowLoading(string title)
        {
            Show(title);
        }

        public void HideLoading()
        {
            Hide(null);
        }

        /// <summary>
        /// The one loading message on screen: a new one replaces it; hiding ends it once.
        /// </summary>
        object Show(string message)
        {
            var shown = new object();
            lock (this)
            {
                loading = shown;
            }
            phone.Print("(loading: " + message + ")");
            return shown;
        }

        void Hide(object shown)
        {
            lock (this)
            {
                if (loading == null || shown != null && loading != shown)
                {
                    return;
                }
                loading = null;
            }
            phone.Print("(loading ends)");
        }

        public IDisposable Toast(ToastConfig config)
        {
            phone.Print("(toast: " + config.Message + ")");
            return new Closing(null);
        }

        /// <summary>
        /// Closes a loading message once; a toast goes away by itself.
        /// </summary>
        class Closing : IDisposable
        {
            Action close;

            public Closing(Action close)
            {
                this.close = close;
            }

            public void Dispose()
            {
                Interlocked.Exchange(ref close, null)?.Invoke();
            }
        }
    }
}
