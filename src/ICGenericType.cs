/*
 * The open generic contract that is registered and resolved by type; it exposes only GetInfor.
 */
namespace AutofacDemo
{
    public interface ICGenericType<T1,T2>
    {
        string GetInfor();
    }
}
