internal partial class Module1
{
	/// <summary>
	/// Passes the record pointer to yxe with a zero second argument. The first parameter is never
	/// read.
	/// </summary>
	internal unsafe static void ReleaseBuffer(std.BhxIterator*ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED, std.AqiVector* _Ptr)
	{
		yxe(_Ptr, 0u);
	}

	internal unsafe static void DestroyRange(std.BhfIterator* _First, std.BhfIterator* _Last)
	{
		
	}

	internal unsafe static std.BisIterator* ForwardPointer(std.BisIterator* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies the node pointer stored at a into _Obj. Only the pointer is copied, so both locations
	/// then refer to the same node.
	/// </summary>
	internal unsafe static void AssignLongPointer(std.BigNode** _Obj, std.BigNode** a)
	{
		*_Obj = *a;
	}

	internal unsafe static void AssignIntPointer(std.BiiNode** _Obj, std.BiiNode** a)
	{
		*_Obj = *a;
	}

	internal unsafe static void AssignRefPointer(std.BitNode** _Obj, std.BitNode** a)
	{
		*_Obj = *a;
	}

	/// <summary>
	/// Stores *_New_val into *_Val and returns the pointer held there before. Example: if *_Val
	/// holds P and *_New_val holds Q, afterwards *_Val holds Q and P is returned. _New_val itself
	/// is left unchanged.
	/// </summary>
	internal unsafe static std.BitNode* ExchangeRefPointer(std.BitNode** _Val, std.BitNode** _New_val)
	{
		std.BitNode* sd = (std.BitNode*)*_Val;
		*_Val = (std.BitNode*)*_New_val;
		return sd;
	}

	internal unsafe static NalpeironWrapper** ReturnWrapperPointer(NalpeironWrapper** _Val)
	{
		return _Val;
	}

	internal unsafe static void DestroyWrapperRange(std.BirAllocator* ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED, NalpeironWrapper** _Ptr)
	{
		
	}

	/// <summary>
	/// Works like the node exchanges above, except the replacement arrives as a void** and is
	/// reinterpreted as an adj pointer before it is stored.
	/// </summary>
	internal unsafe static std.adj* ExchangeVoidPointer(std.adj** _Val, void** _New_val)
	{
		std.adj* sd = (std.adj*)*_Val;
		*_Val = (std.adj*)*_New_val;
		return sd;
	}

	internal unsafe static void DestroyIntPointer(std.BiiNode** _Obj)
	{
		
	}

	/// <summary>
	/// Passes the header pointer to yxf with a zero second argument. The allocator argument is not
	/// read.
	/// </summary>
	internal unsafe static void ReleaseStreamBuffer(std.BioAllocator* ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED, std.BhsHeader* _Ptr)
	{
		yxf(_Ptr, 0u);
	}

	internal unsafe static std.BiiNode* ExchangeIntPointer(std.BiiNode** _Val, void** _New_val)
	{
		std.BiiNode* sd = (std.BiiNode*)*_Val;
		*_Val = (std.BiiNode*)*_New_val;
		return sd;
	}

	internal unsafe static void DestroyBigPointer(std.BigNode** _Obj)
	{
		
	}

	/// <summary>
	/// Passes the pointer to yxg with a zero second argument. The allocator argument is not read.
	/// </summary>
	internal unsafe static void ReleaseHandleBuffer(std.BinAllocator* ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED, std.BhpPointer* _Ptr)
	{
		yxg(_Ptr, 0u);
	}

	internal unsafe static std.BigNode* ExchangeBigPointer(std.BigNode** _Val, void** _New_val)
	{
		std.BigNode* sd = (std.BigNode*)*_Val;
		*_Val = (std.BigNode*)*_New_val;
		return sd;
	}

	internal unsafe static std.BihNodeList* ForwardHandle(std.BihNodeList* _Val)
	{
		return _Val;
	}

	internal unsafe static std.BijNodeList* ForwardBlock(std.BijNodeList* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Reads the count through the pointer and hands it to AllocateRecordBlock, which checks for
	/// overflow and picks the allocation route.
	/// </summary>
	internal unsafe static std.AqiVector* AllocateRecords(std.BhxIterator* _Al, ulong* _Count)
	{
		return AllocateRecordBlock(_Al, *_Count);
	}

	/// <summary>
	/// Reuses the same address as a bkg without any offset adjustment and passes it to
	/// DestroyCollation.
	/// </summary>
	internal unsafe static void ReleaseAllocation(std.bkd* aWrapperDontUseMe)
	{
		DestroyCollation((std.bkg*)aWrapperDontUseMe);
	}

	internal unsafe static NalpeironWrapper** ForwardWrapperPointer(NalpeironWrapper** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Reinterprets the pointer with no offset, so the result addresses the same memory as the
	/// argument.
	/// </summary>
	internal unsafe static std.bdg* CastToBlockPointer(std.BhuTree* aWrapperDontUseMe)
	{
		return (std.bdg*)aWrapperDontUseMe;
	}

	internal unsafe static std.BinAllocator* ForwardAllocator(std.BinAllocator* aWrapperDontUseMe)
	{
		return aWrapperDontUseMe;
	}

	internal unsafe static std.BdiIterator* CastToDataPointer(std.BhvTree* aWrapperDontUseMe)
	{
		return (std.BdiIterator*)aWrapperDontUseMe;
	}

	internal unsafe static std.BioAllocator* ForwardStream(std.BioAllocator* aWrapperDontUseMe)
	{
		return aWrapperDontUseMe;
	}

	/// <summary>
	/// Returns raw storage for _Count records of 24 bytes each. The memory is not initialized.
	/// </summary>
	internal unsafe static std.AqiVector* AllocateRecordBlock(std.BhxIterator* a, ulong _Count)
	{
		// 768614336404564650 is ulong.MaxValue / 24 rounded down. It is the largest count whose
		// byte size at 24 bytes per record still fits in a ulong, so oqk is called before the
		// multiplication below could wrap.
		if (_Count > 768614336404564650uL)
		{
			oqk();
		}
		ulong num = _Count * 24uL;
		// Zero bytes yields null and allocates nothing. Sizes under 4096 go to AllocateMemory, and
		// 4096 or more go to opx. Example: 100 records are 2400 bytes and use AllocateMemory,
		// while 200 records are 4800 bytes and use opx.
		void* result = ((num == 0) ? ((void*)null) : ((4096 > num) ? AllocateMemory(num) : opx(num)));
		return (std.AqiVector*)result;
	}

	internal unsafe static std.BdiIterator* CastToAdapterPointer(std.AdhAllocator* aWrapperDontUseMe)
	{
		return (std.BdiIterator*)aWrapperDontUseMe;
	}

	internal unsafe static std.BirAllocator* ForwardRecord(std.BirAllocator* aWrapperDontUseMe)
	{
		return aWrapperDontUseMe;
	}

	internal unsafe static std.bdg* CastFromBlockPointer(std.bjd* aWrapperDontUseMe)
	{
		return (std.bdg*)aWrapperDontUseMe;
	}

	internal unsafe static std.BdiIterator* CastToBinderPointer(std.bje* aWrapperDontUseMe)
	{
		return (std.BdiIterator*)aWrapperDontUseMe;
	}

	internal unsafe static std.BdiIterator* CastToArrayPointer(std.bea* aWrapperDontUseMe)
	{
		return (std.BdiIterator*)aWrapperDontUseMe;
	}

	/// <summary>
	/// Returns a fixed limit. The argument is not read.
	/// </summary>
	internal unsafe static ulong MaxHandleCount(std.BhyTree* aWrapperDontUseMe)
	{
		return 461168601842738790uL;
	}

	/// <summary>
	/// Returns the same fixed limit as MaxHandleCount. A_0 is not read.
	/// </summary>
	internal unsafe static ulong MaxRecordCount(std.BirAllocator* A_0)
	{
		return 461168601842738790uL;
	}

	internal unsafe static NalpeironWrapper** ForwardWrapperArg(NalpeironWrapper** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.bjf* ForwardJoinArg(std.bjf* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NalpeironWrapper** ForwardWrapperRef(NalpeironWrapper** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.BitNode** ForwardPointerRef(std.BitNode** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reinterprets the pointer as uint* in place, without reading or copying anything.
	/// </summary>
	internal unsafe static uint* CastToUIntPointer(std.BhpPointer* _Val)
	{
		return (uint*)_Val;
	}

	internal unsafe static std.BigNode** ForwardBigPointerArg(std.BigNode** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the address of the uint, not its value, in the tuple's first pointer-sized slot. It
	/// returns the tuple so calls can chain. TupleToUIntPointer reads that address back.
	/// </summary>
	internal unsafe static std.BjyValue* AssignTupleFromUInt(std.BjyValue* _Tuple, uint* _This_arg)
	{
		*(nint*)_Tuple = (nint)_This_arg;
		return _Tuple;
	}

	internal unsafe static std.BjyValue* ForwardTupleArg(std.BjyValue* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void AssignBigPointer(std.BigNode** _Obj, std.BigNode** a)
	{
		*_Obj = *a;
	}

	internal unsafe static std.BigNode** ForwardBigPointerRef(std.BigNode** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores *_New_val into *_Val and returns the previous node pointer. Both arguments are typed
	/// as BigNode**, so no reinterpretation happens here.
	/// </summary>
	internal unsafe static std.BigNode* ExchangeBigValue(std.BigNode** _Val, std.BigNode** _New_val)
	{
		std.BigNode* sd = (std.BigNode*)*_Val;
		*_Val = (std.BigNode*)*_New_val;
		return sd;
	}

	/// <summary>
	/// Reinterprets the header address as int* in place.
	/// </summary>
	internal unsafe static int* CastToIntPointer(std.BhsHeader* _Val)
	{
		return (int*)_Val;
	}

	internal unsafe static std.BiiNode** ForwardIntPointerArg(std.BiiNode** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void AssignIntPointerTarget(std.BiiNode** _Obj, std.BiiNode** a)
	{
		*_Obj = *a;
	}

	internal unsafe static std.BiiNode** ForwardIntPointerRef(std.BiiNode** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.BiiNode* ExchangeIntValue(std.BiiNode** _Val, std.BiiNode** _New_val)
	{
		std.BiiNode* sd = (std.BiiNode*)*_Val;
		*_Val = (std.BiiNode*)*_New_val;
		return sd;
	}

	internal unsafe static int** ForwardIntPointerPointer(int** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.AqiVector** ForwardRecordPointerArg(std.AqiVector** _Arg)
	{
		return _Arg;
	}

	internal unsafe static int* CastToSizeIntPointer(std.ada* _Val)
	{
		return (int*)_Val;
	}

	internal unsafe static void AssignJointPointer(std.adj** _Obj, std.adj** a)
	{
		*_Obj = *a;
	}

	internal unsafe static std.adj** ForwardJointPointerArg(std.adj** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ReleaseRefPointer(std.BitNode** _Obj)
	{
		
	}

	/// <summary>
	/// Forwards directly to FindRefNode with the same tree and key.
	/// </summary>
	internal unsafe static std.BitNode* FindWrapperNode(std.BhyTree* a, NalpeironWrapper** _Val)
	{
		return FindRefNode(a, _Val);
	}

	internal unsafe static std.BigNode** ForwardBigValue(std.BigNode** _Val)
	{
		return _Val;
	}

	internal unsafe static std.BiiNode** ForwardIntValue(std.BiiNode** _Val)
	{
		return _Val;
	}

	internal unsafe static std.BitNode** ForwardRefValue(std.BitNode** _Val)
	{
		return _Val;
	}

	internal unsafe static std.BitNode** ForwardRefArg(std.BitNode** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.BitNode* ExchangeRefValue(std.BitNode** _Val, void** _New_val)
	{
		std.BitNode* sd = (std.BitNode*)*_Val;
		*_Val = (std.BitNode*)*_New_val;
		return sd;
	}

	/// <summary>
	/// Copies the wrapper pointer from a into _Ptr. The allocator argument is ignored.
	/// </summary>
	internal unsafe static void AssignWrapperFromRef(std.BirAllocator* ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED, NalpeironWrapper** _Ptr, NalpeironWrapper** a)
	{
		*_Ptr = *a;
	}

	internal unsafe static void AssignRefTarget(std.BitNode** _Obj, std.BitNode** a)
	{
		*_Obj = *a;
	}

	internal unsafe static std.BitNode** ForwardRefPointer(std.BitNode** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Writes the enum's underlying integer value into _Obj.
	/// </summary>
	internal unsafe static void AssignModeToInt(int* _Obj, eFlexwLicenseMode* a)
	{
		*_Obj = (int)(*a);
	}

	internal unsafe static void AssignUIntToInt(int* _Obj, uint* a)
	{
		*_Obj = (int)(*a);
	}

	/// <summary>
	/// Reinterprets the license record's address as a byte-string pointer and hands it to oxb
	/// together with the target string.
	/// </summary>
	internal unsafe static void CopyFlexString(std.GtString* _Obj, d.PjLicense* a)
	{
		oxb(_Obj, (sbyte*)a);
	}

	internal unsafe static void AssignWrapperFromRefB(std.BirAllocator* ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED, NalpeironWrapper** _Ptr, NalpeironWrapper** a)
	{
		*_Ptr = *a;
	}

	/// <summary>
	/// Behaves like AssignTupleFromUInt. The _Exact_args_t tag only selects this overload and is
	/// not read.
	/// </summary>
	internal unsafe static std.BjyValue* AssignTupleFromExactUInt(std.BjyValue* _Tuple, std._Exact_args_t ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED, uint* _This_arg)
	{
		*(nint*)_Tuple = (nint)_This_arg;
		return _Tuple;
	}

	internal unsafe static std.BigNode** ForwardBigArg(std.BigNode** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.BiiNode** ForwardIntArg(std.BiiNode** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.AqiVector* ForwardRecordArg(std.AqiVector* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Hands both record pointers to twd. The first parameter is not used.
	/// </summary>
	internal unsafe static void MoveRecordPointer(std.BhxIterator* ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED, std.AqiVector* _Ptr, std.AqiVector* a)
	{
		twd(_Ptr, a);
	}

	internal unsafe static std.adj** ForwardJointArg(std.adj** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reads the first pointer-sized word of the tree and passes it to xcp as a NalpeironWrapper*.
	/// The tree itself is passed reinterpreted as a BirAllocator, followed by the key pointer b.
	/// </summary>
	internal unsafe static std.BitNode* FindRefNode(std.BhyTree* a, NalpeironWrapper** b)
	{
		nint num = *(nint*)a;
		return xcp((std.BirAllocator*)a, (NalpeironWrapper*)num, b);
	}

	/// <summary>
	/// Returns a. The second argument is not read.
	/// </summary>
	internal unsafe static std.AqjValue* ForwardJoinRecordArg(std.AqjValue* a, std.AqjValue* ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED)
	{
		return a;
	}

	/// <summary>
	/// Stores the uint's address in the first pointer-sized slot of the bkl and returns it for
	/// chaining.
	/// </summary>
	internal unsafe static std.bkl* AssignBlockFromUInt(std.bkl* _Tuple, uint* _Arg)
	{
		*(nint*)_Tuple = (nint)_Arg;
		return _Tuple;
	}

	/// <summary>
	/// Reverses AssignTupleFromUInt by reading the first pointer-sized slot back as a uint*.
	/// </summary>
	internal unsafe static uint* TupleToUIntPointer(std.BjyValue* _Tuple)
	{
		return (uint*)(*(nint*)_Tuple);
	}

	internal unsafe static NalpeironWrapper** ForwardWrapperArgB(NalpeironWrapper** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.BjyValue* ForwardTupleArgB(std.BjyValue* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void AssignWrapperFromRefC(std.BirAllocator* ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED, NalpeironWrapper** _Ptr, NalpeironWrapper** a)
	{
		*_Ptr = *a;
	}

	internal unsafe static std.AqjValue* ForwardRecordArgB(std.AqjValue* _Arg)
	{
		return _Arg;
	}

	internal unsafe static int** ForwardIntPointerArgB(int** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns the int pointer the iterator currently holds.
	/// </summary>
	internal unsafe static int* DereferenceIntIterator(int** _It)
	{
		return *_It;
	}

	/// <summary>
	/// Copies one int from a into _Ptr. The first parameter is not read.
	/// </summary>
	internal unsafe static void AssignIntValue(std.AqjValue* ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED, int* _Ptr, int* a)
	{
		*_Ptr = *a;
	}

	/// <summary>
	/// Returns _Where unchanged. _Size and the tag are not used, so no memory is allocated and the
	/// caller constructs into storage it already holds.
	/// </summary>
	internal unsafe static void* PlacementNew(ulong _Size, void* _Where, af.__clr_placement_new_t _Tag)
	{
		return _Where;
	}

	/// <summary>
	/// Copies _SourceSize bytes with memmove, so the source and destination ranges may overlap. It
	/// returns 0 on success or an error code, which is also written to errno after
	/// _invalid_parameter_noinfo is called.
	/// </summary>
	internal unsafe static int CopyMemorySafe3(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
	{
		// This check comes first, so a zero-byte copy succeeds even when either pointer is null.
		if (_SourceSize == 0)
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
		// 34 is ERANGE: the destination is too small. For example, copying 16 bytes into an 8-byte
		// buffer fails here and copies nothing.
		if (_DestinationSize < _SourceSize)
		{
			*_errno() = 34;
			_invalid_parameter_noinfo();
			return 34;
		}
		// Runs only after all checks pass, so a failed call leaves the destination untouched.
		memmove(_Destination, _Source, _SourceSize);
		return 0;
	}

	/// <summary>
	/// Only calls rhq.
	/// </summary>
	internal unsafe static void ThrowNullDelete()
	{
		rhq();
	}

	/// <summary>
	/// Creates a single NalpeironLicenseUtilityManager on first use, keeps it in the static mtu,
	/// and returns that same pointer on later calls. The object gets 56 bytes from AllocateMemory
	/// and is set up by xdl.
	/// </summary>
	internal unsafe static NalpeironLicenseUtilityManager* GetLicenseManager2()
	{
		if (mtu == null)
		{
			NalpeironLicenseUtilityManager* ptr = (NalpeironLicenseUtilityManager*)AllocateMemory(56uL);
			// flag becomes true only after xdl returns. If xdl throws, the finally block frees the
			// 56 bytes with delete and mtu is never assigned.
			bool flag = false;
			NalpeironLicenseUtilityManager* result;
			try
			{
				if (ptr != null)
				{
					result = xdl(ptr);
					flag = true;
				}
				else
				{
					// If the allocation returned null, mtu stays null and the next call tries
					// again.
					result = (NalpeironLicenseUtilityManager*)null;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					delete((void*)ptr, 56uL);
				}
			}
			// mtu is assigned only after construction has finished.
			mtu = result;
		}
		return mtu;
	}

	/// <summary>
	/// Reinterprets the object as an AdhAllocator and passes it to vnr.
	/// </summary>
	internal unsafe static void ReleaseAdapter(std.aei* aObj)
	{
		vnr((std.AdhAllocator*)aObj);
	}

	/// <summary>
	/// Hands the manager to xdp. The static mtu is not cleared here.
	/// </summary>
	internal unsafe static void DisposeLicenseManager(NalpeironLicenseUtilityManager* aObj)
	{
		xdp(aObj);
	}

	/// <summary>
	/// Stores the string's address, not a copy of the string, in the capture's first slot and
	/// returns the capture.
	/// </summary>
	internal unsafe static ct.__l2.bkv* InitCaptureFromString(ct.__l2.bkv* a, std.NativeString* b)
	{
		*(nint*)a = (nint)b;
		return a;
	}
	/// <summary>
	/// Copies the stored pointer, so both captures then refer to the same string.
	/// </summary>
	internal unsafe static ct.__l2.bkv* CopyCapture(ct.__l2.bkv* a, ct.__l2.bkv* A_0)
	{
		*(nint*)a = *(nint*)A_0;
		return a;
	}

	internal unsafe static bool TryActivateLicense(NalpeironLicenseUtilityManager* a, std.NativeString* strActivationKey, std.NativeString* strRequestFilePath)
	{
		return false;
	}

	/// <summary>
	/// Passes the container and the wrapper pointer straight to xfe.
	/// </summary>
	internal unsafe static void AssignWrapperHandle(std.bky* a, NalpeironWrapper** _Val)
	{
		xfe(a, _Val);
	}

	internal unsafe static void ReleaseSignalBuffer(std.bky* aWrapperDontUseMe)
	{
		xeq(aWrapperDontUseMe);
	}

	/// <summary>
	/// Copies the first word from a into b and returns b. The destination is the second argument
	/// here, unlike most assign helpers in this class.
	/// </summary>
	internal unsafe static std.bkw* CopyFromBlock(std.bkx* a, std.bkw* b)
	{
		*(nint*)b = *(nint*)a;
		return b;
	}

	internal unsafe static void ReleaseIterator(std.bkx* aWrapperDontUseMe)
	{
		xeu(aWrapperDontUseMe);
	}

	/// <summary>
	/// Records only the element pointer in the iterator's first word. The container argument A_1 is
	/// not stored.
	/// </summary>
	internal unsafe static std.bkw* ConstructLicenseIterator(std.bkw* a, NalpeironLicenseData* A_0, std._Container_base0* A_1)
	{
		*(nint*)a = (nint)A_0;
		return a;
	}

	internal unsafe static std.bct* ConstructJointFromAdapter(std.bct* a, std.adj* A_0, std.adk* A_1)
	{
		*(nint*)a = (nint)A_0;
		return a;
	}

	internal unsafe static std.bkz* CastToSignalPointer(std.bky* aWrapperDontUseMe)
	{
		return (std.bkz*)aWrapperDontUseMe;
	}

	/// <summary>
	/// Stores only the element pointer in the first word. _Pvector is not read.
	/// </summary>
	internal unsafe static std.bku* ConstructLicenseVector(std.bku* a, NalpeironLicenseData* _Parg, std._Container_base0* _Pvector)
	{
		*(nint*)a = (nint)_Parg;
		return a;
	}

	internal unsafe static std.bla* CastToLicenseBlock(std.bkx* aWrapperDontUseMe)
	{
		return (std.bla*)aWrapperDontUseMe;
	}

	internal unsafe static void NoopLicenseRange(std.bkx* ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED, NalpeironLicenseData* A_0, NalpeironLicenseData* A_1)
	{

	}

	internal unsafe static std.bkz* CastToNodeLinkPointer(std.Slot60* aWrapperDontUseMe)
	{
		return (std.bkz*)aWrapperDontUseMe;
	}

	internal unsafe static std.bla* CastToLicenseBlockB(std.Slot59* aWrapperDontUseMe)
	{
		return (std.bla*)aWrapperDontUseMe;
	}

	/// <summary>
	/// Forwards the lookup to xft and returns whatever record pointer it yields.
	/// </summary>
	internal unsafe static NalpeironLicenseData* FindLicenseNode(std.bkx* a, NalpeironWrapper** b)
	{
		return xft(a, b);
	}

	/// <summary>
	/// Reads the record pointer held in the iterator's first word.
	/// </summary>
	internal unsafe static NalpeironLicenseData* DereferenceLicenseIterator(std.bkw* _It)
	{
		return (NalpeironLicenseData*)(*(nint*)_It);
	}

	internal unsafe static NalpeironLicenseData* DereferenceLicenseIteratorB(std.bkw* _It)
	{
		return (NalpeironLicenseData*)(*(nint*)_It);
	}

	internal unsafe static std.bkz* ForwardNodeArg(std.bkz* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves pointer-sized words through nint, so the triple-pointer slot needs no intermediate
	/// casts. It stores the new pointer and returns the old one.
	/// </summary>
	internal unsafe static NalpeironWrapper** ExchangeWrapperPointer(NalpeironWrapper*** _Val, void** _New_val)
	{
		NalpeironWrapper** res = (NalpeironWrapper**)(*(nint*)_Val);
		*_Val = (NalpeironWrapper**)(*(nint*)_New_val);
		return res;
	}

	internal unsafe static std.bld* ForwardBlockValue(std.bld* _Val)
	{
		return _Val;
	}

	internal unsafe static void DestroyWrapperList(NalpeironWrapper** _First, NalpeironWrapper** _Last, std.bkz* _Al)
	{
		
	}

	/// <summary>
	/// Returns a. A_0 is not read, so nothing is copied.
	/// </summary>
	internal unsafe static std.bkz* CopyNodeAllocator(std.bkz* a, std.bkz* A_0)
	{
		return a;
	}

	internal unsafe static NalpeironLicenseData* DereferenceLicenseNode(std.bkw* a)
	{
		return (NalpeironLicenseData*)(*(nint*)a);
	}

	internal unsafe static std.bla* ForwardLicenseBlockArg(std.bla* a)
	{
		return a;
	}

	internal unsafe static std.bkz* ReturnNodeAllocator(std.bkz* a)
	{
		return a;
	}

	internal unsafe static void DestroyLicenseList(std.bkw* _First, std.bkw* _Last)
	{
		
	}

	internal unsafe static NalpeironLicenseData* DereferenceLicenseData(NalpeironLicenseData** _It)
	{
		return *_It;
	}

	internal unsafe static NalpeironLicenseData* DereferenceLicenseDataB(NalpeironLicenseData** _It)
	{
		return *_It;
	}

	internal unsafe static NalpeironLicenseData* ForwardLicenseDataArg(NalpeironLicenseData* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies the pointer word from _UIt into the iterator.
	/// </summary>
	internal unsafe static void AssignLicenseIterator(std.bkw* _It, NalpeironLicenseData** _UIt)
	{
		*(nint*)_It = *(nint*)_UIt;
	}

	internal unsafe static std.bkz* ForwardNodeArgB(std.bkz* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NalpeironWrapper*** ForwardWrapperPointerRef(NalpeironWrapper*** _Arg)
	{
		return _Arg;
	}

	internal unsafe static NalpeironLicenseData* ForwardLicenseDataPointer(NalpeironLicenseData* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static NalpeironLicenseData* ForwardLicenseDataPointerB(NalpeironLicenseData* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void NoopWrapperRange(std.bky* a, NalpeironWrapper** A_0, NalpeironWrapper** A_1)
	{
		
	}

	/// <summary>
	/// Equals the cap in AllocateWrapperBlock, ulong.MaxValue / 8. Any count at or below it gives
	/// an 8-byte-per-element size that fits in a ulong.
	/// </summary>
	internal unsafe static ulong MaxLicenseIndex(std.bky* aWrapperDontUseMe)
	{
		return 2305843009213693951uL;
	}

	internal unsafe static void AssignLicenseVectorTarget(std.bku* a, NalpeironLicenseData* _It)
	{
		*(nint*)a = (nint)_It;
	}

	internal unsafe static std.bkz* CastToAdapterNode(std.bky* aWrapperDontUseMe)
	{
		return (std.bkz*)aWrapperDontUseMe;
	}

	/// <summary>
	/// Returns the same cap as MaxLicenseIndex. A_0 is not read.
	/// </summary>
	internal unsafe static ulong MaxNodeCount(std.bkz* A_0)
	{
		return 2305843009213693951uL;
	}

	internal unsafe static std.bkz* CastToNodeLinkBlock(std.Slot60* aWrapperDontUseMe)
	{
		return (std.bkz*)aWrapperDontUseMe;
	}

	internal unsafe static void DestroyLicenseDataRange(NalpeironLicenseData** _First, NalpeironLicenseData** _Last)
	{
		
	}

	internal unsafe static void AssignLicenseDataIterator(NalpeironLicenseData** _It, NalpeironLicenseData** _UIt)
	{
		*(nint*)_It = *(nint*)_UIt;
	}

	internal unsafe static NalpeironLicenseData** ForwardLicenseDataPointerRef(NalpeironLicenseData** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies one pointer-sized word from a into _Obj.
	/// </summary>
	internal unsafe static void AssignWrapperPointer(NalpeironWrapper** _Obj, NalpeironWrapper** a)
	{
		*(nint*)_Obj = *(nint*)a;
	}

	/// <summary>
	/// Reads the count through the pointer and defers to AllocateWrapperBlock.
	/// </summary>
	internal unsafe static NalpeironWrapper** AllocateWrapperRecords(std.bkz* _Al, ulong* _Count)
	{
		return AllocateWrapperBlock(_Al, *_Count);
	}

	internal unsafe static NalpeironWrapper** ForwardWrapperPointerB(NalpeironWrapper** _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void AssignWrapperPointerTarget(std.bkz* ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED, NalpeironWrapper** _Ptr, NalpeironWrapper** a)
	{
		*(nint*)_Ptr = *(nint*)a;
	}

	/// <summary>
	/// Reads the wrapper pointer stored in the iterator.
	/// </summary>
	internal unsafe static NalpeironWrapper** DereferenceWrapperIterator(NalpeironWrapper*** _It)
	{
		return (NalpeironWrapper**)(*(nint*)_It);
	}

	internal unsafe static NalpeironLicenseData* ForwardLicenseDataPointerC(NalpeironLicenseData* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void ReleaseSignalList(std.blh* ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED)
	{

	}

	/// <summary>
	/// Equals the cap in AllocateLicenseDataBlock, ulong.MaxValue / 152 rounded down.
	/// </summary>
	internal unsafe static ulong MaxLicenseNodeCount(std.bkx* aWrapperDontUseMe)
	{
		return 121360158379668102uL;
	}

	/// <summary>
	/// Returns raw storage for _Count pointers of 8 bytes each. The limit and the routing work as
	/// in AllocateRecordBlock.
	/// </summary>
	internal unsafe static NalpeironWrapper** AllocateWrapperBlock(std.bkz* a, ulong _Count)
	{
		if (_Count > 2305843009213693951uL)
		{
			oqk();
		}
		ulong num = _Count * 8uL;
		// The 4096 threshold is strict. 511 pointers (4088 bytes) go to AllocateMemory, while 512
		// pointers (exactly 4096 bytes) go to opx.
		void* result = ((num == 0) ? ((void*)null) : ((4096 > num) ? AllocateMemory(num) : opx(num)));
		return (NalpeironWrapper**)result;
	}

	internal unsafe static std.bla* CastToLicenseAdapter(std.bkx* aWrapperDontUseMe)
	{
		return (std.bla*)aWrapperDontUseMe;
	}

	internal unsafe static ulong MaxLicenseBlockCount(std.bla* A_0)
	{
		return 121360158379668102uL;
	}

	internal unsafe static std.bla* CastToLicenseBlockC(std.Slot59* aWrapperDontUseMe)
	{
		return (std.bla*)aWrapperDontUseMe;
	}

	/// <summary>
	/// Reads the pointer stored at a and passes it to xdf as the source record, constructing into
	/// _Ptr. The allocator argument is ignored.
	/// </summary>
	internal unsafe static void ConstructLicenseDataAt(std.bla* ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED, NalpeironLicenseData* _Ptr, NalpeironWrapper** a)
	{
		xdf(_Ptr, (NalpeironLicenseData*)(*(nint*)a));
	}

	/// <summary>
	/// Reads the count through the pointer and defers to AllocateLicenseDataBlock.
	/// </summary>
	internal unsafe static NalpeironLicenseData* AllocateLicenseDataRecords(std.bla* _Al, ulong* _Count)
	{
		return AllocateLicenseDataBlock(_Al, *_Count);
	}

	internal unsafe static NalpeironLicenseData* DereferenceLicenseDataIter(NalpeironLicenseData** _It)
	{
		return *_It;
	}

	internal unsafe static NalpeironWrapper** DereferenceWrapperPointer(NalpeironWrapper*** _Val)
	{
		return (NalpeironWrapper**)(*(nint*)_Val);
	}

	/// <summary>
	/// Returns raw storage for _Count records of 152 bytes each. Counts above ulong.MaxValue / 152
	/// reach oqk before the multiplication.
	/// </summary>
	internal unsafe static NalpeironLicenseData* AllocateLicenseDataBlock(std.bla* a, ulong _Count)
	{
		if (_Count > 121360158379668102uL)
		{
			oqk();
		}
		ulong num = _Count * 152uL;
		// Example: 26 records need 3952 bytes and use AllocateMemory, while 27 records need 4104
		// bytes and use opx.
		void* result = ((num == 0) ? ((void*)null) : ((4096 > num) ? AllocateMemory(num) : opx(num)));
		return (NalpeironLicenseData*)result;
	}

	internal unsafe static NalpeironLicenseData** ForwardLicenseDataPointerRef2(NalpeironLicenseData** _Arg)
	{
		return _Arg;
	}

	internal unsafe static NalpeironWrapper*** ForwardWrapperPointerC(NalpeironWrapper*** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void AssignWrapperTarget(std.bkz* ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED, NalpeironWrapper** _Ptr, NalpeironWrapper** a)
	{
		*(nint*)_Ptr = *(nint*)a;
	}

	/// <summary>
	/// Returns the byte size for _Count records of 152 bytes after the same cap as
	/// AllocateLicenseDataBlock. For example, 3 gives 456. It allocates nothing.
	/// </summary>
	internal static ulong LicenseDataByteCount(ulong _Count)
	{
		if (_Count > 121360158379668102uL)
		{
			oqk();
		}
		return _Count * 152uL;
	}

	internal unsafe static NalpeironLicenseData* ForwardLicenseDataArgB(NalpeironLicenseData* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Constructs into _Ptr from the record a through xdf. The first parameter is not read.
	/// </summary>
	internal unsafe static void ConstructLicenseDataFromPointer(std.bla* ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED, NalpeironLicenseData* _Ptr, NalpeironLicenseData* a)
	{
		xdf(_Ptr, a);
	}

	internal unsafe static NalpeironLicenseData* ForwardLicenseDataArgC(NalpeironLicenseData* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ConstructLicenseDataCopy(std.bla* ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED, NalpeironLicenseData* _Ptr, NalpeironLicenseData* a)
	{
		xdf(_Ptr, a);
	}

	/// <summary>
	/// Follows the same contract as CopyMemorySafe3. A zero size returns 0 before the null checks,
	/// 22 means a null pointer, and 34 means the destination is smaller than the source.
	/// </summary>
	internal unsafe static int CopyMemoryChecked2(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
	{
		if (_SourceSize == 0)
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

	/// <summary>
	/// Only calls rhq.
	/// </summary>
	internal unsafe static void ThrowNullDeleteB()
	{
		rhq();
	}

	/// <summary>
	/// Reads the record pointer held in the first word of the adapter.
	/// </summary>
	internal unsafe static NalpeironLicenseData* DereferenceLicenseAdapter(std.bkx* a)
	{
		return (NalpeironLicenseData*)(*(nint*)a);
	}

	/// <summary>
	/// Returns the value produced by yxy. The device argument is not read.
	/// </summary>
	internal unsafe static uint RandomDeviceValue(std.random_device* aWrapperDontUseMe)
	{
		return yxy();
	}

	/// <summary>
	/// Reads the path through abmv as a UTF-16 string and reports whether the file there has a
	/// product version of 24.1 or newer. A blank, whitespace-only or missing path returns false
	/// without opening any file.
	/// </summary>
	internal unsafe static bool IsServerUtilityVersionValid(std.NativeString* wstrServerLicenseUtilityPath)
	{
		System.Diagnostics.FileVersionInfo versionInfo;
		string wstrServerLicenseUtilityDirectory = System.Runtime.InteropServices.Marshal.PtrToStringUni((nint)(abmv((std.FtIterator*)wstrServerLicenseUtilityPath)));
		if (!string.IsNullOrWhiteSpace(wstrServerLicenseUtilityDirectory) && System.IO.File.Exists(wstrServerLicenseUtilityDirectory))
		{
			versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(wstrServerLicenseUtilityDirectory);
			// Uses only the product version, not the file version. Example: 24.0 and 23.9 fail,
			// 24.1 and 24.7 pass, and 25.0 passes through the major-part check below.
			if (versionInfo.ProductMajorPart == 24)
			{
				return versionInfo.ProductMinorPart >= 1 ? true : false;
			}
			return versionInfo.ProductMajorPart > 24;
		}
		return false;
	}

	/// <summary>
	/// Calls xkr on the handle reinterpreted as bmj and returns the same handle so calls can chain.
	/// </summary>
	internal unsafe static std.blu* ReleaseBlockHandle(std.blu* a)
	{
		xkr((std.bmj*)a);
		return a;
	}

	/// <summary>
	/// Returns the address 32 bytes past the node pointer held in the handle's first word. The
	/// handle itself does not move.
	/// </summary>
	internal unsafe static std.bbq* BlockDataPointer(std.blu* a)
	{
		return (std.bbq*)(*(nint*)a + 32);
	}

	internal unsafe static std.NativeString* DereferenceLicenseString(std.adg* aWrapperDontUseMe)
	{
		return (std.NativeString*)(*(nint*)aWrapperDontUseMe);
	}

	/// <summary>
	/// Adds _Pos to the buffer start held in the first word. No range check is made, so _Pos must
	/// lie inside the buffer.
	/// </summary>
	internal unsafe static byte* ByteAtPosition(std.gu* a, ulong _Pos)
	{
		return (byte*)(*(nint*)a + (nint)_Pos);
	}

	/// <summary>
	/// Passes the buffer and the byte pointer on to xlo.
	/// </summary>
	internal unsafe static void SetByteAtPosition(std.gu* a, byte* _Val)
	{
		xlo(a, _Val);
	}

	internal unsafe static std.GtString* DereferenceStringPointer(std.aka* aWrapperDontUseMe)
	{
		return (std.GtString*)(*(nint*)aWrapperDontUseMe);
	}

	/// <summary>
	/// Returns true when the two handles hold different node pointers, because the equality result
	/// is inverted once before the final test. CompareNodeValues is the plain equality form.
	/// </summary>
	internal unsafe static bool CompareBlockValues(std.blv* a, std.blv* _Right)
	{
		return (byte)((byte)((*(nint*)a == *(nint*)_Right) ? 1 : 0) == 0 ? 1 : 0) != 0;
	}

	internal unsafe static std.blv* ReleaseBlockHandleB(std.blv* a)
	{
		xkr((std.bmj*)a);
		return a;
	}

	internal unsafe static std.bbq* BlockDataPointerB(std.blv* a)
	{
		return (std.bbq*)(*(nint*)a + 32);
	}

	internal unsafe static std.blx* BlockDataPointerC(std.blw* a)
	{
		return (std.blx*)(*(nint*)a + 32);
	}

	/// <summary>
	/// Uses the same inverted comparison for bly handles: true means the handles differ.
	/// </summary>
	internal unsafe static bool CompareBlockValuesB(std.bly* a, std.bly* _Right)
	{
		return (byte)((byte)((*(nint*)a == *(nint*)_Right) ? 1 : 0) == 0 ? 1 : 0) != 0;
	}

	/// <summary>
	/// Computes a word with xlu from the container and the key, stores it in b, and returns b.
	/// </summary>
	internal unsafe static std.blw* MakeKeyValueBlock(std.bmb* a, std.blw* b, std.NativeString* _Keyval)
	{
		nint num = xlu(a, _Keyval);
		*(nint*)b = num;
		return b;
	}
	internal unsafe static std.blw* CopyBlockValue(std.bmb* a, std.blw* b)
	{
		*(nint*)b = *(nint*)a;
		return b;
	}

	/// <summary>
	/// Passes the same address to xlv as both a bmd and a bmn.
	/// </summary>
	internal unsafe static void ReleaseKeyValueBlock(std.bmb* aWrapperDontUseMe)
	{
		xlv((std.bmd*)aWrapperDontUseMe, (std.bmn*)aWrapperDontUseMe);
	}

	/// <summary>
	/// Delegates the assignment to vej and returns a so calls can chain.
	/// </summary>
	internal unsafe static std.bak* AssignAdapterFromRight(std.bak* a, std.bak* _Right)
	{
		vej((std.baq*)a, (std.baq*)_Right);
		return a;
	}

	/// <summary>
	/// Routes through AssignAdapterFromRightC, which handles self-assignment.
	/// </summary>
	internal unsafe static std.bak* AssignAdapterFromRightB(std.bak* a, std.bak* _Right)
	{
		AssignAdapterFromRightC((std.baq*)a, (std.baq*)_Right);
		return a;
	}

	/// <summary>
	/// Copies the adapter's first word into the handle. Both overloads differ only in the handle
	/// type they fill.
	/// </summary>
	internal unsafe static std.blv* CopyAdapterHead(std.baq* a, std.blv* b)
	{
		*(nint*)b = *(nint*)a;
		return b;
	}
	internal unsafe static std.blu* CopyAdapterHead(std.baq* a, std.blu* b)
	{
		*(nint*)b = *(nint*)a;
		return b;
	}

	/// <summary>
	/// Stores the node pointer in the handle's first word. The list argument is not kept.
	/// </summary>
	internal unsafe static std.blw* ConstructNodeHandle(std.blw* a, std.bmc* A_0, std.bmd* A_1)
	{
		*(nint*)a = (nint)A_0;
		return a;
	}

	internal unsafe static std.blv* ConstructBlockHandle(std.blv* a, std.BbfNodePtr* A_0, std.bax* A_1)
	{
		*(nint*)a = (nint)A_0;
		return a;
	}

	internal unsafe static std.blu* ConstructBlockHandleB(std.blu* a, std.BbfNodePtr* A_0, std.bax* A_1)
	{
		*(nint*)a = (nint)A_0;
		return a;
	}

	internal unsafe static std.bly* ConstructNodeHandleB(std.bly* a, std.bmc* A_0, std.bmd* A_1)
	{
		*(nint*)a = (nint)A_0;
		return a;
	}

	internal unsafe static std.blx* ForwardNodeHandle(std.blx* _Val)
	{
		return _Val;
	}

	internal unsafe static std.bbq* ForwardBlockHandle(std.bbq* _Val)
	{
		return _Val;
	}

	internal unsafe static std.bbq* ForwardBlockHandleB(std.bbq* _Val)
	{
		return _Val;
	}

	internal unsafe static std.bbq* BlockDataPointerD(std.blu* a)
	{
		return (std.bbq*)(*(nint*)a + 32);
	}

	/// <summary>
	/// Returns true when both handles hold the same node pointer.
	/// </summary>
	internal unsafe static bool CompareNodeValues(std.blv* a, std.blv* _Right)
	{
		return (byte)((*(nint*)a == *(nint*)_Right) ? 1 : 0) != 0;
	}

	internal unsafe static std.bbq* BlockDataPointerE(std.blv* a)
	{
		return (std.bbq*)(*(nint*)a + 32);
	}

	internal unsafe static std.bmj* ConstructNodeFromPointer(std.bmj* a, std.BbfNodePtr* _Pnode, std.bax* _Plist)
	{
		*(nint*)a = (nint)_Pnode;
		return a;
	}

	/// <summary>
	/// Uses the same 32-byte offset as BlockDataPointer, applied to a blw handle.
	/// </summary>
	internal unsafe static std.blx* BlockDataPointerF(std.blw* a)
	{
		return (std.blx*)(*(nint*)a + 32);
	}

	internal unsafe static bool CompareNodeValuesB(std.bly* a, std.bly* _Right)
	{
		return (byte)((*(nint*)a == *(nint*)_Right) ? 1 : 0) != 0;
	}

	internal unsafe static std.bmk* ConstructNodeFromPointerB(std.bmk* a, std.bmc* _Pnode, std.bmd* _Plist)
	{
		*(nint*)a = (nint)_Pnode;
		return a;
	}

	internal unsafe static std.bmd* CastToKeyAdapter(std.bmb* aWrapperDontUseMe)
	{
		return (std.bmd*)aWrapperDontUseMe;
	}

	internal unsafe static std.bmn* CastToKeyBlock(std.bmb* aWrapperDontUseMe)
	{
		return (std.bmn*)aWrapperDontUseMe;
	}

	/// <summary>
	/// Returns a after assigning _Right into it. Assigning an object to itself returns at once.
	/// </summary>
	internal unsafe static std.baq* AssignAdapterFromRightC(std.baq* a, std.baq* _Right)
	{
		if ((nint)a == (nint)_Right)
		{
			return a;
		}
		// vnm runs on a before xme copies from _Right. The early return above keeps vnm from
		// acting on _Right when both are the same object.
		vnm(a);
		xme((std.baq*)a, (std.baq*)_Right);
		return a;
	}

	internal unsafe static std.aio* ForwardAdapterArg(std.aio* a, std.aio* ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED)
	{
		return a;
	}

	/// <summary>
	/// Returns a. The other argument is not read.
	/// </summary>
	internal unsafe static std.aio* AssignAdapterLink(std.aio* a, std.aio* other)
	{
		return a;
	}

	internal unsafe static std.blx* BlockDataPointerG(std.bly* a)
	{
		return (std.blx*)(*(nint*)a + 32);
	}

	internal unsafe static std.bmn* CastToKeyBlockB(std.Slot93* aWrapperDontUseMe)
	{
		return (std.bmn*)aWrapperDontUseMe;
	}

	/// <summary>
	/// xmh reads the object before its first word is overwritten with the result, so the order
	/// matters.
	/// </summary>
	internal unsafe static void AssignKeyBlockFromNode(std.bmb* aWrapperDontUseMe)
	{
		*(nint*)aWrapperDontUseMe = (nint)xmh((std.bmn*)aWrapperDontUseMe);
	}

	internal unsafe static std.apt* CastToAdapterBlock(std.baq* aWrapperDontUseMe)
	{
		return (std.apt*)aWrapperDontUseMe;
	}

	internal unsafe static std.apt* ForwardAdapterBlockArg(std.baq* ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED, std.apt* b)
	{
		return b;
	}

	internal unsafe static std.apt* CastToAdapterBlockB(std.bbe* aWrapperDontUseMe)
	{
		return (std.apt*)aWrapperDontUseMe;
	}

	/// <summary>
	/// Returns uke's result for the string and the byte string.
	/// </summary>
	internal unsafe static bool IsLeftLessThanRight(std.GtString* _Left, sbyte* _Right)
	{
		return uke(_Left, _Right);
	}

	internal unsafe static std.AqnAllocator* ForwardAllocatorArg(std.AqnAllocator* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the new string pointer and returns the one it replaced.
	/// </summary>
	internal unsafe static std.GtString* ExchangeFlexString(std.GtString** _Val, void** _New_val)
	{
		std.GtString* sd = (std.GtString*)(*(nint*)_Val);
		*_Val = (std.GtString*)(*(nint*)_New_val);
		return sd;
	}

	internal unsafe static std.bak* ForwardAdapterRef(std.bak* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.blx* ForwardNodeHandleB(std.blx* _Val)
	{
		return _Val;
	}

	internal unsafe static std.bbq* ForwardBlockHandleC(std.bbq* _Val)
	{
		return _Val;
	}

	internal unsafe static std.bmd* ForwardNodeIterator(std.bmd* _Val)
	{
		return _Val;
	}

	internal unsafe static std.baq* ForwardAdapterPointer(std.baq* _Val)
	{
		return _Val;
	}

	internal unsafe static void NoopBayRange(std.bay* _Left, std.bay* _Right)
	{
		
	}

	internal unsafe static std.bay* ForwardBayArg(std.bay* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Exchanges the two node pointers through a temporary. If both arguments refer to the same
	/// location, its value is unchanged.
	/// </summary>
	internal unsafe static void SwapBlockPointers(std.BbfNodePtr** _Left, std.BbfNodePtr** _Right)
	{
		std.BbfNodePtr* num = (std.BbfNodePtr*)(*(nint*)_Left);
		*(nint*)_Left = (nint)(*(nint*)_Right);
		*(nint*)_Right = (nint)num;
	}

	internal unsafe static std.AqnAllocator* AssignAllocatorLink(std.AqnAllocator* a, std.AqnAllocator* ASSUMED_TO_BE_THE_FIRST_OPERAND_BUT_ACTUALLY_NOT_USED)
	{
		return a;
	}

	internal unsafe static std.bmd* CastToNodeIterator(std.bmb* aWrapperDontUseMe)
	{
		return (std.bmd*)aWrapperDontUseMe;
	}

	/// <summary>
	/// Returns raw storage for _Count records of 72 bytes each. The cap is ulong.MaxValue / 72.
	/// Example: 56 records (4032 bytes) use AllocateMemory, while 57 records (4104 bytes) use opx.
	/// </summary>
	internal unsafe static std.bmc* AllocateNodeRecords(std.bmn* a, ulong _Count)
	{
		if (_Count > 256204778801521550uL)
		{
			oqk();
		}
		ulong num = _Count * 72uL;
		void* result = ((num == 0) ? ((void*)null) : ((4096 > num) ? AllocateMemory(num) : opx(num)));
		return (std.bmc*)result;
	}

	/// <summary>
	/// Returns b. The first argument is not read.
	/// </summary>
	internal unsafe static std.NodeCast* ForwardIgArg(std.TreeBase* a, std.NodeCast* b)
	{
		return b;
	}

	/// <summary>
	/// Reinterprets the pointer as Slot26 and hands it to vue.
	/// </summary>
	internal unsafe static void ReleaseEmitterBuffer(std.bem* aWrapperDontUseMe)
	{
		vue((std.Slot26*)aWrapperDontUseMe);
	}

	/// <summary>
	/// Reinterprets the pointer as Slot33 and hands it to xmw.
	/// </summary>
	internal unsafe static void ReleaseHandleDescriptor(std.bmv* aWrapperDontUseMe)
	{
		xmw((std.Slot33*)aWrapperDontUseMe);
	}

	/// <summary>
	/// Equals the cap in AllocateNodeRecords, so a count within it never overflows the 72-byte size
	/// computation.
	/// </summary>
	internal unsafe static ulong MaxNodeRecordCount(std.bmb* aWrapperDontUseMe)
	{
		return 256204778801521550uL;
	}

	internal unsafe static std.bmn* CastToKeyBlockC(std.bmb* aWrapperDontUseMe)
	{
		return (std.bmn*)aWrapperDontUseMe;
	}
}
