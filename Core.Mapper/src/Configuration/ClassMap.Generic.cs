using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Core.Mapper.Attributes;
using Core.Mapper.Dependency;
using Core.Mapper.Dictionary;

namespace Core.Mapper.Configuration
{
    /// <summary>
    /// Lists the members of T that are stored, each under a name. Names are the keys of saved
    /// data, so they must stay as they are once data was saved under them.
    /// </summary>
    public abstract class ClassMap<T> : ClassMap
    {
        private readonly List<MemberMap<T>> _members = new List<MemberMap<T>>();

        internal override Type MappedType => typeof(T);

        internal override void StoreObject(object source, IObjectStorage storage, IMappingContext context)
        {
            foreach (var member in _members)
            {
                member.Store((T)source, storage, context);
            }
        }

        internal override void RestoreObject(IObjectStorage storage, object target, IMappingContext context)
        {
            foreach (var member in _members)
            {
                member.Restore(storage, (T)target, context);
            }
        }

        private TMap Add<TMap>(TMap member) where TMap : MemberMap<T>
        {
            _members.Add(member);
            return member;
        }

        #region Plain values

        protected AttributeMap<T, TProp> Map<TProp>(string name, Func<T, TProp> get, Action<T, TProp> set)
        {
            return Add(new AttributeMap<T, TProp>(name, get, set));
        }

        protected AttributeMap<T, TProp> Map<TProp>(Expression<Func<T, TProp>> member, Func<T, TProp> get, Action<T, TProp> set)
        {
            return Map(MemberExpressions.GetName(member), get, set);
        }

        protected AttributeMap<T, TProp> Map<TProp>(Expression<Func<T, TProp>> member, Func<T, TProp> get)
        {
            return Map(MemberExpressions.GetName(member), get, MemberExpressions.CreateSetter(member));
        }

        protected AttributeMap<T, TProp> Map<TProp>(Expression<Func<T, TProp>> member, Action<T, TProp> set)
        {
            return Map(MemberExpressions.GetName(member), member.Compile(), set);
        }

        protected AttributeMap<T, TProp> Map<TProp>(Expression<Func<T, TProp>> member)
        {
            return Map(MemberExpressions.GetName(member), member.Compile(), MemberExpressions.CreateSetter(member));
        }

        protected AttributeMap<T, TProp> Map<TProp>(Expression<Func<T, TProp>> member, string name)
        {
            return Map(name, member.Compile(), MemberExpressions.CreateSetter(member));
        }

        #endregion

        #region Enums stored as int

        protected AttributeMap<T, TEnum> MapIntEnum<TEnum>(string name, Func<T, TEnum> get, Action<T, TEnum> set)
        {
            return Map(name, get, set).StoreAsInt();
        }

        protected AttributeMap<T, TEnum> MapIntEnum<TEnum>(Expression<Func<T, TEnum>> member, Action<T, TEnum> set)
        {
            return Map(member, set).StoreAsInt();
        }

        #endregion

        #region Nested objects

        /// <summary>
        /// The member is stored through its own class map. A member stored as null, or missing
        /// while the member is null, is restored as a new, empty object.
        /// </summary>
        protected void MapAsReference<TRef>(string name, Func<T, TRef> get, Action<T, TRef> set)
        {
            Add(new ReferenceMap<T, TRef>(name, get, set, false));
        }

        protected void MapAsReference<TRef>(Expression<Func<T, TRef>> member, Action<T, TRef> set)
        {
            MapAsReference(MemberExpressions.GetName(member), member.Compile(), set);
        }

        /// <summary>
        /// Like MapAsReference, but a member stored as null is restored as null.
        /// </summary>
        protected void MapAsNullable<TRef>(string name, Func<T, TRef> get, Action<T, TRef> set)
        {
            Add(new ReferenceMap<T, TRef>(name, get, set, true));
        }

        /// <summary>
        /// Each element is stored through its class map; the collection is stored as a sequence of
        /// storages.
        /// </summary>
        protected CollectionMap<T, TCollection> MapAsCollection<TCollection>(string name, Func<T, TCollection> get, Action<T, TCollection> set)
        {
            return Add(new CollectionMap<T, TCollection>(name, get, set));
        }

        /// <summary>
        /// Keys are stored as they are; values through their class map when their type has one,
        /// otherwise as they are.
        /// </summary>
        protected void MapAsDictionary<TDictionary>(string name, Func<T, TDictionary> get, Action<T, TDictionary> set)
        {
            Add(new DictionaryMap<T, TDictionary>(name, get, set));
        }

        protected void MapAsDictionary<TDictionary>(Expression<Func<T, TDictionary>> member, Action<T, TDictionary> set)
        {
            MapAsDictionary(MemberExpressions.GetName(member), member.Compile(), set);
        }

        protected void MapAsDictionary<TDictionary>(Expression<Func<T, TDictionary>> member, Func<T, TDictionary> get, Action<T, TDictionary> set)
        {
            MapAsDictionary(MemberExpressions.GetName(member), get, set);
        }

        #endregion
    }
}
