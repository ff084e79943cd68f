// Stand-in for the Android host that starts the app: as the system does on a device, it creates the Application
// (DroidApplication) and calls OnCreate, starts the launcher activity (MainActivity) and runs the UI thread's loop.
// Instead of a display and a touch screen it prints the view tree of the activity on top as text and reads commands
// from standard input:  tap <id or number>, press <id or number> (a long tap; a tap on a view that takes touches, such as a chart's area, is a touch at its middle, or at x y when given), drag <id or number> dx dy (a finger from the middle moved by dx, dy pixels), type <id or number> <text>, back, open <link> (a link opened outside the
// app), account <e-mail> (the account the next Google or Facebook sign-in picks), quit  (an empty line prints the screen again). List rows and tabs are marked "- row N:" and "- tab N:" (a tab's badge as badge="..."); rows and tabs that take taps are numbered. A shown pop-up's list (a combo box's) follows the screen under "ListPopupWindow". When standard input ends or the last activity finishes, it exits.
using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Main;

namespace Runner
{
    public static class Program
    {
        private static readonly Handler _uiThread = new Handler(Looper.MainLooper);
        private static readonly List<View> _numbered = new List<View>();
        private static string _lastScreen;

        private const string Help = "[runner] commands: tap <id|number> [x y|@price], press <id|number>, drag <id|number> dx dy, type <id|number> <text>, back, open <link>, pick <file>, account <e-mail>, quit; an empty line shows the screen";

        public static void Main()
        {
            Looper.PrepareMainLooper();
            ResourceIdManager.PackageName = "com.brightmoor.ct";
            ResourceIdManager.ResourceDirectory = Path.Combine(AppContext.BaseDirectory, "Resources");
            ResourceIdManager.Register(typeof(Resource));

            var application = new DroidApplication();
            application.OnCreate();
            ActivityThread.StartActivity(application, new Intent(application, typeof(MainActivity)), -1);

            new Thread(ReadCommands) { IsBackground = true, Name = "input" }.Start();
            Looper.MainLooper.Loop();
        }

        /// <summary>The input side: waits until the screen settles, shows it, then runs the next command on the UI thread.</summary>
        private static void ReadCommands()
        {
            // The first screen comes once the main container is built; a device would show its splash meanwhile.
            Core.Tools.Application.Resolver.Instance.InitializedTask.Wait(TimeSpan.FromSeconds(60));
            Console.WriteLine(Help);
            while (true)
            {
                ShowWhenSettled();
                if (OnUIThread(() => ActivityThread.Top == null))
                {
                    // As on a device, the app leaves the screen when its last activity is finished (and saves its settings, as it goes to the background).
                    Thread.Sleep(2000);
                    _uiThread.Post(() => Looper.MainLooper.Quit());
                    return;
                }

                Console.Write("> ");
                var line = Console.ReadLine();
                if (line == null || line.Trim() == "quit")
                {
                    if (line == null)
                    {
                        Console.WriteLine();
                    }

                    // As on a device, the app is left before its process ends: it goes to the background, where it saves its settings.
                    OnUIThread(() => { ActivityThread.Leave(); return true; });
                    Thread.Sleep(2000);
                    _uiThread.Post(() => Looper.MainLooper.Quit());
                    return;
                }

                if (line.Trim().Length == 0)
                {
                    _lastScreen = null;
                    continue;
                }

                OnUIThread(() => Execute(line.Trim()));
            }
        }

        private static void Execute(string line)
        {
            var parts = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            switch (parts[0])
            {
                case "back":
                    ActivityThread.Back();
                    return;
                case "open" when parts.Length >= 2:
                    Open(parts[1]);
                    return;
                case "pick" when parts.Length >= 2:
                    // The file the next pick (file or gallery) gets, as the user would choose it in the picker.
                    var path = System.IO.Path.GetFullPath(line.Substring(5).Trim());
                    Xamarin.Essentials.PickedFile.NameNext(System.IO.File.Exists(path) ? path : null);
                    Console.WriteLine(System.IO.File.Exists(path) ? $"[runner] the next pick gets {path}" : $"[runner] no file '{path}'");
                    return;
                case "account" when parts.Length >= 2:
                    // The account the next Google or Facebook sign-in gets, as the user would pick it there.
                    SocialSignIn.SignInAccount.PickNext(parts[1]);
                    Console.WriteLine($"[runner] the next Google or Facebook sign-in picks {parts[1]}");
                    return;
                case "press" when parts.Length >= 2:
                    if (!(Find(parts[1])?.PerformLongClick() ?? false))
                    {
                        Console.WriteLine($"[runner] nothing to press at '{parts[1]}'");
                    }

                    return;
                case "tap" when parts.Length >= 2:
                    var view = Find(parts[1]);
                    if (view != null && !view.Clickable && TouchDownAndUp(view, parts.Length > 2 ? parts[2] : null))
                    {
                        return;
                    }

                    while (view != null && !view.Clickable)
                    {
                        // The touch goes to the innermost clickable view under the finger.
                        view = view.Parent as View;
                    }

                    if (view == null || !view.PerformClick())
                    {
                        Console.WriteLine($"[runner] nothing to tap at '{parts[1]}'");
                    }

                    return;
                case "drag" when parts.Length == 3 && parts[2].Split(' ') is { Length: 2 } by:
                    if (!(Find(parts[1]) is { } dragged && Drag(dragged, float.Parse(by[0], CultureInfo.InvariantCulture), float.Parse(by[1], CultureInfo.InvariantCulture))))
                    {
                        Console.WriteLine($"[runner] nothing to drag at '{parts[1]}'");
                    }

                    return;
                case "type" when parts.Length >= 2:
                    if (Find(parts[1]) is TextView field)
                    {
                        field.RequestFocus();
                        field.Text = parts.Length > 2 ? parts[2] : string.Empty;
                    }
                    else
                    {
                        Console.WriteLine($"[runner] no text field '{parts[1]}'");
                    }

                    return;
                default:
                    Console.WriteLine(Help);
                    return;
            }
        }

        /// <summary>A finger down and up on a view that takes touches (a chart's area), at "X Y" in it, at "@price" on the shown chart or at its middle; false when it takes none.</summary>
        private static bool TouchDownAndUp(View view, string at)
        {
            var time = Environment.TickCount64;
            var xy = (at ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
            float x = view.Width / 2f, y = view.Height / 2f;
            if (xy.Length == 2 && float.TryParse(xy[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var atX)
                && float.TryParse(xy[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var atY))
            {
                (x, y) = (atX, atY);
            }
            else if (xy.Length == 1 && xy[0].StartsWith('@') && double.TryParse(xy[0].Substring(1), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var price)
                     && Windows().SelectMany(Shown).OfType<Mobile.Droid.miriNex.Views.Chart.ChartView>().FirstOrDefault()?.DataContext?.PanelsCollectionViewModel.MainPanelViewModel.PanelContext.YTransformation is { } prices)
            {
                // "@price": where that price is on the shown chart's main panel.
                y = (float)prices.GetPixelByPrice(price);
            }

            return view.DispatchTouchEvent(MotionEvent.Obtain(time, time, MotionEventActions.Down, x, y, 0))
                   && view.DispatchTouchEvent(MotionEvent.Obtain(time, time + 50, MotionEventActions.Up, x, y, 0));
        }

        /// <summary>A finger down at the middle of a view that takes touches, moved by dx, dy pixels in ten steps, then up there.</summary>
        private static bool Drag(View view, float dx, float dy)
        {
            var time = Environment.TickCount64;
            float x = view.Width / 2f, y = view.Height / 2f;
            if (!view.DispatchTouchEvent(MotionEvent.Obtain(time, time, MotionEventActions.Down, x, y, 0)))
            {
                return false;
            }

            for (var step = 1; step <= 10; step++)
            {
                view.DispatchTouchEvent(MotionEvent.Obtain(time, time + step * 20, MotionEventActions.Move, x + dx * step / 10, y + dy * step / 10, 0));
            }

            return view.DispatchTouchEvent(MotionEvent.Obtain(time, time + 250, MotionEventActions.Up, x + dx, y + dy, 0));
        }

        /// <summary>A link opened outside the app (a browser, a mail): as Android does, its VIEW intent goes to the activity whose filter takes it.</summary>
        private static void Open(string link)
        {
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(link)).AddCategory(Intent.CategoryBrowsable).AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);
        }

        /// <summary>A view shown on screen, by the number printed before it or by its id's name.</summary>
        private static View Find(string key)
        {
            if (int.TryParse(key, out var number))
            {
                return number >= 1 && number <= _numbered.Count ? _numbered[number - 1] : null;
            }

            var id = ResourceIdManager.GetId("id", key);
            return id == 0 ? null : Windows().SelectMany(Shown).FirstOrDefault(v => v.Id == id);
        }

        /// <summary>What is on screen, bottom first: the top activity's window (with its dialogs), then the lists of the pop-ups shown over it.</summary>
        private static IEnumerable<View> Windows()
        {
            var top = ActivityThread.Top?.Window.DecorView;
            return top == null ? Array.Empty<View>() : new[] { top }.Concat(ListPopupWindow.Showing.Where(p => p.AnchorView?.RootView == top).Select(p => (View)p.ListView));
        }

        private static IEnumerable<View> Shown(View view)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
            {
                yield break;
            }

            yield return view;
            if (view is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    foreach (var child in Shown(group.GetChildAt(i)))
                    {
                        yield return child;
                    }
                }
            }
        }

        /// <summary>Prints the screen once it has not changed for a second (at most ten seconds of waiting).</summary>
        private static void ShowWhenSettled()
        {
            string screen = null;
            var stable = 0;
            for (var waited = 0; waited < 10000 && stable < 4; waited += 250)
            {
                Thread.Sleep(250);
                var next = OnUIThread(Describe);
                stable = next == screen ? stable + 1 : 0;
                screen = next;
            }

            if (screen != _lastScreen)
            {
                Console.Write(screen);
                _lastScreen = screen;
            }
        }

        private static T OnUIThread<T>(Func<T> func)
        {
            var done = new TaskCompletionSource<T>();
            _uiThread.Post(() =>
            {
                try
                {
                    done.SetResult(func());
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task.GetAwaiter().GetResult();
        }

        private static void OnUIThread(Action action) => OnUIThread(() =>
        {
            action();
            return 0;
        });

        private static string Describe()
        {
            _numbered.Clear();
            var text = new StringBuilder();
            var top = ActivityThread.Top;
            text.AppendLine($"==== {top?.GetType().Name ?? "(no activity)"} ====");
            foreach (var window in Windows())
            {
                // A pop-up's list (a combo box's) is printed below the window it shows over.
                if (window is ListView)
                {
                    text.AppendLine("ListPopupWindow");
                }

                Describe(window, window is ListView ? 1 : 0, text);
            }

            return text.ToString();
        }

        /// <summary>A list's row (a pop-up's too) starts with "- row N:", a tab strip's tab with "- tab N:" (N from 1).</summary>
        private static void MarkListRowOrTab(View view, StringBuilder line)
        {
            switch (view.Parent)
            {
                case ViewGroup list when list is AndroidX.RecyclerView.Widget.RecyclerView || list is ListView:
                    line.Append("- row ").Append(list.IndexOfChild(view) + 1).Append(": ");
                    break;
                case Google.Android.Material.TabLayout.TabLayout tabs:
                    line.Append("- tab ").Append(tabs.IndexOfChild(view) + 1).Append(": ");
                    break;
            }
        }

        /// <summary>A field's error (TextView.Error), which Android shows beside it.</summary>
        private static void DescribeError(View view, StringBuilder line)
        {
            if (view is TextView { Error: { Length: > 0 } error })
            {
                line.Append(" error=\"").Append(error).Append('"');
            }
        }

        /// <summary>One line per shown view: its class, #id, text, states; a [number] for views that take taps or text.</summary>
        private static void Describe(View view, int depth, StringBuilder text)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                return;
            }

            var line = new StringBuilder().Append(' ', depth * 2);
            MarkListRowOrTab(view, line);
            line.Append(view.GetType().Name);
            if (view.Id != View.NoId && ResourceIdManager.TryGetName(view.Id, out _, out var name))
            {
                line.Append(" #").Append(name);
            }

            if (view is TextView textView)
            {
                line.Append(" \"").Append(textView.Text).Append('"');
                if (string.IsNullOrEmpty(textView.Text) && !string.IsNullOrEmpty(textView.Hint))
                {
                    line.Append(" hint=\"").Append(textView.Hint).Append('"');
                }
            }
            else if (!string.IsNullOrEmpty(view.ContentDescription))
            {
                line.Append(" '").Append(view.ContentDescription).Append('\'');
            }

            DescribeError(view, line);
            if (view is ImageView { ImageTintList: { } tint })
            {
                var argb = tint.DefaultColor;
                line.Append(FormattableString.Invariant($" tint=({(argb >> 24) & 0xff},{(argb >> 16) & 0xff},{(argb >> 8) & 0xff},{argb & 0xff})"));
            }

            if (view is Google.Android.Material.TabLayout.TabLayout.TabView { Tab.Badge.Text: { Length: > 0 } badge })
            {
                line.Append(" badge=\"").Append(badge).Append('"');
            }

            if (view is CompoundButton compound)
            {
                line.Append(compound.Checked ? " (checked)" : " (unchecked)");
            }

            if (!view.Enabled)
            {
                line.Append(" (disabled)");
            }

            if (view.Selected)
            {
                line.Append(" (selected)");
            }

            if (view.IsFocused)
            {
                line.Append(" (focused)");
            }

            if (view.Enabled && (view.Clickable || view is EditText))
            {
                _numbered.Add(view);
                line.Append(" [").Append(_numbered.Count).Append(']');
            }

            text.AppendLine(line.ToString());
            DescribeChart(view, depth + 1, text);
            if (view is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    Describe(group.GetChildAt(i), depth + 1, text);
                }
            }
        }

        /// <summary>
        /// What a web page or a chart would show: the page's address; a spark chart's points; the chart's bars (count, the last one), each indicator's
        /// last values, each position's and pending order's line and each drawing with its points.
        /// </summary>
        private static void DescribeChart(View view, int depth, StringBuilder text)
        {
            if (view is Android.Webkit.WebView { Url: { } url })
            {
                text.Append(' ', depth * 2).Append("page ").AppendLine(url);
            }

            // A watchlist row's spark chart: its line's points, the first and last, and its direction.
            if (view is Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlist.SparkChartView { Points: { Count: > 0 } sparkPoints } spark)
            {
                text.Append(' ', depth * 2).AppendLine(FormattableString.Invariant($"spark chart: {sparkPoints.Count} points, {sparkPoints[0]} to {sparkPoints[sparkPoints.Count - 1]}, {spark.DirectionType}"));
            }

            // The full-screen chart's view and the chart card's embedded one.
            var chart = (view as Mobile.Droid.miriNex.Views.Chart.ChartView)?.DataContext ?? (view as Mobile.Droid.miriNex.Views.Chart.EmbeddedChartView)?.DataContext;
            if (!(chart is { ChartContext: { } context }))
            {
                return;
            }

            var indent = new string(' ', depth * 2);
            var data = context.UIThreadDataManager;
            var last = data.RecordCount - 1;
            text.Append(indent).Append("chart ").Append(context.SymbolName).Append(' ').Append(data.ChartFramePeriod).Append(": ").Append(data.RecordCount).Append(" bars");
            if (last >= 0)
            {
                text.Append(FormattableString.Invariant($", last {data.OpenTime[last]:yyyy-MM-dd HH:mm} O {data.Open[last]} H {data.High[last]} L {data.Low[last]} C {data.Close[last]}"));
            }

            text.AppendLine();
            var panels = chart.PanelsCollectionViewModel;
            foreach (var panel in new Mobile.ViewModels.Chart.Panels.IPanelViewModel[] { panels.MainPanelViewModel }.Concat(panels.IndicatorPanels))
            {
                foreach (var line in panel.IndicatorLineCollectionViewModel.IndicatorLines)
                {
                    text.Append(indent).Append("indicator ").Append(line.IndicatorInstance.Settings.Metadata.ShortName).Append(' ').Append(line.DataSeries.Identity)
                        .Append(FormattableString.Invariant($": last {line.DataSeries.LastValue}, {line.DataSeries.Count} values")).AppendLine();
                }
            }

            // A position's, a pending order's or a price alert's line at its price (once the panel's positions and orders are
            // there), where a touch on the chart's area picks it ("tap main_panel_grid_area X Y"), and whether it is selected.
            var selected = context.ThreadSafeChartContext.SelectedPriceScrollableItemContext.UiThreadValue;
            foreach (var item in (IEnumerable<Mobile.ViewModels.Chart.IChartPriceScrollableViewModel>)panels.MainPanelViewModel.ChartPriceScrollables.MainThreadViewModel?.Items
                                 ?? Array.Empty<Mobile.ViewModels.Chart.IChartPriceScrollableViewModel>())
            {
                var length = text.Length;
                if (item is Mobile.ViewModels.Chart.Trades.Positions.IChartPositionViewModel { Trade: { } position } line)
                {
                    text.Append(indent).Append("position ").Append(position.Id).Append(' ').Append(position.TradeSide).Append(' ').Append(position.Volume)
                        .Append(FormattableString.Invariant($": line at {line.EntryPrice.Price}"));
                }
                else if (item is Mobile.ViewModels.Chart.Trades.PendingOrders.IChartPendingOrderViewModel { Trade: { } order } orderLine)
                {
                    text.Append(indent).Append("order ").Append(order.Id).Append(' ').Append(order.OrderType).Append(' ').Append(order.TradeSide).Append(' ')
                        .Append(order.SubmittedSize?.Value).Append(FormattableString.Invariant($": line at {orderLine.EntryPrice.Price}"));
                }
                else if (item is Mobile.ViewModels.Chart.PriceAlerts.IChartPriceAlertViewModel alert)
                {
                    text.Append(indent).Append("alert ").Append(item.DomainObjectWithId.Id).Append(' ').Append(alert.QuoteType).Append(' ').Append(alert.ConditionType)
                        .Append(FormattableString.Invariant($": line at {alert.Price}"));
                }

                if (text.Length > length)
                {
                    var bounds = item.Bounds;
                    text.Append(FormattableString.Invariant($", touch {Math.Round(bounds.Left + bounds.Width / 2)} {Math.Round(bounds.Top + bounds.Height / 2)}"))
                        .Append(selected != null && selected.Id == item.DomainObjectWithId.Id && selected.GetType() == item.DomainObjectWithId.GetType() ? " (selected)" : "").AppendLine();
                }
            }

            foreach (var drawing in context.UIThreadDrawingRepository.Items)
            {
                // A drawing's points (a trend line's StartPoint and EndPoint, a shape's APoint...) as price@time, or the price or
                // time of a horizontal or vertical line.
                var points = drawing.GetType().GetProperties().Where(p => p.PropertyType == typeof(Mobile.Domain.Drawings.IPoint))
                    .Select(p => p.GetValue(drawing) as Mobile.Domain.Drawings.IPoint).Where(p => p != null)
                    .Select(p => FormattableString.Invariant($"{p.Price}@{p.DateTime:yyyy-MM-dd HH:mm}")).ToList();
                var at = points.Count == 0 ? drawing.GetType().GetProperty("Price")?.GetValue(drawing) ?? drawing.GetType().GetProperty("DateTime")?.GetValue(drawing) : null;
                // A line's width and colour and a Text drawing's text, where the drawing has them.
                var width = drawing.GetType().GetProperty("LineWidth")?.GetValue(drawing);
                var colour = drawing.GetType().GetProperty("Argb")?.GetValue(drawing);
                var written = drawing.GetType().GetProperty("Text")?.GetValue(drawing);
                text.Append(indent).Append("drawing ").Append(drawing.DrawingType).Append(' ').Append(drawing.DrawingId)
                    .Append(points.Count == 0 ? at == null ? "" : FormattableString.Invariant($": {at}") : ": " + string.Join(" ", points))
                    .Append(width == null ? "" : $", width {width}").Append(colour == null ? "" : $", colour {colour}").Append(written == null ? "" : $", text \"{written}\"").AppendLine();
            }
        }
    }
}
