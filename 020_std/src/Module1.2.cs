/*
 * Low-level helpers used by the license manager's native containers. Most methods read or write
 * the first 64-bit word of a struct: they copy, swap, null or compare the pointer it holds, or
 * they recast one container view as another over the same memory. Ownership moves through
 * MovePointer, ReleasePointer and the Exchange* methods, each of which returns or keeps the old
 * word and stores the new one. AllocMapNodes and AllocListNodes allocate fixed-size nodes of 128
 * and 120 bytes, and FreeNodePtr and FreeListNode release single nodes of those sizes.
 * GetLicenseManager builds one manager on first use and caches it in the shared
 * licenseManagerInstance field. Many methods return their argument unchanged or do nothing, so
 * callers can invoke every container type the same way.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Copies the 8-byte value stored at value into the pair's first word, so the pair holds the
    /// same FloatingServerData pointer. The tag only selects this overload and is never read.
    /// </summary>
    internal static unsafe std.PairZeroed* InitPairFromPointer(std.PairZeroed* pair, std._Zero_then_variadic_args_t tag, FloatingServerData** value)
    {
        *((long*)pair) = *((long*)value);
        return pair;
    }

    /// <summary>
    /// Returns its argument unchanged; callers use it where a reference to the same unique-pointer
    /// storage is expected.
    /// </summary>
    internal static unsafe std.UniquePtrBase* AsSelfPointer(std.UniquePtrBase* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Move assignment delegates entirely to MovePointer. The allocator argument is not read.
    /// </summary>
    internal static unsafe void MoveAssignPtr(std.UniquePtrAllocator* allocator, std.UniquePtrBase* _Ptr, std.UniquePtrBase* source)
    {
        MovePointer(_Ptr, source);
        return;
    }

    /// <summary>
    /// Takes the pointer from _Right by reading its word, zeroing _Right, then writing the value
    /// into self; self is returned for chaining.
    /// </summary>
    internal static unsafe std.UniquePtrBase* MovePointer(std.UniquePtrBase* self, std.UniquePtrBase* _Right)
    {
        long value;

        // The read happens before the zeroing, so a self-move keeps the pointer. With self ==
        // _Right holding p, value becomes p, the slot is set to 0, and then p is written back.
        value = *((long*)_Right);
        *((long*)_Right) = 0L;
        *((long*)self) = value;
        return self;
    }

    internal static unsafe FloatingServerData** AddressOfPointer(FloatingServerData** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Gives ownership to the caller by returning the stored pointer and clearing the slot to 0. An
    /// already empty slot returns null and stays 0.
    /// </summary>
    internal static unsafe FloatingServerData* ReleasePointer(std.UniquePtrBase* self)
    {
        FloatingServerData* pointer;

        pointer = *(FloatingServerData**)self;
        *((long*)self) = 0L;
        return pointer;
    }

    /// <summary>
    /// Recasts the unique-pointer storage as a NodePtr at the same address; no data moves.
    /// </summary>
    internal static unsafe std.NodePtr* AsNodePtr(std.UniquePtrBase* self)
    {
        return (std.NodePtr*)self;
    }

    internal static unsafe std.NodePtr* NodePtrSelf(std.NodePtr* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same word copy as InitPairFromPointer, for the one-then-variadic tag; only the pointer read
    /// from value is stored, and _Val1 and tag are unused.
    /// </summary>
    internal static unsafe std.PairZeroed* InitNodePtr(std.PairZeroed* pair, std._One_then_variadic_args_t tag, std.NodePtr* _Val1, FloatingServerData** value)
    {
        *((long*)pair) = *((long*)value);
        return pair;
    }

    /// <summary>
    /// Returns the old pointer in *_Val and stores the 8-byte word read from _New_val in its place.
    /// Example: *_Val = A and *_New_val = B give the result A and leave *_Val = B.
    /// </summary>
    internal static unsafe FloatingServerData* ExchangePointer(FloatingServerData** _Val, void** _New_val)
    {
        FloatingServerData* old;

        old = *_Val;
        *((long*)_Val) = *((long*)_New_val);
        return old;
    }

    /// <summary>
    /// Forwards to the C runtime's _gmtime64_s, which fills _Tm with the UTC breakdown of *_Time.
    /// The returned int is the runtime's error code, zero on success.
    /// </summary>
    internal static unsafe int ConvertToUtc(TimeStruct* _Tm, long* _Time)
    {
        return _gmtime64_s(_Tm, _Time);
    }

    /// <summary>
    /// Forwards to _time64, which returns the current calendar time and also stores it in *_Time
    /// when _Time is non-null.
    /// </summary>
    internal static unsafe long GetCurrentTime(long* _Time)
    {
        return _time64(_Time);
    }

    /// <summary>
    /// Placement form of new: nothing is allocated, and the caller's address _Where is returned
    /// as-is while size and tag are ignored. A second overload below differs only in the namespace
    /// of its tag type.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, Welvidex.Protection.Native.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Resets the head by running ResetNodeBase over the same memory, then returns self.
    /// </summary>
    internal static unsafe std.TreeHead* ResetTreeHead(std.TreeHead* self)
    {
        ResetNodeBase((std.NodeBase*)self);
        return self;
    }

    /// <summary>
    /// Reads the node pointer stored in the head's first word and returns the address 32 bytes past
    /// it. self must therefore point to an initialised head whose first word is a valid node.
    /// </summary>
    internal static unsafe std.NodeLink* GetTreeRoot(std.TreeHead* self)
    {
        return (std.NodeLink*)(*((long*)self) + 32L);
    }

    /// <summary>
    /// Iterators compare equal when the node pointers in their first words are the same; the values
    /// stored in the nodes are never looked at.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualIterator(std.TreeIterator* self, std.TreeIterator* _Right)
    {
        return *((long*)self) != *((long*)_Right);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualIterator(std.TreeIterator* self, std.TreeIterator* _Right)
    {
        return *((long*)self) == *((long*)_Right);
    }

    /// <summary>
    /// Builds a node for _Keyval with CreateNodeWithKey, then wraps it in result through
    /// MakeRawIterator, passing the tree recast as its node allocator.
    /// </summary>
    internal static unsafe std.TreeHead* InsertWithKey(std.TreeBase* tree, std.TreeHead* result, std.NativeString* _Keyval)
    {
        std.NodeOwner* node;

        node = CreateNodeWithKey(tree, _Keyval);
        MakeRawIterator(result, node, (std.TreeNodeAlloc*)tree);
        return result;
    }

    /// <summary>
    /// Like InsertWithKey, but wraps the node already stored in the tree's first word instead of
    /// creating one.
    /// </summary>
    internal static unsafe std.TreeHead* InsertHeadNode(std.TreeBase* tree, std.TreeHead* result)
    {
        MakeRawIterator(result, *(std.NodeOwner**)tree, (std.TreeNodeAlloc*)tree);
        return result;
    }

    internal static unsafe std.NodeLink* NodeLinkSelf(std.NodeLink* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Does nothing: neither the allocator nor _Ptr is touched, so no memory is released here.
    /// </summary>
    internal static unsafe void ReleaseNodeLink(std.ValueAllocator* allocator, std.NodeAllocTraits* _Ptr)
    {
        return;
    }

    internal static unsafe std.NodeLink* GetHeadRoot(std.TreeHead* self)
    {
        return (std.NodeLink*)(*((long*)self) + 32L);
    }

    /// <summary>
    /// Resets an iterator through the same ResetNodeBase routine that ResetTreeHead uses.
    /// </summary>
    internal static unsafe std.TreeIterator* ResetIterator(std.TreeIterator* self)
    {
        ResetNodeBase((std.NodeBase*)self);
        return self;
    }

    /// <summary>
    /// No-op; _Ptr is neither destroyed nor freed by this method.
    /// </summary>
    internal static unsafe void DestroyNodeOwner(std.TreeNodeAlloc* allocator, std.NodeOwner* _Ptr)
    {
        return;
    }

    /// <summary>
    /// Same 32-byte offset from the first word's node pointer as GetTreeRoot, read through an
    /// iterator.
    /// </summary>
    internal static unsafe std.NodeLink* GetRootLink(std.TreeIterator* self)
    {
        return (std.NodeLink*)(*((long*)self) + 32L);
    }

    /// <summary>
    /// Builds an iterator in result from the node in self's first word; MakeTreeIterator receives
    /// no container.
    /// </summary>
    internal static unsafe std.TreeInsertResult* BeginSearch(std.TreeHead* self, std.TreeInsertResult* result)
    {
        MakeTreeIterator(result, *(std.NodeOwner**)self, null);
        return result;
    }

    internal static unsafe std.NativeString* KeyValueSelf(std.NativeString* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Returns a fixed bound and ignores set. MaxAllocCount below returns the same value, so the
    /// set limit and the allocator limit agree.
    /// </summary>
    internal static unsafe ulong MaxNodeCount(std.SetBase* set)
    {
        return 288230376151711743ul;
    }

    internal static unsafe std.SetAllocator* AsNodeAllocator(std.SetBase* set)
    {
        return (std.SetAllocator*)set;
    }

    internal static unsafe ulong MaxAllocCount(std.SetAllocator* allocator)
    {
        return 288230376151711743ul;
    }

    internal static unsafe std.SetAllocator* AsSetAllocator(std.Slot76* slot)
    {
        return (std.SetAllocator*)slot;
    }

    internal static unsafe std.SetIter* SetIteratorSelf(std.SetIter* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same exchange as ExchangePointer, applied to node-head slots.
    /// </summary>
    internal static unsafe std.NodeAllocTraits* ExchangeNodeHead(std.NodeAllocTraits** _Val, void** _New_val)
    {
        std.NodeAllocTraits* old;

        old = *_Val;
        *((long*)_Val) = *((long*)_New_val);
        return old;
    }

    internal static unsafe std.NodeAllocTraits** NodeHeadSelf(std.NodeAllocTraits** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Tears down the node's string value with DestroyNativeString. The allocator is not read, and
    /// the node's own memory is not released here.
    /// </summary>
    internal static unsafe void DestroyNodeValue(std.SetAllocator* allocator, std.NativeString* _Ptr, std.NativeString* value)
    {
        DestroyNativeString(_Ptr, value);
        return;
    }

    /// <summary>
    /// Copies the pointer word from source into _Obj; unlike MovePointer, source keeps its value.
    /// </summary>
    internal static unsafe void AssignNodeHead(std.NodeAllocTraits** _Obj, std.NodeAllocTraits** source)
    {
        *((long*)_Obj) = *((long*)source);
        return;
    }

    internal static unsafe std.NodeAllocTraits** NodeHeadRef(std.NodeAllocTraits** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void* PlacementNew(ulong size, void* _Where, Welvidex.Protection.Native.Interop.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Creates the manager on the first call and caches it in licenseManagerInstance. Once that
    /// field is non-null, later calls return it without allocating.
    /// </summary>
    internal static unsafe CryptlexLicenseUtilityManager* GetLicenseManager()
    {
        CryptlexLicenseUtilityManager* memory;
        bool constructed;
        CryptlexLicenseUtilityManager* manager;

        if (licenseManagerInstance == null)
        {
            // ConstructLicenseManager builds the manager inside this 160-byte block, and the
            // cleanup path below frees the same 160 bytes.
            memory = (CryptlexLicenseUtilityManager*)AllocateMemory(160ul);
            // constructed becomes true only after ConstructLicenseManager returns. The finally
            // block therefore frees the block only when construction throws, and on success the
            // block becomes the cached instance.
            constructed = false;
            try
            {
                if (memory != null)
                {
                    manager = ConstructLicenseManager(memory);
                }
                else
                {
                    // When allocation returns null, manager is null, the field stays null, and the
                    // next call tries again.
                    manager = null;
                }

                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(memory, 160ul);
                }
            }

            // If an exception leaves the try block, this line is skipped and the field keeps its
            // earlier value.
            licenseManagerInstance = manager;
        }

        return licenseManagerInstance;
    }

    /// <summary>
    /// Tears down the map by recasting its storage as a MapNodeBase and passing it to
    /// DestroyListNode.
    /// </summary>
    internal static unsafe void DestroyMapNode(std.MapBase* map)
    {
        DestroyListNode((std.MapNodeBase*)map);
        return;
    }

    /// <summary>
    /// Recasts the storage as a MapTreeBase and passes it to DestroyNamedTree, which frees the
    /// tree's nodes through FreeMapTree.
    /// </summary>
    internal static unsafe void DestroyMapHead(std.MapAllocBase* map)
    {
        DestroyNamedTree((std.MapTreeBase*)map);
        return;
    }

    /// <summary>
    /// Stores the address of key in the capture's first word, not a copy of the string, so key must
    /// outlive the capture.
    /// </summary>
    internal static unsafe KeyCapture* InitKeyCapture(KeyCapture* capture, std.NativeString* key)
    {
        *((long*)capture) = (long)key;
        return capture;
    }

    /// <summary>
    /// Copies the captured key address from other; both captures then refer to the same string.
    /// </summary>
    internal static unsafe KeyCapture* AssignKeyCapture(KeyCapture* capture, KeyCapture* other)
    {
        *((long*)capture) = *((long*)other);
        return capture;
    }

    /// <summary>
    /// Stores the license record's address in the capture, the same way InitKeyCapture stores the
    /// key's address.
    /// </summary>
    internal static unsafe NamedUserCapture* InitNamedUserCapture(NamedUserCapture* capture, NamedUserLicenseData* license)
    {
        *((long*)capture) = (long)license;
        return capture;
    }

    internal static unsafe NamedUserCapture* AssignNamedUserCapture(NamedUserCapture* capture, NamedUserCapture* other)
    {
        *((long*)capture) = *((long*)other);
        return capture;
    }

    /// <summary>
    /// The manager argument is not read. The result is true only when GetAccountManager returns a
    /// non-null account manager and QueryActiveAccount on it reports true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasActiveAccount(CryptlexLicenseUtilityManager* manager, int* nFlushDevicesInterval)
    {
        int result;
        NamedAccountManager* accountManager;

        // The && short-circuits, so QueryActiveAccount runs only with a non-null account manager.
        // nFlushDevicesInterval is passed straight to it.
        if ((accountManager = GetAccountManager()) != null && QueryActiveAccount(accountManager, nFlushDevicesInterval))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        // The int is turned into a bool here; the U1 marshalling attribute returns it to native
        // callers as a single byte.
        return result != 0;
    }

    /// <summary>
    /// Calls ForceWatcherSync only when GetAccountManager returns an account manager; otherwise it
    /// returns without doing anything. The manager argument is unused.
    /// </summary>
    internal static unsafe void ReleaseAccount(CryptlexLicenseUtilityManager* manager)
    {
        if (GetAccountManager() != null)
        {
            ForceWatcherSync();
        }

        return;
    }

    /// <summary>
    /// The first word of the pointer wrapper is the license data address, returned without a null
    /// check.
    /// </summary>
    internal static unsafe CryptlexLicenseData* GetLicenseDataPtr(std.LicenseDataPtr* self)
    {
        return *(CryptlexLicenseData**)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualLicense(std.LicenseIterator* self, std.LicenseIterator* _Right)
    {
        return *((long*)self) != *((long*)_Right);
    }

    /// <summary>
    /// Same first-word-plus-32-byte offset as GetTreeRoot, typed for named-user tree nodes.
    /// </summary>
    internal static unsafe std.NamedTreeNode* GetNamedTreeRoot(std.NamedTreeBase* self)
    {
        return (std.NamedTreeNode*)(*((long*)self) + 32L);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualNamedIterator(std.NamedTreeIterator* self, std.NamedTreeIterator* _Right)
    {
        return *((long*)self) != *((long*)_Right);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualNamedIterator(std.NamedTreeIterator* self, std.NamedTreeIterator* _Right)
    {
        return *((long*)self) == *((long*)_Right);
    }

    internal static unsafe std.CloudTreeNode* GetCloudTreeRoot(std.CloudTreeBase* self)
    {
        return (std.CloudTreeNode*)(*((long*)self) + 32L);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualCloudIterator(std.CloudTreeIterator* self, std.CloudTreeIterator* _Right)
    {
        return *((long*)self) != *((long*)_Right);
    }

    /// <summary>
    /// result's first word receives the node that FindNamedNode returns for _Keyval; no node is
    /// created by this method.
    /// </summary>
    internal static unsafe std.NamedTreeBase* InsertNamedNode(std.MapTreeBase* tree, std.NamedTreeBase* result, std.NativeString* _Keyval)
    {
        *((long*)result) = (long)FindNamedNode(tree, _Keyval);
        return result;
    }

    /// <summary>
    /// Copies the tree's first word into result, giving an iterator positioned at the tree's stored
    /// node.
    /// </summary>
    internal static unsafe std.NamedTreeBase* CopyNamedNode(std.MapTreeBase* tree, std.NamedTreeBase* result)
    {
        *((long*)result) = *((long*)tree);
        return result;
    }

    /// <summary>
    /// Frees the nodes by passing the same tree memory to FreeMapTree twice, once as the head and
    /// once as the allocator.
    /// </summary>
    internal static unsafe void DestroyNamedTree(std.MapTreeBase* tree)
    {
        FreeMapTree((std.MapTreeHead*)tree, (std.TreeAllocBase*)tree);
        return;
    }

    /// <summary>
    /// Reads the record pointer from the first word; this getter and the similar ones below do no
    /// null check.
    /// </summary>
    internal static unsafe NamedUserLicenseData* GetNamedUserLicense(std.NamedUserPtr* self)
    {
        return *(NamedUserLicenseData**)self;
    }

    /// <summary>
    /// Destruction is delegated to DestroyNamedUserPtr on the same object.
    /// </summary>
    internal static unsafe void DestroyLicenseUser(std.NamedUserPtr* self)
    {
        DestroyNamedUserPtr(self);
        return;
    }

    /// <summary>
    /// Recasts both trees as SetBase and hands them to AssignSetNode, which also handles assigning
    /// a tree to itself.
    /// </summary>
    internal static unsafe std.SetTreeBase* AssignSetTree(std.SetTreeBase* self, std.SetTreeBase* _Right)
    {
        AssignSetNode((std.SetBase*)self, (std.SetBase*)_Right);
        return self;
    }

    internal static unsafe CloudFloatingCryptlexLicenseData* GetCloudLicense(std.CloudTreeBase2* self)
    {
        return *(CloudFloatingCryptlexLicenseData**)self;
    }

    internal static unsafe void DestroyCloudLicense(std.CloudTreeBase2* self)
    {
        DestroyCloudTree(self);
        return;
    }

    internal static unsafe NamedUserCryptlexLicenseData* GetNamedUserRecord(std.NamedUserTreeBase* self)
    {
        return *(NamedUserCryptlexLicenseData**)self;
    }

    /// <summary>
    /// Copies the first word, the start of the record array, into result, giving an iterator at the
    /// first element.
    /// </summary>
    internal static unsafe std.NamedUserIterator* CopyNamedUserIterator(std.NamedUserTreeBase* self, std.NamedUserIterator* result)
    {
        *((long*)result) = *((long*)self);
        return result;
    }

    /// <summary>
    /// The same tree memory is torn down as a vector through DestroyNamedUserVector.
    /// </summary>
    internal static unsafe void DestroyNamedUserTree(std.NamedUserTreeBase* self)
    {
        DestroyNamedUserVector(self);
        return;
    }

    internal static unsafe CryptlexLicenseData* GetLicenseData(std.LicenseTreeBase* self)
    {
        return *(CryptlexLicenseData**)self;
    }

    /// <summary>
    /// Copies the array start into result, as CopyNamedUserIterator does for named-user records.
    /// </summary>
    internal static unsafe std.LicenseDataPtr* CopyLicenseIterator(std.LicenseTreeBase* self, std.LicenseDataPtr* result)
    {
        *((long*)result) = *((long*)self);
        return result;
    }

    internal static unsafe void DestroyLicenseTree(std.LicenseTreeBase* self)
    {
        DestroyLicenseVector(self);
        return;
    }

    /// <summary>
    /// Insertion is delegated to InsertFloatingValue, which receives the wrapper slot unchanged.
    /// </summary>
    internal static unsafe void InsertFloatingWrapper(std.FloatingTreeBase* self, CryptlexFloatingWrapper** _Val)
    {
        InsertFloatingValue(self, _Val);
        return;
    }

    /// <summary>
    /// Indexes the pointer array whose start address is held in the first word; each element takes
    /// 8 bytes. Example: a start of 4096 and _Pos 3 give 4120. There is no bounds check.
    /// </summary>
    internal static unsafe CryptlexNodeLockedWrapper** GetNodeLockedAt(std.NodeLockedTreeBase* self, ulong _Pos)
    {
        return (CryptlexNodeLockedWrapper**)((long)(_Pos * 8ul) + *((long*)self));
    }

    /// <summary>
    /// Both GetNodeLockedBegin and GetNodeLockedStart return the first word, the address of element
    /// 0.
    /// </summary>
    internal static unsafe CryptlexNodeLockedWrapper** GetNodeLockedBegin(std.NodeLockedTreeBase* self)
    {
        return *(CryptlexNodeLockedWrapper***)self;
    }

    internal static unsafe CryptlexNodeLockedWrapper** GetNodeLockedStart(std.NodeLockedTreeBase* self)
    {
        return *(CryptlexNodeLockedWrapper***)self;
    }

    /// <summary>
    /// Forwards the wrapper slot to PushNodeLocked, which adds it to the node-locked collection.
    /// </summary>
    internal static unsafe void SetNodeLockedValue(std.NodeLockedTreeBase* self, CryptlexNodeLockedWrapper** _Val)
    {
        PushNodeLocked(self, _Val);
        return;
    }

    internal static unsafe void DestroyNodeLockedTree(std.NodeLockedTreeBase* self)
    {
        DestroyNodeLockedVector(self);
        return;
    }

    /// <summary>
    /// Copies the list's first word, its head node pointer, into result.
    /// </summary>
    internal static unsafe std.CloudTreeBase* CopyListIterator(std.MapNodeBase* self, std.CloudTreeBase* result)
    {
        *((long*)result) = *((long*)self);
        return result;
    }

    /// <summary>
    /// Frees the list's nodes by passing the same memory to FreeListNodes as both the node
    /// allocator and the allocation base.
    /// </summary>
    internal static unsafe void DestroyListNode(std.MapNodeBase* self)
    {
        FreeListNodes((std.ListNodeAlloc*)self, (std.ListAllocBase*)self);
        return;
    }

    /// <summary>
    /// Reads the product pointer held in the holder's first word.
    /// </summary>
    internal static unsafe Welvidex.Protection.Native.CryptlexProduct* GetProductHolder(std.ProductHolder* self)
    {
        return *(Welvidex.Protection.Native.CryptlexProduct**)self;
    }

    /// <summary>
    /// Builds a string iterator whose first word is the character pointer that GetKiStringData
    /// returns for source.
    /// </summary>
    internal static unsafe std.StringBase* MakeStringBase(std.GtString* source, std.StringBase* result)
    {
        *((long*)result) = (long)GetKiStringData((std.KiString*)source);
        return result;
    }

    /// <summary>
    /// The iterator constructors in this group store only the node or element pointer in the first
    /// word. The head, list or container argument is accepted but never recorded.
    /// </summary>
    internal static unsafe std.NamedTreeBase* InitNamedTreeIterator(std.NamedTreeBase* self, std.MapNodeLink* node, std.MapTreeHead* head)
    {
        *((long*)self) = (long)node;
        return self;
    }

    internal static unsafe std.NamedUserIterator* InitNamedUserIterator(std.NamedUserIterator* self, NamedUserCryptlexLicenseData* record, std._Container_base0* container)
    {
        *((long*)self) = (long)record;
        return self;
    }

    internal static unsafe std.LicenseDataPtr* InitLicenseIterator(std.LicenseDataPtr* self, CryptlexLicenseData* license, std._Container_base0* container)
    {
        *((long*)self) = (long)license;
        return self;
    }

    internal static unsafe std.CloudTreeBase* InitListIterator(std.CloudTreeBase* self, std.ListNodeLink* node, std.ListNodeAlloc* list)
    {
        *((long*)self) = (long)node;
        return self;
    }

    /// <summary>
    /// Records the character position text; the string container is not stored.
    /// </summary>
    internal static unsafe std.StringBase* InitStringIterator(std.StringBase* self, sbyte* text, std._Container_base0* container)
    {
        *((long*)self) = (long)text;
        return self;
    }

    internal static unsafe std.NamedTreeIterator* InitNamedTreeBase(std.NamedTreeIterator* self, std.MapNodeLink* node, std.MapTreeHead* head)
    {
        *((long*)self) = (long)node;
        return self;
    }

    internal static unsafe std.CloudTreeIterator* InitCloudIterator(std.CloudTreeIterator* self, std.ListNodeLink* node, std.ListNodeAlloc* list)
    {
        *((long*)self) = (long)node;
        return self;
    }

    internal static unsafe std.CloudTreeNode* CloudIteratorSelf(std.CloudTreeNode* _Val)
    {
        return _Val;
    }

    internal static unsafe std.NamedTreeNode* NamedTreeSelf(std.NamedTreeNode* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Equality compares the element pointers, which is how a loop detects reaching the end
    /// pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualNamedTree(std.LicenseIterator* self, std.LicenseIterator* _Right)
    {
        return *((long*)self) == *((long*)_Right);
    }

    /// <summary>
    /// Moves forward one element by adding 248 to the stored address. Example: an iterator at 1000
    /// moves to 1248.
    /// </summary>
    internal static unsafe std.LicenseIterator* AdvanceNamedTree(std.LicenseIterator* self)
    {
        *((long*)self) = *((long*)self) + 248L;
        return self;
    }

    /// <summary>
    /// Dereferencing returns the stored address itself as the current license record.
    /// </summary>
    internal static unsafe CryptlexLicenseData* GetLicenseFromTree(std.LicenseIterator* self)
    {
        return *(CryptlexLicenseData**)self;
    }

    internal static unsafe std.LicenseIterator* InitLicenseTreeHead(std.LicenseIterator* self, CryptlexLicenseData* _Parg, std._Container_base0* _Pvector)
    {
        *((long*)self) = (long)_Parg;
        return self;
    }

    internal static unsafe std.NamedUserPtrAlloc* InitNamedUserTreeHead(std.NamedUserPtrAlloc* self, NamedUserCryptlexLicenseData* _Parg, std._Container_base0* _Pvector)
    {
        *((long*)self) = (long)_Parg;
        return self;
    }

    /// <summary>
    /// Same 32-byte offset from the first word as GetNamedTreeRoot.
    /// </summary>
    internal static unsafe std.NamedTreeNode* GetNamedTreeEnd(std.NamedTreeBase* self)
    {
        return (std.NamedTreeNode*)(*((long*)self) + 32L);
    }

    internal static unsafe std.MapNodeIterator* InitNodeLockedIterator(std.MapNodeIterator* self, std.MapNodeLink* _Pnode, std.MapTreeHead* _Plist)
    {
        *((long*)self) = (long)_Pnode;
        return self;
    }

    internal static unsafe std.CloudTreeNode* GetCloudTreeEnd(std.CloudTreeBase* self)
    {
        return (std.CloudTreeNode*)(*((long*)self) + 32L);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualCloudIterator(std.CloudTreeIterator* self, std.CloudTreeIterator* _Right)
    {
        return *((long*)self) == *((long*)_Right);
    }

    /// <summary>
    /// The cloud list iterator moves by following links in AdvanceListIterator rather than adding a
    /// fixed stride.
    /// </summary>
    internal static unsafe std.CloudTreeIterator* AdvanceCloudIterator(std.CloudTreeIterator* self)
    {
        AdvanceListIterator((std.ListIteratorBase*)self);
        return self;
    }

    /// <summary>
    /// Stores only _Pnode; _Plist is not kept.
    /// </summary>
    internal static unsafe std.ListIteratorBase* InitListHead(std.ListIteratorBase* self, std.ListNodeLink* _Pnode, std.ListNodeAlloc* _Plist)
    {
        *((long*)self) = (long)_Pnode;
        return self;
    }

    internal static unsafe std.MapTreeHead* AsMapTreeHead(std.MapTreeBase* tree)
    {
        return (std.MapTreeHead*)tree;
    }

    internal static unsafe std.TreeAllocBase* AsMapTreeAlloc(std.MapTreeBase* tree)
    {
        return (std.TreeAllocBase*)tree;
    }

    internal static unsafe std.StringWrap* InitStringWrapper(std.StringWrap* self, sbyte* _Parg, std._Container_base0* _Pstring)
    {
        *((long*)self) = (long)_Parg;
        return self;
    }

    /// <summary>
    /// Returns at once on self-assignment; otherwise ClearSetNode empties self before MoveSetNode
    /// moves _Right's contents in. Example: AssignSetNode(s, s) returns s untouched, whereas
    /// running ClearSetNode first would have emptied it.
    /// </summary>
    internal static unsafe std.SetBase* AssignSetNode(std.SetBase* self, std.SetBase* _Right)
    {
        if ((long)self == (long)_Right)
        {
            return self;
        }

        ClearSetNode(self);
        MoveSetNode(self, _Right);
        return self;
    }

    internal static unsafe std.MapNodeView* AsCloudTreeBase(std.CloudTreeBase2* tree)
    {
        return (std.MapNodeView*)tree;
    }

    internal static unsafe std.NamedNodeView* AsNamedUserView(std.NamedUserTreeBase* tree)
    {
        return (std.NamedNodeView*)tree;
    }

    /// <summary>
    /// The range hooks here do nothing with first and last, and the same holds for NoOpLicense,
    /// NoOpCloud and NoOpNodeLockedRange below.
    /// </summary>
    internal static unsafe void NoOpNamedUser(std.NamedUserTreeBase* tree, NamedUserCryptlexLicenseData* first, NamedUserCryptlexLicenseData* last)
    {
        return;
    }

    internal static unsafe std.LicenseNodeView* AsLicenseView(std.LicenseTreeBase* tree)
    {
        return (std.LicenseNodeView*)tree;
    }

    internal static unsafe void NoOpLicense(std.LicenseTreeBase* tree, CryptlexLicenseData* first, CryptlexLicenseData* last)
    {
        return;
    }

    /// <summary>
    /// The casts in this block return the same address under another container view; no data is
    /// touched.
    /// </summary>
    internal static unsafe std.AlsLockGuard* AsNodeLockedView(std.NodeLockedTreeBase* tree)
    {
        return (std.AlsLockGuard*)tree;
    }

    internal static unsafe std.ListNodeAlloc* AsListNodeAlloc(std.MapNodeBase* node)
    {
        return (std.ListNodeAlloc*)node;
    }

    internal static unsafe std.ListAllocBase* AsListAllocBase(std.MapNodeBase* node)
    {
        return (std.ListAllocBase*)node;
    }

    /// <summary>
    /// Does nothing; neither iterator is read.
    /// </summary>
    internal static unsafe void NoOpNamedIterator(std.LicenseIterator* self, std.LicenseIterator* _Right)
    {
        return;
    }

    internal static unsafe std.NamedTreeNode* GetNamedTreeEndAlt(std.NamedTreeIterator* self)
    {
        return (std.NamedTreeNode*)(*((long*)self) + 32L);
    }

    internal static unsafe std.CloudTreeNode* GetCloudTreeEndAlt(std.CloudTreeIterator* self)
    {
        return (std.CloudTreeNode*)(*((long*)self) + 32L);
    }

    internal static unsafe std.TreeAllocBase* AsTreeAllocView(std.Slot92* slot)
    {
        return (std.TreeAllocBase*)slot;
    }

    /// <summary>
    /// Overwrites the tree's first word with a new head from CreateMapHead, using the tree memory
    /// as the allocator. Whatever pointer the word held before is simply replaced.
    /// </summary>
    internal static unsafe void ResetMapTree(std.MapTreeBase* tree)
    {
        *((long*)tree) = (long)CreateMapHead((std.TreeAllocBase*)tree);
        return;
    }

    internal static unsafe std.NodeCast* AsNodeCast(std.SetBase* set)
    {
        return (std.NodeCast*)set;
    }

    internal static unsafe std.MapNodeView* AsListNodeView(std.Slot50* slot)
    {
        return (std.MapNodeView*)slot;
    }

    internal static unsafe std.NamedNodeView* AsNamedNodeView(std.Slot61* slot)
    {
        return (std.NamedNodeView*)slot;
    }

    internal static unsafe std.LicenseNodeView* AsLicenseNodeView(std.Slot53* slot)
    {
        return (std.LicenseNodeView*)slot;
    }

    internal static unsafe std.AlsLockGuard* AsNodeLockedNodeView(std.Slot54* slot)
    {
        return (std.AlsLockGuard*)slot;
    }

    internal static unsafe std.ListAllocBase* AsListAllocView(std.Slot87* slot)
    {
        return (std.ListAllocBase*)slot;
    }

    /// <summary>
    /// Same reset for the list: its first word becomes the head returned by CreateListHead.
    /// </summary>
    internal static unsafe void ResetListTree(std.MapNodeBase* node)
    {
        *((long*)node) = (long)CreateListHead((std.ListAllocBase*)node);
        return;
    }

    /// <summary>
    /// Recasts the buffer alias as a NodeCast at the same address.
    /// </summary>
    internal static unsafe std.NodeCast* AsBufferCast(std.BufferAlias* buffer)
    {
        return (std.NodeCast*)buffer;
    }

    /// <summary>
    /// Reads the character pointer held in the string iterator's first word.
    /// </summary>
    internal static unsafe sbyte* GetStringPtr(std.StringBase* _It)
    {
        return *(sbyte**)_It;
    }

    /// <summary>
    /// The Find* methods in this block pass every argument unchanged to the matching Emplace*
    /// method and return its result; flag is forwarded for the callee to use.
    /// </summary>
    internal static unsafe NamedUserCryptlexLicenseData* FindNamedUserNode(std.NamedUserTreeBase* tree, CryptlexNodeLockedWrapper** wrapper, bool* flag, std.NativeString* first, std.NativeString* second, std.NativeString* third)
    {
        return EmplaceNamedUser(tree, wrapper, flag, first, second, third);
    }

    internal static unsafe NamedUserCryptlexLicenseData* FindNamedUserByKey(std.NamedUserTreeBase* tree, CryptlexNodeLockedWrapper** wrapper, bool* flag)
    {
        return EmplaceNamedUserByKey(tree, wrapper, flag);
    }

    internal static unsafe CryptlexLicenseData* FindLicenseNode(std.LicenseTreeBase* tree, CryptlexNodeLockedWrapper** wrapper)
    {
        return EmplaceLicense(tree, wrapper);
    }

    internal static unsafe NamedUserCryptlexLicenseData* GetNamedUserIterValue(std.NamedUserIterator* _It)
    {
        return *(NamedUserCryptlexLicenseData**)_It;
    }

    internal static unsafe NamedUserCryptlexLicenseData* GetNamedUserIterValueAlt(std.NamedUserIterator* _It)
    {
        return *(NamedUserCryptlexLicenseData**)_It;
    }

    /// <summary>
    /// Forwards to EmplaceCloudLicense, with the same argument passing as the named-user finders
    /// above.
    /// </summary>
    internal static unsafe CloudFloatingCryptlexLicenseData* FindCloudLicenseNode(std.CloudTreeBase2* tree, CryptlexNodeLockedWrapper** wrapper, bool* flag)
    {
        return EmplaceCloudLicense(tree, wrapper, flag);
    }

    internal static unsafe NamedUserCryptlexLicenseData* FindNamedUserNodeAlt(std.NamedUserTreeBase* tree, CryptlexNodeLockedWrapper** wrapper, bool* flag)
    {
        return EmplaceNamedUserAlt(tree, wrapper, flag);
    }

    internal static unsafe NamedUserCryptlexLicenseData* FindNamedUserNodeBounded(std.NamedUserTreeBase* tree, CryptlexNodeLockedWrapper** wrapper, bool* flag, std.NativeString* first, std.NativeString* second, std.NativeString* third)
    {
        return EmplaceNamedUserBounded(tree, wrapper, flag, first, second, third);
    }

    /// <summary>
    /// Forwards the license to PushCloudLicense and returns the record pointer that it produces.
    /// </summary>
    internal static unsafe CloudFloatingCryptlexLicenseData* InsertCloudLicense(std.CloudTreeBase2* tree, CloudFloatingCryptlexLicenseData* license)
    {
        return PushCloudLicense(tree, license);
    }

    internal static unsafe NamedUserLicenseData* NamedUserLicenseSelf(NamedUserLicenseData* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe CloudFloatingCryptlexLicenseData* CloudLicenseSelf(CloudFloatingCryptlexLicenseData* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe NamedUserCryptlexLicenseData* NamedUserRecordSelf(NamedUserCryptlexLicenseData* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.FloatingPtr* FloatingPtrSelf(std.FloatingPtr* _Val)
    {
        return _Val;
    }

    internal static unsafe CryptlexLicenseData* LicenseDataSelf(CryptlexLicenseData* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.FloatingNodePtr* FloatingNodePtrSelf(std.FloatingNodePtr* _Val)
    {
        return _Val;
    }

    internal static unsafe CryptlexLicenseData* LicenseDataSelfAlt(CryptlexLicenseData* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.NodeLockedPtr* NodeLockedPtrSelf(std.NodeLockedPtr* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same exchange pattern, applied to a slot holding a wrapper array pointer: the old array
    /// pointer is returned and the new word stored.
    /// </summary>
    internal static unsafe CryptlexFloatingWrapper** ExchangeFloatingWrapper(CryptlexFloatingWrapper*** _Val, void** _New_val)
    {
        CryptlexFloatingWrapper** old;

        old = *_Val;
        *((long*)_Val) = *((long*)_New_val);
        return old;
    }

    internal static unsafe CryptlexNodeLockedWrapper** NodeLockedPtrRef(CryptlexNodeLockedWrapper** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Does nothing for the range. Its elements are plain pointers, so no destructor runs for them
    /// here.
    /// </summary>
    internal static unsafe void DestroyNodeLockedRange(CryptlexNodeLockedWrapper** _First, CryptlexNodeLockedWrapper** _Last, std.AlsLockGuard* _Al)
    {
        return;
    }

    internal static unsafe std.AlsLockGuard* NodeLockedViewSelf(std.AlsLockGuard* _Arg)
    {
        return _Arg;
    }

    internal static unsafe CryptlexNodeLockedWrapper** ExchangeNodeLockedWrapper(CryptlexNodeLockedWrapper*** _Val, void** _New_val)
    {
        CryptlexNodeLockedWrapper** old;

        old = *_Val;
        *((long*)_Val) = *((long*)_New_val);
        return old;
    }

    internal static unsafe sbyte* CharPtrSelf(sbyte* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.CloudTreeNode* AllocSelf(std.CloudTreeNode* _Val)
    {
        return _Val;
    }

    internal static unsafe std.NamedTreeNode* NamedTreeValueSelf(std.NamedTreeNode* _Val)
    {
        return _Val;
    }

    internal static unsafe std.MapTreeHead* MapTreeHeadSelf(std.MapTreeHead* _Val)
    {
        return _Val;
    }

    internal static unsafe std.SetBase* SetBaseSelf(std.SetBase* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Swapping the two set allocators does nothing; neither one is touched.
    /// </summary>
    internal static unsafe void SwapSetAllocator(std.SetAllocator* _Left, std.SetAllocator* _Right)
    {
        return;
    }

    internal static unsafe std.ListNodeAlloc* ListAllocSelf(std.ListNodeAlloc* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copies nothing from other and returns guard unchanged.
    /// </summary>
    internal static unsafe std.AlsLockGuard* AssignLockGuard(std.AlsLockGuard* guard, std.AlsLockGuard* other)
    {
        return guard;
    }

    /// <summary>
    /// Reads the cloud license pointer held in the iterator's first word.
    /// </summary>
    internal static unsafe CloudFloatingCryptlexLicenseData* GetCloudLicenseAlt(std.CloudPtrIterator* self)
    {
        return *(CloudFloatingCryptlexLicenseData**)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualCloudTree(std.CloudIterator* self, std.CloudIterator* _Right)
    {
        return *((long*)self) != *((long*)_Right);
    }

    internal static unsafe NamedUserCryptlexLicenseData* GetNamedUserIterAlt(std.NamedUserIterator* self)
    {
        return *(NamedUserCryptlexLicenseData**)self;
    }

    internal static unsafe std.MapTreeHead* AsMapTreeHeadAlt(std.MapTreeBase* tree)
    {
        return (std.MapTreeHead*)tree;
    }

    /// <summary>
    /// Allocates storage for _Count map nodes of 128 bytes each. Counts above 144115188075855871
    /// raise a length error first; that bound is the largest count whose byte size fits in 64 bits,
    /// since 144115188075855871 × 128 = 2^64 − 128.
    /// </summary>
    internal static unsafe std.MapNodeLink* AllocMapNodes(std.TreeAllocBase* allocator, ulong _Count)
    {
        ulong byteCount;
        void* memory;

        if (_Count > 144115188075855871ul)
        {
            ThrowLengthError();
        }

        // A count of zero gives 0 bytes, and null is returned without calling any allocator.
        byteCount = _Count * 128ul;
        if (byteCount != 0ul)
        {
            // Requests of 4096 bytes or more use AllocateAligned, and smaller ones use
            // AllocateMemory. Example: 40 nodes need 5120 bytes and take the aligned path, while
            // 20 nodes need 2560 bytes and use AllocateMemory.
            memory = byteCount >= 4096ul ? AllocateAligned(byteCount) : AllocateMemory(byteCount);
        }
        else
        {
            memory = null;
        }

        return (std.MapNodeLink*)memory;
    }

    internal static unsafe std.PtrWrap* NmSelf(std.PtrWrap* wrap)
    {
        return wrap;
    }

    internal static unsafe sbyte* GetStringBuffer(std.StringBase* text)
    {
        return *(sbyte**)text;
    }

    /// <summary>
    /// Copies the cloud container's first word, its start address, into result.
    /// </summary>
    internal static unsafe std.CloudPtrIterator* CopyCloudIterator(std.CloudTreeBase2* self, std.CloudPtrIterator* result)
    {
        *((long*)result) = *((long*)self);
        return result;
    }

    internal static unsafe std.MapNodeView* NodeViewSelf(std.MapNodeView* view)
    {
        return view;
    }

    internal static unsafe std.NamedNodeView* NodeViewSelf2(std.NamedNodeView* view)
    {
        return view;
    }

    internal static unsafe std.LicenseNodeView* NodeViewSelf3(std.LicenseNodeView* view)
    {
        return view;
    }

    internal static unsafe std.NodeLockedPtr* FloatingNodeSelf(std.NodeLockedPtr* pointer)
    {
        return pointer;
    }

    internal static unsafe std.AlsLockGuard* LockGuardSelf(std.AlsLockGuard* guard)
    {
        return guard;
    }

    /// <summary>
    /// Same scheme for 120-byte list nodes. Since 153722867280912930 × 120 = 18446744073709551600,
    /// which is below 2^64, a count that passes the check cannot wrap.
    /// </summary>
    internal static unsafe std.ListNodeLink* AllocListNodes(std.ListAllocBase* allocator, ulong _Count)
    {
        ulong byteCount;
        void* memory;

        if (_Count > 153722867280912930ul)
        {
            ThrowLengthError();
        }

        // Example: 34 nodes need 4080 bytes, below 4096, so AllocateMemory is used; 35 nodes need
        // 4200 bytes and go to AllocateAligned.
        byteCount = _Count * 120ul;
        if (byteCount != 0ul)
        {
            memory = byteCount >= 4096ul ? AllocateAligned(byteCount) : AllocateMemory(byteCount);
        }
        else
        {
            memory = null;
        }

        return (std.ListNodeLink*)memory;
    }

    /// <summary>
    /// Frees the node-locked storage through DestroyNodeLockedBuffer, viewing the same memory as a
    /// Slot32.
    /// </summary>
    internal static unsafe void DestroyNodeLockedAlloc(std.NodeLockedBase* self)
    {
        DestroyNodeLockedBuffer((std.Slot32*)self);
        return;
    }

    internal static unsafe std.CloudPtrIterator* InitCloudIteratorAlt(std.CloudPtrIterator* self, CloudFloatingCryptlexLicenseData* license, std._Container_base0* container)
    {
        *((long*)self) = (long)license;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualCloudTree(std.CloudIterator* self, std.CloudIterator* _Right)
    {
        return *((long*)self) == *((long*)_Right);
    }

    /// <summary>
    /// Cloud records lie 256 bytes apart, so each step adds 256 to the stored address. Example: an
    /// iterator at 2000 moves to 2256.
    /// </summary>
    internal static unsafe std.CloudIterator* AdvanceCloudTree(std.CloudIterator* self)
    {
        *((long*)self) = *((long*)self) + 256L;
        return self;
    }

    internal static unsafe CloudFloatingCryptlexLicenseData* GetCloudLicenseFromTree(std.CloudIterator* self)
    {
        return *(CloudFloatingCryptlexLicenseData**)self;
    }

    internal static unsafe std.CloudIterator* InitCloudTreeHead(std.CloudIterator* self, CloudFloatingCryptlexLicenseData* _Parg,
        std._Container_base0* _Pvector)
    {
        *((long*)self) = (long)_Parg;
        return self;
    }

    /// <summary>
    /// Returns the same bound that AllocMapNodes enforces; the tree argument is not read.
    /// </summary>
    internal static unsafe ulong MaxCloudNodeCount(std.MapTreeBase* tree)
    {
        return 144115188075855871ul;
    }

    internal static unsafe void NoOpCloud(std.CloudTreeBase2* tree, CloudFloatingCryptlexLicenseData* first, CloudFloatingCryptlexLicenseData* last)
    {
        return;
    }

    internal static unsafe void NoOpCloudIterator(std.CloudIterator* self, std.CloudIterator* _Right)
    {
        return;
    }

    internal static unsafe std.TreeAllocBase* AsTreeAllocBase(std.MapTreeBase* tree)
    {
        return (std.TreeAllocBase*)tree;
    }

    /// <summary>
    /// Same fixed bound as MaxCloudNodeCount; the allocator is not read.
    /// </summary>
    internal static unsafe ulong MaxNodeLockedCount(std.TreeAllocBase* allocator)
    {
        return 144115188075855871ul;
    }

    internal static unsafe std.TreeAllocBase* AsTreeAllocBaseAlt(std.Slot92* slot)
    {
        return (std.TreeAllocBase*)slot;
    }

    internal static unsafe void NoOpStringRange(std.StringBase* _First, std.StringBase* _Last)
    {
        return;
    }

    internal static unsafe CryptlexNodeLockedWrapper** NodeLockedWrapperSelf(CryptlexNodeLockedWrapper** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void NoOpLicenseRange(std.NamedUserIterator* _First, std.NamedUserIterator* _Last)
    {
        return;
    }

    internal static unsafe NamedUserCryptlexLicenseData* GetNamedUserIterAt(NamedUserCryptlexLicenseData** _It)
    {
        return *_It;
    }

    internal static unsafe NamedUserCryptlexLicenseData* GetNamedUserIterAtAlt(NamedUserCryptlexLicenseData** _It)
    {
        return *_It;
    }

    internal static unsafe NamedUserCryptlexLicenseData* NamedUserSelf(NamedUserCryptlexLicenseData* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the record pointer from the slot _UIt into the iterator's first word.
    /// </summary>
    internal static unsafe void CopyNamedUserIter(std.NamedUserIterator* _It, NamedUserCryptlexLicenseData** _UIt)
    {
        *((long*)_It) = *((long*)_UIt);
        return;
    }

    internal static unsafe bool* BoolPtrSelf(bool* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Releases one map node with its 128-byte size, the size of one node from AllocMapNodes.
    /// </summary>
    internal static unsafe void FreeNodePtr(std.TreeAllocBase* _Al, std.MapNodeLink* _Ptr)
    {
        delete(_Ptr, 128ul);
        return;
    }

    internal static unsafe CloudFloatingCryptlexLicenseData* CloudLicenseSelfAlt(CloudFloatingCryptlexLicenseData* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe NamedUserCryptlexLicenseData* NamedUserSelfAlt(NamedUserCryptlexLicenseData* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe CryptlexLicenseData* LicenseSelfAlt(CryptlexLicenseData* _Arg)
    {
        return _Arg;
    }

    internal static unsafe CryptlexNodeLockedWrapper** NodeLockedWrapperSelfAlt(CryptlexNodeLockedWrapper** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.AlsLockGuard* NodeLockedViewSelfAlt(std.AlsLockGuard* _Arg)
    {
        return _Arg;
    }

    internal static unsafe CryptlexNodeLockedWrapper*** NodeLockedWrapperPtrSelf(CryptlexNodeLockedWrapper*** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Releases one list node with its 120-byte size, the size of one node from AllocListNodes.
    /// </summary>
    internal static unsafe void FreeListNode(std.ListAllocBase* _Al, std.ListNodeLink* _Ptr)
    {
        delete(_Ptr, 120ul);
        return;
    }

    internal static unsafe void CopyMapNodePtr(std.MapNodeLink** _Obj, std.MapNodeLink** source)
    {
        *((long*)_Obj) = *((long*)source);
        return;
    }

    internal static unsafe void CopyListNodePtr(std.ListNodeLink** _Obj, std.ListNodeLink** source)
    {
        *((long*)_Obj) = *((long*)source);
        return;
    }

    internal static unsafe void NoOpMapNodePtr(std.MapNodeLink** _Obj)
    {
        return;
    }

    /// <summary>
    /// Runs DestroyNamedTreeNode on the node's contents. The allocator is unused, and the node's
    /// memory is not released here.
    /// </summary>
    internal static unsafe void DestroyAllocNode(std.TreeAllocBase* allocator, std.NamedTreeNode* _Ptr)
    {
        DestroyNamedTreeNode(_Ptr);
        return;
    }

    /// <summary>
    /// Exchange over map node slots: the old node pointer is returned and the new word stored.
    /// </summary>
    internal static unsafe std.MapNodeLink* ExchangeMapNodePtr(std.MapNodeLink** _Val, void** _New_val)
    {
        std.MapNodeLink* old;

        old = *_Val;
        *((long*)_Val) = *((long*)_New_val);
        return old;
    }

    internal static unsafe std.MapTreeHead* MapTreeSelf(std.MapTreeHead* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Returns the byte size of _Count map nodes with the same guard as AllocMapNodes, so the limit
    /// is checked before the multiplication. Example: 3 nodes give 384.
    /// </summary>
    internal static ulong MaxMapAllocBytes(ulong _Count)
    {
        if (_Count > 144115188075855871ul)
        {
            ThrowLengthError();
        }

        return _Count * 128ul;
    }

    internal static unsafe sbyte* CharPtrSelfAlt(sbyte* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.FloatingTreePtr* FloatingTreePtrSelf(std.FloatingTreePtr* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// List counterpart: the count limit is checked first, then _Count × 120 is returned. Example:
    /// 3 nodes give 360.
    /// </summary>
    internal static ulong MaxListAllocBytes(ulong _Count)
    {
        if (_Count > 153722867280912930ul)
        {
            ThrowLengthError();
        }

        return _Count * 120ul;
    }

    /// <summary>
    /// The node's contents are always torn down, and bit 0 of flags decides whether its 96-byte
    /// block is also released. The node pointer is returned either way. Example: flags 1 destroys
    /// and frees the node, while flags 0 only destroys it.
    /// </summary>
    internal static unsafe void* FreeTreeAlloc(std.NamedTreeNode* node, uint flags)
    {
        DestroyNamedTreeNode(node);
        if ((flags & 1u) != 0u)
        {
            delete(node, 96ul);
        }
        return node;
    }

    /// <summary>
    /// Treats the vector's first word as the buffer address and calls FreeMemory only when it is
    /// non-zero, so an empty vector frees nothing. The word itself is not reset.
    /// </summary>
    internal static unsafe void FreeVectorBuffer(std.VectorBase* vector)
    {
        ulong buffer;

        buffer = (ulong)*((long*)vector);
        if (buffer != 0ul)
        {
            FreeMemory(buffer);
        }

        return;
    }

    /// <summary>
    /// Points the iterator at _It by overwriting its first word.
    /// </summary>
    internal static unsafe void SetNamedUserPtr(std.NamedUserPtrAlloc* self, NamedUserCryptlexLicenseData* _It)
    {
        *((long*)self) = (long)_It;
        return;
    }

    internal static unsafe std.NodeCast* AsNodeCastAlt(std.MapTreeBase* tree)
    {
        return (std.NodeCast*)tree;
    }

    internal static unsafe std.TreeAllocBase* TreeAllocSelf(std.TreeAllocBase* allocator)
    {
        return allocator;
    }

    internal static unsafe void NoOpNodeLockedRange(std.NodeLockedTreeBase* tree, CryptlexNodeLockedWrapper** first, CryptlexNodeLockedWrapper** last)
    {
        return;
    }

    /// <summary>
    /// Fixed element limit. Since 2305843009213693951 × 8 = 2^64 − 8, a count at this bound times
    /// the 8-byte stride used in GetNodeLockedAt still fits in 64 bits; MaxNodeLockedView returns
    /// the same value.
    /// </summary>
    internal static unsafe ulong MaxNodeLockedAlloc(std.NodeLockedTreeBase* tree)
    {
        return 2305843009213693951ul;
    }

    internal static unsafe std.ListAllocBase* ListAllocSelfAlt(std.ListAllocBase* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Frees the license storage through DestroyLicenseBuffer, viewing the same memory as a Slot16.
    /// </summary>
    internal static unsafe void DestroyLicenseAlloc(std.LicenseAllocBase* self)
    {
        DestroyLicenseBuffer((std.Slot16*)self);
        return;
    }

    internal static unsafe std.NodeCast* AsBufferCastAlt(std.BufferBase* buffer)
    {
        return (std.NodeCast*)buffer;
    }

    internal static unsafe std.AlsLockGuard* AsNodeLockedViewAlt(std.NodeLockedTreeBase* tree)
    {
        return (std.AlsLockGuard*)tree;
    }

    internal static unsafe ulong MaxNodeLockedView(std.AlsLockGuard* guard)
    {
        return 2305843009213693951ul;
    }

    internal static unsafe std.AlsLockGuard* AsNodeViewAlt(std.Slot54* slot)
    {
        return (std.AlsLockGuard*)slot;
    }

    internal static unsafe void NoOpNamedUserRange(NamedUserCryptlexLicenseData** _First, NamedUserCryptlexLicenseData** _Last)
    {
        return;
    }

    /// <summary>
    /// Copies the record pointer word from _UIt into _It; the source slot is unchanged.
    /// </summary>
    internal static unsafe void CopyNamedUserPtr(NamedUserCryptlexLicenseData** _It, NamedUserCryptlexLicenseData** _UIt)
    {
        *((long*)_It) = *((long*)_UIt);
        return;
    }

    internal static unsafe NamedUserCryptlexLicenseData** NamedUserPtrSelf(NamedUserCryptlexLicenseData** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the node's own address as the key string, with no offset applied.
    /// </summary>
    internal static unsafe std.NativeString* AsKeyValue(std.NamedTreeNode* _Val)
    {
        return (std.NativeString*)_Val;
    }

    internal static unsafe std.MapNodeLink** AllocPtrSelf(std.MapNodeLink** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void CopyMapAllocPtr(std.MapNodeLink** _Obj, std.MapNodeLink** source)
    {
        *((long*)_Obj) = *((long*)source);
        return;
    }

    internal static unsafe std.MapNodeLink** AllocPtrSelfAlt(std.MapNodeLink** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same exchange as ExchangeMapNodePtr, but the new value comes from a typed node slot.
    /// </summary>
    internal static unsafe std.MapNodeLink* ExchangeAllocPtr(std.MapNodeLink** _Val, std.MapNodeLink** _New_val)
    {
        std.MapNodeLink* old;

        old = *_Val;
        *((long*)_Val) = *((long*)_New_val);
        return old;
    }

    /// <summary>
    /// Copies the wrapper pointer word into _Obj; source keeps its value.
    /// </summary>
    internal static unsafe void CopyFloatingWrapper(CryptlexFloatingWrapper** _Obj, CryptlexFloatingWrapper** source)
    {
        *((long*)_Obj) = *((long*)source);
        return;
    }
}
