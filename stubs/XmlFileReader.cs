// Stand-in for Autofac.Configuration's XmlFileReader, which no registry here serves. It holds
// only what AutofacDemo calls: it reads the components and modules that an <autofac> file declares.
using Autofac.Core;
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Autofac.Configuration
{
    public class XmlFileReader : Module
    {
        private string FileName { get; set; }

        /// <summary>
        /// The file is read when the reader is registered as a module and the container is built.
        /// </summary>
        public XmlFileReader(string fileName)
        {
            FileName = fileName;
        }

        protected override void Load(ContainerBuilder builder)
        {
            XElement root = XDocument.Load(FileName).Root;
            foreach (XElement component in root.Elements("components").Elements("component"))
            {
                Type type = Type.GetType((string)component.Attribute("type"), true);
                Type service = Type.GetType((string)component.Attribute("service"), true);
                if (type.IsGenericTypeDefinition)
                    builder.RegisterGeneric(type).As(service);
                else
                    builder.RegisterType(type).As(service);
            }

            foreach (XElement module in root.Elements("modules").Elements("module"))
            {
                // Each constructor parameter takes the value of the parameter element of the same name.
                Type type = Type.GetType((string)module.Attribute("type"), true);
                ConstructorInfo constructor = type.GetConstructors()[0];
                object[] values = constructor.GetParameters().Select(p => Convert.ChangeType(
                    (string)module.Elements("parameters").Elements("parameter")
                        .Single(e => (string)e.Attribute("name") == p.Name).Attribute("value"),
                    p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                builder.RegisterModule((IModule)constructor.Invoke(values));
            }
        }
    }
}
