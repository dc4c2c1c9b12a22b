/*
 * The contract every demo resolves: Cry returns an age, a name and a message.
 */
using System;

namespace AutofacDemo
{
    public interface IAnimal
    {
        Tuple<int,string, string> Cry();
    }
}
