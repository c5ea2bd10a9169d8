// Stand-in for the Android device's launcher, main thread and screen: it starts the app's launcher
// activity, runs the main thread's queue, shows the visible page as numbered lines of text (each
// view through the renderer the app registered for it, as Android would) and takes touches.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Platform.Android;
using AApplication = Android.App.Application;
using Application = Xamarin.Forms.Application;

namespace Stubs
{
    public sealed class Screen
    {
        public static Screen Current { get; private set; }

        readonly Looper looper = new Looper();
        readonly List<(string Text, Action Tap)> lines = new List<(string, Action)>();
        FormsAppCompatActivity activity;
        Page shownPage;
        Entry focused;

        public Screen(TextWriter output) { Output = output; }

        public TextWriter Output { get; }
        public Application App => activity.Application;
        internal bool IsInvokeRequired => Thread.CurrentThread != looper.Thread;
        internal void Post(Action action) => looper.Post(_ => action(), null);

        /// <summary>Starts the activity that the app marks as MainLauncher, as Android's launcher does.</summary>
        public void Launch(Assembly app)
        {
            Current = this;
            // Android gives an app a personal folder that always exists; here it is $HOME.
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Environment.GetEnvironmentVariable("HOME"));
            looper.Thread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(looper);
            // Single throws when no activity or more than one is marked MainLauncher, where
            // Android's launcher can list each one.
            var type = app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            activity = (FormsAppCompatActivity)Activator.CreateInstance(type);
            AApplication.Context = activity;
            // An empty bundle is passed on this first start, where Android passes null when there
            // is no saved state.
            activity.PerformCreate(new Android.OS.Bundle());
            Settle();
        }

        /// <summary>Shows the page, then reads and carries out one line after the other.</summary>
        public void Run(TextReader input)
        {
            while (true)
            {
                Output.Write(Show());
                Output.Write("> ");
                var line = input.ReadLine();
                if (line == null || line.Trim() == "quit") return;
                try { Do(line.Trim()); }
                catch (Exception e) { Output.WriteLine("error: " + e.Message); }
            }
        }

        /// <summary>The page the user sees: the top modal page, else the open side menu, else the detail.</summary>
        Page VisiblePage
        {
            get
            {
                var modals = App.MainPage.Navigation.ModalStack;
                var page = modals.Count > 0 ? modals[modals.Count - 1] : App.MainPage;
                while (true)
                {
                    if (page is FlyoutPage flyout) page = flyout.IsPresented ? flyout.Flyout : flyout.Detail;
                    else if (page is NavigationPage navigation) page = navigation.CurrentPage;
                    else return page;
                }
            }
        }

        public string Show()
        {
            lines.Clear();
            var page = VisiblePage;
            var text = new System.Text.StringBuilder();
            text.AppendLine("=== " + page.Title + " ===");
            Walk(page);
            for (int i = 0; i < lines.Count; i++)
                text.AppendLine($"{i + 1,3}. " + lines[i].Text.Replace("\r\n", "\n").Replace("\n", "\n     "));
            return text.ToString();
        }

        public void Do(string line)
        {
            var verb = line.Split(' ')[0];
            var rest = line.Substring(verb.Length).Trim();
            switch (verb)
            {
                case "tap": Tap(rest); break;
                case "type": Type(rest); break;
                case "menu": Flyout().IsPresented = true; break;
                case "back": Back(); break;
                case "link": Link(rest); break;
                default: Output.WriteLine("Lines: tap N|TEXT, type TEXT, menu, back, link URL, quit"); break;
            }
            Settle();
        }

        void Tap(string what)
        {
            Show();
            var hit = int.TryParse(what, out int n) && n >= 1 && n <= lines.Count ? lines[n - 1]
                : lines.FirstOrDefault(l => l.Text.IndexOf(what, StringComparison.OrdinalIgnoreCase) >= 0);
            if (hit.Text == null) throw new ArgumentException("nothing on the page shows " + what);
            if (hit.Tap == null) Output.WriteLine("Nothing happens.");
            else hit.Tap();
        }

        void Type(string text)
        {
            var search = Find<SearchBar>(VisiblePage).FirstOrDefault();
            if (search != null) search.Text = text;
            else if (focused != null) focused.Text = text;
            else throw new InvalidOperationException("no field to type into");
        }

        void Back()
        {
            var navigation = App.MainPage.Navigation;
            if (navigation.ModalStack.Count > 0) { navigation.PopModalAsync(); return; }
            var flyout = Flyout();
            if (flyout.IsPresented) { flyout.IsPresented = false; return; }
            Page page = flyout.Detail;
            NavigationPage back = null;
            while (page is NavigationPage stack)
            {
                if (stack.Navigation.NavigationStack.Count > 1) back = stack;
                page = stack.CurrentPage;
            }
            if (back == null) Output.WriteLine("There is no page to go back to.");
            else back.PopAsync();
        }

        void Link(string url)
        {
            var web = Find<WebView>(VisiblePage).FirstOrDefault()
                ?? throw new InvalidOperationException("no web page is shown");
            var args = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
            ((IWebViewController)web).SendNavigating(args);
            if (!args.Cancel) Output.WriteLine("The web page loads " + url);
        }

        FlyoutPage Flyout()
        {
            Page page = App.MainPage;
            while (!(page is FlyoutPage)) page = ((NavigationPage)page).CurrentPage;
            return (FlyoutPage)page;
        }

        /// <summary>Runs the main thread's queue until the app's pending work is done, then tells the
        /// pages that appear and disappear.</summary>
        void Settle()
        {
            looper.RunUntilIdle(TimeSpan.FromSeconds(30));
            var page = VisiblePage;
            if (page == shownPage) return;
            if (focused != null) focused.SetValue(VisualElement.IsFocusedPropertyKey, false);
            focused = null;
            shownPage?.SendDisappearing();
            shownPage = page;
            page.SendAppearing();
            looper.RunUntilIdle(TimeSpan.FromSeconds(30));
        }

        static IEnumerable<T> Find<T>(Element element) where T : Element
        {
            if (element is T found) yield return found;
            foreach (var child in ((IElementController)element).LogicalChildren)
                foreach (var inner in Find<T>(child))
                    yield return inner;
        }

        void Walk(Element element)
        {
            switch (element)
            {
                // Images take no line, so nothing they show on a device reaches the text screen.
                case Image _:
                    return;
                case Map map:
                    if (!Xamarin.FormsMaps.IsInitialized) throw new InvalidOperationException("Xamarin.FormsMaps.Init was not called");
                    var region = map.VisibleRegion;
                    Add(region == null ? "Map" : $"Map: centre {region.Center.Latitude:0.00000}, {region.Center.Longitude:0.00000}, radius {region.Radius.Kilometers:0.##} km", null);
                    foreach (var pin in map.Pins)
                        Add($"Pin {pin.Label} ({pin.Position.Latitude:0.00000}, {pin.Position.Longitude:0.00000})", null);
                    return;
                case WebView web:
                    Add("Web page: " + (web.Source as UrlWebViewSource)?.Url, null);
                    return;
                case Button button:
                    Add("[ " + Rendered(button, button.Text).Trim() + " ]", button.SendClicked);
                    return;
                case Entry entry:
                    Add("[ " + (string.IsNullOrEmpty(entry.Text) ? entry.Placeholder : entry.Text) + " ]", () => Focus(entry));
                    return;
                case SearchBar search:
                    Add("Search: [ " + search.Text + " ]", null);
                    return;
                case Label label:
                    var text = Rendered(label, label.FormattedText?.ToString() ?? label.Text);
                    if (!string.IsNullOrWhiteSpace(text)) Add(text, null);
                    return;
                case ListView list:
                    var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
                    for (int i = 0; i < cells.Count; i++)
                    {
                        int row = i;
                        Add(CellText(cells[i], list), () => list.NotifyRowTapped(row, cells[row]));
                    }
                    return;
            }
            var children = ((IElementController)element).LogicalChildren.AsEnumerable();
            if (element is Grid)
                children = children.OrderBy(c => Grid.GetRow(c)).ThenBy(c => Grid.GetColumn(c));
            foreach (var child in children)
                Walk(child);
        }

        void Add(string text, Action tap) => lines.Add((text, tap));

        void Focus(Entry entry)
        {
            if (focused != null) focused.SetValue(VisualElement.IsFocusedPropertyKey, false);
            focused = entry;
            entry.SetValue(VisualElement.IsFocusedPropertyKey, true);
        }

        /// <summary>The text of the native view that the app's registered renderer builds, if any.</summary>
        string Rendered(View view, string text)
        {
            var type = Registrar.Registered.GetHandlerTypeForObject(view);
            if (type == null) return text;
            var renderer = (IVisualElementRenderer)Create(type);
            renderer.SetElement(view);
            var native = (Android.Widget.TextView)renderer.View;
            return native.AutoLinkMask == 0 ? native.Text : native.Text + "\n(links: " + native.AutoLinkMask + ")";
        }

        string CellText(Cell cell, ListView list)
        {
            if (cell is ViewCell viewCell)
                return string.Join(" ", Find<Label>(viewCell.View).Select(l => l.Text));
            var type = Registrar.Registered.GetHandlerTypeForObject(cell);
            var text = cell is TextCell textCell ? textCell.Text : cell.ToString();
            if (type == null) return text;
            var native = ((CellRenderer)Create(type)).GetCell(cell, null, new Android.Widget.ListView(activity), activity);
            return (native as BaseCellView)?.MainText ?? text;
        }

        object Create(System.Type type) =>
            type.GetConstructor(new[] { typeof(Android.Content.Context) }) != null
                ? Activator.CreateInstance(type, (Android.Content.Context)activity)
                : Activator.CreateInstance(type);

        /// <summary>The main thread's message queue; it counts the async void work still running.</summary>
        sealed class Looper : SynchronizationContext
        {
            readonly BlockingCollection<(SendOrPostCallback, object)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
            int running;
            public Thread Thread;

            public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));
            public override void Send(SendOrPostCallback d, object state) => d(state);
            public override SynchronizationContext CreateCopy() => this;
            public override void OperationStarted() => Interlocked.Increment(ref running);

            public override void OperationCompleted()
            {
                Interlocked.Decrement(ref running);
                queue.Add((_ => { }, null));
            }

            /// <summary>
            /// Unlike Android's looper, which loops until it is told to quit, this returns once the
            /// queue is empty and no counted async work is running, or when the time runs out.
            /// </summary>
            public void RunUntilIdle(TimeSpan most)
            {
                var end = DateTime.UtcNow + most;
                while (true)
                {
                    while (queue.TryTake(out var work)) work.Item1(work.Item2);
                    var left = end - DateTime.UtcNow;
                    if (Volatile.Read(ref running) == 0 || left <= TimeSpan.Zero) return;
                    if (queue.TryTake(out var next, left)) next.Item1(next.Item2);
                }
            }
        }
    }
}
