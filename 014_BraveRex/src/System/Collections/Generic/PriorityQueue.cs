using System;
using System.Collections.Generic;
using System.Linq;

namespace System.Collections.Generic
{
    /// <summary>
    /// Represents a collection of objects that have a priority assigned to them, as well as being able to efficiently find the object with the highest priority.
    /// </summary>
    /// <typeparam name="T">The type of item stored in this heap</typeparam>
    /// <typeparam name="TPriority">The type of priority associated with the type <typeparamref name="T"/></typeparam>
    public class PriorityQueue<T, TPriority>
    {
        private readonly List<KeyValuePair<T, TPriority>> Contents = null; //We can't use the pre-existing semantics of arrays and list here because we need to store our keys and values
        private readonly Dictionary<T, int> DictContents = null;
        private readonly IComparer<TPriority> Comparer = null;
        private readonly bool HasInversedComparer = false;

        /// <summary>
        /// Values stored in the collection
        /// </summary>
        public int Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Slot 0 of Contents holds a placeholder, so the element count is one less than
                // the list length. An empty queue has a list length of 1.
                return Contents.Count - 1;
            }
        }

        /// <summary>
        /// Constructs a new, empty queue, with a default priority ordering
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriorityQueue() : this(System.Collections.Generic.Comparer<TPriority>.Default) { }

        /// <summary>
        /// Constructs a new empty queue that uses the specified priority ordering
        /// </summary>
        /// <param name="comparer">The comparer used for comparing priority levels</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriorityQueue(IComparer<TPriority> comparer)
        {
            Contents = new List<KeyValuePair<T, TPriority>>();
            DictContents = new Dictionary<T, int>();
            Comparer = comparer;

            // This placeholder must stay at index 0. Count, the root at index 1 and all parent and
            // child arithmetic assume it is there.
            Contents.Add(default(KeyValuePair<T, TPriority>)); //We are using 1-based indexing so that our code is symmetrical without having to use a -1 for computing the parent or left child
        }



        /// <summary>
        /// Enqueue's an element into the heap, with the given priority
        /// </summary>
        /// <param name="item">The element to enqueue</param>
        /// <param name="priority">The priority level of this item</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Enqueue(T item, TPriority priority)
        {
            if (DictContents.ContainsKey(item))
            {
                throw new ArgumentException("An element with the same item already exists in the queue.", "item");
            }
            var element = new KeyValuePair<T, TPriority>(item, priority);
            Contents.Add(element);
            // The new element is at the last index, which equals Count once it has been added.
            FloatUp(element, Count);
        }

        /// <summary>
        /// Dequeues the highest priority element
        /// </summary>
        /// <returns>The element that was dequeued</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyValuePair<T,TPriority> Dequeue()
        {
            // Count is read once, before the last slot is removed. After that, Count would be one
            // smaller.
            var ContentsCount = Count;
            if(ContentsCount < 1) 
            {
                // Dequeue on an empty queue throws instead of returning the placeholder at slot 0.
                throw new InvalidOperationException("Heap has no Elements!");
            }

            var toreturn = Contents[1];
            // The last element fills the vacated root and is then sunk. Its old slot is removed
            // first, so Sink never compares against it.
            var tosink = Contents[ContentsCount];

            // With a single element, toreturn and tosink are the same entry. Removing the slot
            // empties the heap and no sink is needed.
            Contents.RemoveAt(ContentsCount);
            //All this code is to avoid unnecessary sink calls, it's just an edge case helper
            if (ContentsCount > 1)
            {
                Sink(tosink, 1);
            }

            // The dictionary entry is removed after Sink. This works because Sink writes entries
            // only for elements that are still in the heap.
            DictContents.Remove(toreturn.Key);
            return toreturn; 
        }

        /// <summary>
        /// Gets the highest priority element, but does not dequeue it
        /// </summary>
        /// <returns>The element with the highest priority</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyValuePair<T, TPriority> Peek()
        {
            if (Count < 1)
            {
                // The check keeps Peek from returning the placeholder at slot 0.
                throw new InvalidOperationException("Queue is empty");
            }

            return Contents[1];
        }
        /// <summary>
        /// Attempts to get the priority value associated with the specified item and stores it in <paramref name="priority"/>
        /// </summary>
        /// <param name="item">The value to retrieve</param>
        /// <param name="priority">The priority of the value if found</param>
        /// <returns>True if <paramref name="item"/> exists in the queue, otherwise false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool TryGetValue (T item, out TPriority priority)
        {
            int index;
            // The index stored in the dictionary is the element's current list position. FloatUp
            // and Sink keep it current after every move.
            if(DictContents.TryGetValue(item, out index))
            {
                priority = Contents[DictContents[item]].Value;
                return true;
            }

            priority = default(TPriority);
            return false;
        }

        /// <summary>
        /// Reprioritizes the element with the given priority level. If item is not currently in the queue, it is enqueued. If item is in the queue, its priority is reset to <paramref name="value"/>
        /// </summary>
        /// <param name="item">The element to reprioritize or enqueue</param>
        /// <param name="value">The new priority level</param>
        public TPriority this[T item]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Looking up an item that is not queued throws from the dictionary, because the
                // getter does not check first.
                return Contents[DictContents[item]].Value;

            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                int index;
                if (DictContents.TryGetValue(item, out index))
                {
                    // If the new priority compares equal to the stored one, nothing is written.
                    // The stored priority value is kept and the item does not move.
                    int comparison = Comparer.Compare(value, Contents[index].Value);
                    if (comparison != 0)
                    {
                        if(HasInversedComparer)
                        {
                            comparison = ~comparison; //Bitwise negation, it just flips from -1 to 0 or from 0 to -1
                        }

                        // A new pair is built for the new priority. FloatUp or Sink then writes it
                        // over the old pair at index.
                        var temp = new KeyValuePair<T, TPriority>(item, value);
                        // A priority that sorts before the old one can only violate the heap order
                        // upward, and one that sorts after can only violate it downward. So one
                        // direction is enough.
                        if (comparison < 0)
                        {
                            FloatUp(temp, index);
                            return;
                        }

                        Sink(temp, index);
                        return;
                    }
                }
                else
                {
                    // An item not yet in the queue is appended at the end and floated up, the same
                    // way Enqueue does it.
                    var temp = new KeyValuePair<T, TPriority>(item, value);
                    Contents.Add(temp);
                    FloatUp(temp, Count);
                }
            }
        }

        /// <summary>
        /// Moves an element up the heap tree
        /// </summary>
        /// <param name="element">The element to float up</param>
        /// <param name="index">The index into the array the element currently exists at</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FloatUp(KeyValuePair<T, TPriority> element, int index)
        {
            int parentIndex;
            // Parent of index i is i >> 1. For example, 7 and 6 both give 3, and 1 is the root,
            // where the loop stops.
            while (index > 1) //Loop to float to the top of the tree or until the swap operation indicates we are done
            {
                //Bitwise shifting to the right is the equivalent of dividing by 2 rounded down
                parentIndex = index >> 1;

                // Compare is true only when the parent sorts strictly before the element. So an
                // element with equal priority moves above its parent, and among equal priorities a
                // later arrival may come out first.
                if (Compare(Contents[parentIndex], element))
                {
                    break;
                }
                // The parent moves down into the hole. The element itself is written once, after
                // the loop, so there is no repeated swapping.
                Contents[index] = Contents[parentIndex];

                //We must synchrnoize the dictionary and the array here
                DictContents[Contents[parentIndex].Key] = index;
                
                index = parentIndex;
            }
            Contents[index] = element;

            //We must synchrnoize the dictionary and the array here
            DictContents[element.Key] = index;
        }

        /// <summary>
        /// Moves an element down the heap tree
        /// </summary>
        /// <param name="element">The array to sink down</param>
        /// /// <param name="index">The index into the array the element currently exists at</param>
        /// <reamrks>
        /// There are some fairly complicated bitwise operations happening in here, but fundamentally they are explained here: https://en.wikipedia.org/wiki/Heap_(data_structure)#Implementation_using_pointers
        /// </reamrks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Sink(KeyValuePair<T, TPriority> element, int index)
        {
            {
                int childIndex;
                
                //Bitwise shifting to the left is the equivalent of multiplying by 2
                while ((index << 1) < Contents.Count)
                {
                    //The child index will either be 2x the current index or 2x the current index + 1 (the left or right child in our implicit binary tree) 
                    childIndex = index << 1;

                    //The | 1 here sets the lowest bit, turning the left child index into the right child index
                    
                    //essentially this conditional is running our the children comparisons meaning: if a right child exists and it comes before the left child
                    //we make childIndex the right child index
                    var temp = childIndex | 1;
                    // The right child is used only when it exists and sorts strictly before the
                    // left child. On a tie the left child is chosen.
                    if (temp < Contents.Count && Compare(Contents[temp], Contents[childIndex]))
                    {
                        childIndex = temp;
                    }

                    //This is the loop exist condition, if the other children are larger, then we are finished
                    if (Compare(element, Contents[childIndex]))
                    {
                        break;
                    }


                    //We now swap the new item with it's child
                    Contents[index] = Contents[childIndex];

                    //We must also update the dictionary
                    DictContents[Contents[childIndex].Key] = index;

                    //We loop and set index equal to the child index effectively moving it down until we are finished
                    index = childIndex;
                }
            }

            //We finally set that element to be at index in the Contents array
            Contents[index] = element;

            //We must also update the dictionary
            DictContents[element.Key] = index;
        }

        /// <summary>
        /// Comparer that compensates for whether or not we are using an inverse comparer
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool Compare(KeyValuePair<T,TPriority> element1, KeyValuePair<T, TPriority> element2)
        {
            int comparison = Comparer.Compare(element1.Value, element2.Value);

            //If we are using an inverse sort, we need to compensate here because Contents is always in non-inverse order so we need to compensate when we care about the inverse sort
            if (HasInversedComparer)
                {
                    comparison = ~comparison; //Bitwise negation, it just flips from -1 to 0 or from 0 to -1
                }

            // True means element1 belongs nearer the root. The root, and so Peek and Dequeue,
            // gives the priority the comparer ranks lowest. With the default comparer on integers,
            // 1 comes out before 5.
            return comparison < 0;
         
        }
    }
}
