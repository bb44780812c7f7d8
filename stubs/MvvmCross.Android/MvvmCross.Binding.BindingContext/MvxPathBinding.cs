// Stand-in for MvvmCross's binding engine: copies the value at a source path into a target property on the main thread, again on each PropertyChanged along the path; Checked, Progress and X-with-XChanged targets write back.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Android.Widget;

namespace MvvmCross.Binding.BindingContext
{
    internal sealed class MvxPathBinding : IDisposable
    {
        private readonly object target;
        private readonly PropertyInfo targetProperty;
        private readonly object source;
        private readonly string[] path;
        private readonly List<(INotifyPropertyChanged Source, PropertyChangedEventHandler Handler)> hooks = new List<(INotifyPropertyChanged, PropertyChangedEventHandler)>();
        private bool disposed;
        private bool settingTarget;

        public MvxPathBinding(object target, string targetName, object source, string[] path, bool oneWay)
        {
            this.target = target;
            this.source = source;
            this.path = path;
            targetProperty = Property(target.GetType(), targetName);
            if (targetProperty?.CanWrite != true)
            {
                Console.Error.WriteLine("Binding ignored: " + target.GetType().Name + " has no settable " + targetName);
                return;
            }

            Update();
            if (!oneWay && target is CompoundButton button && targetName == "Checked")
            {
                button.CheckedChange += (sender, args) => WriteBack();
            }

            if (!oneWay && target is SeekBar bar && targetName == "Progress")
            {
                bar.ProgressChanged += (sender, args) => WriteBack();
            }

            // MvvmCross's convention: a target property X with an event XChanged is two-way.
            var changed = target.GetType().GetEvent(targetName + "Changed");
            if (!oneWay && changed?.EventHandlerType == typeof(EventHandler))
            {
                changed.AddEventHandler(target, new EventHandler((sender, args) => WriteBack()));
            }
        }

        internal static string[] Path(LambdaExpression expression)
        {
            var names = new List<string>();
            for (var body = expression.Body is UnaryExpression convert ? convert.Operand : expression.Body; body is MemberExpression member; body = member.Expression)
            {
                names.Insert(0, member.Member.Name);
            }

            return names.ToArray();
        }

        public void Dispose()
        {
            lock (hooks)
            {
                disposed = true;
                Unhook();
            }
        }

        // Hooks every object along the path afresh, then hands the value at its end (if reached) to the target.
        private void Update()
        {
            lock (hooks)
            {
                if (disposed)
                {
                    return;
                }

                Unhook();
                var value = source;
                foreach (var name in path)
                {
                    if (value is INotifyPropertyChanged notifying)
                    {
                        PropertyChangedEventHandler handler = (sender, args) =>
                        {
                            if (string.IsNullOrEmpty(args.PropertyName) || args.PropertyName == name)
                            {
                                Update();
                            }
                        };
                        notifying.PropertyChanged += handler;
                        hooks.Add((notifying, handler));
                    }

                    var property = value == null ? null : Property(value.GetType(), name);
                    if (property == null)
                    {
                        if (value != null)
                        {
                            Console.Error.WriteLine("Binding source " + value.GetType().Name + " has no " + name);
                        }

                        return;
                    }

                    value = property.GetValue(value);
                }

                void SetTarget()
                {
                    if (!disposed)
                    {
                        settingTarget = true;
                        Set(targetProperty, target, value);
                        settingTarget = false;
                    }
                }

                if (global::Android.Host.IsMainThread)
                {
                    SetTarget();
                }
                else
                {
                    global::Android.Host.Post(SetTarget);
                }
            }
        }

        private void WriteBack()
        {
            var owner = source;
            for (var i = 0; i < path.Length - 1 && owner != null; i++)
            {
                owner = Property(owner.GetType(), path[i])?.GetValue(owner);
            }

            var property = owner == null || settingTarget || disposed ? null : Property(owner.GetType(), path.Last());
            if (property?.CanWrite == true)
            {
                Set(property, owner, targetProperty.GetValue(target));
            }
        }

        private void Unhook()
        {
            hooks.ForEach(hook => hook.Source.PropertyChanged -= hook.Handler);
            hooks.Clear();
        }

        private static PropertyInfo Property(Type type, string name) => type.GetProperties().FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0);

        // A failed set is reported, not thrown; text targets take any value as its text.
        private static void Set(PropertyInfo property, object owner, object value)
        {
            try
            {
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                property.SetValue(owner, value == null || type.IsInstanceOfType(value) ? value : type == typeof(string) ? value.ToString() : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine("Binding of " + owner.GetType().Name + "." + property.Name + " failed: " + (exception.InnerException ?? exception).Message);
            }
        }
    }
}
