/*
 * Runs a series of Autofac registration demos, each building its own container, resolving an
 * IAnimal or a closed generic type, and writing the result through Trace. Every method keeps the
 * same order: create a ContainerBuilder, register, Build, then Resolve, because resolution only
 * works against the built container and registrations must be in place before Build. The Builder
 * property is the only shared state, and each method overwrites it first. PrintInstance turns an
 * IAnimal's Cry tuple into one line of text.
 */
using Autofac;
using Autofac.Builder;
using Autofac.Configuration;
using Autofac.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace AutofacDemo
{
    public class AutofacUsage
    {
        /// <summary>
        /// Replaced by a new ContainerBuilder in every method, because a builder can be built only
        /// once.
        /// </summary>
        public ContainerBuilder Builder { get; set; }

        /// <summary>
        /// RegisterInstance-注册一个实例
        /// </summary>
        public void RegisterInstance1()
        {
            Builder = new ContainerBuilder();
            // The same Cat object is handed back on every Resolve, so this prints 10-Tom-Cat is
            // here!.
            Builder.RegisterInstance<Cat>(new Cat(10, "Tom")).As<IAnimal>();
            IContainer container = Builder.Build();
            IAnimal cat = container.Resolve<IAnimal>();
            PrintInstance(cat);
        }

        /// <summary>
        /// Register-通过提供一个委托来构造相应接口的实现
        /// </summary>
        public void RegisterInstance2()
        {
            Builder = new ContainerBuilder();
            // The delegate runs on each Resolve, so every call constructs a new Cat(11, "Tom").
            Builder.Register<Cat>(c => new Cat(11, "Tom")).As<IAnimal>();
            IContainer container = Builder.Build();
            IAnimal cat = container.Resolve<IAnimal>();
            PrintInstance(cat);
        }

        /// <summary>
        /// Register-通过提供一个委托和传入参数来构造相应接口的实现
        /// </summary>
        public void RegisterInstance3()
        {
            Builder = new ContainerBuilder();
            int condition = 10;
            // The lambda captures condition, which is 10 here, so 10 > 3 holds and the result is
            // Cat(1, "Tom"); the SmallCat branch runs only when condition is 3 or less.
            Builder.Register<Cat>((c, p) =>
            {
                if (condition > 3)
                    return new Cat(1, "Tom");
                else
                    return new SmallCat(2, "Jack");
            }).As<IAnimal>();
            IContainer container = Builder.Build();
            IAnimal cat = container.Resolve<IAnimal>();
            PrintInstance(cat);
        }

        /// <summary>
        /// RegisterType-构造函数无参数
        /// </summary>
        public void RegisterTypeNoneParameterConstructor()
        {
            Builder = new ContainerBuilder();
            // Autofac picks the constructor with the most parameters it can fill; int and string
            // are not registered, so only Cat() qualifies and the output is 0--Cat is here!.
            Builder.RegisterType<Cat>().As<IAnimal>();
            IContainer container = Builder.Build();
            IAnimal cat = container.Resolve<IAnimal>();
            PrintInstance(cat);
        }

        /// <summary>
        /// RegisterType-构造函数只有一个参数
        /// </summary>
        public void RegisterTypeIncludeOneParameterConstructor1()
        {
            Builder = new ContainerBuilder();
            // The named value matches only a parameter called age, so Cat(int age) becomes usable
            // while the two-argument constructor still lacks name, giving Age 1 and an empty Name.
            Builder.RegisterType<Cat>().WithParameter("age", 1).As<IAnimal>();
            IContainer container = Builder.Build();
            IAnimal cat = container.Resolve<IAnimal>();
            PrintInstance(cat);
        }
        /// <summary>
        /// RegisterType-构造函数只有一个参数
        /// </summary>
        public void RegisterTypeIncludeOneParameterConstructor2()
        {
            Builder = new ContainerBuilder();
            // A TypedParameter matches any int parameter whatever its name, so Cat(int age)
            // receives 2.
            Builder.RegisterType<Cat>().WithParameter(new TypedParameter(typeof(int), 2)).As<IAnimal>();
            IContainer container = Builder.Build();
            IAnimal cat = container.Resolve<IAnimal>();
            PrintInstance(cat);
        }

        /// <summary>
        /// RegisterType-构造函数只有一个参数
        /// </summary>
        public void RegisterTypeIncludeOneParameterConstructor3()
        {
            Builder = new ContainerBuilder();
            // The first lambda selects the constructor parameter of type int named age, and the
            // second supplies its value, 3.
            Builder.RegisterType<Cat>().WithParameter(new ResolvedParameter(
                (p, c) => p.ParameterType == typeof(int) && p.Name == "age",
                (p, c) => 3
                )).As<IAnimal>();
            IContainer container = Builder.Build();
            IAnimal cat = container.Resolve<IAnimal>();
            PrintInstance(cat);
        }

        /// <summary>
        /// RegisterType-构造函数含有多个参数
        /// </summary>
        public void RegisterTypeIncludeTwoParametersConstructor()
        {
            Builder = new ContainerBuilder();
            List<ResolvedParameter> lp = new List<ResolvedParameter>();
            lp.Add(new ResolvedParameter(
                (p, c) => p.ParameterType == typeof(int) && p.Name == "age",
                (p, c) => 4
                ));
            lp.Add(new ResolvedParameter(
                (p, c) => p.ParameterType == typeof(string) && p.Name == "name",
                (p, c) => "Jim"
                ));

            // With both age and name satisfiable, the two-argument constructor has the most
            // parameters and wins, producing 4-Jim-Cat is here!.
            Builder.RegisterType<Cat>().WithParameters(lp).As<IAnimal>();
            IContainer container = Builder.Build();
            IAnimal cat = container.Resolve<IAnimal>();
            PrintInstance(cat);
        }

        /// <summary>
        /// 注入方式：
        /// a-通过构造函数
        /// b-静态参数
        /// c-动态参数
        /// 另外：
        /// 指定构造函数：UsingConstructor、UsingAttributeConstructor
        /// 指定属性：WithProperty
        /// </summary>
        public void RegisterTypeCommon1()
        {
            Builder = new ContainerBuilder();
            // UsingConstructor pins Cat(int, string), so resolution succeeds only when both values
            // are supplied; WithProperty sets Address after construction, and Cry appends it to
            // its message.
            Builder.RegisterType<Cat>().UsingConstructor(typeof(int), typeof(string)).WithProperty("Address", "xi'an").As<IAnimal>();
            IContainer container = Builder.Build();
            //预赋动态参数，假设构造函数中需要的是int age、string name。按照构造函数顺序定义参数类型
            IAnimal cat = container.Resolve<IAnimal>(new NamedParameter("age", 12), new NamedParameter("name", "Tom"));
            // The resolve-time parameters feed the pinned constructor, so this prints 12-Tom-Cat
            // is here!xi'an.
            PrintInstance(cat);
        }

        /// <summary>
        /// 这种方式和上面方式的效果是一样的，上面是自动帮忙了，但是下面对于选择哪个构造函数等等还是需要自己控制-其使用应变二选一
        /// </summary>
        public void RegisterTypeCommon2()
        {
            Builder = new ContainerBuilder();
            // p holds the parameters passed to Resolve and Named<T> looks each one up by name, so
            // every Resolve for this registration has to pass both age and name.
            Builder.Register<Cat>((c, p) => new Cat(p.Named<int>("age"), p.Named<string>("name")))
                .As<IAnimal>();
            IContainer container = Builder.Build();
            IAnimal cat = container.Resolve<IAnimal>(new NamedParameter("age", 12), new NamedParameter("name", "Tom"));
            PrintInstance(cat);

        }

        /// <summary>
        /// 注册泛型接口
        /// </summary>
        public void RegisterTypeCommon3()
        {
            Builder = new ContainerBuilder();
            // The open generic is registered once, and Autofac closes CGenericType<,> for whatever
            // type arguments are requested.
            Builder.RegisterGeneric(typeof(CGenericType<,>)).As(typeof(ICGenericType<,>));
            IContainer container = Builder.Build();

            Type baseType = typeof(ICGenericType<,>);
            Type closedType = baseType.MakeGenericType(typeof(int), typeof(string));
            // Resolve(Type) returns object, hence the as-cast; the default constructor leaves Name
            // null and Age 0, so the trace reads The infor as below :0.
            ICGenericType<int, string> instance = container.Resolve(closedType) as ICGenericType<int, string>;
            string infor = instance.GetInfor();
            Trace.WriteLine(infor);
        }

        public void RegisterAssembly()
        {
            Assembly assembly = typeof(Cat).Assembly;
            Builder = new ContainerBuilder();
            // Each concrete class in the assembly is registered as its own type only, not as
            // IAnimal, so Cat has to be resolved by its class type below.
            Builder.RegisterAssemblyTypes(assembly);
            IContainer container = Builder.Build();
            if (container.IsRegistered<Cat>())
            {
                // Only age is supplied and string is not registered, so Cat(int age) is chosen and
                // the output is 11--Cat is here!.
                Cat cat = container.Resolve<Cat>(new NamedParameter("age", 11));
                PrintInstance(cat);
            }
        }

        public void RegisterModule()
        {
            Builder = new ContainerBuilder();
            // Autofac runs MyModule.Load as part of building, which registers both Cat and Mouse
            // as IAnimal.
            Builder.RegisterModule(new MyModule());
            IContainer container = Builder.Build();
            // With two IAnimal registrations, Resolve returns the one registered last, Mouse(22,
            // "Jim"); those lambdas ignore parameters, so age 10 has no effect and the output is
            // 22-Jim-Mouse is here!.
            IAnimal animal = container.Resolve<IAnimal>(new NamedParameter("age", 10));

            PrintInstance(animal);
        }

        public void RegisterModuleByXML1()
        {
            string file = "Autofac.config1.xml";
            Builder = new ContainerBuilder();
            // The reader is registered as a module and contributes whatever components the named
            // file lists, so both resolutions below depend on that file's contents.
            XmlFileReader reader = new XmlFileReader(file);
            Builder.RegisterModule(reader);
            IContainer container = Builder.Build();

            IAnimal animal = container.Resolve<IAnimal>(new NamedParameter("age", 10));
            PrintInstance(animal);

            Type baseType = typeof(ICGenericType<,>);
            Type closedType = baseType.MakeGenericType(typeof(int), typeof(string));
            ICGenericType<int, string> instance = container.Resolve(closedType) as ICGenericType<int, string>;
            string infor = instance.GetInfor();
            Trace.WriteLine(infor);
        }

        public void RegisterModuleByXML2()
        {
            // Same sequence as RegisterModuleByXML1; only the configuration file differs.
            string file = "Autofac.config2.xml";
            Builder = new ContainerBuilder();
            XmlFileReader reader = new XmlFileReader(file);
            Builder.RegisterModule(reader);
            IContainer container = Builder.Build();

            IAnimal animal = container.Resolve<IAnimal>(new NamedParameter("age", 10));
            PrintInstance(animal);

            Type baseType = typeof(ICGenericType<,>);
            Type closedType = baseType.MakeGenericType(typeof(int), typeof(string));
            ICGenericType<int, string> instance = container.Resolve(closedType) as ICGenericType<int, string>;
            string infor = instance.GetInfor();
            Trace.WriteLine(infor);
        }

        /// <summary>
        /// Formats the tuple as Age-Name-message, so an empty Name leaves two adjacent dashes, as
        /// in 0--Cat is here!.
        /// </summary>
        public void PrintInstance(IAnimal instance)
        {
            var item = instance.Cry();
            Trace.WriteLine(string.Format("{0}-{1}-{2}", item.Item1, item.Item2, item.Item3));
        }
    }
}
