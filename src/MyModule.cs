/*
 * Groups two IAnimal registrations; resolving IAnimal returns the Mouse, since it is added last.
 */
using Autofac;

namespace AutofacDemo
{
    public class MyModule:Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.Register<Cat>(c => new Cat(11) { Name = "Tom" }).As<IAnimal>();
            builder.Register<Mouse>(c => new Mouse(22, "Jim")).As<IAnimal>();
        }

    }
}
