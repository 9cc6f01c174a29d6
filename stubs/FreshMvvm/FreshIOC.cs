// Stand-in for the FreshMvvm package (not served here): only the members AppStandard calls.
// A small IoC container: interface-to-type and instance registrations, and constructor
// injection (the constructor with the most parameters that can all be resolved wins).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace FreshMvvm
{
    public interface IRegisterOptions
    {
        IRegisterOptions AsSingleton();
    }

    public interface IFreshIOC
    {
        IRegisterOptions Register<TInterface, TImpl>() where TInterface : class where TImpl : class, TInterface;
        IRegisterOptions Register<T>(T instance) where T : class;
        T Resolve<T>() where T : class;
    }

    public static class FreshIOC
    {
        public static IFreshIOC Container
        {
            get { return FreshIOCContainer.Instance; }
        }
    }

    internal class FreshIOCContainer : IFreshIOC
    {
        internal static readonly FreshIOCContainer Instance = new FreshIOCContainer();

        private class Registration : IRegisterOptions
        {
            public Type Implementation;
            public bool Singleton;
            public object Instance;

            public IRegisterOptions AsSingleton()
            {
                Singleton = true;
                return this;
            }
        }

        private readonly Dictionary<Type, Registration> registrations = new Dictionary<Type, Registration>();
        private readonly object sync = new object();

        public IRegisterOptions Register<TInterface, TImpl>() where TInterface : class where TImpl : class, TInterface
        {
            // Without AsSingleton, this stub builds a new instance on every Resolve of an
            // interface registration. TinyIoC, which backs FreshMvvm's default container, keeps an
            // interface or abstract registration as a singleton by default.
            return Add(typeof(TInterface), new Registration { Implementation = typeof(TImpl) });
        }

        public IRegisterOptions Register<T>(T instance) where T : class
        {
            return Add(typeof(T), new Registration { Implementation = typeof(T), Singleton = true, Instance = instance });
        }

        public T Resolve<T>() where T : class
        {
            return (T)Resolve(typeof(T));
        }

        internal object Resolve(Type type)
        {
            Registration registration;
            lock (sync)
            {
                registrations.TryGetValue(type, out registration);
            }
            if (registration == null)
            {
                return Construct(type);
            }
            if (!registration.Singleton)
            {
                return Construct(registration.Implementation);
            }
            lock (registration)
            {
                return registration.Instance ?? (registration.Instance = Construct(registration.Implementation));
            }
        }

        private IRegisterOptions Add(Type type, Registration registration)
        {
            lock (sync)
            {
                registrations[type] = registration;
            }
            return registration;
        }

        private bool CanResolve(Type type, int depth)
        {
            lock (sync)
            {
                if (registrations.ContainsKey(type))
                {
                    return true;
                }
            }
            return depth < 8 && IsConstructible(type) && FindConstructor(type, depth + 1) != null;
        }

        private static bool IsConstructible(Type type)
        {
            return type.IsClass && !type.IsAbstract && !type.IsArray && type != typeof(string) && !type.ContainsGenericParameters;
        }

        private ConstructorInfo FindConstructor(Type type, int depth)
        {
            return type.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => CanResolve(p.ParameterType, depth)));
        }

        private object Construct(Type type)
        {
            ConstructorInfo constructor = IsConstructible(type) ? FindConstructor(type, 0) : null;
            if (constructor == null)
            {
                throw new InvalidOperationException("FreshIOC: cannot resolve " + type.FullName);
            }
            object[] arguments = constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray();
            try
            {
                return constructor.Invoke(arguments);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }
}
