// The start of the app here: it plays the Android launcher and the user. It starts the app on the
// Android stand-in, prints each screen that comes up and reads the user's actions, one a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Android.App;
using MvvmCross.Views;

namespace AndroidHost
{
    public static class Program
    {
        const string Usage = "Actions: CommandName [argument] | Property = value | show | back | tap ButtonText | wait N (ViewModelName.Member for a page's view model; Member.#N.Member for a row's or a part's member)";

        public static int Main(string[] args)
        {
            var dataIndex = Array.IndexOf(args, "--data");
            var dataPath = dataIndex >= 0 && dataIndex + 1 < args.Length ? args[dataIndex + 1]
                : Environment.GetEnvironmentVariable("ANDROIDHOST_DATA") ?? System.IO.Path.GetFullPath("androidhost-data");
            Launcher.Configure(System.IO.Path.GetFullPath(dataPath));
            Android.Host.ActivityShown += activity => Console.WriteLine($"== Screen: {activity.GetType().Name} ({ViewModelOf(activity)?.GetType().Name ?? "no view model"})");
            Android.Host.DialogShown += dialog => Console.WriteLine(dialog is AlertDialog alert
                ? $"== Dialog: {alert.Title} / {alert.Message} / buttons: {string.Join(", ", alert.Buttons.Keys)}" : "== Dialog");

            var stop = new CancellationTokenSource();
            Task.Run(() =>
            {
                try
                {
                    Launcher.Start();
                    Thread.Sleep(1000);
                    Console.WriteLine(Usage);
                    string line;
                    while ((line = Console.ReadLine()) != null)
                    {
                        if (line.Trim().Length > 0)
                        {
                            Console.WriteLine("> " + line.Trim());
                            try
                            {
                                Act(line.Trim());
                            }
                            catch (Exception e)
                            {
                                Console.WriteLine("That did not work: " + e.GetBaseException().Message);
                            }
                        }
                    }
                    Thread.Sleep(500);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                }
                stop.Cancel();
            });
            try
            {
                Android.Host.Run(stop.Token);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("The app crashed: " + e);
                return 1;
            }
            return 0;
        }

        static object ViewModelOf(object view) => (view as IMvxView)?.ViewModel;

        // The top screen's view model, then the view models of its fragments (the main screen's pages).
        static List<object> ViewModels()
        {
            var activity = Android.Host.TopActivity;
            var result = new List<object> { ViewModelOf(activity) };
            if (activity is Android.Support.V4.App.FragmentActivity fragmentActivity)
            {
                result.AddRange(fragmentActivity.SupportFragmentManager.Fragments.Select(ViewModelOf));
            }
            return result.Where(vm => vm != null).ToList();
        }

        static void Act(string line)
        {
            if (line == "back")
            {
                Android.Host.Back();
            }
            else if (line.StartsWith("tap "))
            {
                // A tap on a button of the dialog on top, by its text.
                var button = line.Substring(4).Trim();
                if (!(Android.Host.ShownDialog is AlertDialog dialog) || !dialog.Buttons.ContainsKey(button))
                {
                    Console.WriteLine($"No dialog button '{button}' here.");
                    return;
                }
                dialog.Tap(button);
                Console.WriteLine($"== Dialog closed, on {Android.Host.TopActivity?.GetType().Name}");
            }
            else if (line.StartsWith("wait "))
            {
                Thread.Sleep(TimeSpan.FromSeconds(double.Parse(line.Substring(5))));
                return;
            }
            else if (line == "show")
            {
                Android.Host.Send(() => ViewModels().ForEach(Show));
                return;
            }
            else
            {
                var assignment = line.IndexOf('=');
                var name = (assignment >= 0 ? line.Substring(0, assignment) : line.Split(' ')[0]).Trim();
                var argument = assignment >= 0 ? line.Substring(assignment + 1).Trim() : line.Substring(name.Length).Trim();
                // A member path: [ViewModelName.]Member, where a member on the way may be a list row "#N".
                var path = name.Split('.');
                var viewModels = ViewModels();
                if (path.Length > 1 && viewModels.Any(vm => vm.GetType().Name == path[0]))
                {
                    viewModels = viewModels.Where(vm => vm.GetType().Name == path[0]).ToList();
                    path = path.Skip(1).ToArray();
                }
                var target = viewModels.FirstOrDefault(vm => vm.GetType().GetProperty(path[0]) != null);
                name = path.Last();
                foreach (var step in path.Take(path.Length - 1))
                {
                    target = target == null ? null : step.StartsWith("#")
                        ? (target as IEnumerable)?.Cast<object>().ElementAtOrDefault(int.Parse(step.Substring(1)))
                        : target.GetType().GetProperty(step)?.GetValue(target);
                }
                if (target?.GetType().GetProperty(name) == null)
                {
                    Console.WriteLine($"No '{line.Split(' ', '=')[0].Trim()}' here. " + string.Join(" ", ViewModels().Select(vm => $"{vm.GetType().Name}: {string.Join(", ", Members(vm).Select(m => m.Name))}.")));
                    return;
                }
                var property = target.GetType().GetProperty(name);
                Android.Host.Send(() =>
                {
                    if (assignment >= 0)
                    {
                        property.SetValue(target, Convert(argument, property.PropertyType, target));
                    }
                    else if (property.GetValue(target) is ICommand command)
                    {
                        var parameterType = command.GetType().IsGenericType ? command.GetType().GetGenericArguments()[0] : typeof(object);
                        command.Execute(argument.Length > 0 ? Convert(argument, parameterType, target) : null);
                    }
                    else
                    {
                        Console.WriteLine($"{name} = {Describe(property.GetValue(target))}");
                    }
                });
            }
            // Lets the screens that the action brings come up before the next line is read.
            Thread.Sleep(700);
        }

        static IEnumerable<PropertyInfo> Members(object viewModel) =>
            viewModel.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0 && p.DeclaringType.Namespace?.StartsWith("MvvmCross") != true);

        static void Show(object viewModel)
        {
            Console.WriteLine($"-- {viewModel.GetType().Name}");
            foreach (var property in Members(viewModel))
            {
                object value;
                try { value = property.GetValue(viewModel); } catch (Exception e) { value = "(" + e.GetBaseException().Message + ")"; }
                Console.WriteLine(value is ICommand ? $"   {property.Name} (command)" : $"   {property.Name} = {Describe(value)}");
            }
        }

        static string Describe(object value)
        {
            if (value is IEnumerable items && !(value is string))
            {
                var index = 0;
                return "[" + string.Join("; ", items.Cast<object>().Select(item => $"#{index++} {Label(item)}")) + "]";
            }
            return Label(value);
        }

        // An item shows the text a row shows: its first name-like property (or its Item's), else its own text.
        static string Label(object value)
        {
            var text = value?.GetType().GetProperties().FirstOrDefault(p => p.PropertyType == typeof(string) && p.GetIndexParameters().Length == 0 && new[] { "DisplayName", "Name", "Title", "Text" }.Contains(p.Name));
            var item = text == null ? value?.GetType().GetProperty("Item") : null;
            return text != null ? $"{text.GetValue(value)} ({value.GetType().Name})" : item != null ? Label(item.GetValue(value)) : value?.ToString() ?? "null";
        }

        // A value typed by the user; "#N" (or N, for a type that isn't a number) picks the Nth row of
        // a list on the screen that holds values of the wanted type, as a tap on that row does.
        static object Convert(string text, Type type, object viewModel)
        {
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (underlying == typeof(string) || underlying == typeof(object) && !text.StartsWith("#"))
                return text;
            if (underlying.IsEnum)
                return Enum.Parse(underlying, text, true);
            if (underlying.IsPrimitive || underlying == typeof(decimal))
                return System.Convert.ChangeType(text, underlying, System.Globalization.CultureInfo.InvariantCulture);
            var index = int.Parse(text.TrimStart('#'));
            return Members(viewModel).Select(p => p.GetValue(viewModel)).OfType<IEnumerable>().Where(list => !(list is string))
                .Select(list => list.Cast<object>().ToList()).Where(list => list.Count > index && type.IsInstanceOfType(list[index]))
                .Select(list => list[index]).First();
        }
    }
}
