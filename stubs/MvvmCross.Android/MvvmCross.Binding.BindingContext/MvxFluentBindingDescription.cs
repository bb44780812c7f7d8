// Stand-in for MvvmCross's MvxFluentBindingDescription<TTarget, TSource>: one binding of a target property (Text unless named) to a source property path.
using System;
using System.Linq;
using System.Linq.Expressions;

namespace MvvmCross.Binding.BindingContext
{
    public class MvxFluentBindingDescription<TTarget, TSource>
        where TTarget : class
    {
        private readonly TTarget target;
        /// <summary>
        /// Every target defaults to Text here; MvvmCross picks a default per view type.
        /// </summary>
        private string targetProperty = "Text";
        private string[] sourcePath = new string[0];
        private bool oneWay;

        internal MvxFluentBindingDescription(TTarget target)
        {
            this.target = target;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetPropertyPath)
        {
            targetProperty = MvxPathBinding.Path(targetPropertyPath).Last();
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To<TProperty>(Expression<Func<TSource, TProperty>> sourcePropertyPath)
        {
            sourcePath = MvxPathBinding.Path(sourcePropertyPath);
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(string sourcePropertyPath)
        {
            sourcePath = sourcePropertyPath.Split('.');
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> OneWay()
        {
            oneWay = true;
            return this;
        }

        internal IDisposable Apply(object source) => new MvxPathBinding(target, targetProperty, source, sourcePath, oneWay);
    }
}
