/*
 * Ordered multicast lists of delegates taking zero to three arguments. Each class keeps a linked
 * list for call order plus a dictionary from each delegate to its node, so Add can reject
 * duplicates and Remove can unlink without scanning. All four variants share the same logic and
 * differ only in the arguments Call passes on.
 */
using System;
using System.Collections.Generic;

namespace TMPro
{
    public class FastAction
    {
        /// <summary>
        /// Holds the call order. lookup must contain exactly these delegates, each mapped to its
        /// own node, so Add and Remove always change both.
        /// </summary>
        private LinkedList<Action> delegates = new LinkedList<Action>();
        /// <summary>
        /// Keys use delegate equality (same target and method), so a second Add of an equal
        /// delegate is dropped. A null delegate makes the dictionary throw before anything is
        /// stored.
        /// </summary>
        private Dictionary<Action, LinkedListNode<Action>> lookup = new Dictionary<Action, LinkedListNode<Action>>();

        public void Add(Action rhs)
        {
            // A duplicate keeps its first position: Add(a), Add(b), Add(a) still calls a then b.
            if (lookup.ContainsKey(rhs))
                return;

            var node = delegates.AddLast(rhs);
            lookup[rhs] = node;
        }

        public void Remove(Action rhs)
        {
            LinkedListNode<Action> node;
            // Removing a delegate that is not present does nothing.
            if (lookup.TryGetValue(rhs, out node))
            {
                lookup.Remove(rhs);
                delegates.Remove(node);
            }
        }

        /// <summary>
        /// Calls delegates in the order they were added. Delegates added during a call are appended
        /// and reached in the same call; one removed during its own call does not stop the rest.
        /// </summary>
        public void Call()
        {
            var node = delegates.First;
            while (node != null)
            {
                var next = node.Next;
                node.Value();
                // A node that removed itself has List set to null, so the saved next is used.
                // Otherwise Next is read again: with a list of [a], if a adds b, the saved next
                // was null but node.Next is now b, so b runs.
                node = node.List != null ? node.Next : next;
            }
        }
    }

    /// <summary>
    /// Same bookkeeping as the non-generic class; Call passes one argument.
    /// </summary>
    public class FastAction<A>
    {
        private LinkedList<Action<A>> delegates = new LinkedList<Action<A>>();
        private Dictionary<Action<A>, LinkedListNode<Action<A>>> lookup = new Dictionary<Action<A>, LinkedListNode<Action<A>>>();

        public void Add(Action<A> rhs)
        {
            if (lookup.ContainsKey(rhs))
                return;

            var node = delegates.AddLast(rhs);
            lookup[rhs] = node;
        }

        public void Remove(Action<A> rhs)
        {
            LinkedListNode<Action<A>> node;
            if (lookup.TryGetValue(rhs, out node))
            {
                lookup.Remove(rhs);
                delegates.Remove(node);
            }
        }

        /// <summary>
        /// Every delegate receives the same argument, in the order they were added.
        /// </summary>
        public void Call(A a)
        {
            var node = delegates.First;
            while (node != null)
            {
                var next = node.Next;
                node.Value(a);
                // The List check handles removal during a call exactly as in the parameterless
                // Call.
                node = node.List != null ? node.Next : next;
            }
        }
    }

    /// <summary>
    /// Same bookkeeping with two arguments passed through Call.
    /// </summary>
    public class FastAction<A, B>
    {
        private LinkedList<Action<A, B>> delegates = new LinkedList<Action<A, B>>();
        private Dictionary<Action<A, B>, LinkedListNode<Action<A, B>>> lookup = new Dictionary<Action<A, B>, LinkedListNode<Action<A, B>>>();

        public void Add(Action<A, B> rhs)
        {
            if (lookup.ContainsKey(rhs))
                return;

            var node = delegates.AddLast(rhs);
            lookup[rhs] = node;
        }

        public void Remove(Action<A, B> rhs)
        {
            LinkedListNode<Action<A, B>> node;
            if (lookup.TryGetValue(rhs, out node))
            {
                lookup.Remove(rhs);
                delegates.Remove(node);
            }
        }

        public void Call(A a, B b)
        {
            var node = delegates.First;
            while (node != null)
            {
                var next = node.Next;
                node.Value(a, b);
                node = node.List != null ? node.Next : next;
            }
        }
    }

    /// <summary>
    /// Same bookkeeping with three arguments passed through Call.
    /// </summary>
    public class FastAction<A, B, C>
    {
        private LinkedList<Action<A, B, C>> delegates = new LinkedList<Action<A, B, C>>();
        private Dictionary<Action<A, B, C>, LinkedListNode<Action<A, B, C>>> lookup = new Dictionary<Action<A, B, C>, LinkedListNode<Action<A, B, C>>>();

        public void Add(Action<A, B, C> rhs)
        {
            if (lookup.ContainsKey(rhs))
                return;

            var node = delegates.AddLast(rhs);
            lookup[rhs] = node;
        }

        public void Remove(Action<A, B, C> rhs)
        {
            LinkedListNode<Action<A, B, C>> node;
            if (lookup.TryGetValue(rhs, out node))
            {
                lookup.Remove(rhs);
                delegates.Remove(node);
            }
        }

        public void Call(A a, B b, C c)
        {
            var node = delegates.First;
            while (node != null)
            {
                var next = node.Next;
                node.Value(a, b, c);
                // A node that removed itself falls back to the next node saved before the call.
                node = node.List != null ? node.Next : next;
            }
        }
    }
}
