/*
 * Unmanaged helpers that treat native containers as raw memory. Many iterator, holder and header
 * types are one 8-byte pointer: the constructors write it through the first argument, the getters
 * read it back, and the equality helpers compare it. Tree types such as BgdTree, BhuTree, BhvTree
 * and BhyTree are passed around by their own address, reinterpreted as node list, allocator or
 * comparer, and keep their head pointer in the first 8 bytes once the matching Init...Head call
 * has run. The node allocation routines check a count limit, multiply by a fixed node size and
 * choose between two allocators at 4096 bytes; the matching Deallocate routines free one node of
 * that same size. The file also has a bounded memory copy that reports errors through errno,
 * placement-new overloads that return the given address, and registration of an assembly-resolve
 * handler.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Stores the _This_arg address in the first 8 bytes of a and returns a, so
	/// GetTreeNodeHolderValue later reads the same pointer back. The tag argument only selects this
	/// overload.
	/// </summary>
	internal static unsafe TreeNodeHolder* ConstructTreeNodeHolder(TreeNodeHolder* a, std._Exact_args_t __unnamed000, int* _This_arg)
	{
		*(long*)a = unchecked((long)_This_arg);
		return a;
	}

	/// <summary>
	/// Returns its argument unchanged. The other Forward, Move, Select and AddressOf helpers in
	/// this file do the same for their own types.
	/// </summary>
	internal static unsafe BcxNodePtr** ForwardBcxNodePtr(BcxNodePtr** _Arg)
	{
		return _Arg;
	}

	internal static unsafe CryptlexWrapper** AddressOfCryptlexWrapper(CryptlexWrapper** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Reads the 8-byte pointer stored at _Val and returns it, which removes one level of
	/// indirection from the argument.
	/// </summary>
	internal static unsafe CryptlexWrapper** DereferenceCryptlexWrapper(CryptlexWrapper*** _Val)
	{
		return (CryptlexWrapper**)(*(long*)_Val);
	}

	internal static unsafe TreeNodeRefHolder* ConstructTreeNodeRefHolder(TreeNodeRefHolder* a, std._Exact_args_t __unnamed000, GtString* _This_arg)
	{
		*(long*)a = unchecked((long)_This_arg);
		return a;
	}

	internal static unsafe BbfNodePtr** ForwardBbfNodePtr(BbfNodePtr** _Arg)
	{
		return _Arg;
	}

	internal static unsafe AdlNodePtr** ForwardAdlNodePtr(AdlNodePtr** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies the pointer word from a into _Ptr. The first argument is never read.
	/// </summary>
	internal static unsafe void ConstructCryptlexNodeLockedWrapper(AlsLockGuard* __unnamed000, CryptlexNodeLockedWrapper** _Ptr, CryptlexNodeLockedWrapper** a)
	{
		*(long*)_Ptr = *(long*)a;
	}

	internal static unsafe GtString* ForwardGtString(GtString* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copy-constructs the string at _Ptr from a by handing both to CopyConstructGtString. The
	/// allocator argument is not used.
	/// </summary>
	internal static unsafe void ConstructGtString(AqnAllocator* __unnamed000, GtString* _Ptr, GtString* a)
	{
		CopyConstructGtString(_Ptr, a);
	}

	internal static unsafe BfrIterator* ConstructBfrIterator(BfrIterator* a, int* _Arg)
	{
		*(long*)a = unchecked((long)_Arg);
		return a;
	}

	/// <summary>
	/// Returns the int address that ConstructTreeNodeHolder stored in the holder's first word.
	/// </summary>
	internal static unsafe int* GetTreeNodeHolderValue(TreeNodeHolder* _Tuple)
	{
		return (int*)(*(long*)_Tuple);
	}

	internal static unsafe CryptlexWrapper*** ForwardCryptlexWrapperPointer(CryptlexWrapper*** _Arg)
	{
		return _Arg;
	}

	internal static unsafe BfsIterator* ConstructBfsIterator(BfsIterator* a, GtString* _Arg)
	{
		*(long*)a = unchecked((long)_Arg);
		return a;
	}

	/// <summary>
	/// Returns the string address that ConstructTreeNodeRefHolder stored in the holder's first
	/// word.
	/// </summary>
	internal static unsafe GtString* GetTreeNodeRefHolderValue(TreeNodeRefHolder* _Tuple)
	{
		return (GtString*)(*(long*)_Tuple);
	}

	internal static unsafe TreeNodeHolder* ForwardTreeNodeHolder(TreeNodeHolder* _Arg)
	{
		return _Arg;
	}

	internal static unsafe TreeNodeRefHolder* ForwardTreeNodeRefHolder(TreeNodeRefHolder* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies _SourceSize bytes into _Destination with memmove, which tolerates overlapping ranges.
	/// It returns 0 on success; on failure it returns a C runtime errno code, stores the same code
	/// in errno and calls _invalid_parameter_noinfo.
	/// </summary>
	internal static unsafe int CopyMemorySafe(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
	{
		// A zero-length copy succeeds before any pointer check, so null pointers with a size of 0
		// still return 0.
		if (_SourceSize == 0ul)
		{
			return 0;
		}
		// 22 is EINVAL in the C runtime. A null destination or a null source fails with it and
		// nothing is copied.
		if (_Destination == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			return 22;
		}
		if (_Source == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			return 22;
		}
		// 34 is ERANGE. A 16-byte source with an 8-byte destination returns 34 and writes nothing,
		// while equal sizes pass.
		if (_DestinationSize < _SourceSize)
		{
			*_errno() = 34;
			_invalid_parameter_noinfo();
			return 34;
		}
		memmove(_Destination, _Source, _SourceSize);
		return 0;
	}

	/// <summary>
	/// Calls FailureHandler directly with no arguments; InvokeFailureHandlerAlt does the same.
	/// </summary>
	internal static unsafe void InvokeFailureHandler()
	{
		FailureHandler();
	}

	/// <summary>
	/// Placement form: no memory is obtained, the size is ignored and _Where comes straight back so
	/// the caller can construct in place. The last parameter only selects this overload, as it does
	/// in the Ai, Aq and At variants.
	/// </summary>
	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, MemoryRuntimeBm.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Reads the pointer word stored at a and returns it as a CountryData address. DisposeAqvBuffer
	/// hands the same buffer to TidyAqvBuffer for release.
	/// </summary>
	internal static unsafe CountryData* GetCountryData(AqvBuffer* a)
	{
		return (CountryData*)(*(long*)a);
	}

	internal static unsafe void DisposeAqvBuffer(AqvBuffer* a)
	{
		TidyAqvBuffer(a);
	}

	internal static unsafe CountryData* AddressOfCountryData(CountryData* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe AswBuffer* SelectAswBuffer(AswBuffer* a)
	{
		return a;
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, MemoryRuntimeAi.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Adds OnAssemblyResolve to the current AppDomain's AssemblyResolve event and returns a
	/// untouched. RegisterAssemblyResolver adds the same handler. Events keep duplicate
	/// subscriptions, so calling either more than once makes the handler run once per subscription
	/// each time the event is raised.
	/// </summary>
	internal static unsafe CLoaderAssembly* ConstructLoaderAssembly(CLoaderAssembly* a)
	{
		System.AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
		return a;
	}

	internal static unsafe void RegisterAssemblyResolver(CLoaderAssembly* a)
	{
		System.AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
	}

	/// <summary>
	/// Initialises a as a simple string bound to pStringMgr, reusing a's own address as the
	/// simple-string part, then returns a.
	/// </summary>
	internal static unsafe ATL.AtlString* ConstructAtlString(ATL.AtlString* a, ATL.IAtlStringMgr* pStringMgr)
	{
		ConstructSimpleString((ATL.AtlSimpleString*)a, pStringMgr);
		return a;
	}

	/// <summary>
	/// Makes the same checks as CopyMemorySafe, in the same order and with the same result codes:
	/// zero size, null destination, null source, then the size comparison.
	/// </summary>
	internal static unsafe int CopyMemorySafeAlt(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
	{
		if (_SourceSize == 0ul)
		{
			return 0;
		}
		if (_Destination == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			return 22;
		}
		if (_Source == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			return 22;
		}
		if (_DestinationSize < _SourceSize)
		{
			*_errno() = 34;
			_invalid_parameter_noinfo();
			return 34;
		}
		memmove(_Destination, _Source, _SourceSize);
		return 0;
	}

	internal static unsafe void InvokeFailureHandlerAlt()
	{
		FailureHandler();
	}

	/// <summary>
	/// XORs the byte with a fixed constant and narrows the result to sbyte. XOR undoes itself, so
	/// applying this twice returns the original byte. DecodeChar89 works the same way with its own
	/// constant.
	/// </summary>
	internal static sbyte DecodeChar87(byte ch)
	{
		return (sbyte)(ch ^ 0x57);
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, MemoryRuntimeAq.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static sbyte DecodeChar89(byte ch)
	{
		return (sbyte)(ch ^ 0x59);
	}

	/// <summary>
	/// Destroys the tree by treating it as a BgdTree and freeing its nodes through DestroyBgdTree.
	/// AssignBfzTree likewise forwards to AssignBgdTree.
	/// </summary>
	internal static unsafe void DestroyBfzTree(BfzTree* a)
	{
		DestroyBgdTree((BgdTree*)a);
	}

	/// <summary>
	/// Creates an XmlHandlerCs in Save mode over the object viewed as IXMLData, then discards it.
	/// Because the handler is not kept, all the work depends on what its constructor does.
	/// </summary>
	internal static unsafe void SaveNalpeironProducts(Welvidex.Protection.Native.NalpeironProductsManager* a)
	{
		new XmlHandlerCs((IXMLData*)a, XmlHandlerCs.Mode.Save);
	}

	/// <summary>
	/// Advances the node pointer held in a by treating a as a BfwIterator, then returns a so calls
	/// can be chained.
	/// </summary>
	internal static unsafe BgaHeader* IncrementBgaHeader(BgaHeader* a)
	{
		IncrementBfwIterator((BfwIterator*)a);
		return a;
	}

	/// <summary>
	/// The stored value sits 32 bytes past the node start, so a node at 0x1000 yields 0x1020.
	/// GetBgaValue, GetBgcValue and the Bho, Bhr, Bhq and Bht value getters use the same offset.
	/// </summary>
	internal static unsafe BgbPointer* GetBgaValuePointer(BgaHeader* a)
	{
		return (BgbPointer*)(*(long*)a + 32);
	}

	/// <summary>
	/// Two iterators are unequal exactly when their stored node pointers differ. The node-list
	/// argument given at construction is not stored, so it plays no part in the comparison.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BgcNotEqual(BgcIterator* a, BgcIterator* _Right)
	{
		return (*(long*)a != *(long*)_Right) ? true : false;
	}

	internal static unsafe BfzTree* AssignBfzTree(BfzTree* a, BfzTree* _Right)
	{
		AssignBgdTree((BgdTree*)a, (BgdTree*)_Right);
		return a;
	}

	/// <summary>
	/// Looks up _Keyval with FindBgdNode and writes the found node pointer into b, which the caller
	/// supplies as storage.
	/// </summary>
	internal static unsafe BgaHeader* FindInBgdTree(BgdTree* a, BgaHeader* b, int* _Keyval)
	{
		*(long*)b = (long)FindBgdNode(a, _Keyval);
		return b;
	}

	/// <summary>
	/// Copies the tree's first word, the head pointer written by InitBgdHead, into b.
	/// </summary>
	internal static unsafe BgaHeader* BeginBgdTree(BgdTree* a, BgaHeader* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	/// <summary>
	/// Frees the tree's nodes, passing the same address both as the node list and as the allocator.
	/// </summary>
	internal static unsafe void DestroyBgdTree(BgdTree* a)
	{
		FreeBgfNodes((BgfNodeList*)a, (BgiAllocator*)a);
	}

	/// <summary>
	/// Keeps only the node pointer; A_1 is accepted but not stored. The same holds for
	/// ConstructBgcIterator, ConstructBfwIterator and ConstructBglNodeRef.
	/// </summary>
	internal static unsafe BgaHeader* ConstructBgaHeader(BgaHeader* a, BgeNode* A_0, BgfNodeList* A_1)
	{
		*(long*)a = unchecked((long)A_0);
		return a;
	}

	internal static unsafe BgcIterator* ConstructBgcIterator(BgcIterator* a, BgeNode* A_0, BgfNodeList* A_1)
	{
		*(long*)a = unchecked((long)A_0);
		return a;
	}

	internal static unsafe BgbPointer* AddressOfBgbPointer(BgbPointer* _Val)
	{
		return _Val;
	}

	internal static unsafe BgbPointer* GetBgaValue(BgaHeader* a)
	{
		return (BgbPointer*)(*(long*)a + 32);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BgcEqual(BgcIterator* a, BgcIterator* _Right)
	{
		return (*(long*)a == *(long*)_Right) ? true : false;
	}

	internal static unsafe BgcIterator* IncrementBgcIterator(BgcIterator* a)
	{
		IncrementBfwIterator((BfwIterator*)a);
		return a;
	}

	internal static unsafe BfwIterator* ConstructBfwIterator(BfwIterator* a, BgeNode* _Pnode, BgfNodeList* _Plist)
	{
		*(long*)a = unchecked((long)_Pnode);
		return a;
	}

	/// <summary>
	/// Empty: there is no per-node bookkeeping to clear. OrphanBitNode, OrphanBigNode and the empty
	/// swap and destroy helpers are likewise no-ops.
	/// </summary>
	internal static unsafe void OrphanBgeNode(BgfNodeList* a, BgeNode* _Ptr)
	{
	}

	/// <summary>
	/// The tree, its node list, its allocator and its comparer all start at one address, so these
	/// accessors only change the pointer type.
	/// </summary>
	internal static unsafe BgfNodeList* GetBgdNodeList(BgdTree* a)
	{
		return (BgfNodeList*)a;
	}

	internal static unsafe BgfNodeList* GetBgdNodeListConst(BgdTree* a)
	{
		return (BgfNodeList*)a;
	}

	internal static unsafe BgiAllocator* GetBgdAllocator(BgdTree* a)
	{
		return (BgiAllocator*)a;
	}

	/// <summary>
	/// The address check stops self-assignment from clearing a and then copying from a tree that is
	/// now empty. Otherwise a is cleared and refilled from _Right.
	/// </summary>
	internal static unsafe BgdTree* AssignBgdTree(BgdTree* a, BgdTree* _Right)
	{
		if ((long)a != (long)_Right)
		{
			ClearBgdTree(a);
			CopyBgdTree(a, _Right);
		}
		return a;
	}

	internal static unsafe BgbPointer* GetBgcValue(BgcIterator* a)
	{
		return (BgbPointer*)(*(long*)a + 32);
	}

	internal static unsafe BgiAllocator* GetSlot82Allocator(Slot82* a)
	{
		return (BgiAllocator*)a;
	}

	internal static unsafe BgiAllocator* GetBgdAllocatorConst(BgdTree* a)
	{
		return (BgiAllocator*)a;
	}

	internal static unsafe BdiIterator* GetBgdCompare(BgdTree* a)
	{
		return (BdiIterator*)a;
	}

	internal static unsafe BdiIterator* GetBgdCompareConst(BgdTree* a)
	{
		return (BdiIterator*)a;
	}

	/// <summary>
	/// Allocates the head node with the tree's allocator and stores its address in the first 8
	/// bytes. BeginBgdTree and CreateBgdNode read that word, so this call must come first.
	/// </summary>
	internal static unsafe void InitBgdHead(BgdTree* a)
	{
		*(long*)a = unchecked((long)AllocateBgdHead((BgiAllocator*)a));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BfwNotEqual(BfwIterator* a, BfwIterator* _Right)
	{
		return (*(long*)a != *(long*)_Right) ? true : false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BfwEqual(BfwIterator* a, BfwIterator* _Right)
	{
		return (*(long*)a == *(long*)_Right) ? true : false;
	}

	internal static unsafe BdiIterator* GetBgkCompare(BgkIterator* a)
	{
		return (BdiIterator*)a;
	}

	internal static unsafe BdiIterator* GetBgkCompareConst(BgkIterator* a)
	{
		return (BdiIterator*)a;
	}

	internal static unsafe BgiAllocator* GetSlot82AllocatorConst(Slot82* a)
	{
		return (BgiAllocator*)a;
	}

	internal static unsafe BglNodeRef* ConstructBglNodeRef(BglNodeRef* a, BgeNode* A_0, BgfNodeList* A_1)
	{
		*(long*)a = unchecked((long)A_0);
		return a;
	}

	internal static unsafe BgbPointer* MoveBgbPointer(BgbPointer* _Val)
	{
		return _Val;
	}

	internal static unsafe BgfNodeList* AddressOfBgfNodeList(BgfNodeList* _Val)
	{
		return _Val;
	}

	internal static unsafe BgfNodeList* ForwardBgfNodeList(BgfNodeList* _Val)
	{
		return _Val;
	}

	internal static unsafe BfwIterator* UnfancyBfwIterator(BfwIterator* _It)
	{
		return _It;
	}

	internal static unsafe BgdTree* AddressOfBgdTree(BgdTree* _Val)
	{
		return _Val;
	}

	internal static unsafe void SwapBgiAllocator(BgiAllocator* _Left, BgiAllocator* _Right)
	{
	}

	/// <summary>
	/// The limit keeps _Count * 80 inside a ulong: 230584300921369395 * 80 is 18446744073709551600,
	/// just under 2^64. A count of zero gives null without allocating. 51 nodes (4080 bytes) go to
	/// AllocateMemory, while 52 nodes (4160 bytes) go to AllocateLarge.
	/// </summary>
	internal static unsafe BgeNode* AllocateBgeNodes(BgiAllocator* a, ulong _Count)
	{
		if (_Count > 230584300921369395uL)
		{
			ThrowLengthError();
		}
		ulong num = _Count * 80uL;
		void* result = ((num != 0) ? ((num >= 4096) ? AllocateLarge(num) : AllocateMemory(num)) : null);
		return (BgeNode*)result;
	}

	/// <summary>
	/// The key sits at offset 0 of the stored value, so the value address is returned unchanged as
	/// an int pointer.
	/// </summary>
	internal static unsafe int* GetBgbKey(BgbPointer* _Val)
	{
		return (int*)_Val;
	}

	/// <summary>
	/// Stores the new pointer into _Val and returns the pointer it held before. ExchangeBgeNodeVoid
	/// does the same with an untyped source.
	/// </summary>
	internal static unsafe BgeNode* ExchangeBgeNode(BgeNode** _Val, BgeNode** _New_val)
	{
		long result = *(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		return (BgeNode*)result;
	}

	/// <summary>
	/// Frees one node with a size of 80 bytes, the per-node size AllocateBgeNodes uses. It
	/// therefore matches a node allocated with a count of 1.
	/// </summary>
	internal static unsafe void DeallocateBgeNode(BgiAllocator* _Al, BgeNode* _Ptr)
	{
		void* destType = null;
		destType = _Ptr;
		delete(destType, 80uL);
	}

	internal static unsafe void DestroyBfwRange(BfwIterator* _First, BfwIterator* _Last)
	{
	}

	internal static unsafe void ConstructBgeNodePtr(BgeNode** _Obj, BgeNode** a)
	{
		*(long*)_Obj = *(long*)a;
	}

	/// <summary>
	/// Applies the same limit and multiplication as AllocateBgeNodes but only returns the byte
	/// count; for example, 3 nodes give 240.
	/// </summary>
	internal static ulong GetBgeNodeBytes(ulong _Count)
	{
		if (_Count > 230584300921369395uL)
		{
			ThrowLengthError();
		}
		return _Count * 80uL;
	}

	internal static unsafe BgiAllocator* SelectBgiAllocator(BgiAllocator* a)
	{
		return a;
	}

	internal static unsafe void DestroyBgtTree(BgtTree* a)
	{
		DestroySlot22((Slot22*)a);
	}

	/// <summary>
	/// Returns the fixed node-count limit that AllocateBgeNodes checks; GetBgiMaxSize returns the
	/// same value for the allocator.
	/// </summary>
	internal static unsafe ulong GetBgdMaxSize(BgdTree* a)
	{
		return 230584300921369395uL;
	}

	internal static unsafe ulong GetBgiMaxSize(BgiAllocator* A_0)
	{
		return 230584300921369395uL;
	}

	internal static unsafe BguIterator* ConstructBguIterator(BguIterator* a, int* b)
	{
		*(long*)a = unchecked((long)b);
		return a;
	}

	internal static unsafe BgaHeader* ForwardBgaHeader(BgaHeader* _Arg)
	{
		return _Arg;
	}

	internal static unsafe BgeNode** ForwardBgeNodePtr(BgeNode** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void DestroyBgeNodePtr(BgeNode** _Obj)
	{
	}

	internal static unsafe BgeNode* BuyBgdNode(BgdTree* a, BgbPointer* _Val)
	{
		return CreateBgdNode(a, _Val);
	}

	internal static unsafe BgeNode** AddressOfBgeNodePtr(BgeNode** _Val)
	{
		return _Val;
	}

	internal static unsafe BgeNode** MoveBgeNodePtr(BgeNode** _Arg)
	{
		return _Arg;
	}

	internal static unsafe BgeNode* ExchangeBgeNodeVoid(BgeNode** _Val, void** _New_val)
	{
		long result = *(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		return (BgeNode*)result;
	}

	internal static unsafe BguIterator* ConstructBguFromArg(BguIterator* a, int* _This_arg)
	{
		*(long*)a = unchecked((long)_This_arg);
		return a;
	}

	internal static unsafe BguIterator* ForwardBguIterator(BguIterator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe BgvIterator* ForwardBgvIterator(BgvIterator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void StoreBgeNodePtr(BgeNode** _Obj, BgeNode** a)
	{
		*(long*)_Obj = *(long*)a;
	}

	internal static unsafe BgeNode** ForwardBgeNodePtrArg(BgeNode** _Arg)
	{
		return _Arg;
	}

	internal static unsafe BgwIterator* ForwardBgwIterator(BgwIterator* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reads the head pointer from the tree's first word and passes it, together with the value, to
	/// ConstructBgdNode, using the tree's address as the allocator. BuyBgdNode is a direct wrapper
	/// around this.
	/// </summary>
	internal static unsafe BgeNode* CreateBgdNode(BgdTree* a, BgbPointer* b)
	{
		long num = *(long*)a;
		return ConstructBgdNode((BgiAllocator*)a, num, b);
	}

	internal static unsafe BguIterator* ConstructBguExact(BguIterator* a, std._Exact_args_t __unnamed000, int* _This_arg)
	{
		*(long*)a = unchecked((long)_This_arg);
		return a;
	}

	internal static unsafe BgbPointer* ForwardBgbPointer(BgbPointer* _Arg)
	{
		return _Arg;
	}

	internal static unsafe BgyIterator* ConstructBgyIterator(BgyIterator* a, int* _Arg)
	{
		*(long*)a = unchecked((long)_Arg);
		return a;
	}

	internal static unsafe BgxIterator* ConstructBgxExact(BgxIterator* a, std._Exact_args_t __unnamed000, NativeString* _This_arg)
	{
		*(long*)a = unchecked((long)_This_arg);
		return a;
	}

	internal static unsafe BgzIterator* ConstructBgzIterator(BgzIterator* a, int* _Arg)
	{
		*(long*)a = unchecked((long)_Arg);
		return a;
	}

	internal static unsafe int* GetBguValue(BguIterator* _Tuple)
	{
		return (int*)(*(long*)_Tuple);
	}

	internal static unsafe NativeString* GetBgvValue(BgvIterator* _Tuple)
	{
		return (NativeString*)(*(long*)_Tuple);
	}

	internal static unsafe NativeString* GetBgwValue(BgwIterator* _Tuple)
	{
		return (NativeString*)(*(long*)_Tuple);
	}

	/// <summary>
	/// Copy-constructs the value at _Ptr from a. The allocator argument is not used.
	/// </summary>
	internal static unsafe void ConstructBgbPointer(BgiAllocator* __unnamed000, BgbPointer* _Ptr, BgbPointer* a)
	{
		CopyBgbPointer(_Ptr, a);
	}

	internal static unsafe BhaIterator* ConstructBhaIterator(BhaIterator* a, NativeString* _Arg)
	{
		*(long*)a = unchecked((long)_Arg);
		return a;
	}

	internal static unsafe BguIterator* MoveBguIterator(BguIterator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe BgvIterator* MoveBgvIterator(BgvIterator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe BgwIterator* MoveBgwIterator(BgwIterator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, MemoryRuntimeAt.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe BhpPointer* GetBhoValue(BhoHeader* a)
	{
		return (BhpPointer*)(*(long*)a + 32);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BhqNotEqual(BhqIterator* a, BhqIterator* _Right)
	{
		return (*(long*)a != *(long*)_Right) ? true : false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BhqEqual(BhqIterator* a, BhqIterator* _Right)
	{
		return (*(long*)a == *(long*)_Right) ? true : false;
	}

	internal static unsafe BhsHeader* GetBhrValue(BhrHeader* a)
	{
		return (BhsHeader*)(*(long*)a + 32);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BhtNotEqual(BhtIterator* a, BhtIterator* _Right)
	{
		return (*(long*)a != *(long*)_Right) ? true : false;
	}

	/// <summary>
	/// Unlike the Bgd lookup, this builds the result with ConstructBhoHeader, passing the found
	/// node and the tree address reinterpreted as node list.
	/// </summary>
	internal static unsafe BhoHeader* FindInBhuTree(BhuTree* a, BhoHeader* b, uint* _Keyval)
	{
		BigNode* result = FindBhuNode(a, _Keyval);
		ConstructBhoHeader(b, result, (BihNodeList*)a);
		return b;
	}

	/// <summary>
	/// Builds the result from the head pointer held in the tree's first word.
	/// </summary>
	internal static unsafe BhoHeader* BeginBhuTree(BhuTree* a, BhoHeader* b)
	{
		ConstructBhoHeader(b, (BigNode*)(*(long*)a), (BihNodeList*)a);
		return b;
	}

	internal static unsafe void DestroyBhuTree(BhuTree* a)
	{
		FreeBihNodes((BihNodeList*)a, (BinAllocator*)a);
	}

	internal static unsafe BhrHeader* FindInBhvTree(BhvTree* a, BhrHeader* b, int* _Keyval)
	{
		BiiNode* result = FindBhvNode(a, _Keyval);
		ConstructBhrHeader(b, result, (BijNodeList*)a);
		return b;
	}

	internal static unsafe BhrHeader* BeginBhvTree(BhvTree* a, BhrHeader* b)
	{
		ConstructBhrHeader(b, (BiiNode*)(*(long*)a), (BijNodeList*)a);
		return b;
	}

	internal static unsafe void DestroyBhvTree(BhvTree* a)
	{
		FreeBijNodes((BijNodeList*)a, (BioAllocator*)a);
	}

	internal static unsafe int* GetAqiFirst(AqiVector* a)
	{
		return (int*)(*(long*)a);
	}

	/// <summary>
	/// Elements lie 24 bytes apart from the base pointer stored in a's first word, so position 2
	/// resolves to base + 48. No count is read, so _Pos must stay below the element count.
	/// </summary>
	internal static unsafe AqiVector* GetBhwElement(BhwVector* a, ulong _Pos)
	{
		return (AqiVector*)(unchecked((long)(_Pos * 24)) + *(long*)a);
	}

	internal static unsafe void DestroyBhwVector(BhwVector* a)
	{
		TidyBhwVector(a);
	}

	internal static unsafe BhxIterator* SelectBhxAllocator(BhxIterator* a)
	{
		return a;
	}

	internal static unsafe BhnTree* AssignBhnTree(BhnTree* a, BhnTree* _Right)
	{
		AssignBhyTree((BhyTree*)a, (BhyTree*)_Right);
		return a;
	}

	internal static unsafe void DestroyBhyTree(BhyTree* a)
	{
		FreeBipNodes((BipNodeList*)a, (BirAllocator*)a);
	}

	internal static unsafe BhsHeader* AddressOfBhsHeader(BhsHeader* _Val)
	{
		return _Val;
	}

	internal static unsafe BhpPointer* AddressOfBhpPointer(BhpPointer* _Val)
	{
		return _Val;
	}

	internal static unsafe BhpPointer* GetBhoValuePointer(BhoHeader* a)
	{
		return (BhpPointer*)(*(long*)a + 32);
	}

	internal static unsafe BhgNodeRef* ConstructBhgNodeRef(BhgNodeRef* a, BigNode* _Pnode, BihNodeList* _Plist)
	{
		*(long*)a = unchecked((long)_Pnode);
		return a;
	}

	internal static unsafe BhsHeader* GetBhrValuePointer(BhrHeader* a)
	{
		return (BhsHeader*)(*(long*)a + 32);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BhtEqual(BhtIterator* a, BhtIterator* _Right)
	{
		return (*(long*)a == *(long*)_Right) ? true : false;
	}

	internal static unsafe BimNodeRef* ConstructBimNodeRef(BimNodeRef* a, BiiNode* _Pnode, BijNodeList* _Plist)
	{
		*(long*)a = unchecked((long)_Pnode);
		return a;
	}

	internal static unsafe BihNodeList* GetBhuNodeList(BhuTree* a)
	{
		return (BihNodeList*)a;
	}

	internal static unsafe BinAllocator* GetBhuAllocator(BhuTree* a)
	{
		return (BinAllocator*)a;
	}

	internal static unsafe BijNodeList* GetBhvNodeList(BhvTree* a)
	{
		return (BijNodeList*)a;
	}

	internal static unsafe BioAllocator* GetBhvAllocator(BhvTree* a)
	{
		return (BioAllocator*)a;
	}

	internal static unsafe int* GetBhdValue(BhdPointer* a)
	{
		return (int*)(*(long*)a);
	}

	internal static unsafe AqiVector* GetBhcValue(BhcPointer* a)
	{
		return (AqiVector*)(*(long*)a);
	}

	internal static unsafe BipNodeList* GetBhyNodeList(BhyTree* a)
	{
		return (BipNodeList*)a;
	}

	internal static unsafe BipNodeList* GetBhyNodeListConst(BhyTree* a)
	{
		return (BipNodeList*)a;
	}

	internal static unsafe BirAllocator* GetBhyAllocator(BhyTree* a)
	{
		return (BirAllocator*)a;
	}

	/// <summary>
	/// Uses the same self-assignment guard as AssignBgdTree: clearing a first would otherwise empty
	/// _Right when both are the same tree.
	/// </summary>
	internal static unsafe BhyTree* AssignBhyTree(BhyTree* a, BhyTree* _Right)
	{
		if ((long)a != (long)_Right)
		{
			ClearBhyTree(a);
			CopyBhyTree(a, _Right);
		}
		return a;
	}

	internal static unsafe BhpPointer* GetBhqValue(BhqIterator* a)
	{
		return (BhpPointer*)(*(long*)a + 32);
	}

	internal static unsafe BhsHeader* GetBhtValue(BhtIterator* a)
	{
		return (BhsHeader*)(*(long*)a + 32);
	}

	internal static unsafe BhfIterator* ConstructBhfIterator(BhfIterator* a, BitNode* _Pnode, BipNodeList* _Plist)
	{
		*(long*)a = unchecked((long)_Pnode);
		return a;
	}

	internal static unsafe BinAllocator* GetSlot98Allocator(Slot98* a)
	{
		return (BinAllocator*)a;
	}

	/// <summary>
	/// Like InitBgdHead, stores the newly allocated head in the tree's first word. InitBhvHead and
	/// InitBhyHead do the same for their trees.
	/// </summary>
	internal static unsafe void InitBhuHead(BhuTree* a)
	{
		*(long*)a = unchecked((long)AllocateBhuHead((BinAllocator*)a));
	}

	internal static unsafe BioAllocator* GetSlot85Allocator(Slot85* a)
	{
		return (BioAllocator*)a;
	}

	internal static unsafe void InitBhvHead(BhvTree* a)
	{
		*(long*)a = unchecked((long)AllocateBhvHead((BioAllocator*)a));
	}

	internal static unsafe BhxIterator* GetBhwAllocator(BhwVector* a)
	{
		return (BhxIterator*)a;
	}

	internal static unsafe BirAllocator* GetSlot73Allocator(Slot73* a)
	{
		return (BirAllocator*)a;
	}

	internal static unsafe BirAllocator* GetBhyAllocatorConst(BhyTree* a)
	{
		return (BirAllocator*)a;
	}

	internal static unsafe BisIterator* GetBhyCompare(BhyTree* a)
	{
		return (BisIterator*)a;
	}

	internal static unsafe BisIterator* GetBhyCompareConst(BhyTree* a)
	{
		return (BisIterator*)a;
	}

	internal static unsafe void InitBhyHead(BhyTree* a)
	{
		*(long*)a = unchecked((long)AllocateBhyHead((BirAllocator*)a));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BhfNotEqual(BhfIterator* a, BhfIterator* _Right)
	{
		return (*(long*)a != *(long*)_Right) ? true : false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BhfEqual(BhfIterator* a, BhfIterator* _Right)
	{
		return (*(long*)a == *(long*)_Right) ? true : false;
	}

	internal static unsafe BhxIterator* GetBixAllocator(BixIterator* a)
	{
		return (BhxIterator*)a;
	}

	internal static unsafe BisIterator* GetBiyCompare(BiyIterator* a)
	{
		return (BisIterator*)a;
	}

	internal static unsafe BisIterator* GetBiyCompareConst(BiyIterator* a)
	{
		return (BisIterator*)a;
	}

	internal static unsafe BirAllocator* GetSlot73AllocatorConst(Slot73* a)
	{
		return (BirAllocator*)a;
	}

	internal static unsafe void OrphanBitNode(BipNodeList* a, BitNode* _Ptr)
	{
	}

	/// <summary>
	/// Constructs the pair part at a's address from _Right, with OneThenVariadicArgs as the tag
	/// that selects the constructor overload.
	/// </summary>
	internal static unsafe BhzLicense* ConstructBhzLicense(BhzLicense* a, NalpeironLicenseType* _Right)
	{
		ConstructBiaPair((BiaLicense*)a, OneThenVariadicArgs, _Right);
		return a;
	}

	/// <summary>
	/// Constructs the AplLicenseMode at the same address from _Right and returns a. The int, uint
	/// and Aoq variants below follow the same pattern with their own helpers.
	/// </summary>
	internal static unsafe ApkLicenseMode* ConstructApkFromMode(ApkLicenseMode* a, eFlexwLicenseMode* _Right)
	{
		ConstructAplFromMode((AplLicenseMode*)a, _Right);
		return a;
	}

	internal static unsafe ApkLicenseMode* ConstructApkFromInt(ApkLicenseMode* a, int* _Right)
	{
		ConstructAplPair((AplLicenseMode*)a, OneThenVariadicArgs, _Right);
		return a;
	}

	internal static unsafe ApkLicenseMode* ConstructApkFromUInt(ApkLicenseMode* a, uint* _Right)
	{
		ConstructAplFromUInt((AplLicenseMode*)a, _Right);
		return a;
	}

	internal static unsafe AoqLicense* ConstructAoqFromPj(AoqLicense* a, PjLicense* _Right)
	{
		ConstructApaFromPj((ApaLicense*)a, _Right);
		return a;
	}

	internal static unsafe AoqLicense* ConstructAoqFromString(AoqLicense* a, GtString* _Right)
	{
		ConstructApaFromString((ApaLicense*)a, _Right);
		return a;
	}

	internal static unsafe int* AddressOfInt(int* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe BhsHeader* ForwardBhsHeader(BhsHeader* _Val)
	{
		return _Val;
	}

	internal static unsafe BhpPointer* ForwardBhpPointer(BhpPointer* _Val)
	{
		return _Val;
	}

	internal static unsafe BihNodeList* ForwardBihNodeList(BihNodeList* _Val)
	{
		return _Val;
	}

	internal static unsafe BijNodeList* ForwardBijNodeList(BijNodeList* _Val)
	{
		return _Val;
	}

	internal static unsafe BipNodeList* AddressOfBipNodeList(BipNodeList* _Val)
	{
		return _Val;
	}

	internal static unsafe BipNodeList* ForwardBipNodeList(BipNodeList* _Val)
	{
		return _Val;
	}

	internal static unsafe BhfIterator* UnfancyBhfIterator(BhfIterator* _It)
	{
		return _It;
	}

	internal static unsafe BhyTree* AddressOfBhyTree(BhyTree* _Val)
	{
		return _Val;
	}

	internal static unsafe void SwapBirAllocator(BirAllocator* _Left, BirAllocator* _Right)
	{
	}

	internal static unsafe void DeallocateBitNode(BirAllocator* _Al, BitNode* _Ptr)
	{
		void* destType = null;
		destType = _Ptr;
		delete(destType, 40uL);
	}

	internal static unsafe void DestroyBjgTree(BjgTree* a)
	{
		DestroyMoneyFacet((BjqNodeList*)a);
	}

	/// <summary>
	/// Reads the first word and passes it to TidyBhwVector only when it is not zero, so an empty
	/// buffer is left alone. DestroyAysBuffer follows the same pattern with ReleaseAysBuffer.
	/// </summary>
	internal static unsafe void DestroyBjiBuffer(BjiBuffer* a)
	{
		ulong num = unchecked((ulong)(*(long*)a));
		if (num != 0)
		{
			TidyBhwVector(num);
		}
	}

	internal static unsafe void DestroyAysBuffer(AysBuffer* a)
	{
		ulong num = unchecked((ulong)(*(long*)a));
		if (num != 0)
		{
			ReleaseAysBuffer(num);
		}
	}

	/// <summary>
	/// Builds b from the node pointer in a's first word, with zero as the second argument.
	/// </summary>
	internal static unsafe BjnTree* MakeBjnFromBho(BhoHeader* a, BjnTree* b)
	{
		ConstructBjnNode(b, *(long*)a, 0L);
		return b;
	}

	internal static unsafe BihNodeList* GetBhuNodeListConst(BhuTree* a)
	{
		return (BihNodeList*)a;
	}

	/// <summary>
	/// Nodes here are 72 bytes, and the limit 256204778801521550 keeps the product below 2^64:
	/// multiplied by 72 it reaches 18446744073709551600. 56 nodes (4032 bytes) use AllocateMemory,
	/// while 57 nodes (4104 bytes) use AllocateLarge.
	/// </summary>
	internal static unsafe BigNode* AllocateBigNodes(BinAllocator* a, ulong _Count)
	{
		if (_Count > 256204778801521550uL)
		{
			ThrowLengthError();
		}
		ulong num = _Count * 72uL;
		void* result = ((num != 0) ? ((num >= 4096) ? AllocateLarge(num) : AllocateMemory(num)) : null);
		return (BigNode*)result;
	}

	internal static unsafe BijNodeList* GetBhvNodeListConst(BhvTree* a)
	{
		return (BijNodeList*)a;
	}

	/// <summary>
	/// Uses the same sizing, limit and 4096-byte threshold as AllocateBigNodes.
	/// </summary>
	internal static unsafe BiiNode* AllocateBiiNodes(BioAllocator* a, ulong _Count)
	{
		if (_Count > 256204778801521550uL)
		{
			ThrowLengthError();
		}
		ulong num = _Count * 72uL;
		void* result = ((num != 0) ? ((num >= 4096) ? AllocateLarge(num) : AllocateMemory(num)) : null);
		return (BiiNode*)result;
	}

	/// <summary>
	/// Compares the requested capacity with GetAqiMaxCount and calls ThrowAqiLengthError when it is
	/// larger, then reallocates to exactly _Newcapacity.
	/// </summary>
	internal static unsafe void ReserveAqiVector(AqiVector* a, ulong _Newcapacity)
	{
		if (_Newcapacity > GetAqiMaxCount(a))
		{
			ThrowAqiLengthError();
		}
		ReallocateAqiVector(a, _Newcapacity);
	}

	/// <summary>
	/// The limit from GetBhwMaxSize is 768614336404564650. Multiplied by the 24-byte element stride
	/// used by GetBhwElement, it gives 18446744073709551600.
	/// </summary>
	internal static unsafe void ReserveBhwVector(BhwVector* a, ulong _Newcapacity)
	{
		if (_Newcapacity > GetBhwMaxSize(a))
		{
			ThrowBhwLengthError();
		}
		ReallocateBhwVector(a, _Newcapacity);
	}

	/// <summary>
	/// Orders the two pointers by the raw addresses they hold, compared as unsigned values, so a
	/// higher address sorts after a lower one. The comparer object a is not read, and equal
	/// addresses give false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CompareNalpeironWrappers(BisIterator* a, NalpeironWrapper** _Left, NalpeironWrapper** _Right)
	{
		return (((ulong)(*(long*)_Left) < (ulong)(*(long*)_Right)) ? true : false) ? true : false;
	}

	/// <summary>
	/// Nodes here are 40 bytes: the limit 461168601842738790 times 40 is 18446744073709551600. 102
	/// nodes (4080 bytes) use AllocateMemory, while 103 nodes (4120 bytes) use AllocateLarge.
	/// </summary>
	internal static unsafe BitNode* AllocateBitNodes(BirAllocator* a, ulong _Count)
	{
		if (_Count > 461168601842738790uL)
		{
			ThrowLengthError();
		}
		ulong num = _Count * 40uL;
		void* result = ((num != 0) ? ((num >= 4096) ? AllocateLarge(num) : AllocateMemory(num)) : null);
		return (BitNode*)result;
	}

	internal static unsafe NalpeironWrapper** AddressOfNalpeironWrapper(NalpeironWrapper** _Val)
	{
		return _Val;
	}

	internal static unsafe void OrphanBigNode(BihNodeList* a, BigNode* _Ptr)
	{
	}

	/// <summary>
	/// These limits match the node or element sizes of the corresponding allocate and element
	/// routines. GetAdhMaxSize and GetBdlMaxSize return their own separate fixed limit.
	/// </summary>
	internal static unsafe ulong GetBhuMaxSize(BhuTree* a)
	{
		return unchecked(256204778801521550uL);
	}

	internal static unsafe ulong GetBhvMaxSize(BhvTree* a)
	{
		return unchecked(256204778801521550uL);
	}

	internal static unsafe ulong GetBhwMaxSize(BhwVector* a)
	{
		return unchecked(768614336404564650uL);
	}

	internal static unsafe ulong GetAdhMaxSize(AdhAllocator* a)
	{
		return unchecked(384307168202282325uL);
	}

	internal static unsafe BinAllocator* GetBhuAllocatorConst(BhuTree* a)
	{
		return (BinAllocator*)a;
	}

	internal static unsafe ulong GetBinMaxSize(BinAllocator* A_0)
	{
		return unchecked(256204778801521550uL);
	}

	internal static unsafe BioAllocator* GetBhvAllocatorConst(BhvTree* a)
	{
		return (BioAllocator*)a;
	}

	internal static unsafe ulong GetBioMaxSize(BioAllocator* A_0)
	{
		return unchecked(256204778801521550uL);
	}

	internal static unsafe BhxIterator* GetBhwAllocatorConst(BhwVector* a)
	{
		return (BhxIterator*)a;
	}

	internal static unsafe ulong GetBhxMaxSize(BhxIterator* A_0)
	{
		return unchecked(768614336404564650uL);
	}

	internal static unsafe BdlAllocator* GetAdhAllocator(AdhAllocator* a)
	{
		return (BdlAllocator*)a;
	}

	internal static unsafe ulong GetBdlMaxSize(BdlAllocator* A_0)
	{
		return unchecked(384307168202282325uL);
	}

	internal static unsafe BinAllocator* GetSlot98AllocatorConst(Slot98* a)
	{
		return (BinAllocator*)a;
	}

	internal static unsafe BioAllocator* GetSlot85AllocatorConst(Slot85* a)
	{
		return (BioAllocator*)a;
	}

	internal static unsafe BhxIterator* GetBixAllocatorConst(BixIterator* a)
	{
		return (BhxIterator*)a;
	}

	internal static unsafe BdlAllocator* GetSlot83Allocator(Slot83* a)
	{
		return (BdlAllocator*)a;
	}

	internal static unsafe NalpeironLicenseType* ForwardNalpeironLicenseType(NalpeironLicenseType* _Arg)
	{
		return _Arg;
	}

	internal static unsafe eFlexwLicenseMode* ForwardFlexwLicenseMode(eFlexwLicenseMode* _Arg)
	{
		return _Arg;
	}

	internal static unsafe PjLicense* ForwardPjLicense(PjLicense* _Arg)
	{
		return _Arg;
	}

	internal static unsafe NalpeironWrapper** ForwardNalpeironWrapper(NalpeironWrapper** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores b's address in the first word of a and returns a.
	/// </summary>
	internal static unsafe BjyValue* ConstructBjyValue(BjyValue* a, uint* b)
	{
		*(long*)a = unchecked((long)b);
		return a;
	}

	/// <summary>
	/// Frees one 72-byte node, the per-node size AllocateBigNodes uses. DeallocateBiiNode is the
	/// same for the other 72-byte node type.
	/// </summary>
	internal static unsafe void DeallocateBigNode(BinAllocator* _Al, BigNode* _Ptr)
	{
		void* destType = null;
		destType = _Ptr;
		delete(destType, 72uL);
	}

	internal static unsafe void DeallocateBiiNode(BioAllocator* _Al, BiiNode* _Ptr)
	{
		void* destType = null;
		destType = _Ptr;
		delete(destType, 72uL);
	}

	internal static unsafe AqjValue* ForwardAqjValue(AqjValue* _Arg)
	{
		return _Arg;
	}

	internal static unsafe int** ForwardIntPointer(int** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reads the int pointer held at _It; DereferenceIntPointer reads it the same way.
	/// </summary>
	internal static unsafe int* UnfancyIntIterator(int** _It)
	{
		return (int*)(*(long*)_It);
	}

	internal static unsafe int* DereferenceIntPointer(int** _Val)
	{
		return (int*)(*(long*)_Val);
	}

	internal static unsafe BhxIterator* ForwardBhxAllocator(BhxIterator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe AqiVector** ForwardAqiVectorPointer(AqiVector** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns the AqiVector address stored in the iterator's first word.
	/// </summary>
	internal static unsafe AqiVector* UnfancyAqiIterator(AqiVector** _It)
	{
		return (AqiVector*)(*(long*)_It);
	}

	/// <summary>
	/// Same as DeallocateBitNode: a 40-byte free that matches the per-node size used by
	/// AllocateBitNodes.
	/// </summary>
	internal static unsafe void DeallocateBitNodeAlt(BirAllocator* _Al, BitNode* _Ptr)
	{
		void* destType = null;
		destType = _Ptr;
		delete(destType, 40uL);
	}

	internal static unsafe AqiVector* AddressOfAqiVector(AqiVector* _Ptr)
	{
		return _Ptr;
	}
}
