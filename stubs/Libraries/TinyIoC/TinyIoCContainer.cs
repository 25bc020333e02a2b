// Stand-in for the TinyIoC container (TinyIoC is a single source file that is not served here; the app's copy
// keeps only its enums): Register<TI, T>() (an interface or abstract type registered this way is a singleton, as
// in TinyIoC; AsSingleton() says so explicitly), Register<TI, T>(instance), and Resolve<T>() with constructor
// injection (the constructor with the most parameters that can all be resolved; unregistered concrete classes
// are built the same way, a new one each time).
using System.Reflection;

namespace TinyIoC
{
    public class TinyIoCResolutionException : Exception
    {
        public TinyIoCResolutionException(Type type)
            : base($"Unable to resolve type: {type.FullName}")
        {
        }
    }

    public sealed class TinyIoCContainer
    {
        /// <summary>How one registered type is built: a given instance, a single lazily built instance, or a new one each time.</summary>
        internal sealed class Registration
        {
            public Type Implementation;
            public bool IsSingleton;
            public object Instance;
        }

        public sealed class RegisterOptions
        {
            readonly Registration registration;

            internal RegisterOptions(Registration registration) => this.registration = registration;

            public RegisterOptions AsSingleton()
            {
                registration.IsSingleton = true;
                return this;
            }
        }

        readonly object gate = new();
        readonly Dictionary<Type, Registration> registrations = new();

        public RegisterOptions Register<RegisterType, RegisterImplementation>()
            where RegisterType : class
            where RegisterImplementation : class, RegisterType
        {
            var type = typeof(RegisterType);
            return Add(type, new Registration
            {
                Implementation = typeof(RegisterImplementation),
                IsSingleton = type.IsInterface || type.IsAbstract,
            });
        }

        public RegisterOptions Register<RegisterType, RegisterImplementation>(RegisterImplementation instance)
            where RegisterType : class
            where RegisterImplementation : class, RegisterType
        {
            return Add(typeof(RegisterType), new Registration
            {
                Implementation = typeof(RegisterImplementation),
                IsSingleton = true,
                Instance = instance,
            });
        }

        public ResolveType Resolve<ResolveType>()
            where ResolveType : class
        {
            return (ResolveType)Resolve(typeof(ResolveType));
        }

        RegisterOptions Add(Type type, Registration registration)
        {
            lock (gate)
                registrations[type] = registration;
            return new RegisterOptions(registration);
        }

        object Resolve(Type type)
        {
            Registration registration;
            lock (gate)
                registrations.TryGetValue(type, out registration);

            if (registration == null)
            {
                if (!CanConstruct(type, new HashSet<Type>()))
                    throw new TinyIoCResolutionException(type);
                return Construct(type);
            }

            if (!registration.IsSingleton)
                return Construct(registration.Implementation);

            lock (registration)
                return registration.Instance ??= Construct(registration.Implementation);
        }

        bool CanResolve(Type type, HashSet<Type> visiting)
        {
            lock (gate)
            {
                if (registrations.ContainsKey(type))
                    return true;
            }
            return CanConstruct(type, visiting);
        }

        /// <summary>An unregistered concrete class can be built when one of its constructors takes only resolvable types.</summary>
        bool CanConstruct(Type type, HashSet<Type> visiting)
        {
            if (!type.IsClass || type.IsAbstract || type == typeof(string) || type.ContainsGenericParameters || !visiting.Add(type))
                return false;
            try
            {
                return type.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                    .Any(constructor => constructor.GetParameters().All(parameter => CanResolve(parameter.ParameterType, visiting)));
            }
            finally
            {
                visiting.Remove(type);
            }
        }

        object Construct(Type implementation)
        {
            var constructors = implementation.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderByDescending(constructor => constructor.GetParameters().Length);
            foreach (var constructor in constructors)
            {
                var parameters = constructor.GetParameters();
                var visiting = new HashSet<Type> { implementation };
                if (parameters.All(parameter => CanResolve(parameter.ParameterType, visiting)))
                {
                    var arguments = parameters.Select(parameter => Resolve(parameter.ParameterType)).ToArray();
                    try
                    {
                        return constructor.Invoke(arguments);
                    }
                    catch (TargetInvocationException exception) when (exception.InnerException != null)
                    {
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
                    }
                }
            }
            throw new TinyIoCResolutionException(implementation);
        }
    }
}
