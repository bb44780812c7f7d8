/*
 * Each method subscribes to an event, reads or writes a property, or calls a constructor or method
 * on an Android, MvvmCross, ICommand, collection-notification or Console type, so those members
 * are referenced from code. The methods use only their parameters and the console, and keep no
 * state of their own. Most event handlers assign a value built from a property's current value
 * back to that property, and two bodies compute a value and then drop it.
 */
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;

namespace Oblalin.SmartApp.View.Droid
{
    /// <summary>
    /// No method here is called from within this class, and each overload is picked by the static
    /// type of the argument a caller passes.
    /// </summary>
    public class LinkerPleaseInclude
    {
        /// <summary>
        /// Touches View.Click and both the getter and the setter of ContentDescription; a null
        /// description is written back as the empty string.
        /// </summary>
        public void Include(Android.Views.View view)
        {
            view.Click += (sender, args) =>
            {
                view.ContentDescription = view.ContentDescription ?? string.Empty;
            };
        }

        public void Include(Button button)
        {
            button.Click += (sender, args) =>
            {
                button.Text = button.Text ?? string.Empty;
            };
        }

        public void Include(CheckBox checkBox)
        {
            checkBox.CheckedChange += (sender, args) =>
            {
                checkBox.Checked = !checkBox.Checked;
            };
        }

        public void Include(Switch @switch)
        {
            @switch.CheckedChange += (sender, args) =>
            {
                @switch.Checked = !@switch.Checked;
            };
        }

        public void Include(TextView text)
        {
            text.AfterTextChanged += (sender, args) =>
            {
                text.Text = text.Text ?? string.Empty;
            };
            // Unlike the Text access inside the handler, which runs only once the event fires,
            // Hint is read and written immediately when the method is called.
            text.Hint = (text.Hint ?? string.Empty);
        }

        public void Include(CheckedTextView text)
        {
            text.AfterTextChanged += (sender, args) =>
            {
                text.Text = text.Text ?? string.Empty;
            };
            text.Hint = (text.Hint ?? string.Empty);
        }

        /// <summary>
        /// CheckBox and Switch both derive from CompoundButton, so a caller holding either one
        /// typed as CompoundButton reaches this overload instead.
        /// </summary>
        public void Include(CompoundButton cb)
        {
            cb.CheckedChange += (sender, args) =>
            {
                cb.Checked = !cb.Checked;
            };
        }

        public void Include(SeekBar sb)
        {
            sb.ProgressChanged += (sender, args) =>
            {
                sb.Progress = 1 + sb.Progress;
             };

        }

        public void Include(RadioGroup radioGroup)
        {
            radioGroup.CheckedChange += (sender, args) =>
            {
                // Passes the event's CheckedId back into Check, which references both the
                // event-args member and the method.
                radioGroup.Check(args.CheckedId);
            };
        }

        public void Include(RadioButton radioButton)
        {
            radioButton.CheckedChange += (sender, args) =>
            {
                radioButton.Checked = args.IsChecked;
            };
        }

        public void Include(RatingBar ratingBar)
        {
            ratingBar.RatingBarChange += (sender, args) =>
            {
               ratingBar.Rating = 0.0f + ratingBar.Rating;
            };
        }

        public void Include(Android.App.Activity act)
        {
            act.Title = act.Title ?? string.Empty;
        }

        public void Include(INotifyCollectionChanged changed)
        {
            changed.CollectionChanged += (s, e) =>
            {
                // The formatted string is discarded; the call only reads all five
                // NotifyCollectionChangedEventArgs properties.
                string.Format("{0}{1}{2}{3}{4}", e.Action, e.NewItems, e.NewStartingIndex, e.OldItems,
                    e.OldStartingIndex);
            };
        }

        public void Include(ICommand command)
        {
            command.CanExecuteChanged += (sender, args) =>
            {
                // CanExecute and Execute are both called with null as the parameter, and Execute
                // runs only when CanExecute returns true.
                if (command.CanExecute(null))
                    command.Execute(null);
            };
        }

        public void Include(MvvmCross.IoC.MvxPropertyInjector injector)
        {
            // Assigning to the parameter only references the parameterless constructor; the
            // caller's variable keeps its value because the parameter is passed by value.
            injector = new MvvmCross.IoC.MvxPropertyInjector();
        }

        public void Include(INotifyPropertyChanged changed)
        {
            changed.PropertyChanged += (sender, e) =>
            {
                var test = e.PropertyName;
            };
        }

        public void Include(MvvmCross.Binding.BindingContext.MvxTaskBasedBindingContext context)
        {
            context.Dispose();
            // Disposes the passed context, then builds and disposes a fresh one, so both Dispose
            // and the parameterless constructor are referenced.
            new MvvmCross.Binding.BindingContext.MvxTaskBasedBindingContext().Dispose();
        }

        public void Include(MvvmCross.Navigation.MvxNavigationService service, MvvmCross.ViewModels.IMvxViewModelLoader loader)
        {
            // Passes null as the first constructor argument; the new service lives only in the
            // parameter and is dropped on return.
            service = new MvvmCross.Navigation.MvxNavigationService(null, loader);
        }

        public void Include(ConsoleColor color)
        {
            Console.Write(string.Empty);
            Console.WriteLine(string.Empty);

            // The color parameter is overwritten with the current foreground color, and the run of
            // assignments below leaves Console.ForegroundColor at DarkGray.
            color = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.Red;
            Console.ForegroundColor = ConsoleColor.Yellow;
            Console.ForegroundColor = ConsoleColor.Magenta;
            Console.ForegroundColor = ConsoleColor.White;
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.ForegroundColor = ConsoleColor.DarkGray;
        }
    }
}
