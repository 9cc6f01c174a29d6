// Stand-in for the phone's screen and touch input: a console. After each input line, once the app
// has settled, it prints the visible page with a number on each element; lines such as `tap 3`
// act on those numbers. Dialogs print their question and take the next line as the answer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using SkiaSharp;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace AppStandard.Host
{
    /// <summary>
    /// The stand-in phone: a UI thread running the app, a console screen, and questions that wait
    /// for an answer line. Drive it with Run(line); each call returns what the phone showed.
    /// </summary>
    public partial class Phone : IDisposable
    {
        class Question
        {
            public string Text;
            public string[] Options;
            public bool Shown;
            public TaskCompletionSource<int> Answer = new TaskCompletionSource<int>(TaskCreationOptions.RunContinuationsAsynchronously);
        }

        readonly object gate = new object();
        readonly StringBuilder output = new StringBuilder();
        readonly List<Question> questions = new List<Question>();
        readonly UiThread ui;
        readonly Screen screen;

        Phone(string dataFolder, IEnumerable<string> localHosts)
        {
            DataFolder = dataFolder;
            Directory.CreateDirectory(dataFolder);
            ui = new UiThread(ex => Print("!! the app failed: " + ex));
            screen = new Screen(this, localHosts);
        }

        public string DataFolder { get; }

        /// <summary>
        /// The longest wait for the app to settle after an input.
        /// </summary>
        public TimeSpan SettleTimeout { get; set; } = TimeSpan.FromSeconds(60);

        public bool HasQuit { get; private set; }

        internal UiThread Ui => ui;

        /// <summary>
        /// Starts an app on the stand-in platform: platform services first, then `setup` (the
        /// head's registrations), then the app itself and its start, all on the UI thread.
        /// </summary>
        public static Phone Start(string dataFolder, IEnumerable<string> localHosts, Action<Phone> setup, Func<Application> createApp)
        {
            var phone = new Phone(dataFolder, localHosts);
            var others = BusyPoolThreads();
            try
            {
                phone.ui.Invoke(() =>
                {
                    // On a device, the platform renderers show DisplayAlert and DisplayActionSheet
                    // as native dialogs. Here the two messages that Page sends for them become
                    // console questions, and the next input line answers them.
                    Device.PlatformServices = new PhonePlatformServices(phone.ui, phone.Print);
                    Device.Info = new PhoneDeviceInfo();
                    Device.SetIdiom(TargetIdiom.Phone);
                    DependencyService.RegisterSingleton<ISystemResourcesProvider>(new PhoneSystemResources());
                    MessagingCenter.Subscribe<Page, AlertArguments>(phone, "Xamarin.SendAlert", (page, args) => phone.Alert(args));
                    MessagingCenter.Subscribe<Page, ActionSheetArguments>(phone, "Xamarin.ShowActionSheet", (page, args) => phone.ActionSheet(args));
                    setup(phone);
                    var app = createApp();
                    app.SendStart();
                    // Pages get Appearing and Disappearing only from Refresh, once the UI thread
                    // has drained its work, rather than from renderers at the moment a page is
                    // pushed or popped. A page that is pushed and popped within one input
                    // therefore never appears.
                    phone.ui.Idle = phone.screen.Refresh;
                });
            }
            catch
            {
                phone.Dispose();
                throw;
            }
            phone.Settle(others);
            return phone;
        }

        /// <summary>
        /// Adds a line to what the phone shows; any thread.
        /// </summary>
        public void Print(string line)
        {
            lock (gate)
            {
                output.AppendLine(line);
            }
        }

        /// <summary>
        /// Shows a question with numbered answers; the next input line picks one (any line when
        /// there is just one). Any thread; the result is the chosen index.
        /// </summary>
        public Task<int> Ask(string text, params string[] options)
        {
            var question = new Question { Text = text, Options = options };
            lock (gate)
            {
                questions.Add(question);
            }
            return question.Answer.Task;
        }

        /// <summary>
        /// The number of the first element on the screen printed last whose line contains the
        /// text, for commands such as "tap N".
        /// </summary>
        public int Number(string text)
        {
            var lines = screen.ShownItems;
            var index = Array.FindIndex(lines, l => l.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
            if (index < 0)
            {
                throw new InvalidOperationException("No element \"" + text + "\" on the screen: " + string.Join(" / ", lines));
            }
            return index + 1;
        }

        public T OnUi<T>(Func<T> func)
        {
            return ui.Invoke(func);
        }

        public void OnUi(Action action)
        {
            ui.Invoke(action);
        }

        /// <summary>
        /// Takes one input line (a command, or the answer to the question shown), waits until the
        /// app has settled and returns everything shown since the previous call, ending with the
        /// next question or the current screen.
        /// </summary>
        public string Run(string line)
        {
            line = (line ?? "quit").Trim();
            if (line == "quit")
            {
                Dispose();
                return TakeOutput();
            }
            // Pool threads already busy now are not the app's (a test runner's, for example).
            var others = BusyPoolThreads();
            Question shown;
            lock (gate)
            {
                shown = questions.FirstOrDefault(q => q.Shown);
            }
            if (shown != null)
            {
                AnswerQuestion(shown, line);
            }
            else if (line.Length > 0)
            {
                ui.Enqueue(() => screen.Execute(line));
            }
            Settle(others);
            ShowNext();
            return TakeOutput();
        }

        /// <summary>
        /// Reads lines until the input ends or `quit`, writing what the phone shows after each.
        /// </summary>
        public void RunConsole(TextReader input, TextWriter writer, bool echo)
        {
            writer.Write(Run("show"));
            writer.Flush();
            while (!HasQuit)
            {
                var line = input.ReadLine();
                if (echo)
                {
                    writer.WriteLine("> " + (line ?? "quit"));
                }
                writer.Write(Run(line));
                writer.Flush();
            }
        }

        /// <summary>
        /// Waits until nothing runs on the UI thread or the thread pool for a moment, a question
        /// waits for its answer, or the timeout passes.
        /// </summary>
        public void Settle()
        {
            Settle(Thread.CurrentThread.IsThreadPoolThread ? 1 : 0);
        }

        static int BusyPoolThreads()
        {
            ThreadPool.GetMaxThreads(out var workers, out var ports);
            ThreadPool.GetAvailableThreads(out var freeWorkers, out var freePorts);
            return workers - freeWorkers + ports - freePorts;
        }

        void Settle(int own)
        {
            var start = DateTime.UtcNow;
            DateTime? quiet = null;
            while (!HasQuit)
            {
                lock (gate)
                {
                    if (questions.Count > 0)
                    {
                        return;
                    }
                }
                var busy = ui.Busy || BusyPoolThreads() > own;
                var now = DateTime.UtcNow;
                if (busy)
                {
                    quiet = null;
                }
                else if (quiet == null)
                {
                    quiet = now;
                }
                else if (now - quiet.Value > TimeSpan.FromMilliseconds(50))
                {
                    return;
                }
                if (now - start > SettleTimeout)
                {
                    Print("(the app is still busy)");
                    return;
                }
                Thread.Sleep(5);
            }
        }

        public void Dispose()
        {
            if (HasQuit)
            {
                return;
            }
            HasQuit = true;
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, "Xamarin.SendAlert");
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, "Xamarin.ShowActionSheet");
            ui.Stop();
            lock (gate)
            {
                foreach (var question in questions)
                {
                    question.Answer.TrySetCanceled();
                }
                questions.Clear();
            }
        }

        void ShowNext()
        {
            if (HasQuit)
            {
                return;
            }
            Question question;
            lock (gate)
            {
                question = questions.FirstOrDefault();
            }
            if (question != null)
            {
                question.Shown = true;
                Print("-- " + question.Text.Trim());
                if (question.Options.Length > 1)
                {
                    for (var i = 0; i < question.Options.Length; i++)
                    {
                        Print("  (" + (i + 1) + ") " + question.Options[i]);
                    }
                    Print("-- answer with a number or a label");
                }
                else
                {
                    Print("  (" + question.Options.FirstOrDefault() + ") -- any line answers");
                }
                return;
            }
            var render = Task.Run(() => ui.Invoke(screen.Render));
            Print(render.Wait(TimeSpan.FromSeconds(10)) ? render.Result : "(the screen does not respond)");
        }

        void AnswerQuestion(Question question, string line)
        {
            var index = question.Options.Length <= 1 ? 0 : -1;
            if (index < 0 && int.TryParse(line, out var number) && number >= 1 && number <= question.Options.Length)
            {
                index = number - 1;
            }
            if (index < 0)
            {
                index = Array.FindIndex(question.Options, o => string.Equals(o?.Trim(), line, StringComparison.OrdinalIgnoreCase));
            }
            if (index < 0)
            {
                Print("? not one of the answers: " + line);
                return;
            }
            lock (gate)
            {
                questions.Remove(question);
            }
            question.Answer.TrySetResult(index);
        }

        string TakeOutput()
        {
            lock (gate)
            {
                var text = output.ToString();
                output.Clear();
                return text;
            }
        }

        async void Alert(AlertArguments args)
        {
            var options = args.Accept == null ? new[] { args.Cancel } : new[] { args.Accept, args.Cancel };
            var index = await Ask(Join(args.Title, args.Message), options);
            args.SetResult(args.Accept != null && index == 0);
        }

        async void ActionSheet(ActionSheetArguments args)
        {
            var options = (args.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { args.Destruction, args.Cancel }).Where(o => o != null).ToArray();
            var index = await Ask(args.Title ?? "", options);
            args.SetResult(options[index]);
        }

        internal static string Join(string title, string message)
        {
            return string.IsNullOrEmpty(title) ? message ?? "" : string.IsNullOrEmpty(message) ? title : title + ": " + message;
        }
    }

    /// <summary>
    /// The visible pages, their appearing and layout, the printed elements and what input does to
    /// them.
    /// </summary>
    class Screen
    {
        class Item
        {
            public string Text;
            public Action Tap;
            public Action<string> Type;
            public Action<string> Pick;
            public Action Toggle;
        }

        class Browser
        {
            public object Source;
            public string Url;
            public string Text = "";
            public List<KeyValuePair<string, string>> Links = new List<KeyValuePair<string, string>>();
        }

        static readonly Rectangle ContentArea = new Rectangle(0, 0, PhoneDeviceInfo.Width, PhoneDeviceInfo.Height - 80);
        static readonly HttpClient Http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        readonly Phone phone;
        readonly HashSet<string> localHosts;
        readonly ConditionalWeakTable<object, string> imageFiles = new ConditionalWeakTable<object, string>();
        readonly ConditionalWeakTable<View, string[]> canvases = new ConditionalWeakTable<View, string[]>();
        readonly ConditionalWeakTable<WebView, Browser> browsers = new ConditionalWeakTable<WebView, Browser>();
        readonly ConditionalWeakTable<VisualElement, object> backgrounds = new ConditionalWeakTable<VisualElement, object>();
        readonly List<Item> items = new List<Item>();
        readonly StringBuilder text = new StringBuilder();
        List<Page> visible = new List<Page>();
        VisualElement focused;
        int imageCount;

        public Screen(Phone phone, IEnumerable<string> localHosts)
        {
            this.phone = phone;
            this.localHosts = new HashSet<string>(new[] { "127.0.0.1", "localhost", "::1", "[::1]" }.Concat(localHosts), StringComparer.OrdinalIgnoreCase);
        }

        static Application App => Application.Current;

        /// <summary>
        /// The element lines of the screen printed last, numbered from 1 (index + 1).
        /// </summary>
        public string[] ShownItems { get; private set; } = new string[0];

        /// <summary>
        /// The pages on screen from the root down: the top modal page or the main page, then the
        /// selected tab and the top of each navigation stack.
        /// </summary>
        List<Page> VisiblePages()
        {
            var pages = new List<Page>();
            var page = App?.MainPage?.Navigation.ModalStack.LastOrDefault() ?? App?.MainPage;
            while (page != null)
            {
                pages.Add(page);
                page = page is IPageContainer<Page> container ? container.CurrentPage : null;
            }
            return pages;
        }

        /// <summary>
        /// Runs whenever the UI thread has drained its work: pages that left the screen disappear,
        /// new ones become platform-enabled, get laid out and appear; web views load new sources.
        /// </summary>
        public void Refresh()
        {
            var now = VisiblePages();
            foreach (var gone in visible.Where(p => !now.Contains(p)).Reverse().ToList())
            {
                gone.SendDisappearing();
            }
            var old = visible;
            visible = now;
            foreach (var page in now)
            {
                Enable(page);
                if (page.Bounds != ContentArea)
                {
                    // Every visible page gets this same rectangle, a container and the page inside
                    // it alike. On a device, a navigation bar or tab bar would take part of the
                    // area from the inner page.
                    page.Layout(ContentArea);
                }
                if (!old.Contains(page))
                {
                    page.SendAppearing();
                }
            }
            if (now.Count > 0)
            {
                foreach (var web in Descendants(now.Last()).OfType<WebView>().Where(IsShown))
                {
                    var browser = browsers.GetOrCreateValue(web);
                    if (!Equals(browser.Source, web.Source))
                    {
                        browser.Source = web.Source;
                        Load(web, browser);
                    }
                }
            }
        }

        void Enable(Element element)
        {
            foreach (var visual in new[] { element }.Concat(Descendants(element)).OfType<VisualElement>())
            {
                var controller = (IVisualElementController)visual;
                if (!controller.IsPlatformEnabled)
                {
                    controller.IsPlatformEnabled = true;
                    // Every focus request from the app is granted here. It only moves IsFocused
                    // from the previously focused element to this one, and no native control or
                    // keyboard comes up.
                    visual.FocusChangeRequested += (sender, args) =>
                    {
                        Focus(args.Focus ? visual : null);
                        args.Result = true;
                    };
                }
            }
        }

        static IEnumerable<Element> Descendants(Element element)
        {
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                yield return child;
                foreach (var grandChild in Descendants(child))
                {
                    yield return grandChild;
                }
            }
        }

        static bool IsShown(VisualElement element)
        {
            for (Element e = element; e != null; e = e.Parent)
            {
                if (e is VisualElement visual && !visual.IsVisible)
                {
                    return false;
                }
            }
            return true;
        }

        void Focus(VisualElement element)
        {
            if (focused == element)
            {
                return;
            }
            (focused as IVisualElementController)?.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
            focused = element;
            (focused as IVisualElementController)?.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
        }

        /// <summary>
        /// One input line: tap, type, pick, toggle, back, link, show.
        /// </summary>
        public void Execute(string line)
        {
            var match = Regex.Match(line, @"^(\S+)(?:\s+(\S+))?(?: (.*))?$");
            var command = match.Groups[1].Value.ToLowerInvariant();
            var argument = match.Groups[2].Value;
            var rest = match.Groups[3].Success ? match.Groups[3].Value : null;
            Item item = null;
            if (int.TryParse(argument, out var number))
            {
                item = number >= 1 && number <= items.Count ? items[number - 1] : null;
                if (item == null)
                {
                    phone.Print("? no element " + argument + " on the screen");
                    return;
                }
            }
            switch (command)
            {
                case "show":
                    return;
                case "back":
                    Back();
                    return;
                case "link" when argument.Length > 0:
                    App.SendOnAppLinkRequestReceived(new Uri(argument));
                    return;
                case "tap" when item != null:
                    Do(item.Tap, item, "tapped");
                    return;
                case "toggle" when item != null:
                    Do(item.Toggle, item, "toggled");
                    return;
                case "type" when item != null:
                    Do(item.Type == null ? null : (Action)(() => item.Type(rest ?? "")), item, "typed into");
                    return;
                case "pick" when item != null:
                    Do(item.Pick == null ? null : (Action)(() => item.Pick(rest?.Trim())), item, "picked");
                    return;
            }
            phone.Print("? commands: tap N, type N text, pick N I, toggle N, back, link URL, show, quit");
        }

        void Do(Action action, Item item, string verb)
        {
            if (action == null)
            {
                phone.Print("? that cannot be " + verb + ": " + item.Text);
                return;
            }
            action();
        }

        void Back()
        {
            var root = VisiblePages().FirstOrDefault();
            if (root != null && !root.SendBackButtonPressed())
            {
                phone.Print("(back on the first page: the phone would leave the app)");
            }
        }

        /// <summary>
        /// The screen as text: the page title, tabs, toolbar items, then each visible element.
        /// </summary>
        public string Render()
        {
            Refresh();
            items.Clear();
            text.Clear();
            var pages = VisiblePages();
            var top = pages.LastOrDefault();
            if (top == null)
            {
                return "== (no page) ==" + Environment.NewLine;
            }
            var modal = App.MainPage.Navigation.ModalStack.Count > 0 ? " (modal)" : "";
            text.AppendLine("== " + (pages.Select(p => p.Title).LastOrDefault(t => !string.IsNullOrEmpty(t)) ?? "") + "  [" + top.GetType().Name + "]" + modal + " ==");
            foreach (var tabs in pages.OfType<TabbedPage>())
            {
                foreach (var tab in tabs.Children)
                {
                    var page = tab;
                    Add(0, "tab: " + tab.Title + (tab == tabs.CurrentPage ? " (selected)" : ""), () => tabs.CurrentPage = page);
                }
            }
            foreach (var toolbarItem in pages.SelectMany(p => p.ToolbarItems).Distinct())
            {
                var menuItem = toolbarItem;
                Add(0, "toolbar: " + (toolbarItem.Text ?? Describe(toolbarItem.IconImageSource)) + (toolbarItem.IsEnabled ? "" : " (disabled)"), () => ((IMenuItemController)menuItem).Activate());
            }
            if (top is ContentPage content && content.Content != null)
            {
                Walk(content.Content, 0, false);
            }
            ShownItems = items.Select(i => i.Text).ToArray();
            return text.ToString();
        }

        Item Add(int depth, string line, Action tap = null)
        {
            var item = new Item { Text = line, Tap = tap };
            items.Add(item);
            text.AppendLine(new string(' ', depth * 2) + "[" + items.Count + "] " + line.Replace("\n", " ").Replace("\r", ""));
            return item;
        }

        void Walk(Element element, int depth, bool summarized)
        {
            if (element == null || element is VisualElement visual && !visual.IsVisible)
            {
                return;
            }
            Enable(element);
            var view = element as View;
            Action tap = view == null ? null : TapOf(view);
            switch (element)
            {
                case Label label:
                    if (!summarized || tap != null)
                    {
                        var labelText = TextOf(label);
                        if (labelText.Length > 0 || tap != null)
                        {
                            Add(depth, "label: " + labelText + (tap == null ? "" : " (tap)"), tap);
                        }
                    }
                    return;
                case Button button:
                    // A tap calls SendClicked only. Pressed and Released, which a device touch
                    // raises around Clicked, never fire here.
                    Add(depth, "button: " + button.Text + (button.IsEnabled ? "" : " (disabled)"), button.IsEnabled ? (Action)(() => ((IButtonController)button).SendClicked()) : null);
                    return;
                case ImageButton imageButton:
                    Add(depth, "image button: " + Describe(imageButton.Source) + (imageButton.IsEnabled ? "" : " (disabled)"), imageButton.IsEnabled ? (Action)(() => ((IButtonController)imageButton).SendClicked()) : null);
                    return;
                case Entry entry:
                    Add(depth, "entry: \"" + (entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text) + "\"" + (string.IsNullOrEmpty(entry.Placeholder) ? "" : " (" + entry.Placeholder + ")") + (entry.IsPassword ? " (password)" : "") + Background(entry) + (entry.IsEnabled ? "" : " (disabled)"))
                        .Type = entry.IsEnabled ? (Action<string>)(value => TypeInto(entry, value)) : null;
                    return;
                case Editor editor:
                    Add(depth, "editor: \"" + editor.Text + "\"" + (string.IsNullOrEmpty(editor.Placeholder) ? "" : " (" + editor.Placeholder + ")"))
                        .Type = editor.IsEnabled ? (Action<string>)(value => TypeInto(editor, value)) : null;
                    return;
                case Switch toggle:
                    var switchItem = Add(depth, "switch: " + (toggle.IsToggled ? "on" : "off") + (toggle.IsEnabled ? "" : " (disabled)"));
                    switchItem.Toggle = switchItem.Tap = toggle.IsEnabled ? (Action)(() => toggle.IsToggled = !toggle.IsToggled) : null;
                    return;
                case Picker picker:
                    Add(depth, "picker: " + (string.IsNullOrEmpty(picker.Title) ? "" : picker.Title + ": ") + (picker.SelectedIndex >= 0 ? picker.Items[picker.SelectedIndex] : "(none)") + " (" + picker.Items.Count + " items)")
                        .Pick = picker.IsEnabled ? (Action<string>)(value => Pick(picker, value)) : null;
                    return;
                case DatePicker date:
                    Add(depth, "date: " + date.Date.ToString(date.Format) + (date.IsEnabled ? "" : " (disabled)"))
                        .Type = date.IsEnabled ? (Action<string>)(value => PickDate(date, value)) : null;
                    return;
                case ProgressBar progress:
                    Add(depth, "progress: " + Math.Round(progress.Progress * 100) + " %");
                    return;
                case WebView web:
                    RenderWeb(web, depth);
                    return;
                case ListView list:
                    RenderList(list, depth);
                    return;
                case TableView table:
                    foreach (var section in table.Root)
                    {
                        Add(depth, "section: " + section.Title);
                        foreach (var cell in section)
                        {
                            if (cell is ViewCell viewCell && viewCell.View != null)
                            {
                                Walk(viewCell.View, depth + 1, false);
                            }
                            else
                            {
                                var row = cell;
                                Add(depth + 1, "cell: " + Summary(cell), cell.IsEnabled ? (Action)(() => ((ITableViewController)table).Model.RowSelected(row)) : null);
                            }
                        }
                    }
                    return;
            }
            var render = element.GetType().GetMethod("RenderToBitmap", new[] { typeof(int), typeof(int) });
            var source = element.GetType().GetProperty("Source");
            var itemsSource = element.GetType().GetProperty("ItemsSource")?.GetValue(element) as IEnumerable;
            if (render != null)
            {
                Add(depth, "canvas: " + SaveCanvas(view, render), tap);
            }
            else if (source != null && !(element is Layout))
            {
                var value = source.GetValue(element);
                var kind = value is ImageSource || value == null ? "image: " : "video: ";
                if (!summarized || tap != null)
                {
                    Add(depth, kind + Describe(value) + (tap == null ? "" : " (tap)"), tap);
                }
            }
            else if (itemsSource != null)
            {
                var position = element.GetType().GetProperty("Position")?.GetValue(element) as int?;
                var template = element.GetType().GetProperty("ItemTemplate")?.GetValue(element) as DataTemplate;
                var index = 0;
                foreach (var entry in itemsSource)
                {
                    var shown = index;
                    Add(depth, "carousel item " + (index + 1) + (position == index ? " (shown)" : ""), position == null ? null : (Action)(() => element.GetType().GetProperty("Position").SetValue(element, shown)));
                    var itemView = position == index ? (element as ContentView)?.Content : null;
                    if (itemView == null && !(entry is View) && template != null)
                    {
                        itemView = template.CreateContent() as View;
                        itemView.BindingContext = entry;
                    }
                    Walk(itemView ?? entry as View, depth + 1, false);
                    index++;
                }
            }
            else if (tap != null)
            {
                Add(depth, "tap: " + Summary(element), tap);
                WalkChildren(element, depth + 1, true);
            }
            else
            {
                WalkChildren(element, depth, summarized);
            }
        }

        void WalkChildren(Element element, int depth, bool summarized)
        {
            IEnumerable<Element> children = ((IElementController)element).LogicalChildren;
            if (element is Grid)
            {
                children = children.OrderBy(c => Grid.GetRow((BindableObject)c)).ThenBy(c => Grid.GetColumn((BindableObject)c)).ToList();
            }
            foreach (var child in children)
            {
                Walk(child, depth, summarized);
            }
        }

        static Action TapOf(View view)
        {
            var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            if (taps.Count == 0 || !view.IsEnabled)
            {
                return null;
            }
            // A tap fires every TapGestureRecognizer on the view once, whatever its
            // NumberOfTapsRequired. Nothing checks whether another view lies on top of it, as
            // touch on a device would.
            return () => taps.ForEach(t => t.SendTapped(view));
        }

        static string TextOf(Label label)
        {
            return (label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text) ?? "";
        }

        /// <summary>
        /// The texts and images inside an element, on one line.
        /// </summary>
        string Summary(object element)
        {
            switch (element)
            {
                case TextCell textCell:
                    return string.Join(" | ", new[] { textCell.Text, textCell.Detail }.Where(t => !string.IsNullOrEmpty(t)));
                case ViewCell viewCell:
                    return Summary(viewCell.View);
                case Cell cell:
                    return cell.GetType().Name;
                case VisualElement visual when !visual.IsVisible:
                    return "";
                case Label label:
                    return TextOf(label);
                case Button button:
                    return button.Text;
                case Entry entry:
                    return entry.Text;
                case View view when !(view is Layout) && view.GetType().GetProperty("Source")?.GetValue(view) is ImageSource source:
                    return "[image: " + Describe(source) + "]";
                case Element e:
                    return string.Join(" | ", ((IElementController)e).LogicalChildren.Select(Summary).Where(s => !string.IsNullOrEmpty(s)));
            }
            return "";
        }

        void RenderList(ListView list, int depth)
        {
            var templated = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            if (list.IsGroupingEnabled)
            {
                for (var g = 0; g < templated.Count; g++)
                {
                    var group = templated.GetGroup(g);
                    Add(depth, "group: " + Summary(group.HeaderContent));
                    for (var i = 0; i < group.Count; i++)
                    {
                        int groupIndex = g, index = i;
                        var cell = group[i];
                        RenderRow(cell, depth + 1, () => list.NotifyRowTapped(groupIndex, index, cell));
                    }
                }
            }
            else
            {
                for (var i = 0; i < templated.Count; i++)
                {
                    var index = i;
                    var cell = templated[i];
                    RenderRow(cell, depth, () => list.NotifyRowTapped(index, cell));
                }
            }
        }

        void RenderRow(Cell cell, int depth, Action tap)
        {
            Add(depth, "item: " + Summary(cell), cell.IsEnabled ? tap : null);
            if (cell is ViewCell viewCell && viewCell.View != null)
            {
                Walk(viewCell.View, depth + 1, true);
            }
            foreach (var menuItem in cell.ContextActions)
            {
                var menu = menuItem;
                Add(depth + 1, "menu: " + menuItem.Text, () => ((IMenuItemController)menu).Activate());
            }
        }

        void TypeInto(InputView input, string value)
        {
            Focus(input);
            // A device raises TextChanged for each keystroke. Here the whole value replaces the
            // text in one change, then Completed follows as if the return key had been pressed.
            input.Text = value;
            if (input is Entry entry)
            {
                ((IEntryController)entry).SendCompleted();
            }
            else
            {
                ((IEditorController)input).SendCompleted();
            }
            if (focused == input)
            {
                Focus(null);
            }
        }

        void PickDate(DatePicker date, string value)
        {
            // A device picks the date in a calendar dialog. Here the typed text must match the
            // picker's Format exactly, read in the invariant culture, or nothing changes.
            if (!DateTime.TryParseExact(value.Trim(), date.Format, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var day))
            {
                phone.Print("? not a date as " + date.Format + ": " + value);
                return;
            }
            Focus(date);
            date.Date = day;
            Focus(null);
        }

        /// <summary>
        /// An entry's background when it differs from the one it was first shown with: a page marks
        /// a field this way.
        /// </summary>
        string Background(VisualElement element)
        {
            var color = element.BackgroundColor;
            if (color == (Color)backgrounds.GetValue(element, e => color))
            {
                return "";
            }
            var name = typeof(Color).GetFields().FirstOrDefault(f => f.FieldType == typeof(Color) && (Color)f.GetValue(null) == color)?.Name;
            return " (background " + (name ?? color.ToHex()) + ")";
        }

        void Pick(Picker picker, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                for (var i = 0; i < picker.Items.Count; i++)
                {
                    phone.Print("  (" + (i + 1) + ") " + picker.Items[i]);
                }
                phone.Print("-- pick with: pick N I");
                return;
            }
            var index = int.TryParse(value, out var number) ? number - 1 : picker.Items.IndexOf(picker.Items.FirstOrDefault(i => string.Equals(i, value, StringComparison.OrdinalIgnoreCase)));
            if (index < 0 || index >= picker.Items.Count)
            {
                phone.Print("? the picker has no item " + value);
                return;
            }
            Focus(picker);
            picker.SelectedIndex = index;
            Focus(null);
        }

        /// <summary>
        /// An image source as text: a file name or address, or the path of a PNG written to the
        /// data folder for a stream.
        /// </summary>
        string Describe(object source)
        {
            switch (source)
            {
                case null:
                    return "(none)";
                case FileImageSource file:
                    return file.File;
                case UriImageSource uri:
                    return uri.Uri?.ToString();
                case StreamImageSource stream:
                    if (!imageFiles.TryGetValue(stream, out var path))
                    {
                        try
                        {
                            using (var data = Task.Run(() => stream.Stream(CancellationToken.None)).Result)
                            using (var bitmap = SKBitmap.Decode(data))
                            {
                                path = SavePng(bitmap, "image-" + ++imageCount);
                            }
                        }
                        catch (Exception ex)
                        {
                            path = "(unreadable image: " + ex.GetBaseException().Message + ")";
                        }
                        imageFiles.Add(stream, path);
                    }
                    return path;
            }
            var texts = source.GetType().GetProperties().Where(p => p.PropertyType == typeof(string) || p.PropertyType == typeof(Uri)).Select(p => p.GetValue(source)?.ToString()).Where(t => !string.IsNullOrEmpty(t));
            return string.Join(" ", texts.DefaultIfEmpty(source.ToString()));
        }

        /// <summary>
        /// Draws a canvas view at its size in pixels into a PNG; again only after it was
        /// invalidated or resized.
        /// </summary>
        string SaveCanvas(View view, System.Reflection.MethodInfo render)
        {
            var scale = Device.Info.ScalingFactor;
            var width = (int)((view.Width > 0 ? view.Width : PhoneDeviceInfo.Width) * scale);
            var height = (int)((view.Height > 0 ? view.Height : PhoneDeviceInfo.Height) * scale);
            var key = width + "x" + height;
            if (!canvases.TryGetValue(view, out var drawn))
            {
                drawn = new string[] { null, "canvas-" + ++imageCount };
                canvases.Add(view, drawn);
                view.GetType().GetEvent("SurfaceInvalidated")?.AddEventHandler(view, new EventHandler((s, e) => drawn[0] = null));
            }
            if (drawn[0] != key)
            {
                using (var bitmap = (SKBitmap)render.Invoke(view, new object[] { width, height }))
                {
                    SavePng(bitmap, drawn[1]);
                }
                drawn[0] = key;
            }
            return Path.Combine(phone.DataFolder, "Screen", drawn[1] + ".png");
        }

        string SavePng(SKBitmap bitmap, string name)
        {
            var folder = Path.Combine(phone.DataFolder, "Screen");
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, name + ".png");
            using (var image = SKImage.FromBitmap(bitmap))
            using (var data = image.Encode(SKEncodedImageFormat.Png, 100))
            using (var file = File.Create(path))
            {
                data.SaveTo(file);
            }
            return path;
        }

        void RenderWeb(WebView web, int depth)
        {
            var browser = browsers.GetOrCreateValue(web);
            Add(depth, "web: " + (browser.Url ?? "(text)"));
            foreach (var line in browser.Text.Split('\n').Where(l => l.Trim().Length > 0))
            {
                text.AppendLine(new string(' ', depth * 2 + 4) + line.Trim());
            }
            foreach (var link in browser.Links)
            {
                var target = link.Value;
                Add(depth + 1, "link: " + link.Key + " -> " + link.Value, () => Navigate(web, browser, target, WebNavigationEvent.NewPage));
            }
        }

        void Load(WebView web, Browser browser)
        {
            switch (web.Source)
            {
                case HtmlWebViewSource html:
                    browser.Url = null;
                    Show(browser, html.Html, html.BaseUrl);
                    break;
                case UrlWebViewSource url when !string.IsNullOrEmpty(url.Url):
                    Navigate(web, browser, url.Url, WebNavigationEvent.NewPage);
                    break;
            }
        }

        /// <summary>
        /// Goes to an address as the phone's web view does: Navigating first (which may cancel),
        /// then a page of this machine is fetched (each redirect navigates again) and Navigated
        /// reports the address reached. Other addresses are only printed.
        /// </summary>
        void Navigate(WebView web, Browser browser, string url, WebNavigationEvent kind)
        {
            var navigating = new WebNavigatingEventArgs(kind, new UrlWebViewSource { Url = url }, url);
            ((IWebViewController)web).SendNavigating(navigating);
            if (navigating.Cancel)
            {
                return;
            }
            browser.Url = url;
            browser.Links.Clear();
            // Only addresses on this machine are fetched. Any other address is left unloaded and
            // Navigated reports Failure, where a device's web view would load the page.
            if (!IsLocal(url))
            {
                browser.Text = "(a page outside this machine; not loaded)";
                phone.Print("(web view opens " + url + ")");
                ((IWebViewController)web).SendNavigated(new WebNavigatedEventArgs(kind, navigating.Source, url, WebNavigationResult.Failure));
                return;
            }
            browser.Text = "(loading)";
            Task.Run(async () =>
            {
                try
                {
                    using (var response = await Http.GetAsync(url).ConfigureAwait(false))
                    {
                        var status = (int)response.StatusCode;
                        if (status >= 300 && status < 400 && response.Headers.Location != null)
                        {
                            var next = new Uri(new Uri(url), response.Headers.Location).ToString();
                            phone.Ui.Enqueue(() => Navigate(web, browser, next, WebNavigationEvent.NewPage));
                            return;
                        }
                        var html = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                        var result = response.IsSuccessStatusCode ? WebNavigationResult.Success : WebNavigationResult.Failure;
                        phone.Ui.Enqueue(() =>
                        {
                            Show(browser, html, url);
                            ((IWebViewController)web).SendNavigated(new WebNavigatedEventArgs(kind, navigating.Source, url, result));
                        });
                    }
                }
                catch (Exception ex)
                {
                    phone.Ui.Enqueue(() =>
                    {
                        browser.Text = "(the page could not be loaded: " + ex.GetBaseException().Message + ")";
                        ((IWebViewController)web).SendNavigated(new WebNavigatedEventArgs(kind, navigating.Source, url, WebNavigationResult.Failure));
                    });
                }
            });
        }

        bool IsLocal(string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out var uri) && (uri.Scheme == "http" || uri.Scheme == "https") && localHosts.Contains(uri.Host);
        }

        /// <summary>
        /// HTML as plain text lines, and its links with absolute addresses.
        /// </summary>
        static void Show(Browser browser, string html, string baseUrl)
        {
            // No HTML is rendered and no script runs here. Head, script and style blocks are
            // dropped, links are collected, and the rest becomes lines of plain text, where a
            // device's web view would lay out and run the page.
            html = Regex.Replace(html ?? "", @"<(head|script|style)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            browser.Links = Regex.Matches(html, @"<a\s[^>]*href\s*=\s*[""']([^""']*)[""'][^>]*>(.*?)</a>", RegexOptions.Singleline | RegexOptions.IgnoreCase)
                .Cast<Match>()
                .Select(m => new KeyValuePair<string, string>(PlainText(m.Groups[2].Value).Trim(), Absolute(baseUrl, WebUtility.HtmlDecode(m.Groups[1].Value))))
                .ToList();
            var blocks = Regex.Replace(html, @"<br\s*/?>|</(p|div|h[1-6]|li|tr|title)>", "\n", RegexOptions.IgnoreCase);
            browser.Text = string.Join("\n", PlainText(blocks).Split('\n').Select(l => Regex.Replace(l, @"\s+", " ").Trim()).Where(l => l.Length > 0));
        }

        static string PlainText(string html)
        {
            return WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", ""));
        }

        static string Absolute(string baseUrl, string href)
        {
            return Uri.TryCreate(baseUrl, UriKind.Absolute, out var baseUri) && Uri.TryCreate(baseUri, href, out var uri) ? uri.ToString() : href;
        }
    }
}
