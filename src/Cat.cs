/*
 * Cat and its subclass SmallCat implement IAnimal, and Cat's three constructors let Autofac choose
 * one by how many parameters it can fill.
 */
using System;

namespace AutofacDemo
{
    public class Cat : IAnimal
    {
        public int Age { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// No constructor sets this, so it stays null unless property injection supplies it.
        /// </summary>
        public string Address { get; set; }

        public Cat()
        {
            Age = 0;
            Name = string.Empty;
        }

        public Cat(int age)
        {
            Age = age;
            Name = string.Empty;
        }

        public Cat(int age, string name)
        {
            Age = age;
            Name = name;
        }

        public Tuple<int,string,string> Cry()
        {
            // A null Address adds nothing to the message.
            return Tuple.Create<int,string, string>(Age, Name, "Cat is here!" + Address);
        }
    }

    public class SmallCat : Cat
    {
        public SmallCat(int age, string name)
            : base(age, name)
        {

        }
    }
}
