/*
 * An IAnimal whose age and name can be read only inside the class, so Cry is the only way they
 * come out.
 */
using System;

namespace AutofacDemo
{
    public class Mouse : IAnimal
    {
        public int Age { private get; set; }

        public string Name { private get; set; }

        public Mouse(int age, string name)
        {
            Age = age;
            Name = name;
        }

        public Tuple<int,string,string> Cry()
        {
            return Tuple.Create<int,string, string>(Age, Name, "Mouse is here!");
        }
    }
}
