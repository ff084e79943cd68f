/*
 * A holder that simply wraps a LayoutInflater, plus an extension that finds the inflater behind
 * any holder. Binding contexts are followed down their holder chain until a simple holder is
 * reached.
 */
using System;
using Android.Views;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.CoreBinding.Binding
{
    public class MvxSimpleLayoutInflaterHolder : IMvxLayoutInflaterHolder
    {
        public MvxSimpleLayoutInflaterHolder(LayoutInflater layoutInflater)
        {
            LayoutInflater = layoutInflater;
        }

        public LayoutInflater LayoutInflater { get; }
    }

    public static class LayoutInflaterHolderExtensions
    {
        /// <summary>The inflater a holder carries; a binding context passes on the one of its holder.</summary>
        public static LayoutInflater GetLayoutInflater(this IMvxLayoutInflaterHolder holder)
        {
            switch (holder)
            {
                case MvxSimpleLayoutInflaterHolder simple:
                    return simple.LayoutInflater;
                // A context is followed only when its holder is not the context itself, which
                // stops a self-reference from recursing forever. Otherwise the lookup recurses, so
                // context → context → simple holder returns the simple holder's inflater.
                case IMvxAndroidBindingContext context when !ReferenceEquals(context.LayoutInflaterHolder, context):
                    return context.LayoutInflaterHolder.GetLayoutInflater();
                default:
                    // Any other holder type ends here, and so does a null holder, since type
                    // patterns never match null; in that case the message names no type.
                    throw new InvalidOperationException("No layout inflater in " + holder?.GetType().Name);
            }
        }
    }
}
