// Stand-in for the host IDE's component model: only the injection that the add-on uses, doing its
// real work for [InjectSingleInstance] properties.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace PELTELOR.ElreVia.Core.ComponentModel
{
    public interface IDependencyInjectable
    {
        void InjectionComplete();
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class InjectSingleInstanceAttribute : Attribute
    {
        public bool Shared { get; set; }
    }

    public interface ISharedSingleInstanceProvider<T>
    {
        T Value { get; }
    }

    public class ComponentModel
    {
        public static ComponentModel Singleton { get; } = new ComponentModel();

        /// <summary>
        /// The one shared instance of each service type, created when first read.
        /// </summary>
        readonly Dictionary<Type, Lazy<object>> _instances = new Dictionary<Type, Lazy<object>>();

        /// <summary>
        /// Sets each [InjectSingleInstance] property of the type, private setters included, to a
        /// provider of the shared instance of the stand-in class that implements its service type.
        /// </summary>
        public void InjectDependencies(object target, Type type)
        {
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (property.GetCustomAttribute<InjectSingleInstanceAttribute>() == null)
                {
                    continue;
                }
                Type service = property.PropertyType.GetGenericArguments()[0];
                Lazy<object> instance;
                lock (_instances)
                {
                    if (!_instances.TryGetValue(service, out instance))
                    {
                        instance = new Lazy<object>(() => Activator.CreateInstance(typeof(ComponentModel).Assembly.GetTypes().Single(t => t.IsClass && !t.IsAbstract && service.IsAssignableFrom(t))));
                        _instances.Add(service, instance);
                    }
                }
                property.SetValue(target, Activator.CreateInstance(typeof(Provider<>).MakeGenericType(service), instance));
            }
            (target as IDependencyInjectable)?.InjectionComplete();
        }

        class Provider<T> : ISharedSingleInstanceProvider<T>
        {
            readonly Lazy<object> _instance;

            public Provider(Lazy<object> instance)
            {
                _instance = instance;
            }

            public T Value
            {
                get { return (T)_instance.Value; }
            }
        }
    }
}
