/*
 * Implements ICGenericType by holding two values at their type defaults and reporting them as
 * text; with int and string that text is The infor as below :0.
 */
namespace AutofacDemo
{
    public class CGenericType<T1,T2>: ICGenericType<T1,T2>
    {
        private T1 Age { get; set; }

        private T2 Name { get; set; }

        public CGenericType()
        {
            Age = default(T1);
            Name = default(T2);
        }

        public string GetInfor()
        {
            return string.Format("The infor as below {0}:{1}", Name, Age);
        }
    }
}
