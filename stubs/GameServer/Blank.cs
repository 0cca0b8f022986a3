// Stand-in for the game's server: the blank answer bodies. Blank.Of(type) is an object of a ProtoEx contract type with
// every field at its plainest: numbers 0, strings "", lists and maps empty, nested contract objects blank in turn (a
// type already being filled further up is left null, so the recursion ends).
using System;
using System.Collections;
using System.Collections.Generic;
using FF.ProtoEx;

namespace GameServer
{
    public static class Blank
    {
        public static T Of<T>()
        {
            return (T)Of(typeof(T));
        }

        public static object Of(Type type)
        {
            return Of(type, new HashSet<Type>());
        }

        private static object Of(Type type, HashSet<Type> filling)
        {
            if (type == typeof(string))
            {
                return string.Empty;
            }
            if (type.IsValueType)
            {
                return Activator.CreateInstance(type);
            }
            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            if (type.IsGenericType && (typeof(IEnumerable).IsAssignableFrom(type)))
            {
                Type[] args = type.GetGenericArguments();
                Type concrete = args.Length == 2
                    ? typeof(Dictionary<,>).MakeGenericType(args)
                    : typeof(List<>).MakeGenericType(args);
                return type.IsAssignableFrom(concrete) ? Activator.CreateInstance(concrete) : Activator.CreateInstance(type);
            }
            if (!Attribute.IsDefined(type, typeof(ProtoExContractAttribute), false) || filling.Contains(type))
            {
                return null;
            }
            ContractInfo info = ContractInfo.Get(type);
            object obj = info.NewInstance();
            filling.Add(type);
            foreach (ContractField field in info.Fields)
            {
                field.Set(obj, Of(field.Type, filling));
            }
            filling.Remove(type);
            return obj;
        }
    }
}
