/*
 * Receives the list, index and item whenever an ObsList adds, removes or changes an element.
 */
using FF.Event.Observable;

namespace Assets.Src.Core.Common
{
    public interface ObsListObserver<T>
    {
        void OnAdd(ObsList<T> list, int index, T item);
        void OnRemove(ObsList<T> list, int index, T item);
        void OnItemChanged(ObsList<T> list, int index, T item);
    }
}
