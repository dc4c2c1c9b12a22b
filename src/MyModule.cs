using Autofac;

namespace AutofacDemo
{
    public class MyModule:Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // These registrations expose only Cat and Mouse as their own types; no interface
            // mapping is declared.
            builder.Register<Cat>(c => new Cat(11) { Name = "Tom" });
            builder.Register<Mouse>(c => new Mouse(22, "Jim"));
        }

    }
}
