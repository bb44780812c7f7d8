// Stand-in for MvvmCross's MvxFluentBindingDescriptionSet<TOwner, TSource>: collects bindings; Apply binds them to the owner's data context.
using System;
using System.Collections.Generic;

namespace MvvmCross.Binding.BindingContext
{
    public class MvxFluentBindingDescriptionSet<TOwner, TSource>
        where TOwner : class, IMvxBindingContextOwner
    {
        private readonly TOwner owner;
        private readonly List<Func<object, IDisposable>> descriptions = new List<Func<object, IDisposable>>();

        public MvxFluentBindingDescriptionSet(TOwner owner)
        {
            this.owner = owner;
        }

        public MvxFluentBindingDescription<TTarget, TSource> Bind<TTarget>(TTarget target)
            where TTarget : class
        {
            var description = new MvxFluentBindingDescription<TTarget, TSource>(target);
            descriptions.Add(description.Apply);
            return description;
        }

        public void Apply()
        {
            foreach (var description in descriptions)
            {
                owner.BindingContext.RegisterBinding(description(owner.BindingContext.DataContext));
            }

            descriptions.Clear();
        }
    }
}
