/*
 * Scans a type once by reflection for [Inject] fields and writable properties and for
 * parameterless methods marked [InitMethod] or [DestroyMethod]. The result is kept per type for
 * Injector.InjectMember and BindingTable.Dispose. The scan walks the inheritance chain from the
 * most basic class down, so base members and methods come before derived ones. InjectPoint carries
 * the lookup key for one member and writes the resolved value into it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using FF.IOC.Binding;
using FF.IOC.Injection;

namespace FF.IOC
{
    /// <summary>
    /// 一个注入点（字段或属性）
    /// </summary>
    internal sealed class InjectPoint
    {
        public string Name;
        public Key Key;
        public InjectAttribute Attribute;
        /// <summary>
        /// NewPoint fills these with as-casts, and it only ever receives a field or a property, so
        /// exactly one of Field and Property is non-null.
        /// </summary>
        public FieldInfo Field;
        public PropertyInfo Property;

        public void Set(object target, object value)
        {
            if (Field != null)
            {
                Field.SetValue(target, value);
            }
            else
            {
                Property.SetValue(target, value, null);
            }
        }
    }

    /// <summary>
    /// 类型的注入信息（注入点、初始化与销毁方法），按类型缓存
    /// </summary>
    internal sealed class TypeInfoCache
    {
        /// <summary>
        /// DeclaredOnly limits each query to one class of the chain, so every member is found once,
        /// at its declaring class, including private members of base classes.
        /// </summary>
        private const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// Entries are never removed, so each type is scanned once for the life of the program.
        /// </summary>
        private static readonly Dictionary<Type, TypeInfoCache> sCache = new Dictionary<Type, TypeInfoCache>();

        public readonly List<InjectPoint> Points = new List<InjectPoint>();
        public readonly List<MethodInfo> InitMethods = new List<MethodInfo>();
        public readonly List<MethodInfo> DestroyMethods = new List<MethodInfo>();

        public static TypeInfoCache Get(Type type)
        {
            // The scan runs inside the lock, so two threads asking for the same new type get the
            // same cached instance.
            lock (sCache)
            {
                TypeInfoCache info;
                if (!sCache.TryGetValue(type, out info))
                {
                    info = new TypeInfoCache(type);
                    sCache[type] = info;
                }
                return info;
            }
        }

        private TypeInfoCache(Type type)
        {
            // 从基类到子类
            List<Type> chain = new List<Type>();
            // Stops before object and prepends each type; for C : B : A the chain becomes A, B, C.
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                chain.Insert(0, t);
            }
            // An override shares its base definition with the method it overrides. Only the first
            // marked declaration in the chain is kept, and later overrides are skipped, which
            // gives one call per virtual method.
            HashSet<MethodInfo> seen = new HashSet<MethodInfo>();
            foreach (Type t in chain)
            {
                foreach (FieldInfo f in t.GetFields(ALL))
                {
                    InjectAttribute attr = (InjectAttribute)Attribute.GetCustomAttribute(f, typeof(InjectAttribute));
                    if (attr != null)
                    {
                        Points.Add(NewPoint(f.Name, f.FieldType, f, attr));
                    }
                }
                foreach (PropertyInfo p in t.GetProperties(ALL))
                {
                    InjectAttribute attr = (InjectAttribute)Attribute.GetCustomAttribute(p, typeof(InjectAttribute));
                    // Marked properties without a setter are skipped silently.
                    if (attr != null && p.CanWrite)
                    {
                        InjectPoint point = NewPoint(p.Name, p.PropertyType, p, attr);
                        Points.Add(point);
                    }
                }
                foreach (MethodInfo m in t.GetMethods(ALL))
                {
                    // Marked methods that take parameters are ignored.
                    if (m.GetParameters().Length != 0)
                    {
                        continue;
                    }
                    MethodInfo baseDef = m.GetBaseDefinition();
                    if (seen.Contains(baseDef))
                    {
                        continue;
                    }
                    // With inherit true, an override also counts as marked when the method it
                    // overrides carries the attribute.
                    bool init = Attribute.IsDefined(m, typeof(InitMethodAttribute), true);
                    bool destroy = Attribute.IsDefined(m, typeof(DestroyMethodAttribute), true);
                    if (init || destroy)
                    {
                        seen.Add(baseDef);
                        // 通过基类定义调用：虚方法会调到最终的重写
                        if (init)
                        {
                            InitMethods.Add(baseDef);
                        }
                        if (destroy)
                        {
                            DestroyMethods.Add(baseDef);
                        }
                    }
                }
            }
        }

        private static InjectPoint NewPoint(string name, Type type, MemberInfo member, InjectAttribute attr)
        {
            NamedAttribute named = (NamedAttribute)Attribute.GetCustomAttribute(member, typeof(NamedAttribute));
            InjectPoint point = new InjectPoint();
            point.Name = name;
            // A [Named] on the member gives a named key; otherwise the key is the member's type
            // with a null name.
            point.Key = new Key(type, named == null ? null : named.Name);
            point.Attribute = attr;
            point.Field = member as FieldInfo;
            point.Property = member as PropertyInfo;
            return point;
        }
    }
}
