// Stand-in for the Xamarin.Forms Android platform (the phone's UI thread and screen): a UI thread
// with a work queue, timers and a SynchronizationContext, the IPlatformServices that Forms asks for,
// a 360x640 phone screen and the system resources. Nothing is drawn; the console shows the pages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace AppStandard.Host
{
    /// <summary>
    /// The phone's main thread: runs posted work in order, due timers, and after each round the
    /// idle hook (the screen's appearing/layout pass). Awaits on it come back to it, as on Android.
    /// </summary>
    public class UiThread : SynchronizationContext
    {
        class Timer
        {
            public DateTime Due;
            public TimeSpan Interval;
            public Func<bool> Callback;
        }

        readonly object gate = new object();
        readonly Queue<Action> queue = new Queue<Action>();
        readonly List<Timer> timers = new List<Timer>();
        readonly Thread thread;
        bool running = true, executing, idleDone;
        int pendingOperations;

        public UiThread(Action<Exception> onError)
        {
            OnError = onError;
            thread = new Thread(Loop) { IsBackground = true, Name = "UI" };
            thread.Start();
        }

        public Action<Exception> OnError { get; }

        public Action Idle { get; set; }

        public bool IsCurrent => Thread.CurrentThread == thread;

        /// <summary>
        /// True while work is queued or running, or an async void method started on this thread
        /// has not finished (a command still awaiting its result).
        /// </summary>
        public bool Busy
        {
            get
            {
                lock (gate)
                {
                    return executing || queue.Count > 0 || pendingOperations > 0 || (Idle != null && !idleDone)
                        || timers.Any(t => t.Due <= DateTime.UtcNow);
                }
            }
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            Enqueue(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            Invoke(() => d(state));
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        public override void OperationStarted()
        {
            // Counts async void methods still running so Busy can report them, whereas the base
            // SynchronizationContext ignores this call.
            Interlocked.Increment(ref pendingOperations);
        }

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref pendingOperations);
            lock (gate)
            {
                Monitor.PulseAll(gate);
            }
        }

        public void Enqueue(Action action)
        {
            lock (gate)
            {
                queue.Enqueue(action);
                Monitor.PulseAll(gate);
            }
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            lock (gate)
            {
                timers.Add(new Timer { Due = DateTime.UtcNow + interval, Interval = interval, Callback = callback });
                Monitor.PulseAll(gate);
            }
        }

        /// <summary>
        /// Runs the function on this thread and returns its result (inline when already on it).
        /// </summary>
        public T Invoke<T>(Func<T> func)
        {
            if (IsCurrent)
            {
                return func();
            }
            var done = new TaskCompletionSource<T>();
            Enqueue(() =>
            {
                try
                {
                    done.SetResult(func());
                }
                catch (Exception ex)
                {
                    done.SetException(ex);
                }
            });
            try
            {
                return done.Task.Result;
            }
            catch (AggregateException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        public void Invoke(Action action)
        {
            Invoke(() =>
            {
                action();
                return 0;
            });
        }

        public void Stop()
        {
            lock (gate)
            {
                running = false;
                Monitor.PulseAll(gate);
            }
        }

        void Loop()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                Action next = null;
                lock (gate)
                {
                    executing = false;
                    while (running && next == null)
                    {
                        var now = DateTime.UtcNow;
                        var timer = timers.Where(t => t.Due <= now).OrderBy(t => t.Due).FirstOrDefault();
                        if (queue.Count > 0)
                        {
                            next = queue.Dequeue();
                        }
                        else if (timer != null)
                        {
                            timers.Remove(timer);
                            next = () =>
                            {
                                if (timer.Callback())
                                {
                                    timer.Due = DateTime.UtcNow + timer.Interval;
                                    lock (gate)
                                    {
                                        timers.Add(timer);
                                    }
                                }
                            };
                        }
                        else if (Idle != null && !idleDone)
                        {
                            idleDone = true;
                            next = Idle;
                        }
                        else
                        {
                            var wait = timers.Count == 0 ? 1000 : (int)Math.Max(1, Math.Min(1000, (timers.Min(t => t.Due) - now).TotalMilliseconds));
                            Monitor.Wait(gate, wait);
                        }
                    }
                    if (!running)
                    {
                        return;
                    }
                    executing = true;
                    if (next != Idle)
                    {
                        idleDone = false;
                    }
                }
                try
                {
                    next();
                }
                catch (Exception ex)
                {
                    OnError(ex);
                }
            }
        }
    }

    /// <summary>
    /// What Forms asks of the platform: the main thread, timers, sizes, hashes, the platform name.
    /// </summary>
    public class PhonePlatformServices : IPlatformServices
    {
        static readonly HttpClient Http = new HttpClient();
        readonly UiThread ui;
        readonly Action<string> print;

        public PhonePlatformServices(UiThread ui, Action<string> print)
        {
            this.ui = ui;
            this.print = print;
        }

        public bool IsInvokeRequired => !ui.IsCurrent;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always Light, unlike Android, which reports the system's light or dark setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action)
        {
            ui.Enqueue(action);
        }

        public Ticker CreateTicker()
        {
            return new PhoneTicker(ui);
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
            }
        }

        /// <summary>
        /// Android's sizes in device-independent units.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro:
                    return 10;
                case NamedSize.Small:
                    return 14;
                case NamedSize.Medium:
                    return 17;
                case NamedSize.Large:
                    return 22;
                case NamedSize.Body:
                    return 16;
                case NamedSize.Caption:
                    return 12;
                case NamedSize.Header:
                    return 96;
                case NamedSize.Title:
                    return 24;
                case NamedSize.Subtitle:
                    return 16;
                default:
                    return targetElementType == typeof(Entry) || targetElementType == typeof(Editor) ? 18 : 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            // Every name gives Color.Default, unlike Android, which maps its named system colors.
            return Color.Default;
        }

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await Http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            // Throws, unlike Android, which returns the app's isolated storage.
            throw new NotSupportedException("The stand-in phone has no isolated storage.");
        }

        public void OpenUriAction(Uri uri)
        {
            // Only prints the address, where Android would open it in another app.
            print("(opens in the browser: " + uri + ")");
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            ui.StartTimer(interval, callback);
        }

        public void QuitApplication()
        {
            // Only prints, where on Android the app's activity would finish.
            print("(the app quits)");
        }

        /// <summary>
        /// The size a native control would ask for: text by its length and font size, fixed sizes
        /// for switches and icons. Size requests set on the element take precedence in Forms.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            // Estimates the size from text length and font size instead of measuring a native
            // control as Android's renderers do. For example, a 10-character Label at font size 14
            // gives 10 × 7.7 = 77 wide and one line of 14 × 1.3 = 18.2 high.
            var width = double.IsInfinity(widthConstraint) ? 360 : widthConstraint;
            string text = null;
            double fontSize = 14, minHeight = 20, extraWidth = 0;
            switch (view)
            {
                case Label label:
                    text = label.FormattedText?.ToString() ?? label.Text;
                    fontSize = label.FontSize;
                    minHeight = 0;
                    break;
                case Button button:
                    text = button.Text;
                    fontSize = button.FontSize;
                    minHeight = 48;
                    extraWidth = 32;
                    break;
                case Entry entry:
                    text = string.IsNullOrEmpty(entry.Text) ? entry.Placeholder : entry.Text;
                    fontSize = entry.FontSize;
                    minHeight = 45;
                    break;
                case Editor editor:
                    text = editor.Text;
                    fontSize = editor.FontSize;
                    minHeight = 45;
                    break;
                case Picker picker:
                    text = picker.SelectedItem?.ToString() ?? picker.Title;
                    minHeight = 45;
                    break;
                case Switch _:
                    return new SizeRequest(new Size(51, 31));
                case WebView _:
                case ListView _:
                case TableView _:
                    return new SizeRequest(new Size(width, double.IsInfinity(heightConstraint) ? 640 : heightConstraint), new Size(40, 40));
                case ProgressBar _:
                    return new SizeRequest(new Size(width, 4));
                default:
                    return new SizeRequest(new Size(40, 40));
            }
            var charWidth = fontSize * 0.55;
            var textWidth = (text ?? "").Length * charWidth + extraWidth;
            var lines = Math.Max(1, Math.Ceiling(textWidth / Math.Max(charWidth, width)));
            var height = Math.Max(minHeight, lines * fontSize * 1.3);
            return new SizeRequest(new Size(Math.Min(textWidth, width), height));
        }
    }

    /// <summary>
    /// Drives Forms animations from the UI thread's timer while any runs.
    /// </summary>
    public class PhoneTicker : Ticker
    {
        readonly UiThread ui;
        bool enabled;

        public PhoneTicker(UiThread ui)
        {
            this.ui = ui;
        }

        protected override void EnableTimer()
        {
            enabled = true;
            // Ticks every 16 ms from the UI thread's timer instead of Android's per-frame
            // animation callbacks. Once DisableTimer has run, the callback returns false and the
            // timer is dropped.
            ui.StartTimer(TimeSpan.FromMilliseconds(16), () =>
            {
                if (enabled)
                {
                    SendSignals();
                }
                return enabled;
            });
        }

        protected override void DisableTimer()
        {
            enabled = false;
        }
    }

    /// <summary>
    /// A 360x640 phone screen at 3 pixels per unit, upright.
    /// </summary>
    public class PhoneDeviceInfo : DeviceInfo
    {
        public const double Width = 360, Height = 640;

        public PhoneDeviceInfo()
        {
            // Stays portrait at 360x640, whereas a real device changes size and orientation when
            // rotated.
            CurrentOrientation = DeviceOrientation.Portrait;
        }

        public override Size PixelScreenSize => new Size(Width * ScalingFactor, Height * ScalingFactor);

        public override Size ScaledScreenSize => new Size(Width, Height);

        public override double ScalingFactor => 3;
    }

    /// <summary>
    /// The phone's theme resources: none beyond what the app brings.
    /// </summary>
    public class PhoneSystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            // Empty, unlike Android, which supplies the Device.Styles entries such as the body and
            // title styles.
            return new ResourceDictionary();
        }
    }
}
