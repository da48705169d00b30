namespace ComponentPro.Exceptions {
    using System;
    using System.IO;
    using System.Reflection;
    using System.Collections.Generic;
    using System.Reflection.Emit;

    /// <summary>
    /// Creates an instance of a class with a default contructor without using reflection.
    /// </summary>
    internal class FastObjectFactory {
        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static FastObjectFactory factory = new FastObjectFactory();

        /// <summary>
        /// Creates an object that does not have arguments. With reflection and dynamic emitting,
        /// the method runs significantly faster than <see cref="System.Reflection.ConstructorInfo.Invoke">
        /// ConstructorInfo.Invoke</see>.
        /// </summary>
        /// <typeparam name="T">The type of the new object to create.</typeparam>
        /// <returns>The new object.</returns>
        /// <exception cref="System.IO.InvalidDataException">The type does not have a parameterless
        /// constructor.</exception>
        public static T Create<T>() {
            // The cast is needed because the cached delegate returns object; one delegate is built
            // per type and reused.
            return (T) FastObjectFactory.factory.GetCreateMethod(typeof(T)).Invoke();
        }

        /// <summary>
        /// Creates an object that does not have arguments. With reflection and dynamic emitting,
        /// the method runs significantly faster than <see cref="System.Reflection.ConstructorInfo.Invoke">
        /// ConstructorInfo.Invoke</see>.
        /// </summary>
        /// <param name="type">The object type to create.</param>
        /// <returns>The new object.</returns>
        /// <exception cref="System.IO.InvalidDataException">The type does not have a parameterless
        /// constructor.</exception>
        public static Object Create(Type type) {
            // Throws InvalidDataException when the type has no public parameterless constructor.
            return FastObjectFactory.factory.GetCreateMethod(type)();
        }

        // caches method delegates
        private Dictionary<Type, CreateObject> createMethods = new Dictionary<Type, CreateObject>();

        /// <summary>
        /// Default delegate to create an instance of a class.
        /// </summary>
        public delegate object CreateObject();

        /// <summary>
        /// Gets a method from cache, or create it if it's not in the cache yet.
        /// </summary>
        /// <param name="type">The type which has the constructor.
        /// It must have a parameterless public constructor.</param>
        /// <returns>Delegate whose target makes use of the parameterless constructor.</returns>
        public CreateObject GetCreateMethod(Type type) {
            CreateObject method;
            // Every lookup and store takes the cache lock, because the dictionary is not safe for concurrent reads and writes.
            lock (this.createMethods) {
                // double-check locking pattern
                lock (type) {
                    // Checked again under the lock, because another thread locking the same Type
                    // may have stored the delegate in between.
                    if (!this.createMethods.TryGetValue(type, out method)) {
                        // An empty argument list selects the parameterless constructor;
                        // GetConstructor(Type[]) only finds public instance constructors.
                        Type[] tt = new Type[]{};
                        // get ConstructorInfo (must have a parameterless contructor)
                        ConstructorInfo ci = type.GetConstructor(tt);
                        if (ci == null) {
                            throw new InvalidDataException(
                                       string.Format("Class '{0}' does not have a parameterless constructor.", type.Name));
                        }
                        // The last argument skips JIT visibility checks, so types that are not
                        // public can still be constructed by the emitted code.
                        DynamicMethod dm = new DynamicMethod("Create_" + type.Name, 
                                                             ci.DeclaringType, tt, true);
                        ILGenerator il = dm.GetILGenerator();
                        // Newobj allocates, runs the constructor and leaves the new object on the
                        // stack for Ret.
                        il.Emit(OpCodes.Newobj, ci);
                        il.Emit(OpCodes.Ret);
                        // The emitted method returns the declaring type, and binding it to a
                        // delegate returning object relies on that type being a reference type.
                        method = (CreateObject) dm.CreateDelegate(typeof(CreateObject));
                        // The delegate is stored only after it is fully built, so a reader never
                        // sees a half-made entry.
                        this.createMethods[type] = method;
                    }
                }
            }
            return method;
        }
    }

    /// <summary>
    /// Creates an instance of a class with a constructor and given argument without using reflection.
    /// </summary>
    /// <typeparam name="T0">The first argument type.</typeparam>
    class FastObjectFactory<T0> {
        // caches method delegates
        private Dictionary<Type, CreateObject> createMethods = new Dictionary<Type, CreateObject>();

        /// <summary>
        /// Default delegate to create an instance of a class.
        /// </summary>
        /// <param name="p0">The first argument whose type is T0</param>
        public delegate Object CreateObject(T0 p0);

        /// <summary>
        /// Gets a method from cache, or create it if it's not in the cache yet.
        /// </summary>
        /// <param name="type">The type which has the constructor.
        /// It must have a constructor that has one argument whose type matches T0.</param>
        /// <returns>Delegate whose target makes use of the specified constructor.</returns>
        public CreateObject GetCreateMethod(Type type) {
            // Each closed type such as FastObjectFactory<string> keeps its own cache, separate
            // from the non-generic one.
            CreateObject method;
            lock (this.createMethods) {
                // double-check locking pattern
                lock (type) {
                    if (!this.createMethods.TryGetValue(type, out method)) {
                        Type[] arguments = new Type[] { typeof(T0) };

                        // get ConstructorInfo (must have a specified type of contructor)
                        ConstructorInfo ci = type.GetConstructor(arguments);
                        if (ci == null) {
                            throw new InvalidDataException(
                                       string.Format("Class '{0}' does not have a constructor that has one parameter type {1}.",
                                                     type.Name, typeof(T0).Name));
                        }
                        DynamicMethod dm = new DynamicMethod("Create_" + type.Name, ci.DeclaringType, arguments, true);
                        ILGenerator il = dm.GetILGenerator();
                        // The dynamic method is static, so argument 0 is the constructor's single
                        // parameter, not a this reference.
                        il.Emit(OpCodes.Ldarg_0);
                        il.Emit(OpCodes.Newobj, ci);
                        il.Emit(OpCodes.Ret);
                        method = (CreateObject) dm.CreateDelegate(typeof(CreateObject));
                        this.createMethods[type] = method;
                    }
                }
            }
            return method;
        }
    }

    /// <summary>
    /// Creates an instance of a class with a constructor and given arguments without using reflection.
    /// </summary>
    /// <typeparam name="T0">The first argument type.</typeparam>
    /// <typeparam name="T1">The second argument type.</typeparam>
    class FastObjectFactory<T0, T1> {
        // caches method delegates
        private Dictionary<Type, CreateObject> createMethods = new Dictionary<Type, CreateObject>();

        /// <summary>
        /// Default delegate to create an instance of a class.
        /// </summary>
        /// <param name="p0">The first argument whose type is T0</param>
        /// <param name="p1">The second argument whose type is T1</param>
        public delegate Object CreateObject(T0 p0, T1 p1);

        /// <summary>
        /// Gets a method from cache, or create it if it's not in the cache yet.
        /// </summary>
        /// <param name="type">The type which has the constructor.
        /// It must have a constructor that has two arguments whose type matches T0 and T1</param>
        /// <returns>Delegate whose target makes use of the specified constructor.</returns>
        public CreateObject GetCreateMethod(Type type) {
            CreateObject method;
            lock (this.createMethods) {
                // double-check locking pattern
                lock (type) {
                    if (!this.createMethods.TryGetValue(type, out method)) {
                        Type[] arguments = new Type[] { typeof(T0), typeof(T1) };

                        // get ConstructorInfo (must have a specified type of contructor)
                        ConstructorInfo ci = type.GetConstructor(arguments);
                        if (ci == null) {
                            throw new InvalidDataException(
                                       string.Format("Class '{0}' does not have a constructor that has two parameter types {1} and {2}.",
                                                     type.Name, typeof(T0).Name, typeof(T1).Name));
                        }
                        DynamicMethod dm = new DynamicMethod("Create_" + type.Name, ci.DeclaringType, arguments, true);
                        ILGenerator il = dm.GetILGenerator();
                        // Arguments are pushed in declaration order, which must match the
                        // constructor's parameter order.
                        il.Emit(OpCodes.Ldarg_0);
                        il.Emit(OpCodes.Ldarg_1);
                        il.Emit(OpCodes.Newobj, ci);
                        il.Emit(OpCodes.Ret);
                        method = (CreateObject) dm.CreateDelegate(typeof(CreateObject));
                        this.createMethods[type] = method;
                    }
                }
            }
            return method;
        }
    }
}
