/*
 * Static helpers that work on native objects through raw pointers, mostly by reading or writing an
 * object's first 8-byte word as a long. Several kinds of helper share this pattern. Handle slots
 * store a GCHandle so that native memory can reach a managed authenticator object. Licence-query
 * wrappers take a floating wrapper pointer. Container support treats an iterator as one pointer
 * word that is copied, compared or moved in 8-byte steps. Allocation helpers check an element
 * count against a limit that keeps count × element size inside 64 bits, then choose a null, small
 * or aligned block by byte size. A handle slot must be filled by AllocateAuthenticatorHandle or
 * CloneAuthenticatorHandle before Get, Set or Copy use it.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

// Module1
internal partial class Module1
{
	internal static unsafe std.NativeHandle** PassThroughHandleRef(std.NativeHandle** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the word at _New_val into *_Val and returns the word that was there before, so the
	/// caller receives the old pointer. Example: a slot holding A with new value B ends holding B,
	/// and A is returned. Both values are moved as 64-bit words, so pointers are assumed to be 8
	/// bytes.
	/// </summary>
	internal static unsafe std.NativeHandle* ExchangeHandle(std.NativeHandle** _Val, void** _New_val)
	{
		long previous = *(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		return (std.NativeHandle*)previous;
	}

	internal static unsafe std.NativeHandle** PassThroughSlotRef(std.NativeHandle** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies only the pointer word from a into _Obj; the object it points at is neither copied nor
	/// released.
	/// </summary>
	internal static unsafe void AssignHandle(std.NativeHandle** _Obj, std.NativeHandle** a)
	{
		*(long*)_Obj = *(long*)a;
	}

	internal static unsafe std.NativeHandle** PassThroughSlotArg(std.NativeHandle** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Placement form: nothing is allocated, the size and tag arguments are ignored, and the given
	/// address is returned so the caller constructs the object in place there.
	/// </summary>
	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, ClrPlacement.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void ReleaseB2CAuthenticator(Welvidex.Protection.Native.B2CAuthenticator* a)
	{
		// The first word of the native authenticator holds a pointer to its GC-root block; zero
		// means no root exists, either because none was created or because it was already
		// released.
		long root = *(long*)a;
		if (root != 0L)
		{
			GcRootB2CAuthenticator* ptr = (GcRootB2CAuthenticator*)root;
			// The root's contents are destroyed before its 8-byte block is freed, and the word is
			// zeroed afterwards, so a second call finds zero and does nothing.
			Module1.DestroyB2CAuthenticatorRoot(ptr);
			Module1.delete((void*)ptr, 8UL);
			*(long*)a = 0L;
		}
	}

	/// <summary>
	/// Destroys the root and returns the same address in every case; the 8-byte block is freed only
	/// when bit 0 of A_0 is set. Example: A_0 = 1 destroys and frees, while A_0 = 0 destroys only
	/// and leaves the storage to whoever owns it.
	/// </summary>
	internal static unsafe void* DestroyGcRoot(GcRootB2CAuthenticator* a, uint A_0)
	{
		Module1.DestroyB2CAuthenticatorRoot(a);
		if ((A_0 & 1u) != 0u)
		{
			Module1.delete((void*)a, 8UL);
		}
		return (void*)a;
	}

	/// <summary>
	/// Reads the slot's word as a GCHandle and casts its target. The slot must hold a live handle:
	/// converting a zero word throws InvalidOperationException, and a target of another type throws
	/// InvalidCastException.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe DalvoVex.NamedUser.B2CAuthenticator GetAuthenticator(GcHandleSlot* a)
	{
		IntPtr value = new IntPtr(*(long*)a);
		GCHandle gchandle = (GCHandle)value;
		return (DalvoVex.NamedUser.B2CAuthenticator)gchandle.Target;
	}

	/// <summary>
	/// Assignment between slots: reads the authenticator behind r and points the handle already in
	/// a at it. No handle is allocated or freed, so a must already hold a live handle, and each
	/// slot keeps owning its own handle.
	/// </summary>
	internal static unsafe GcHandleSlot* CopyAuthenticatorHandle(GcHandleSlot* a, GcHandleSlot* r)
	{
		DalvoVex.NamedUser.B2CAuthenticator b = Module1.GetAuthenticator(r);
		long ptr = *(long*)a;
		IntPtr value = new IntPtr(ptr);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Target = b;
		return a;
	}

	/// <summary>
	/// Retargets the existing handle in a to t without allocating anything; the slot's word stays
	/// the same, and only the object kept reachable changes.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe GcHandleSlot* SetAuthenticatorTarget(GcHandleSlot* a, DalvoVex.NamedUser.B2CAuthenticator t)
	{
		long ptr = *(long*)a;
		IntPtr value = new IntPtr(ptr);
		GCHandle gchandle = (GCHandle)value;
		gchandle.Target = t;
		return a;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot, so the slot no longer keeps the managed object alive.
	/// After this, Get, Set or Copy on the slot fail, because a zero word is not a valid handle,
	/// and a second free throws for the same reason.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeAuthenticatorHandle(GcHandleSlot* a)
	{
		long ptr = *(long*)a;
		IntPtr value = new IntPtr(ptr);
		((GCHandle)value).Free();
		*(long*)a = 0L;
	}

	/// <summary>
	/// Copy construction: allocates a new normal handle to r's target and stores it in a. The two
	/// slots then own separate handles to one object, and each must be freed on its own. Whatever a
	/// held before is overwritten without being freed.
	/// </summary>
	[SpecialName]
	internal static unsafe GcHandleSlot* CloneAuthenticatorHandle(GcHandleSlot* a, GcHandleSlot* r)
	{
		long ptr = *(long*)r;
		IntPtr value = new IntPtr(ptr);
		GCHandle gchandle = (GCHandle)value;
		*(long*)a = (long)((IntPtr)GCHandle.Alloc(gchandle.Target)).ToPointer();
		return a;
	}

	/// <summary>
	/// Allocates a normal handle for t and stores its value in the slot. The handle keeps t
	/// reachable until FreeAuthenticatorHandle releases it; a null t still yields a valid handle
	/// whose target is null.
	/// </summary>
	internal static unsafe GcHandleSlot* AllocateAuthenticatorHandle(GcHandleSlot* a, DalvoVex.NamedUser.B2CAuthenticator t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(long*)a = (long)intPtr.ToPointer();
		return a;
	}

	internal static void LicenceRenewCallback(uint status)
	{
	}

	/// <summary>
	/// Passes the floating wrapper's address on unchanged as the other wrapper type, so the product
	/// check reads that type's fields from the start of this object.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ValidateFloatingProduct(CryptlexFloatingWrapper* a, Welvidex.Protection.Native.CryptlexProduct* product)
	{
		return Module1.ValidateCryptlexProduct((CryptlexWrapper*)a, product);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFloatingLicenceValid(CryptlexFloatingWrapper* a)
	{
		return Module1.CheckFloatingLicence(a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetFloatingKeyValue(CryptlexFloatingWrapper* a, std.NativeString* strKey, std.NativeString* strValue)
	{
		return 0 != 0;
	}

	internal static unsafe int GetFloatingFeatureVersion(CryptlexFloatingWrapper* a, std.GtString* strFeature, std.GtString* strVersion)
	{
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasFloatingFeature(CryptlexFloatingWrapper* a, std.GtString* strFeature, std.GtString* strVersion)
	{
		return (byte)1 != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFloatingActivated(CryptlexFloatingWrapper* a)
	{
		return 0 != 0;
	}

	/// <summary>
	/// Classifies an error id. Ids 1 and 42 count as non-fatal, and every other id, including 0 and
	/// negative values, counts as fatal. Example: 42 gives false and 43 gives true. The wrapper
	/// argument is not read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsErrorFatal(CryptlexFloatingWrapper* a, int nErrorId)
	{
		if (nErrorId == 1 || nErrorId == 42)
		{
			return 0 != 0;
		}
		byte result = 1;
		return result != 0;
	}

	/// <summary>
	/// Destruction is delegated to DestroyFloatingNodes, which receives the same address viewed as
	/// a tree base.
	/// </summary>
	internal static unsafe void DestroyFloatingCore(std.FloatingCore* a)
	{
		Module1.DestroyFloatingNodes((std.TreeBase*)a);
	}

	/// <summary>
	/// Stores b's address as the holder's single word and returns the holder; b's contents are not
	/// copied.
	/// </summary>
	internal static unsafe CompilerNamespaceA.__l2.FloatingHolder* AssignPointerCore(CompilerNamespaceA.__l2.FloatingHolder* a, std.SetTreeBase* b)
	{
		*(long*)a = (long)((IntPtr)((void*)b));
		return a;
	}

	internal static unsafe void DestroyNodeHandle(std.SetTreeBase* a)
	{
		Module1.DestroyTreeHead((std.SetBase*)a);
	}

	internal static unsafe CompilerNamespaceB.__l9.NodeHolder* AssignNodeRef(CompilerNamespaceB.__l9.NodeHolder* a, std.NodeLink* b)
	{
		*(long*)a = (long)((IntPtr)((void*)b));
		return a;
	}

	/// <summary>
	/// Two iterators are equal exactly when their pointer words are equal, so the comparison looks
	/// only at addresses and never at the elements.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreSameIteratorTarget(std.ProductConstIterator* a, std.ProductConstIterator* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}

	internal static unsafe std.TreeInsertResult* DestroyIteratorAt(std.TreeInsertResult* a)
	{
		Module1.DestroyNodeValue((std.NodeBase*)a);
		return a;
	}

	/// <summary>
	/// Follows the stored node pointer and returns the address 32 bytes into that node, which is
	/// where this layout keeps the stored value. Example: a node at 0x1000 gives 0x1020.
	/// </summary>
	internal static unsafe std.NodeLink* GetIteratorNode(std.TreeInsertResult* a)
	{
		return (std.NodeLink*)(*(long*)a + 32L);
	}

	internal static unsafe void DestroyRawIterator(std.ServerList* a)
	{
		Module1.DestroyServerList(a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotEqualIterator(std.SetIter* a, std.SetIter* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEqualIterator(std.SetIter* a, std.SetIter* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotEqualSlot(std.FloatingSlotIterator* a, std.FloatingSlotIterator* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}

	/// <summary>
	/// Looks the key up with FindSetNode and stores the resulting node pointer as b's single word;
	/// on a miss, b holds whatever FindSetNode returns.
	/// </summary>
	internal static unsafe std.SetIter* MakeMapPair(std.SetBase* a, std.SetIter* b, std.NativeString* _Keyval)
	{
		*(long*)b = (long)((IntPtr)((void*)Module1.FindSetNode(a, _Keyval)));
		return b;
	}

	/// <summary>
	/// Copies the container's first word, the head pointer written by InitNodeSentinel, into b,
	/// which gives an iterator positioned at the head.
	/// </summary>
	internal static unsafe std.SetIter* CopyIteratorBase(std.SetBase* a, std.SetIter* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	/// <summary>
	/// Passes one address under both allocator types to FreeSetNodes.
	/// </summary>
	internal static unsafe void DestroyTreeHead(std.SetBase* a)
	{
		Module1.FreeSetNodes((std.ValueAllocator*)a, (std.SetAllocator*)a);
	}

	internal static unsafe void DestroyFloatingNodes(std.TreeBase* a)
	{
		Module1.FreeTreeNodes((std.TreeNodeAlloc*)a, (std.TreeAllocator*)a);
	}

	/// <summary>
	/// Returns the vector's first word, read as the element pointer; GetFloatingVectorData returns
	/// the same word.
	/// </summary>
	internal static unsafe CryptlexFloatingWrapper** GetFloatingVectorFirst(std.FloatingTreeBase* a)
	{
		return (CryptlexFloatingWrapper**)((IntPtr)(*(long*)a));
	}

	internal static unsafe CryptlexFloatingWrapper** GetFloatingVectorData(std.FloatingTreeBase* a)
	{
		return (CryptlexFloatingWrapper**)((IntPtr)(*(long*)a));
	}

	/// <summary>
	/// Produces an iterator from the vector's first word, the same pointer GetFloatingVectorFirst
	/// returns.
	/// </summary>
	internal static unsafe std.FloatingVectorIterator* CopyVectorIterator(std.FloatingTreeBase* a, std.FloatingVectorIterator* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	internal static unsafe void AssignVectorData(std.FloatingTreeBase* a, CryptlexFloatingWrapper** _Val)
	{
		Module1.PushFloatingWrapper(a, _Val);
	}

	internal static unsafe void ClearVectorStorage(std.FloatingTreeBase* a)
	{
		Module1.TidyFloatingVector(a);
	}

	internal static unsafe std.ProductIterator* CopyVectorPosition(std.ProductHolder* a, std.ProductIterator* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	internal static unsafe void ReleaseVectorBuffer(std.ProductHolder* a)
	{
		Module1.TidyProductVector(a);
	}

	/// <summary>
	/// Returns the raw stored count with no unit conversion.
	/// </summary>
	internal static unsafe long GetTimeTicks(std.chrono.SecondsDuration* a)
	{
		return *(long*)a;
	}

	internal static unsafe std.GtString* AssignStringValue(std.GtString* a, std.GtString* _Right)
	{
		// Self-assignment returns early, because tidying a first would release the very contents
		// that are about to be copied.
		if (a == _Right)
		{
			return a;
		}
		Module1.TidyString(a);
		Module1.CopyStringFrom(a, _Right);
		return a;
	}

	/// <summary>
	/// The iterator holds only the node pointer A_0; the allocator argument is not read.
	/// </summary>
	internal static unsafe std.SetIter* MakeListIterator(std.SetIter* a, std.NodeAllocTraits* A_0, std.ValueAllocator* A_1)
	{
		*(long*)a = (long)A_0;
		return a;
	}

	internal static unsafe std.TreeInsertResult* MakeTreeIterator(std.TreeInsertResult* a, std.NodeOwner* A_0, std.TreeNodeAlloc* A_1)
	{
		*(long*)a = (long)A_0;
		return a;
	}

	/// <summary>
	/// Stores the element pointer A_0 as the iterator's word; the container argument is not read.
	/// </summary>
	internal static unsafe std.FloatingVectorIterator* MakeVectorIteratorRange(std.FloatingVectorIterator* a, CryptlexFloatingWrapper** A_0, std._Container_base0* A_1)
	{
		*(long*)a = (long)A_0;
		return a;
	}

	internal static unsafe std.ProductIterator* MakeProductIteratorRange(std.ProductIterator* a, Welvidex.Protection.Native.CryptlexProduct* A_0, std._Container_base0* A_1)
	{
		*(long*)a = (long)A_0;
		return a;
	}

	internal static unsafe void NoOpIteratorSwap(std.ProductConstIterator* a, std.ProductConstIterator* _Right)
	{
	}

	internal static unsafe std.ProductConstIterator* MakeProductVectorIterator(std.ProductConstIterator* a, Welvidex.Protection.Native.CryptlexProduct* _Parg, std._Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}

	internal static unsafe std.UniquePtrAllocator* CastToListNode(std.ServerList* a)
	{
		return (std.UniquePtrAllocator*)a;
	}

	internal static unsafe std.ListNodeIterator* MakeListNodeIterator(std.ListNodeIterator* a, std.NodeAllocTraits* _Pnode, std.ValueAllocator* _Plist)
	{
		*(long*)a = (long)_Pnode;
		return a;
	}

	/// <summary>
	/// Moves the pointer by _Off elements of 8 bytes each. Example: _Off = 3 adds 24 bytes, and a
	/// negative _Off moves backward.
	/// </summary>
	internal static unsafe std.FloatingVectorIterator* AdvanceVectorIterator(std.FloatingVectorIterator* a, long _Off)
	{
		*(long*)a = *(long*)a + _Off * 8L;
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEqualSlot(std.FloatingSlotIterator* a, std.FloatingSlotIterator* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}

	internal static unsafe std.FloatingSlotIterator* MakeSlotVectorIterator(std.FloatingSlotIterator* a, CryptlexFloatingWrapper** _Parg, std._Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}

	internal static unsafe std.ValueAllocator* CastToTreeIter(std.SetBase* a)
	{
		return (std.ValueAllocator*)a;
	}

	internal static unsafe std.SetAllocator* CastToTreeNode(std.SetBase* a)
	{
		return (std.SetAllocator*)a;
	}

	/// <summary>
	/// Uses the same 32-byte offset as GetIteratorNode; if the node layout changes, both methods
	/// must change together.
	/// </summary>
	internal static unsafe std.NodeLink* GetTreeNodeValue(std.NodeBase* a)
	{
		return (std.NodeLink*)(*(long*)a + 32L);
	}

	internal static unsafe std.NodeBase* MakeTreeNodeIterator(std.NodeBase* a, std.NodeOwner* _Pnode, std.TreeNodeAlloc* _Plist)
	{
		*(long*)a = (long)_Pnode;
		return a;
	}

	internal static unsafe std.TreeNodeAlloc* CastToTreeHead(std.TreeBase* a)
	{
		return (std.TreeNodeAlloc*)a;
	}

	internal static unsafe std.TreeAllocator* CastToTreeSentinel(std.TreeBase* a)
	{
		return (std.TreeAllocator*)a;
	}

	internal static unsafe std.NodeLockedPtr* CastToVectorProxy(std.FloatingTreeBase* a)
	{
		return (std.NodeLockedPtr*)a;
	}

	internal static unsafe std.NodeLockedPtr* ToVectorProxy(std.FloatingTreeBase* a)
	{
		return (std.NodeLockedPtr*)a;
	}

	internal static unsafe std.NodeLockedPtr* ReturnSameAllocator(std.NodeLockedPtr* a, std.NodeLockedPtr* _Al)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe std.NodeLockedPtr* ReturnSameAllocatorSpecial(std.NodeLockedPtr* a, std.NodeLockedPtr* A_0)
	{
		return a;
	}

	internal static unsafe std.UniquePtrAllocator* CastToListHead(std.Slot105* a)
	{
		return (std.UniquePtrAllocator*)a;
	}

	internal static unsafe void NoOpSlotSwap(std.FloatingSlotIterator* a, std.FloatingSlotIterator* _Right)
	{
	}

	/// <summary>
	/// Same stepping as AdvanceVectorIterator. Example: _Off = -2 moves the pointer back 16 bytes.
	/// </summary>
	internal static unsafe std.FloatingSlotIterator* AdvanceSlotIterator(std.FloatingSlotIterator* a, long _Off)
	{
		*(long*)a = *(long*)a + _Off * 8L;
		return a;
	}

	internal static unsafe std.SetAllocator* CastToTreeIterNode(std.Slot76* a)
	{
		return (std.SetAllocator*)a;
	}

	/// <summary>
	/// Allocates the head node and stores it in the set's first word, which CopyIteratorBase later
	/// reads. This must run before any iterator is taken from the set.
	/// </summary>
	internal static unsafe void InitNodeSentinel(std.SetBase* a)
	{
		*(long*)a = (long)Module1.AllocateSetHead((std.SetAllocator*)a);
	}

	internal static unsafe std.TreeAllocator* CastToNodeHandle(std.Slot97* a)
	{
		return (std.TreeAllocator*)a;
	}

	/// <summary>
	/// Allocates the tree's head node and stores it in the first word, in the same way as
	/// InitNodeSentinel does for the set.
	/// </summary>
	internal static unsafe void InitTreeSentinel(std.TreeBase* a)
	{
		*(long*)a = (long)Module1.AllocateTreeHead((std.TreeAllocator*)a);
	}

	internal static unsafe std.NodeLockedPtr* CastToVectorAlloc(std.Slot52* a)
	{
		return (std.NodeLockedPtr*)a;
	}

	internal static unsafe std.NodeLockedPtr* ToVectorAlloc(std.Slot52* a)
	{
		return (std.NodeLockedPtr*)a;
	}

	internal static unsafe std.ProductAllocator* CastToVectorIterFwd(std.ProductHolder* a)
	{
		return (std.ProductAllocator*)a;
	}

	internal static unsafe void NoOpSlotAdvance(std.FloatingSlotIterator* a, long _Off)
	{
	}

	internal static unsafe std.ProductAllocator* CastToVectorIterBack(std.Slot57* a)
	{
		return (std.ProductAllocator*)a;
	}

	internal static unsafe std.chrono.TimePoint* SetTimeFromTicks(std.chrono.TimePoint* a, long* _Val)
	{
		*(long*)a = *_Val;
		return a;
	}

	/// <summary>
	/// Widens the 32-bit count to 64 bits with its sign kept; -5 stays -5.
	/// </summary>
	internal static unsafe std.chrono.SecondsDuration* SetDurationFromCount(std.chrono.SecondsDuration* a, int* _Val)
	{
		*(long*)a = *_Val;
		return a;
	}

	/// <summary>
	/// Unwraps the iterator's pointer. GetVectorLast does the same, so each end of a range is read
	/// from its own iterator.
	/// </summary>
	internal static unsafe CryptlexFloatingWrapper** GetVectorFirst(std.FloatingVectorIterator* _It)
	{
		return (CryptlexFloatingWrapper**)((IntPtr)(*(long*)_It));
	}

	internal static unsafe CryptlexFloatingWrapper** GetVectorLast(std.FloatingVectorIterator* _It)
	{
		return (CryptlexFloatingWrapper**)((IntPtr)(*(long*)_It));
	}

	internal static unsafe Welvidex.Protection.Native.CryptlexProduct* GetProductFirst(std.ProductIterator* _It)
	{
		return (Welvidex.Protection.Native.CryptlexProduct*)((IntPtr)(*(long*)_It));
	}

	internal static unsafe Welvidex.Protection.Native.CryptlexProduct* GetProductLast(std.ProductIterator* _It)
	{
		return (Welvidex.Protection.Native.CryptlexProduct*)((IntPtr)(*(long*)_It));
	}

	internal static unsafe std.UniquePtrBase* AllocateServerSlot(std.ServerList* a, FloatingServerData** b)
	{
		return Module1.CreateServerNode(a, b);
	}

	internal static unsafe std.UniquePtrAllocator* ReturnListAllocator(std.UniquePtrAllocator* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same exchange pattern as ExchangeHandle: writes the new word and returns the previous one.
	/// </summary>
	internal static unsafe std.UniquePtrBase* ExchangeServerData(std.UniquePtrBase** _Val, void** _New_val)
	{
		long previous = *(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		return (std.UniquePtrBase*)previous;
	}

	internal static unsafe CryptlexFloatingWrapper** ReturnPointerRef(CryptlexFloatingWrapper** _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe std.PairValue* ReturnSameValue(std.PairValue* _Val)
	{
		return _Val;
	}

	internal static unsafe void NoOpRangeDestroy(CryptlexFloatingWrapper** _First, CryptlexFloatingWrapper** _Last, std.NodeLockedPtr* _Al)
	{
	}

	internal static unsafe std.PairValueAlt* ReturnSameValueAlt(std.PairValueAlt* _Val)
	{
		return _Val;
	}

	internal static unsafe std.GtString* ReturnStringRef(std.GtString* _Val)
	{
		return _Val;
	}

	internal static unsafe void NoOpSwapListNodes(std.IAllocator* _Left, std.IAllocator* _Right)
	{
	}

	internal static unsafe std.ValueAllocator* ReturnTreeValue(std.ValueAllocator* _Val)
	{
		return _Val;
	}

	internal static unsafe std.TreeNodeAlloc* ReturnTreeNodeRef(std.TreeNodeAlloc* _Val)
	{
		return _Val;
	}

	internal static unsafe std.TreeHead* MakeRawIterator(std.TreeHead* a, std.NodeOwner* A_0, std.TreeNodeAlloc* A_1)
	{
		*(long*)a = (long)A_0;
		return a;
	}

	[SpecialName]
	internal static unsafe std.UniquePtrAllocator* ReturnAllocator(std.UniquePtrAllocator* a, std.UniquePtrAllocator* A_0)
	{
		return a;
	}

	internal static unsafe std.TreeIterator* MakeFlatIterator(std.TreeIterator* a, std.NodeOwner* A_0, std.TreeNodeAlloc* A_1)
	{
		*(long*)a = (long)A_0;
		return a;
	}

	/// <summary>
	/// The buffer's first word points to a vector. Zero means there is nothing to release, so the
	/// tidy call runs only for a nonzero pointer.
	/// </summary>
	internal static unsafe void ReleaseSlotBuffer(std.SlotBuffer* a)
	{
		long ptr = *(long*)a;
		if (ptr != 0L)
		{
			Module1.TidyFloatingVector((std.FloatingTreeBase*)ptr);
		}
	}

	internal static unsafe Welvidex.Protection.Native.CryptlexProduct* GetProductFromHandle(std.ProductIterator* a)
	{
		return (Welvidex.Protection.Native.CryptlexProduct*)((IntPtr)(*(long*)a));
	}

	internal static unsafe std.UniquePtrAllocator* ReturnAllocator(std.UniquePtrAllocator* a)
	{
		return a;
	}

	internal static unsafe CryptlexFloatingWrapper** GetVectorFromHandle(std.FloatingVectorIterator* a)
	{
		return (CryptlexFloatingWrapper**)((IntPtr)(*(long*)a));
	}

	internal static unsafe std.ValueAllocator* CastToTreeIterAlt(std.SetBase* a)
	{
		return (std.ValueAllocator*)a;
	}

	internal static unsafe std.NodeAllocTraits* AllocateListNodes(std.SetAllocator* a, ulong _Count)
	{
		// The limit is the largest count whose byte size, count × 64, still fits in 64 bits:
		// 288230376151711743 × 64 = 18446744073709551552, and one more element would exceed the
		// ulong range.
		if (_Count > 288230376151711743UL)
		{
			Module1.ThrowBadArrayLength();
		}
		ulong num = _Count * 64UL;
		// A size of zero bytes gives null without allocating. Blocks of 4096 bytes or more go
		// through AllocateAligned, and smaller ones through AllocateMemory. Example: 3 nodes is
		// 192 bytes and uses AllocateMemory; 64 nodes is 4096 bytes and uses AllocateAligned.
		void* block = (num == 0UL) ? null : ((num >= 4096UL) ? Module1.AllocateAligned(num) : Module1.AllocateMemory(num));
		return (std.NodeAllocTraits*)block;
	}

	internal static unsafe std.NodeOwner* AllocateTreeNodes(std.TreeAllocator* a, ulong _Count)
	{
		// Same overflow rule for 96-byte elements: 192153584101141162 × 96 = 18446744073709551552.
		// This is also the value returned by GetMaxIteratorCount and GetMaxNodeCount.
		if (_Count > 192153584101141162UL)
		{
			Module1.ThrowBadArrayLength();
		}
		ulong num = _Count * 96UL;
		void* block = (num == 0UL) ? null : ((num >= 4096UL) ? Module1.AllocateAligned(num) : Module1.AllocateMemory(num));
		return (std.NodeOwner*)block;
	}

	internal static unsafe void ReserveVectorCapacity(std.FloatingTreeBase* a, ulong _Newcapacity)
	{
		// Rejects capacities above GetMaxVectorSize before reallocating, so the count passed on
		// from here always has an 8-byte size that fits in 64 bits.
		if (_Newcapacity > Module1.GetMaxVectorSize(a))
		{
			Module1.ThrowVectorTooLong();
		}
		Module1.ReallocateFloatingVector(a, _Newcapacity);
	}

	internal static unsafe std.ProductAllocator* ReturnIteratorSelf(std.ProductAllocator* a)
	{
		return a;
	}

	internal static unsafe void DestroyListNodeSet(std.ListNodeSet* a)
	{
		Module1.DestroySlotSet((std.Slot37*)a);
	}

	/// <summary>
	/// Matches the element limit checked in AllocateTreeNodes and GetNodeAllocSize.
	/// </summary>
	internal static unsafe ulong GetMaxIteratorCount(std.TreeBase* a)
	{
		return 192153584101141162UL;
	}

	/// <summary>
	/// The largest count of 8-byte elements whose size fits in 64 bits: 2305843009213693951 × 8 =
	/// 18446744073709551608. The same limit is checked in AllocateVectorStorage.
	/// </summary>
	internal static unsafe ulong GetMaxVectorSize(std.FloatingTreeBase* a)
	{
		return 2305843009213693951UL;
	}

	internal static unsafe std.TreeAllocator* CastToAllocatorSelf(std.TreeBase* a)
	{
		return (std.TreeAllocator*)a;
	}

	internal static unsafe ulong GetMaxNodeCount(std.TreeAllocator* A_0)
	{
		return 192153584101141162UL;
	}

	internal static unsafe ulong GetMaxSlotCount(std.NodeLockedPtr* A_0)
	{
		return 2305843009213693951UL;
	}

	internal static unsafe std.TreeAllocator* CastToTreeAllocator(std.Slot97* a)
	{
		return (std.TreeAllocator*)a;
	}

	/// <summary>
	/// Signed comparison of the stored counts, so negative values order before positive ones.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsTimeBefore(std.chrono.TimePoint* _Left, std.chrono.TimePoint* _Right)
	{
		return *(long*)_Left < *(long*)_Right;
	}

	/// <summary>
	/// Converts the seconds count to time-point units by multiplying by 1,000,000,000 before adding
	/// it. Example: a left value of 10 with 3 seconds gives 3,000,000,010. Both inputs are read
	/// before a is written, so a may be the same object as _Left.
	/// </summary>
	internal static unsafe std.chrono.TimePoint* AddDurationToTime(std.chrono.TimePoint* a, std.chrono.TimePoint* _Left, std.chrono.SecondsDuration* _Right)
	{
		long num = *(long*)_Right * 1000000000L;
		*(long*)a = *(long*)_Left + num;
		return a;
	}

	internal static unsafe void NoOpNodeRange(std.FloatingVectorIterator* _First, std.FloatingVectorIterator* _Last)
	{
	}

	/// <summary>
	/// Writes the unwrapped pointer back into the iterator's single word.
	/// </summary>
	internal static unsafe void SetVectorIteratorPos(std.FloatingVectorIterator* _It, CryptlexFloatingWrapper*** _UIt)
	{
		*(long*)_It = *(long*)_UIt;
	}

	/// <summary>
	/// Reverses the 8-byte pointer elements between _First and _Last in place, using the shared
	/// helper.
	/// </summary>
	internal static unsafe void ReverseVectorRange(CryptlexFloatingWrapper** _First, CryptlexFloatingWrapper** _Last)
	{
		Module1.__std_reverse_trivially_swappable_8((void*)_First, (void*)_Last);
	}

	internal static unsafe CryptlexFloatingWrapper** GetVectorIterPtr(CryptlexFloatingWrapper*** _It)
	{
		return (CryptlexFloatingWrapper**)((IntPtr)(*(long*)_It));
	}

	internal static unsafe CryptlexFloatingWrapper** GetVectorValuePtr(CryptlexFloatingWrapper*** _Val)
	{
		return (CryptlexFloatingWrapper**)((IntPtr)(*(long*)_Val));
	}

	internal static unsafe void SetVectorIteratorAlt(std.FloatingVectorIterator* _It, CryptlexFloatingWrapper*** _UIt)
	{
		*(long*)_It = *(long*)_UIt;
	}

	internal static unsafe void NoOpTreeRange(std.ProductIterator* _First, std.ProductIterator* _Last)
	{
	}

	internal static unsafe void SetProductIterator(std.ProductIterator* _It, Welvidex.Protection.Native.CryptlexProduct** _UIt)
	{
		*(long*)_It = *(long*)_UIt;
	}

	internal static unsafe FloatingServerData** ReturnServerDataRef(FloatingServerData** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.UniquePtrAllocator* ReturnListArg(std.UniquePtrAllocator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.UniquePtrBase** ReturnServerDataArray(std.UniquePtrBase** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Frees with a size of 64, the size of one element from AllocateListNodes; the allocator
	/// argument is not read.
	/// </summary>
	internal static unsafe void DeallocateNodeBuffer(std.SetAllocator* _Al, std.NodeAllocTraits* _Ptr)
	{
		Module1.delete((void*)_Ptr, 64UL);
	}

	/// <summary>
	/// Frees with a size of 96, the size of one element from AllocateTreeNodes; the allocator
	/// argument is not read.
	/// </summary>
	internal static unsafe void DeallocateTreeBuffer(std.TreeAllocator* _Al, std.NodeOwner* _Ptr)
	{
		Module1.delete((void*)_Ptr, 96UL);
	}

	internal static unsafe CryptlexFloatingWrapper** ReturnVectorRef(CryptlexFloatingWrapper** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.NodeLockedPtr* ReturnProxyRef(std.NodeLockedPtr* _Arg)
	{
		return _Arg;
	}

	internal static unsafe CryptlexFloatingWrapper*** ReturnVectorArray(CryptlexFloatingWrapper*** _Arg)
	{
		return _Arg;
	}

	internal static unsafe CryptlexFloatingWrapper** GetVectorIterPointer(CryptlexFloatingWrapper*** _It)
	{
		return (CryptlexFloatingWrapper**)((IntPtr)(*(long*)_It));
	}

	internal static unsafe std.UniquePtrBase* ReturnServerPtr(std.UniquePtrBase* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void DestroyServerData(std.UniquePtrAllocator* __unnamed000, std.UniquePtrBase* _Ptr)
	{
		Module1.DestroyServerPointer(_Ptr);
	}

	internal static unsafe Welvidex.Protection.Native.CryptlexProduct* ReturnProductPtr(Welvidex.Protection.Native.CryptlexProduct* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void DestroyProductData(std.ProductAllocator* __unnamed000, Welvidex.Protection.Native.CryptlexProduct* _Ptr)
	{
		Module1.DestroyCryptlexProduct(_Ptr);
	}

	internal static unsafe void AssignTreeNodeRef(std.NodeAllocTraits** _Obj, std.NodeAllocTraits** a)
	{
		*(long*)_Obj = *(long*)a;
	}

	internal static unsafe void AssignTreeIterRef(std.NodeOwner** _Obj, std.NodeOwner** a)
	{
		*(long*)_Obj = *(long*)a;
	}

	internal static unsafe void NoOpTreeIterRef(std.NodeOwner** _Obj)
	{
	}

	internal static unsafe std.NodeLink* ReturnValueRef(std.NodeLink* _Val)
	{
		return _Val;
	}

	internal static unsafe std.NodeOwner* ExchangeTreeIter(std.NodeOwner** _Val, void** _New_val)
	{
		long previous = *(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		return (std.NodeOwner*)previous;
	}

	internal static unsafe Welvidex.Protection.Native.CryptlexProduct* ReturnProductPtrAlt(Welvidex.Protection.Native.CryptlexProduct* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe std.ValueAllocator* ReturnIteratorRef(std.ValueAllocator* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Uses the same limit and 96-byte element size as AllocateTreeNodes but only computes the
	/// size. Example: 2 gives 192.
	/// </summary>
	internal static ulong GetNodeAllocSize(ulong _Count)
	{
		if (_Count > 192153584101141162UL)
		{
			Module1.ThrowBadArrayLength();
		}
		return _Count * 96UL;
	}

	/// <summary>
	/// Dereferences the count and forwards it, so the limit check in AllocateVectorStorage applies.
	/// </summary>
	internal static unsafe CryptlexFloatingWrapper** AllocateVectorFromCount(std.NodeLockedPtr* _Al, ulong* _Count)
	{
		return Module1.AllocateVectorStorage(_Al, *_Count);
	}

	/// <summary>
	/// Destroys the pointer's target, then frees the 8-byte object itself only when bit 0 of A_0 is
	/// set; the address is returned either way.
	/// </summary>
	internal static unsafe void* ReleaseServerData(std.UniquePtrBase* a, uint A_0)
	{
		Module1.DestroyServerPointer(a);
		if ((A_0 & 1u) != 0u)
		{
			Module1.delete((void*)a, 8UL);
		}
		return (void*)a;
	}

	/// <summary>
	/// Same pattern as ReleaseServerData, with 144 bytes freed when bit 0 of A_0 is set.
	/// </summary>
	internal static unsafe void* ReleaseProductData(Welvidex.Protection.Native.CryptlexProduct* a, uint A_0)
	{
		Module1.DestroyCryptlexProduct(a);
		if ((A_0 & 1u) != 0u)
		{
			Module1.delete((void*)a, 144UL);
		}
		return (void*)a;
	}

	internal static unsafe void NoOpAllocatorPart(std.AllocatorPart* a)
	{
	}

	internal static unsafe std.NativeString* ReturnStringValue(std.NativeString* _Val, std.NativeString* __unnamed001)
	{
		return _Val;
	}

	internal static unsafe void SetProductHandle(std.ProductConstIterator* a, Welvidex.Protection.Native.CryptlexProduct* _It)
	{
		*(long*)a = (long)_It;
	}

	internal static unsafe void SetVectorHandle(std.FloatingSlotIterator* a, CryptlexFloatingWrapper** _It)
	{
		*(long*)a = (long)_It;
	}

	internal static unsafe std.NodeCast* CastToIterBase(std.SetBase* a)
	{
		return (std.NodeCast*)a;
	}

	internal static unsafe std.SetAllocator* ReturnNodeRef(std.SetAllocator* a)
	{
		return a;
	}

	internal static unsafe std.NativeString* ReturnStringValueAlt(std.NativeString* _Val)
	{
		return _Val;
	}

	internal static unsafe std.TreeNodeAlloc* CastToTreeNodeRef(std.TreeBase* a)
	{
		return (std.TreeNodeAlloc*)a;
	}

	internal static unsafe std.NodeCast* CastToIterBaseAlt(std.TreeBase* a)
	{
		return (std.NodeCast*)a;
	}

	internal static unsafe std.TreeAllocator* ReturnHeadRef(std.TreeAllocator* a)
	{
		return a;
	}

	internal static unsafe void NoOpVectorPair(std.FloatingTreeBase* a, CryptlexFloatingWrapper** A_0, CryptlexFloatingWrapper** A_1)
	{
	}

	/// <summary>
	/// Allocates space for pointer-sized elements. Example: 10 elements is 80 bytes and uses
	/// AllocateMemory; 512 elements is 4096 bytes and uses AllocateAligned; 0 gives null.
	/// </summary>
	internal static unsafe CryptlexFloatingWrapper** AllocateVectorStorage(std.NodeLockedPtr* a, ulong _Count)
	{
		if (_Count > 2305843009213693951UL)
		{
			Module1.ThrowBadArrayLength();
		}
		ulong num = _Count * 8UL;
		void* block = (num == 0UL) ? null : ((num >= 4096UL) ? Module1.AllocateAligned(num) : Module1.AllocateMemory(num));
		return (CryptlexFloatingWrapper**)block;
	}

	internal static unsafe long GetTimeTicksAlt(std.chrono.TimePoint* a)
	{
		return *(long*)a;
	}

	internal static unsafe std.NodePtr* CastToVectorIterAlt(std.PairZeroed* a)
	{
		return (std.NodePtr*)a;
	}

	internal static unsafe std.NodeCast* CastToIterNodeA(std.BufferAlias* a)
	{
		return (std.NodeCast*)a;
	}

	internal static unsafe std.NodeCast* CastToIterNodeB(std.BufferAliasB* a)
	{
		return (std.NodeCast*)a;
	}

	/// <summary>
	/// Same scaling as AddDurationToTime but with no base value: 2 seconds becomes 2,000,000,000.
	/// </summary>
	internal static unsafe std.chrono.TimePoint* SetDurationNanos(std.chrono.TimePoint* a, std.chrono.SecondsDuration* _Dur)
	{
		*(long*)a = *(long*)_Dur * 1000000000L;
		return a;
	}

	internal static unsafe std.TreeHead* ReturnIterArg(std.TreeHead* _Arg)
	{
		return _Arg;
	}

	internal static unsafe CryptlexFloatingWrapper*** ReturnVectorArg(CryptlexFloatingWrapper*** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void NoOpVectorRange(CryptlexFloatingWrapper*** _First, CryptlexFloatingWrapper*** _Last)
	{
	}

	internal static unsafe void ReverseRawRange(void* _First, void* _Last)
	{
		Module1.__std_reverse_trivially_swappable_8(_First, _Last);
	}

	/// <summary>
	/// Swaps two pointer slots through a temporary. When both addresses are the same, the slot ends
	/// unchanged.
	/// </summary>
	internal static unsafe void SwapVectorItems(CryptlexFloatingWrapper** _Left, CryptlexFloatingWrapper** _Right)
	{
		CryptlexFloatingWrapper* ptr = (CryptlexFloatingWrapper*)((IntPtr)(*(long*)_Left));
		*(long*)_Left = *(long*)_Right;
		*(long*)_Right = (long)((IntPtr)((void*)ptr));
	}

	internal static unsafe CryptlexFloatingWrapper*** ReturnVectorIterArg(CryptlexFloatingWrapper*** _Arg)
	{
		return _Arg;
	}

	internal static unsafe Welvidex.Protection.Native.CryptlexProduct** ReturnProductArray(Welvidex.Protection.Native.CryptlexProduct** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Exchange pattern again: the new head pointer is written and the old one is returned for the
	/// caller to handle.
	/// </summary>
	internal static unsafe std.NodeAllocTraits* ExchangeTreeHead(std.NodeAllocTraits** _Val, std.NodeAllocTraits** _New_val)
	{
		long previous = *(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		return (std.NodeAllocTraits*)previous;
	}

	internal static unsafe void NoOpTreeHead(std.NodeAllocTraits** _Obj)
	{
	}

	/// <summary>
	/// Reinterprets the value's address as a string, with no conversion or copy.
	/// </summary>
	internal static unsafe std.NativeString* CastToStringView(std.NodeLink* _Val)
	{
		return (std.NativeString*)_Val;
	}

	internal static unsafe std.NodeOwner** ReturnNodeArg(std.NodeOwner** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void AssignNodeRefAlt(std.NodeOwner** _Obj, std.NodeOwner** a)
	{
		*(long*)_Obj = *(long*)a;
	}

	internal static unsafe std.NodeOwner** ReturnNodeArgAlt(std.NodeOwner** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.NodeOwner* ExchangeNodePtr(std.NodeOwner** _Val, std.NodeOwner** _New_val)
	{
		long previous = *(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		return (std.NodeOwner*)previous;
	}

	internal static unsafe void AssignVectorRef(CryptlexFloatingWrapper** _Obj, CryptlexFloatingWrapper** a)
	{
		*(long*)_Obj = *(long*)a;
	}

	internal static unsafe CryptlexFloatingWrapper** ReturnVectorPtr(CryptlexFloatingWrapper** _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void AssignVectorPtr(std.NodeLockedPtr* __unnamed000, CryptlexFloatingWrapper** _Ptr, CryptlexFloatingWrapper** a)
	{
		*(long*)_Ptr = *(long*)a;
	}

	internal static unsafe CryptlexFloatingWrapper*** ReturnVectorArgAlt(CryptlexFloatingWrapper*** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.NodeAllocTraits** ReturnTreeHeadRef(std.NodeAllocTraits** _Val)
	{
		return _Val;
	}

	internal static unsafe std.NodeAllocTraits** ReturnTreeHeadArg(std.NodeAllocTraits** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.NodeOwner** ReturnNodeValue(std.NodeOwner** _Val)
	{
		return _Val;
	}

	internal static unsafe Welvidex.Protection.Native.CryptlexProduct* ReturnProductPtrB(Welvidex.Protection.Native.CryptlexProduct* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe CryptlexFloatingWrapper** ReturnVectorPtrAlt(CryptlexFloatingWrapper** _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe std.TreeNodeAlloc* ReturnIterValue(std.TreeNodeAlloc* _Val)
	{
		return _Val;
	}

	internal static unsafe void NoOpSlotRange(std.ServerList* a, std.UniquePtrBase* A_0, std.UniquePtrBase* A_1)
	{
	}

	internal static unsafe ulong GetMaxTreeSize(std.ServerList* a)
	{
		return 2305843009213693951UL;
	}

	internal static unsafe std.UniquePtrAllocator* CastToListAlt(std.ServerList* a)
	{
		return (std.UniquePtrAllocator*)a;
	}

	internal static unsafe ulong GetMaxListSize(std.UniquePtrAllocator* A_0)
	{
		return 2305843009213693951UL;
	}

	internal static unsafe std.UniquePtrAllocator* CastToListBase(std.Slot105* a)
	{
		return (std.UniquePtrAllocator*)a;
	}

	/// <summary>
	/// Computes exactly what SetDurationNanos computes.
	/// </summary>
	internal static unsafe std.chrono.TimePoint* SetDurationFromSeconds(std.chrono.TimePoint* a, std.chrono.SecondsDuration* _Dur)
	{
		*(long*)a = *(long*)_Dur * 1000000000L;
		return a;
	}

	internal static unsafe std.NodeOwner** ReturnNodeArgB(std.NodeOwner** _Arg)
	{
		return _Arg;
	}

	internal static unsafe CryptlexFloatingWrapper** ReturnVectorArgB(CryptlexFloatingWrapper** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the raw server pointer in the owner's word; any pointer the word held before is
	/// overwritten without being destroyed.
	/// </summary>
	internal static unsafe void AssignServerRef(std.UniquePtrBase* _Obj, FloatingServerData** a)
	{
		*(long*)_Obj = *(long*)a;
	}

	/// <summary>
	/// Dereferences the count and forwards it to AllocateServerStorage, which applies the limit
	/// check.
	/// </summary>
	internal static unsafe std.UniquePtrBase* AllocateServerArray(std.UniquePtrAllocator* _Al, ulong* _Count)
	{
		return Module1.AllocateServerStorage(_Al, *_Count);
	}

	internal static unsafe void AssignServerPtr(std.UniquePtrAllocator* __unnamed000, std.UniquePtrBase* _Ptr, FloatingServerData** a)
	{
		*(long*)_Ptr = *(long*)a;
	}

	internal static unsafe std.UniquePtrBase* GetServerFromIter(std.UniquePtrBase** _It)
	{
		return (std.UniquePtrBase*)((IntPtr)(*(long*)_It));
	}

	internal static unsafe CryptlexFloatingWrapper** ReturnVectorValue(CryptlexFloatingWrapper** _Val)
	{
		return _Val;
	}

	internal static unsafe CryptlexFloatingWrapper** ReturnVectorArgC(CryptlexFloatingWrapper** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void AssignVectorSlot(std.NodeLockedPtr* __unnamed000, CryptlexFloatingWrapper** _Ptr, CryptlexFloatingWrapper** a)
	{
		*(long*)_Ptr = *(long*)a;
	}

	internal static unsafe std.UniquePtrBase* AllocateServerStorage(std.UniquePtrAllocator* a, ulong _Count)
	{
		// Same 8-byte element limit and size tiers as AllocateVectorStorage.
		if (_Count > 2305843009213693951UL)
		{
			Module1.ThrowBadArrayLength();
		}
		ulong num = _Count * 8UL;
		void* block = (num == 0UL) ? null : ((num >= 4096UL) ? Module1.AllocateAligned(num) : Module1.AllocateMemory(num));
		return (std.UniquePtrBase*)block;
	}

	/// <summary>
	/// Stores _Ptr as the owner's word and returns the owner; the previous word is not destroyed.
	/// </summary>
	internal static unsafe std.UniquePtrBase* SetServerHandle(std.UniquePtrBase* a, FloatingServerData* _Ptr)
	{
		*(long*)a = (long)_Ptr;
		return a;
	}

	internal static unsafe std.UniquePtrBase* ReturnServerValue(std.UniquePtrBase* _Val)
	{
		return _Val;
	}

	internal static unsafe std.UniquePtrBase* ReturnServerArg(std.UniquePtrBase* _Arg)
	{
		return _Arg;
	}

	internal static unsafe CryptlexFloatingWrapper** ReturnVectorRefB(CryptlexFloatingWrapper** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Writes the pointer word from a into _Ptr, the same as AssignVectorSlot; the allocator
	/// argument is not read.
	/// </summary>
	internal static unsafe void AssignVectorSlotAlt(std.NodeLockedPtr* __unnamed000, CryptlexFloatingWrapper** _Ptr, CryptlexFloatingWrapper** a)
	{
		*(long*)_Ptr = *(long*)a;
	}
}
