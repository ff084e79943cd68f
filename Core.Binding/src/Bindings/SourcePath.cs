using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using Core.Binding.Exceptions;
using Core.Binding.WeakSubscription;

namespace Core.Binding.Bindings
{
    /// <summary>
    /// Follows a property path (vm => vm.A.B) from a data context. Every object on the path that
    /// implements INotifyPropertyChanged is watched weakly, and Changed is raised when the value at the
    /// end of the path may have changed. An empty path (vm => vm) stands for the data context itself.
    /// </summary>
    internal sealed class SourcePath : IDisposable
    {
        private readonly MemberInfo[] _members;
        private readonly IDisposable[] _subscriptions;
        private readonly object[] _owners;
        private object _dataContext;

        public SourcePath(LambdaExpression expression)
        {
            _members = ParseMembers(expression);
            _subscriptions = new IDisposable[_members.Length];
            _owners = new object[_members.Length];
        }

        public event Action Changed;

        public object DataContext
        {
            set
            {
                _dataContext = value;
                Attach();
            }
        }

        public Type ValueType => _members.Length == 0 ? typeof(object) : GetMemberType(_members[_members.Length - 1]);

        /// <summary>
        /// False when an object before the end of the path is null.
        /// </summary>
        public bool TryGetValue(out object value)
        {
            value = _dataContext;
            foreach (var member in _members)
            {
                if (value == null)
                {
                    return false;
                }

                value = GetMemberValue(member, value);
            }

            return _members.Length > 0 || value != null;
        }

        /// <summary>
        /// Writes the last property of the path; does nothing while an object before it is null.
        /// </summary>
        public void SetValue(object value)
        {
            if (_members.Length == 0)
            {
                throw new BindingCoreException("The data context itself cannot be written by a binding");
            }

            object owner = _dataContext;
            for (var i = 0; i < _members.Length - 1 && owner != null; i++)
            {
                owner = GetMemberValue(_members[i], owner);
            }

            if (owner == null)
            {
                return;
            }

            var last = _members[_members.Length - 1];
            var coerced = ValueCoercion.Coerce(value, GetMemberType(last));
            if (last is PropertyInfo property)
            {
                // A property read through an interface without a setter is written through the object's own property.
                (property.CanWrite ? property : owner.GetType().GetProperty(property.Name) ?? property).SetValue(owner, coerced);
            }
            else
            {
                ((FieldInfo)last).SetValue(owner, coerced);
            }
        }

        public void Dispose()
        {
            Detach();
            _dataContext = null;
        }

        internal static MemberInfo[] ParseMembers(LambdaExpression expression)
        {
            var members = new List<MemberInfo>();
            var body = StripConversions(expression.Body);
            while (body is MemberExpression member)
            {
                members.Insert(0, member.Member);
                body = StripConversions(member.Expression);
            }

            if (!(body is ParameterExpression))
            {
                throw new BindingCoreException("Only a chain of properties can be bound: " + expression);
            }

            return members.ToArray();
        }

        internal static Type GetMemberType(MemberInfo member)
        {
            return member is PropertyInfo property ? property.PropertyType : ((FieldInfo)member).FieldType;
        }

        private static object GetMemberValue(MemberInfo member, object owner)
        {
            return member is PropertyInfo property ? property.GetValue(owner) : ((FieldInfo)member).GetValue(owner);
        }

        private static Expression StripConversions(Expression expression)
        {
            while (expression is UnaryExpression unary &&
                   (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked || unary.NodeType == ExpressionType.TypeAs))
            {
                expression = unary.Operand;
            }

            return expression;
        }

        private void Attach()
        {
            Detach();
            var owner = _dataContext;
            for (var i = 0; i < _members.Length && owner != null; i++)
            {
                _owners[i] = owner;
                if (owner is INotifyPropertyChanged notifying)
                {
                    _subscriptions[i] = notifying.WeakSubscribe(OnPropertyChanged);
                }

                owner = i < _members.Length - 1 ? GetMemberValue(_members[i], owner) : null;
            }
        }

        private void Detach()
        {
            for (var i = 0; i < _members.Length; i++)
            {
                _subscriptions[i]?.Dispose();
                _subscriptions[i] = null;
                _owners[i] = null;
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            for (var i = 0; i < _members.Length; i++)
            {
                if (!ReferenceEquals(_owners[i], sender) ||
                    !(string.IsNullOrEmpty(args.PropertyName) || args.PropertyName == _members[i].Name))
                {
                    continue;
                }

                // A change before the end of the path replaces the objects after it.
                if (i < _members.Length - 1)
                {
                    Attach();
                }

                Changed?.Invoke();
                return;
            }
        }
    }
}
