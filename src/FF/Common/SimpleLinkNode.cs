/*
 * A doubly linked list made only of nodes, with no owning list object: each node links to its
 * neighbours, and splicing, unlinking, counting and walking all start from some node and move
 * towards the tail. Dispose unlinks a node and clears its value.
 */
using System;

namespace FF.Common
{
    /// <summary>
    /// 简单的双向链表结点
    /// </summary>
    public class SimpleLinkNode<T> : IDisposable
    {
        private T mValue;
        private SimpleLinkNode<T> mPrev;
        private SimpleLinkNode<T> mNext;

        public SimpleLinkNode(T value)
        {
            mValue = value;
        }

        public T Value
        {
            get { return mValue; }
            set { mValue = value; }
        }

        public SimpleLinkNode<T> PrevNode
        {
            get { return mPrev; }
        }

        public SimpleLinkNode<T> NextNode
        {
            get { return mNext; }
        }

        public bool IsFirstNode
        {
            get { return mPrev == null; }
        }

        public bool IsLastNode
        {
            get { return mNext == null; }
        }

        /// <summary>
        /// 从本结点（含）到链尾的结点数
        /// </summary>
        public int CountFromHere
        {
            get
            {
                int count = 0;
                // Walks forward only, so nodes before this one are not counted: B in A→B→C gives
                // 2.
                for (SimpleLinkNode<T> n = this; n != null; n = n.mNext)
                {
                    count++;
                }
                return count;
            }
        }

        /// <summary>
        /// 把 node（及其后续结点）接在本结点之后，本结点原来的后续接到其末尾
        /// </summary>
        public void Append(SimpleLinkNode<T> node)
        {
            if (node == null || node == this)
            {
                return;
            }
            // The incoming chain is cut off from whatever preceded it, and that predecessor
            // becomes a tail.
            if (node.mPrev != null)
            {
                node.mPrev.mNext = null;
            }
            SimpleLinkNode<T> oldNext = mNext;
            mNext = node;
            node.mPrev = this;
            if (oldNext != null)
            {
                // Example: with A→B and a chain X→Y, A.Append(X) walks from X to Y and yields
                // A→X→Y→B.
                SimpleLinkNode<T> last = node;
                while (last.mNext != null)
                {
                    last = last.mNext;
                }
                last.mNext = oldNext;
                oldNext.mPrev = last;
            }
        }

        /// <summary>
        /// 从链表中摘下本结点
        /// </summary>
        public void Remove()
        {
            // Neighbours are joined before this node's links are cleared, so removing B from A→B→C
            // leaves A→C.
            if (mPrev != null)
            {
                mPrev.mNext = mNext;
            }
            if (mNext != null)
            {
                mNext.mPrev = mPrev;
            }
            mPrev = null;
            mNext = null;
        }

        /// <summary>
        /// 从本结点到链尾依次处理每个值
        /// </summary>
        public void ForEachValue(Action<T> action)
        {
            // The next link is read after the action runs, so an action that removes the current
            // node ends the walk there.
            for (SimpleLinkNode<T> n = this; n != null; n = n.mNext)
            {
                action(n.mValue);
            }
        }

        public void Dispose()
        {
            Remove();
            mValue = default(T);
        }
    }
}
