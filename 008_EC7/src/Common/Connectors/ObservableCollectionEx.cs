/*
 * Keeps a collection whose change notifications it controls itself. The CollectionChanged event is
 * stored in its own field, so the add and replace methods can detach every handler, change the
 * items through the base class, and then reattach the same handlers in the same order. While the
 * handlers are detached, the overridden OnCollectionChanged finds the field empty and notifies no
 * one. AddCollection then raises one Reset, while AddWithoutEvent and AddByUpDateWithoutEvent
 * raise nothing. Every notification that is raised goes through OnCollectionChanged, which sends
 * each handler to its dispatcher's thread when the handler's target is a UI object owned by
 * another thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Threading;

namespace EC7.Common.Connectors
{
    /// <summary>
    /// ObservableCollectionEx<T>
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        #region 重写Collection协定事件CollectionChanged
        /// <summary>
        /// 通知集合发生改变的事件
        /// </summary>
        private NotifyCollectionChangedEventHandler collectionChanged;

        /// <summary>
        /// 复制基类协定委托
        /// </summary>
        public override event NotifyCollectionChangedEventHandler CollectionChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                NotifyCollectionChangedEventHandler snapshot;
                // Subscription works without a lock: read the field, build the combined delegate,
                // and write it only if the field still holds what was read. If another thread
                // changed the field meanwhile, CompareExchange returns the newer value and the
                // loop retries with it.
                NotifyCollectionChangedEventHandler current = this.collectionChanged;
                do
                {
                    snapshot = current;
                    // Delegate.Combine with a null snapshot returns value alone, so the first
                    // subscriber needs no special case.
                    NotifyCollectionChangedEventHandler combined = (NotifyCollectionChangedEventHandler)Delegate.Combine(snapshot, value);
                    current = Interlocked.CompareExchange<NotifyCollectionChangedEventHandler>(ref this.collectionChanged, combined, snapshot);
                }
                while (current != snapshot);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                NotifyCollectionChangedEventHandler snapshot;
                NotifyCollectionChangedEventHandler current = this.collectionChanged;
                do
                {
                    snapshot = current;
                    // Delegate.Remove takes out the last occurrence of value, and leaves the list
                    // unchanged if value is absent. Removing the only handler leaves the field
                    // null.
                    NotifyCollectionChangedEventHandler reduced = (NotifyCollectionChangedEventHandler)Delegate.Remove(snapshot, value);
                    current = Interlocked.CompareExchange<NotifyCollectionChangedEventHandler>(ref this.collectionChanged, reduced, snapshot);
                }
                while (current != snapshot);
            }
        }
        #endregion
        #region 无通知添加

        /// <summary> 添加元素但不触发集合改变通知  </summary>
        /// <param name="item"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddWithoutEvent(T item)
        {
            // Reentrancy stays blocked for the whole detach, add and reattach sequence.
            using (BlockReentrancy())
            {
                // The field is read once, so the detach and reattach loops work on the same
                // handler list.
                NotifyCollectionChangedEventHandler nHandler = this.collectionChanged;

                if (nHandler != null)
                {
                    // For example, with handlers [A, B] the loop below removes A and then B,
                    // leaving the field null. The later loop adds A and then B, which restores [A,
                    // B] in the original order.
                    Delegate[] arrHandler = nHandler.GetInvocationList();

                    foreach (var h in arrHandler)
                    {
                        var cHadnler = (NotifyCollectionChangedEventHandler)h;
                        this.CollectionChanged -= cHadnler;
                    }

                    // base.Add reaches the overridden OnCollectionChanged, which now sees a null
                    // field and calls no handler. The base class still raises PropertyChanged for
                    // Count and the indexer separately.
                    base.Add(item);

                    foreach (var h in arrHandler)
                    {
                        var cHandler = (NotifyCollectionChangedEventHandler)h;
                        this.CollectionChanged += cHandler;
                    }
                }
                else
                {
                    base.Add(item);
                }
            }
        }


        /// <summary>  刷新Observable Collection 但Limit刷新次数
        /// </summary>
        /// <param name="items"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddCollection(ObservableCollection<T> items)
        {
            // Replaces the whole contents with items. items must not be null, and it is only
            // enumerated.
            using (BlockReentrancy())
            {
                NotifyCollectionChangedEventHandler handler = this.collectionChanged;

                if (handler != null)
                {
                    //handler.GetInvocationList 获取所有的Handler
                    Delegate[] arrHandler = handler.GetInvocationList();

                    foreach (var h in arrHandler)
                    {
                        var tHadnler = (NotifyCollectionChangedEventHandler)h;
                        this.CollectionChanged -= tHadnler;
                    }

                    // Clear and the adds below notify no one while the handlers are detached, so
                    // subscribers see none of the intermediate removals or insertions.
                    this.Clear();

                    foreach (var i in items)
                        base.Add(i);

                    // Handlers must be reattached before the Reset is raised, because
                    // OnCollectionChanged notifies only the handlers held in the field.
                    foreach (var h in arrHandler)
                    {
                        var xHandler = (NotifyCollectionChangedEventHandler)h;
                        this.CollectionChanged += xHandler;
                    }

                    //在本实例结束时候被调用，方法的处理
                    this.CollectionChangedCell();
                }
                else
                {
                    // Without subscribers the contents are replaced and no Reset is raised.
                    this.Clear();

                    foreach (var i in items)
                        base.Add(i);
                }
            }
        }



        /// <summary>  刷新Observable Collection 但Limit刷新次数
        /// </summary>
        /// <param name="items"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddByUpDateWithoutEvent(ObservableCollection<T> items)
        {
            // Performs the same replacement as AddCollection, but raises no Reset afterwards.
            using (BlockReentrancy())
            {
                NotifyCollectionChangedEventHandler handler = this.collectionChanged;

                if (handler != null)
                {
                    //handler.GetInvocationList 获取所有的Handler
                    Delegate[] arrHandler = handler.GetInvocationList();

                    foreach (var h in arrHandler)
                    {
                        var tHadnler = (NotifyCollectionChangedEventHandler)h;
                        this.CollectionChanged -= tHadnler;
                    }

                    this.Clear();

                    foreach (var i in items)
                        base.Add(i);

                    foreach (var h in arrHandler)
                    {
                        var xHandler = (NotifyCollectionChangedEventHandler)h;
                        this.CollectionChanged += xHandler;
                    }
                }
                else
                {
                    this.Clear();

                    foreach (var i in items)
                        base.Add(i);
                }
            }
        }

        /// <summary>
        /// 费回调方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CollectionChangedCell()
        {
            // A Reset tells subscribers to reread the whole collection, so a single call covers
            // any number of silent changes.
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// 提交集合改变
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Every change the base class raises arrives here, along with the Reset from
            // CollectionChangedCell.
            using (BlockReentrancy())
            {
                NotifyCollectionChangedEventHandler notifyCollectionChangedEventHandler = this.collectionChanged;
                if (notifyCollectionChangedEventHandler != null)
                {
                    Delegate[] invocationList = notifyCollectionChangedEventHandler.GetInvocationList();
                    for (int i = 0; i < invocationList.Length; i++)
                    {
                        NotifyCollectionChangedEventHandler notifyCollectionChangedEventHandler2 = (NotifyCollectionChangedEventHandler)invocationList[i];
                        // A static handler has a null Target and a non-UI target fails the cast,
                        // so in both cases the handler runs directly on the calling thread.
                        DispatcherObject dispatcherObject = notifyCollectionChangedEventHandler2.Target as DispatcherObject;
                        if (dispatcherObject != null && !dispatcherObject.CheckAccess())
                        {
                            // Dispatcher.Invoke is synchronous: the caller waits until the handler
                            // has run on the owning thread at DataBind priority, so handlers still
                            // receive changes one at a time and in order.
                            dispatcherObject.Dispatcher.Invoke(DispatcherPriority.DataBind, notifyCollectionChangedEventHandler2, this, new object[]
                            {
                                e
                            });
                        }
                        else
                        {
                            notifyCollectionChangedEventHandler2.Invoke(this, e);
                        }
                    }
                }
            }
        }


        #endregion
        #region 简写ObservableCollection


        /// <summary>
        /// 空构造
        /// </summary>
        public ObservableCollectionEx()
        {
        }
        #endregion
    }


}
