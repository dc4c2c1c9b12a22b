/*
 * Registers the same two IAnimal delegates as MyModule and adds the open generic CGenericType; Num
 * keeps the value passed to the constructor.
 */
using Autofac;

namespace AutofacDemo
{
    public class XMLModule : Module
    {
        public int Num { get; set; }
        public XMLModule(int count)
        {
            Num = count;
        }
        protected override void Load(ContainerBuilder builder)
        {
            builder.Register<Cat>(c => new Cat(11) { Name = "Tom" }).As<IAnimal>();
            builder.Register<Mouse>(c => new Mouse(22, "Jim")).As<IAnimal>();
            // With this line, ICGenericType<int, string> resolves as well as IAnimal.
            builder.RegisterGeneric(typeof(CGenericType<,>)).As(typeof(ICGenericType<,>));
        }
    }
}
