/*
 * Generic contract for objects that return a key of type T from GetKey.
 */
namespace Assets.Src.Core.Common
{

    public interface Keyable<T>
    {
        T GetKey();
    }
}
