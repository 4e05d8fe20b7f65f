/*
 * Unsafe interop helpers that treat native memory as C++ standard-library and COM objects. Most
 * methods return their argument, reinterpret one pointer type as another, or read and write the
 * first 8-byte word of a block. The allocation helpers turn an element count into a byte size,
 * reject counts whose size would overflow, and return null for zero bytes. The COM slot helpers
 * share one layout: a raw interface pointer in the first word, with 0 meaning empty. Several
 * 8-byte root blocks hold a GCHandle that ties native code to a managed object; each Create call
 * must run before that root's handle is read or retargeted, and each Destroy call frees the handle
 * and zeroes the slot.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Diagnostics;

internal static unsafe partial class Module1
{
   internal static std.en* PassEnPointer(std.en* _Ptr)
   {
      return _Ptr;
   }

   internal static std.adt* PassAdtPointer(std.adt* _Arg)
   {
      return _Arg;
   }

   /// <summary>
   /// Swap step: reads the current pointer from _Val, stores the pointer found at _New_val in its
   /// place, and returns the old value. The caller becomes responsible for that old pointer.
   /// </summary>
   internal static std.en* ExchangeEnPointer(std.en** _Val, void** _New_val)
   {
      std.en* old = *_Val;
      *_Val = (std.en*)((void*)(*((std.en**)_New_val)));
      return old;
   }

   internal static sbyte* PassSBytePointer(sbyte* _Ptr)
   {
      return _Ptr;
   }

   internal static std.ki* PassKiPointer(std.ki* _Val)
   {
      return _Val;
   }

   /// <summary>
   /// Reads the first 8-byte word of the std.qh block as a byte-string pointer. The block itself is
   /// not checked for null.
   /// </summary>
   internal static sbyte* LoadSBytePointer(std.qh* self)
   {
      return *(sbyte**)self;
   }

   internal static std.aqj* PassAqjPointer(std.aqj* self)
   {
      return self;
   }

   internal static std.adt* PassAdtPointerCopy(std.adt* self)
   {
      return self;
   }

   /// <summary>
   /// The body is empty, so calling this has no effect on the range. The other empty Release*
   /// helpers below follow the same pattern.
   /// </summary>
   internal static void ReleaseQhRange(std.qh* _First, std.qh* _Last)
   {
   }

   internal static sbyte** PassSBytePointerPointer(sbyte** _Arg)
   {
      return _Arg;
   }

   internal static int* PassIntPointer(int* _Arg)
   {
      return _Arg;
   }

   internal static std.en* PassEnPointerCopy(std.en* _Arg)
   {
      return _Arg;
   }

   internal static std.adt* PassAdtArg(std.adt* _Arg)
   {
      return _Arg;
   }

   internal static std.en** PassEnPointerPointer(std.en** _Arg)
   {
      return _Arg;
   }

   /// <summary>
   /// Calls the runtime's find-first-of routine for 2-byte elements on the two char ranges and
   /// returns what it returns.
   /// </summary>
   internal static char* FindFirstOfChars(char* _First1, char* _Last1, char* _First2, char* _Last2)
   {
      return (char*)((char*)__std_find_first_of_trivial_2((void*)_First1, (void*)_Last1, (void*)_First2, (void*)_Last2));
   }

   internal static std.en* PassEnPtr(std.en* _Ptr)
   {
      return _Ptr;
   }

   /// <summary>
   /// The allocator argument is ignored. Only the node pointer and a zero size are passed to shg.
   /// </summary>
   internal static void FreeEnNode(std.adt* allocator, std.en* _Ptr)
   {
      shg(_Ptr, 0u);
      return;
   }

   internal static std.aqn* ViewAkaAsAqn(std.aka* self)
   {
      return (std.aqn*)self;
   }

   internal static void ReleaseGtRange(std.aka* self, std.gt* _First, std.gt* _Last)
   {
   }

   /// <summary>
   /// Largest count of 32-byte elements whose byte size still fits in a ulong: ulong.MaxValue / 32
   /// = 576460752303423487. The 32-byte element types below use the same cap.
   /// </summary>
   internal static ulong GetAkaMaxCount(std.aka* self)
   {
      return 576460752303423487ul;
   }

   internal static void ReleaseIntRange(std.aqi* self, int* _First, int* _Last)
   {
   }

   /// <summary>
   /// Cap for 4-byte int elements: ulong.MaxValue / 4 = 4611686018427387903. AllocateIntArray uses
   /// the same limit.
   /// </summary>
   internal static ulong GetAqiMaxCount(std.aqi* self)
   {
      return 4611686018427387903ul;
   }

   internal static void ReleaseEnRange(std.adg* self, std.en* _First, std.en* _Last)
   {
   }

   internal static ulong GetAdgMaxCount(std.adg* self)
   {
      return 576460752303423487ul;
   }

   /// <summary>
   /// The View* helpers only reinterpret the same address as another type. No data is copied or
   /// adjusted.
   /// </summary>
   internal static std.aqn* ViewAqoAsAqn(std.Slot100* self)
   {
      return (std.aqn*)self;
   }

   internal static std.aqn* ViewAkaAsAqnCast(std.aka* self)
   {
      return (std.aqn*)(self);
   }

   internal static std.aqj* ViewAqiAsAqj(std.aqi* self)
   {
      return (std.aqj*)(self);
   }

   internal static ulong GetAqjMaxCount(std.aqj* dummy)
   {
      return 4611686018427387903ul;
   }

   internal static ulong GetAqnMaxCount(std.aqn* dummy)
   {
      return 576460752303423487ul;
   }

   internal static std.adt* ViewAdgAsAdt(std.adg* self)
   {
      return (std.adt*)(self);
   }

   internal static ulong GetAdtMaxCount(std.adt* dummy)
   {
      return 576460752303423487ul;
   }

   internal static std.aqn* ViewAqoAsAqnAlt(std.Slot100* self)
   {
      return (std.aqn*)(self);
   }

   internal static std.aqj* ViewAqkAsAqj(std.Slot68* self)
   {
      return (std.aqj*)(self);
   }

   internal static std.adt* ViewAdwAsAdt(std.Slot101* self)
   {
      return (std.adt*)(self);
   }

   internal static std.gt* PassGtPointer(std.gt* _Ptr)
   {
      return _Ptr;
   }

   internal static void CopyConstructGt(std.aqn* allocator, std.gt* _Ptr, std.gt* _Val)
   {
      oxb(_Ptr, _Val);
      return;
   }

   /// <summary>
   /// Dereferences the count pointer and forwards to AllocateGtArray, so the overflow and zero-size
   /// rules there apply.
   /// </summary>
   internal static std.gt* AllocateGtFromCount(std.aqn* _Al, ulong* _Count)
   {
      return AllocateGtArray(_Al, (ulong)(*_Count));
   }

   internal static std.gt* DereferenceGtPointer(std.gt** _It)
   {
      return *_It;
   }

   /// <summary>
   /// Plain 4-byte copy. Int elements need no constructor call, unlike the 32-byte element types
   /// that go through abmu or abnf.
   /// </summary>
   internal static void CopyIntValue(int* _Obj, int* _Val)
   {
      *_Obj = *_Val;
      return;
   }

   internal static int* AllocateIntFromCount(std.aqj* _Al, ulong* _Count)
   {
      return AllocateIntArray(_Al, (ulong)(*_Count));
   }

   internal static int* PassIntPtr(int* _Ptr)
   {
      return _Ptr;
   }

   /// <summary>
   /// The allocator argument is unused. The value is copied straight into the slot at _Ptr.
   /// </summary>
   internal static void CopyIntAt(std.aqj* allocator, int* _Ptr, int* _Val)
   {
      *_Ptr = *_Val;
      return;
   }

   internal static int* DereferenceIntPointer(int** _It)
   {
      return *_It;
   }

   /// <summary>
   /// Copy-construction of a 32-byte en element is handed to abmu. CopyEnAt does the same work with
   /// an extra allocator argument.
   /// </summary>
   internal static void CopyEnInto(std.en* _Obj, std.en* _Val)
   {
      abmu(_Obj, _Val);
      return;
   }

   internal static std.en* AllocateEnFromCount(std.adt* _Al, ulong* _Count)
   {
      return AllocateEnArray(_Al, (ulong)(*_Count));
   }

   internal static void CopyEnAt(std.adt* allocator, std.en* _Ptr, std.en* _Val)
   {
      abmu(_Ptr, _Val);
      return;
   }

   internal static std.en* DereferenceEnPointer(std.en** _It)
   {
      return *_It;
   }

   internal static void ReleaseAqrRange(std.aqr* self)
   {
   }

   /// <summary>
   /// The count check comes first, so _Count * 4 cannot wrap. A count of 4611686018427387904 would
   /// reach oqk instead of producing a small byte size.
   /// </summary>
   internal static int* AllocateIntArray(std.aqj* self, ulong _Count)
   {
      if (_Count > 4611686018427387903ul)
      {
         oqk();
      }
      // Example: a count of 1000 gives 4000 bytes and goes to @new, while a count of 1024 gives
      // 4096 bytes and goes to opx.
      ulong num = _Count * (ulong)sizeof(int);
      void* result;
      // A zero count returns null without calling any allocator, so callers must accept a null
      // buffer for empty arrays.
      if (num == 0uL)
      {
         result = null;
      }
      else if (num >= 4096uL)
      {
         result = opx(num);
      }
      else
      {
         result = @new(num);
      }
      return (int*)result;
   }

   internal static std.gt* AllocateGtArray(std.aqn* self, ulong _Count)
   {
      if (_Count > 576460752303423487ul)
      {
         oqk();
      }
      ulong num = _Count * 32ul;
      void* result;
      if (num == 0uL)
      {
         result = null;
      }
      else if (num >= 4096uL)
      {
         result = opx(num);
      }
      else
      {
         result = @new(num);
      }
      return (std.gt*)result;
   }

   /// <summary>
   /// Identical to AllocateGtArray except for the element pointer type returned.
   /// </summary>
   internal static std.en* AllocateEnArray(std.adt* self, ulong _Count)
   {
      if (_Count > 576460752303423487ul)
      {
         oqk();
      }
      ulong num = _Count * 32ul;
      void* result;
      if (num == 0uL)
      {
         result = null;
      }
      else if (num >= 4096uL)
      {
         result = opx(num);
      }
      else
      {
         result = @new(num);
      }
      return (std.en*)result;
   }

   internal static int* PassIntValue(int* _Val)
   {
      return _Val;
   }

   internal static int* DereferenceIntValue(int** _Val)
   {
      return *_Val;
   }

   /// <summary>
   /// The allocator argument is ignored, and tph receives the block with a size of zero.
   /// </summary>
   internal static void FreeGtBlock(std.aqn* allocator, std.gt* _Ptr)
   {
      tph(_Ptr, 0u);
      return;
   }
   /// <summary>
   /// Byte-size computation alone, with the same overflow guard as AllocateGtArray. For example, a
   /// count of 10 returns 320.
   /// </summary>
   internal static ulong GetGtByteSize(ulong _Count)
   {
      if (_Count > 576460752303423487ul)
      {
         oqk();
      }
      return _Count * 32ul;
   }
   internal static std.gt* PassGtArg(std.gt* _Arg)
   {
      return _Arg;
   }
   internal static void CopyGtAt(std.aqn* allocator, std.gt* _Ptr, std.gt* _Val)
   {
      abnf(_Ptr, _Val);
      return;
   }
   internal static int** PassIntPointerPointer(int** _Arg)
   {
      return _Arg;
   }
   /// <summary>
   /// The checks run in this order. A zero _SourceSize returns 0 before either pointer is examined,
   /// so null pointers pass when nothing is copied. A null destination or source sets errno to 22
   /// and returns 22. A destination smaller than the source sets errno to 34 and returns 34.
   /// </summary>
   internal static int CopyMemorySafe2(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
   {
      if (_SourceSize == 0uL)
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
      // memmove is used, so overlapping source and destination ranges copy correctly.
      memmove(_Destination, _Source, _SourceSize);
      return 0;
   }

   internal static void RaiseInvalidState()
   {
      rhq();
      return;
   }

   /// <summary>
   /// Placement form: no memory is allocated. The given address comes back as-is, and size and tag
   /// are ignored.
   /// </summary>
   internal static unsafe void* PlacementNew(ulong size, void* _Where, aa.__clr_placement_new_t tag)
   {
      return _Where;
   }

   /// <summary>
   /// Passes the wrapper straight to VariantClear, which relies on the tagVARIANT layout starting
   /// at offset 0.
   /// </summary>
   internal static void ClearVariant(_variant_t* self)
   {
      VariantClear((tagVARIANT*)self);
   }

   /// <summary>
   /// Each Reset*Ptr helper marks its slot as empty by writing 0 to the first word. Any interface
   /// pointer already stored there is overwritten without being released.
   /// </summary>
   internal static DataRecord03* ResetDocumentPtr(DataRecord03* self)
   {
      *(long*)self = 0L;
      return self;
   }

   internal static DataRecord05* ResetNodeListPtr(DataRecord05* self)
   {
      *(long*)self = 0L;
      return self;
   }

   internal static DataRecord04* ResetNodePtr(DataRecord04* self)
   {
      *(long*)self = 0L;
      return self;
   }

   internal static aqw* ResetHttpRequestPtr(aqw* self)
   {
      *(long*)self = 0L;
      return self;
   }

   /// <summary>
   /// Returns the stored interface pointer when it is non-zero. For an empty slot, it raises the
   /// COM error through _com_issue_error, and null is returned only if that call comes back.
   /// </summary>
   internal static IXMLDOMNode* GetNodePtr(DataRecord04* self)
   {
      ulong num = (ulong)(*(long*)self);
      if (num != 0uL)
      {
         return (IXMLDOMNode*)num;
      }
      _com_issue_error(-2147467261);
      return null;
   }

   /// <summary>
   /// Same empty-slot check as GetNodePtr, applied to the node-list slot.
   /// </summary>
   internal static IXMLDOMNodeList* GetNodeListPtr(DataRecord05* self)
   {
      ulong num = (ulong)(*(long*)self);
      if (num != 0uL)
      {
         return (IXMLDOMNodeList*)num;
      }
      _com_issue_error(-2147467261);
      return null;
   }

   /// <summary>
   /// Same empty-slot check, applied to the document slot.
   /// </summary>
   internal static IXMLDOMDocument* GetDocumentPtr(DataRecord03* self)
   {
      ulong num = (ulong)(*(long*)self);
      if (num != 0uL)
      {
         return (IXMLDOMDocument*)num;
      }
      _com_issue_error(-2147467261);
      return null;
   }

   /// <summary>
   /// Same empty-slot check, applied to the request slot.
   /// </summary>
   internal static IXMLHttpRequest* GetHttpRequestPtr(aqw* self)
   {
      ulong num = (ulong)(*(long*)self);
      if (num != 0uL)
      {
         return (IXMLHttpRequest*)num;
      }
      _com_issue_error(-2147467261);
      return null;
   }

   /// <summary>
   /// Ownership move: the raw pointer in cp is copied into self, then cp is zeroed, so only self
   /// holds it afterwards. Any value self held before is overwritten, not released.
   /// </summary>
   internal static aqw* TransferHttpRequestPtr(aqw* self, aqw* cp)
   {
      *(long*)self = *(long*)cp;
      *(long*)cp = 0L;
      return self;
   }

   internal static int ReadIntValue(OpaqueBlock32A* self)
   {
      return *(int*)(self);
   }

   internal static void AssignCountryData(std.aqv* self, CountryData* _Val)
   {
      udq(self, _Val);
      return;
   }

   /// <summary>
   /// A null psz is passed to rgj with an error code before the comparison. If rgj returns, the
   /// stored string is compared case-insensitively with _wcsicmp, which gives a negative, zero or
   /// positive result.
   /// </summary>
   internal static int CompareBstrNoCase(ATL.zq* self, char* psz)
   {
      if (psz == null)
      {
         rgj(-2147467259);
      }
      return _wcsicmp(*(char**)(self), psz);
   }

   internal static std.asw* ViewAqvAsAsw(std.aqv* self)
   {
      return (std.asw*)(self);
   }

   internal static std.asw* ViewAsxAsAsw(std.Slot51* self)
   {
      return (std.asw*)(self);
   }

   internal static sbyte* DereferenceSBytePointerIter(sbyte** _It)
   {
      return *_It;
   }

   /// <summary>
   /// _Off is ignored. The iterator's current char pointer is returned unchanged.
   /// </summary>
   internal static char* DereferenceCharIterator(std.qx* _It, long _Off)
   {
      return *(char**)_It;
   }

   internal static CountryData* PassCountryDataPointer(CountryData* _Arg)
   {
      return _Arg;
   }

   internal static void ReleaseQgRange(std.qg* self, long _Off)
   {
   }

   internal static void ReleaseAbyRange(aby* self)
   {
   }

   internal static aby* PassAbyPointer(aby* self)
   {
      return self;
   }

   /// <summary>
   /// First passes rgk the address 24 bytes before the stored string pointer. Then, if bit 0 of
   /// _Flags is set, it frees the 8-byte object itself. The object address is returned in both
   /// cases.
   /// </summary>
   internal static void* DeleteBstrScalar(ATL.zq* self, uint _Flags)
   {
      rgk(*(long*)(self)-24L);
      if ((_Flags & 1u) != 0u)
      {
         delete((void*)self, 8ul);
      }
      return (void*)self;
   }

   internal static void ReleaseSBytePointerRange(sbyte** _First, sbyte** _Last)
   {
   }

   /// <summary>
   /// Copies the raw char pointer from _UIt into the iterator's first word.
   /// </summary>
   internal static void AssignCharIterator(std.qx* _It, char** _UIt)
   {
      *((long*)_It) = (long)(*((char**)_UIt));
      return;
   }
   internal static CountryData* PassCountryDataPtr(CountryData* _Ptr)
   {
      return _Ptr;
   }
   internal static void DestroyCountryData(std.asw* allocator, CountryData* _Ptr)
   {
      ubq(_Ptr);
      return;
   }
   internal static CountryData* PassCountryDataArg(CountryData* _Arg)
   {
      return _Arg;
   }
   /// <summary>
   /// Destroys the 104-byte record through ubq. Its storage is freed only when bit 0 of _Flags is
   /// set, so a value of 0 destroys it in place.
   /// </summary>
   internal static void* DeleteCountryDataScalar(CountryData* self, uint _Flags)
   {
      ubq(self);
      if ((_Flags & 1u) != 0u)
      {
         delete((void*)self, 104ul);
      }
      return (void*)self;
   }
   internal static void AssignQgChar(std.qg* self, char* _It)
   {
      *(char**)self = _It;
      return;
   }
   internal static void ReleaseCountryDataRange(std.aqv* self, CountryData* _First, CountryData* _Last)
   {
   }
   /// <summary>
   /// Count cap for 104-byte records: ulong.MaxValue / 104 = 177372539170284150, with remainder 15.
   /// So _Count * 104 at the cap still fits.
   /// </summary>
   internal static ulong GetAqvMaxCount(std.aqv* self)
   {
      return 177372539170284150ul;
   }
   internal static std.asw* ViewAqvAsAswCopy(std.aqv* self)
   {
      return (std.asw*)self;
   }
   internal static ulong GetAswMaxCount(std.asw* dummy)
   {
      return 177372539170284150ul;
   }
   internal static std.asw* ViewAsxAsAswCopy(std.Slot51* self)
   {
      return (std.asw*)self;
   }
   /// <summary>
   /// Record copy-construction goes through ueu. CopyCountryDataInto calls the same routine and
   /// ignores its allocator.
   /// </summary>
   internal static void CopyCountryDataAt(CountryData* _Obj, CountryData* _Val)
   {
      ueu(_Obj, _Val);
      return;
   }
   internal static CountryData* AllocateCountryDataFromCount(std.asw* _Al, ulong* _Count)
   {
      return AllocateCountryDataArray(_Al, (ulong)(*_Count));
   }
   internal static void CopyCountryDataInto(std.asw* allocator, CountryData* _Ptr, CountryData* _Val)
   {
      ueu(_Ptr, _Val);
      return;
   }
   internal static CountryData* DereferenceCountryDataPointer(CountryData** _It)
   {
      return *_It;
   }
   internal static char* PassCharPointer(char* _Ptr)
   {
      return _Ptr;
   }
   internal static CountryData* AllocateCountryDataArray(std.asw* self, ulong _Count)
   {
      if (_Count > 177372539170284150ul)
      {
         oqk();
      }
      ulong num = _Count * 104ul;
      void* result;
      if (num == 0uL)
      {
         result = null;
      }
      else if (num >= 4096uL)
      {
         result = opx(num);
      }
      else
      {
         result = @new(num);
      }
      return (CountryData*)result;
   }
   internal static CountryData* PassCountryDataValue(CountryData* _Val)
   {
      return _Val;
   }
   /// <summary>
   /// Same check order and return codes as CopyMemorySafe2: 0, then 22 for a null pointer, then 34
   /// for a destination that is too small.
   /// </summary>
   internal static int CopyMemoryChecked(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
   {
      if (_SourceSize == 0uL)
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

   internal static void RaiseInvalidStateFault()
   {
      rhq();
      return;
   }

   internal static int CompareWideNoCase(char* pszA, char* pszB)
   {
      return _wcsicmp(pszA, pszB);
   }

   /// <summary>
   /// Adds 16 bytes and returns 0 if the addition wraps. For example, a _Size of 100 gives 116,
   /// while ulong.MaxValue - 5 wraps to 10, and because 10 &lt;= _Size the result is 0.
   /// </summary>
   internal static ulong _MallocaComputeSize(ulong _Size)
   {
      ulong num = _Size + 16uL;
      long num2 = (long)((num <= _Size) ? 0uL : num);
      return (ulong)num2;
   }

   internal static unsafe void* PlacementNew(ulong size, void* _Where, ca.__clr_placement_new_t tag)
   {
      return _Where;
   }
   /// <summary>
   /// The BSTR helpers treat the wrapper's first word as the raw string pointer, and 0 means no
   /// string.
   /// </summary>
   internal static char* GetBstrValue(ATL.CComBSTR* self)
   {
      return *(char**)(self);
   }
   internal static char** GetBstrPointer(ATL.CComBSTR* self)
   {
      return (char**)self;
   }
   /// <summary>
   /// The pointer is freed with SysFreeString but not zeroed, so the wrapper still holds the old
   /// address afterwards.
   /// </summary>
   internal static void FreeBstr(ATL.CComBSTR* self)
   {
      SysFreeString(*(char**)(self));
   }
   [return: MarshalAs(UnmanagedType.U1)]
   internal static bool IsBstrEmpty(ATL.CComBSTR* self)
   {
      return (sbyte)((byte)((*(long*)(self) == 0L) ? 1 : 0)) != 0;
   }

   /// <summary>
   /// Lazily creates one 40-byte object, initialises it with ufo, and caches it in jdg, so later
   /// calls return the same pointer.
   /// </summary>
   internal static FlexLicenseUtilityManager* GetLicenseUtilityManager()
   {
      if (jdg == null)
      {
         FlexLicenseUtilityManager* ptr2;
         FlexLicenseUtilityManager* ptr = ptr2 = (FlexLicenseUtilityManager*)@new(40ul);
         bool flag = false;
         FlexLicenseUtilityManager* result;
         // flag becomes true only after ufo returns. If ufo throws, the finally block frees the 40
         // bytes from @new and the exception propagates, leaving jdg unchanged.
         try
         {
            if (ptr != null)
            {
               ptr = ufo(ptr);
               result = ptr;
               flag = true;
            }
            else
            {
               result = null;
               flag = true;
            }
         }
         finally
         {
            if (!flag)
            {
               delete(ptr2, 40ul);
            }
         }
         // When @new returns null, jdg stays null, so the next call tries the allocation again.
         jdg = ptr;
      }
      return jdg;
   }

   [return: MarshalAs(UnmanagedType.U1)]
   internal static bool ActivateLicense(FlexLicenseUtilityManager* self, std.en* wstrActivationKey, std.en* wstrSerialNumber, std.en* wstrRequestFilePath, std.en* wstrError)
   {
      // The self pointer is not used. The four strings go straight to uja, and uja's result is
      // returned.
      return uja(wstrActivationKey, wstrSerialNumber, wstrRequestFilePath, wstrError);
   }

   internal static Welvidex.FlexUtility.FlexLicenseData* GetFlexLicenseData(std.atd* self)
   {
      return *(Welvidex.FlexUtility.FlexLicenseData**)(self);
   }

   internal static Welvidex.FlexUtility.FlexLicenseData* GetFlexLicenseDataCopy(std.atd* self)
   {
      return *(Welvidex.FlexUtility.FlexLicenseData**)(self);
   }

   internal static void DestroyFlexLicenseData(std.atd* self)
   {
      ugo(self);
      return;
   }

   internal static std.ate* ViewAtdAsAte(std.atd* self)
   {
      return (std.ate*)(self);
   }

   internal static std.ate* ViewAtfAsAte(std.Slot56* self)
   {
      return (std.ate*)self;
   }

   internal static Welvidex.FlexUtility.FlexLicenseData* PassFlexLicenseDataPointer(Welvidex.FlexUtility.FlexLicenseData* _Ptr)
   {
      return _Ptr;
   }

   internal static std.ate* PassAteValue(std.ate* self)
   {
      return self;
   }

   internal static Welvidex.FlexUtility.FlexLicenseData* PassFlexLicenseDataArg(Welvidex.FlexUtility.FlexLicenseData* _Ptr)
   {
      return _Ptr;
   }

   internal static void DestroyFlexLicenseDataAt(std.ate* allocator, Welvidex.FlexUtility.FlexLicenseData* _Ptr)
   {
      ufm(_Ptr);
   }

   internal static char* SearchChars(char* _First1, char* _Last1, char* _First2, ulong _Count2)
   {
      return (char*)__std_search_2((void*)_First1, (void*)_Last1, (void*)_First2, _Count2);
   }

   /// <summary>
   /// Runs ufm on the object, then frees its 176 bytes only if bit 0 of _Flags is set.
   /// </summary>
   internal static void* DeleteFlexLicenseData(Welvidex.FlexUtility.FlexLicenseData* self, uint _Flags)
   {
      ufm(self);
      if ((_Flags & 1u) != 0u)
      {
         delete((void*)self, 176ul);
      }
      return (void*)self;
   }

   /// <summary>
   /// Same check order and return codes as CopyMemorySafe2.
   /// </summary>
   internal static int CopyMemoryBounded(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
   {
      if (_SourceSize == 0uL)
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

   internal static void RaiseInvalidStateError()
   {
      rhq();
      return;
   }

   /// <summary>
   /// Always returns false; self is not read.
   /// </summary>
   [return: MarshalAs(UnmanagedType.U1)]
   internal static bool IsWrapperAvailable(FlexWrapper* self)
   {
      return (sbyte)((byte)0) != 0;
   }

   [return: MarshalAs(UnmanagedType.U1)]
   internal static bool ReportFlexError(std.gt* strError)
   {
      return yqr(ymi(), strError);
   }

   /// <summary>
   /// Indexes a contiguous array of 32-byte elements whose base pointer is in self's first word.
   /// For example, _Pos 3 gives base + 96. _Pos is not range-checked here.
   /// </summary>
   internal static std.en* GetAdgElementAt(std.adg* self, ulong _Pos)
   {
      return (std.en*)((long)(_Pos * 32ul) + *(long*)(self));
   }

   internal static void StoreIntAt(std.aqi* self, int* _Val)
   {
      ujr(self, _Val);
   }

   /// <summary>
   /// Same 32-byte indexing as GetAdgElementAt. For example, _Pos 0 returns the base pointer
   /// itself.
   /// </summary>
   internal static std.gt* GetAkaElementAt(std.aka* self, ulong _Pos)
   {
      return (std.gt*)((long)(_Pos * 32ul) + *(long*)(self));
   }

   internal static void StoreGtAt(std.aka* self, std.gt* _Val)
   {
      ujs(self, _Val);
   }

   internal static void ClearAkaContents(std.aka* self)
   {
      ujm(self);
   }

   /// <summary>
   /// Computes a count with ope from _Ptr and passes it, along with _Off and _Nx, to ujk.
   /// </summary>
   internal static std.en* InsertCharSequence(std.en* self, ulong _Off, ulong _Nx, char* _Ptr)
   {
      ulong num = ope(_Ptr);
      return ujk(self, _Off, _Nx, _Ptr, num);
   }

   /// <summary>
   /// Negates uke's equality result. IsGtEqual returns uke's result directly.
   /// </summary>
   [return: MarshalAs(UnmanagedType.U1)]
   internal static bool IsGtNotEqual(std.gt* _Left, std.gt* _Right)
   {
      return (sbyte)((byte)((!uke(_Left, _Right)) ? 1 : 0)) != 0;
   }

   internal static std.ais* ResolveFlexeraServerData(std.ahx* self, FlexeraFloatingServerData** serverData)
   {
      return ujz(self, serverData);
   }

   internal static std.aqn* PassAqnPointer(std.aqn* self)
   {
      return self;
   }

   [return: MarshalAs(UnmanagedType.U1)]
   internal static bool IsGtEqual(std.gt* _Left, std.gt* _Right)
   {
      return uke(_Left, _Right);
   }

   internal static FlexeraFloatingServerData** PassFlexeraDataPointer(FlexeraFloatingServerData** _Arg)
   {
      return _Arg;
   }

   internal static void AssignIntValue(int* _Obj, int* _Val)
   {
      *_Obj = *_Val;
      return;
   }

   internal static void AssignIntAt(std.aqj* allocator, int* _Ptr, int* _Val)
   {
      *_Ptr = *_Val;
      return;
   }

   internal static void AssignGtValue(std.gt* _Obj, std.gt* _Val)
   {
      abnf(_Obj, _Val);
      return;
   }

   /// <summary>
   /// Stores the pointer read from _Val into the first word of _Obj. The allocator-taking variant
   /// below writes the same way.
   /// </summary>
   internal static void AssignFlexeraDataPointer(std.ais* _Obj, FlexeraFloatingServerData** _Val)
   {
      *((long*)_Obj) = (long)(*((FlexeraFloatingServerData**)_Val));
      return;
   }

   internal static void AssignFlexeraDataPointerAt(std.ail* allocator, std.ais* _Ptr, FlexeraFloatingServerData** _Val)
   {
      *((long*)_Ptr) = (long)(*((FlexeraFloatingServerData**)_Val));
      return;
   }

   /// <summary>
   /// Same check order and return codes as CopyMemorySafe2.
   /// </summary>
   internal static int CopyMemoryBounded2(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
   {
      if (_SourceSize == 0uL)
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

   internal static void RaiseInvalidStateCheck()
   {
      rhq();
      return;
   }

   internal static sbyte* strstr(sbyte* _String, sbyte* _SubString)
   {
      return absk(_String, _SubString);
   }

   internal static GcRootAnalytics* CreateAnalyticsRoot(GcRootAnalytics* self)
   {
      atq* ptr2;
      atq* ptr = ptr2 = (atq*)@new(8ul);
      bool flag = false;
      atq* result;
      // If AllocateGcHandle throws, flag is still false and the finally block frees the 8-byte
      // block, so the allocation does not leak. The exception then propagates, and self is not
      // written.
      try
      {
         if (ptr != null)
         {
            ptr = AllocateGcHandle(ptr);
            result = ptr;
            flag = true;
         }
         else
         {
            result = null;
            flag = true;
         }
      }
      finally
      {
         if (!flag)
         {
            delete(ptr2, 8ul);
         }
      }
      *(atq**)(self) = result;
      return self;
   }

   /// <summary>
   /// Frees the handle and then the 8-byte block, in that order, because FreeGcHandle still reads
   /// the block. The slot is then zeroed, so a second call finds null and does nothing.
   /// </summary>
   internal static void DestroyAnalyticsRoot(GcRootAnalytics* self)
   {
      atq* ptr = *(atq**)(self);
      if (ptr != null)
      {
         FreeGcHandle(ptr);
         delete((void*)ptr, 8ul);
      }
      *(long*)(self) = 0L;
   }

   /// <summary>
   /// Frees the handle; the 8 bytes are released only when bit 0 of _Flags is set.
   /// </summary>
   internal static void* DeleteAnalyticsRootScalar(atq* self, uint _Flags)
   {
      FreeGcHandle(self);
      if ((_Flags & 1u) != 0u)
      {
         delete((void*)self, 8ul);
      }
      return (void*)self;
   }

   /// <summary>
   /// Turns the stored word back into a GCHandle, frees it, and zeroes the word. Calling it twice
   /// would convert a zero word into a handle.
   /// </summary>
   [SecurityCritical]
   [DebuggerStepThrough]
   internal static void FreeGcHandle(atq* self)
   {
      IntPtr handlePtr = new IntPtr(*(long*)(self));
      GCHandle gcHandle = (GCHandle)handlePtr;
      gcHandle.Free();
      *(long*)(self) = 0L;
   }

   /// <summary>
   /// GCHandle.Alloc(null) makes a handle with no target yet. SetAnalyticsManagerTarget or
   /// AssignAnalyticsManagerHandle fills it in later.
   /// </summary>
   [SecuritySafeCritical]
   [DebuggerStepThrough]
   internal static atq* AllocateGcHandle(atq* self)
   {
      IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
      *(void**)(self) = intPtr.ToPointer();
      return self;
   }

   /// <summary>
   /// Same allocate-then-guard pattern as CreateAnalyticsRoot, with AllocateB2CGcHandle filling the
   /// 8-byte block.
   /// </summary>
   internal static GcRootB2CAuthenticator* CreateB2CAuthenticatorRoot(GcRootB2CAuthenticator* self)
   {
      agu* ptr2;
      agu* ptr = ptr2 = (agu*)@new(8ul);
      bool flag = false;
      agu* result;
      try
      {
         if (ptr != null)
         {
            ptr = AllocateB2CGcHandle(ptr);
            result = ptr;
            flag = true;
         }
         else
         {
            result = null;
            flag = true;
         }
      }
      finally
      {
         if (!flag)
         {
            delete(ptr2, 8ul);
         }
      }
      *(agu**)(self) = result;
      return self;
   }

   /// <summary>
   /// Passes the block to rye before deleting it and zeroing the slot. A null slot skips both
   /// steps.
   /// </summary>
   internal static void DestroyB2CAuthenticatorRoot(GcRootB2CAuthenticator* self)
   {
      agu* ptr = *(agu**)(self);
      if (ptr != null)
      {
         rye(ptr);
         delete((void*)ptr, 8ul);
      }
      *(long*)(self) = 0L;
   }

   internal static void* DeleteB2CAuthenticatorScalar(agu* self, uint _Flags)
   {
      rye(self);
      if ((_Flags & 1u) != 0u)
      {
         delete((void*)self, 8ul);
      }
      return (void*)self;
   }

   [SecuritySafeCritical]
   [DebuggerStepThrough]
   internal static agu* AllocateB2CGcHandle(agu* self)
   {
      IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
      *(void**)(self) = intPtr.ToPointer();
      return self;
   }

   /// <summary>
   /// Same pattern as CreateAnalyticsRoot, using the telemetry handle helpers.
   /// </summary>
   internal static GcRootTelemetryEvent* CreateTelemetryEventRoot(GcRootTelemetryEvent* self)
   {
      atr* ptr2;
      atr* ptr = ptr2 = (atr*)@new(8ul);
      bool flag = false;
      atr* result;
      try
      {
         if (ptr != null)
         {
            ptr = AllocateTelemetryGcHandle(ptr);
            result = ptr;
            flag = true;
         }
         else
         {
            result = null;
            flag = true;
         }
      }
      finally
      {
         if (!flag)
         {
            delete(ptr2, 8ul);
         }
      }
      *(atr**)(self) = result;
      return self;
   }

   /// <summary>
   /// The handle is freed before the 8-byte block is deleted, and the slot is zeroed last.
   /// </summary>
   internal static void DestroyTelemetryEventRoot(GcRootTelemetryEvent* self)
   {
      atr* ptr = *(atr**)(self);
      if (ptr != null)
      {
         FreeTelemetryGcHandle(ptr);
         delete((void*)ptr, 8ul);
      }
      *(long*)(self) = 0L;
   }

   internal static void* DeleteTelemetryEventScalar(atr* self, uint _Flags)
   {
      FreeTelemetryGcHandle(self);
      if ((_Flags & 1u) != 0u)
      {
         delete((void*)self, 8ul);
      }
      return (void*)self;
   }

   /// <summary>
   /// Same free-and-zero steps as FreeGcHandle, applied to the telemetry root block.
   /// </summary>
   [DebuggerStepThrough]
   [SecurityCritical]
   internal static void FreeTelemetryGcHandle(atr* self)
   {
      IntPtr intPtr = new IntPtr(*(long*)(self));
      GCHandle gcHandle = (GCHandle)intPtr;
      gcHandle.Free();
      *(long*)(self) = 0L;
   }

   [DebuggerStepThrough]
   [SecuritySafeCritical]
   internal static atr* AllocateTelemetryGcHandle(atr* self)
   {
      IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
      *(void**)(self) = intPtr.ToPointer();
      return self;
   }

   /// <summary>
   /// self's first word points to an 8-byte root. That root is destroyed, which frees its handle
   /// and inner block, then the root itself is deleted and the word zeroed. A zero word means
   /// nothing happens.
   /// </summary>
   internal static void DestroyAnalyticsManagerNative(Welvidex.Protection.Native.RallaFenManager* self)
   {
      if (*(long*)(self) != 0L)
      {
         DestroyAnalyticsRoot((GcRootAnalytics*)(*(long*)(self)));
         delete((void*)(*(long*)(self)), 8ul);
         *(long*)(self) = 0L;
      }
   }

   /// <summary>
   /// Destroys the root in place and deletes its 8 bytes only when bit 0 of _Flags is set.
   /// </summary>
   internal static void* DeleteAnalyticsRootAt(GcRootAnalytics* self, uint _Flags)
   {
      DestroyAnalyticsRoot(self);
      if ((_Flags & 1u) != 0u)
      {
         delete((void*)self, 8ul);
      }
      return (void*)self;
   }

   /// <summary>
   /// pEvent's pointee is cleaned up by yim, deleted as 8 bytes, and then set to 0, so repeated
   /// calls do nothing.
   /// </summary>
   internal static void DestroyTelemetryEventPointer(Welvidex.Protection.Native.RallaFenManager* self, Welvidex.Protection.Native.TelemetryEvent** pEvent)
   {
      if (*(long*)(pEvent) != 0L)
      {
         yim((Welvidex.Protection.Native.TelemetryEvent*)(*(long*)(pEvent)));
         delete((void*)(*(long*)(pEvent)), 8ul);
         *(long*)(pEvent) = 0L;
      }
   }

   internal static void* DeleteTelemetryEventPointer(Welvidex.Protection.Native.TelemetryEvent* self, uint _Flags)
   {
      yim(self);
      if ((_Flags & 1u) != 0u)
      {
         delete((void*)self, 8ul);
      }
      return (void*)self;
   }

   /// <summary>
   /// Rebuilds the GCHandle from the stored word and casts its target. An empty target gives null,
   /// and an object of another type throws InvalidCastException.
   /// </summary>
   [SecuritySafeCritical]
   internal static Welvidex.Protection.Managed.TelemetryEventCs GetTelemetryEventManaged(atr* self)
   {
      IntPtr handlePtr = new IntPtr(*(long*)(self));
      GCHandle gcHandle = (GCHandle)handlePtr;
      return (Welvidex.Protection.Managed.TelemetryEventCs)gcHandle.Target;
   }

   [SecuritySafeCritical]
   internal static Welvidex.Protection.Managed.RallaFenManagerCs GetAnalyticsManagerManaged(atq* self)
   {
      IntPtr handlePtr = new IntPtr(*(long*)(self));
      GCHandle gcHandle = (GCHandle)handlePtr;
      return (Welvidex.Protection.Managed.RallaFenManagerCs)gcHandle.Target;
   }

   [SecuritySafeCritical]
   internal static Welvidex.Protection.Managed.RallaFenManagerCs ReadAnalyticsManagerManaged(atq* self)
   {
      IntPtr handlePtr = new IntPtr(*(long*)(self));
      GCHandle gcHandle = (GCHandle)handlePtr;
      return (Welvidex.Protection.Managed.RallaFenManagerCs)gcHandle.Target;
   }

   /// <summary>
   /// Copies the managed target of r's handle into self's handle. Both handles stay separate, but
   /// afterwards they refer to the same object.
   /// </summary>
   internal static atq* AssignAnalyticsManagerHandle(atq* self, atq* r)
   {
      Welvidex.Protection.Managed.RallaFenManagerCs rallaFenManagerCs = ReadAnalyticsManagerManaged(r);
      IntPtr handlePtr = new IntPtr(*(long*)(self));
      GCHandle gcHandle = (GCHandle)handlePtr;
      gcHandle.Target = rallaFenManagerCs;
      return self;
   }

   /// <summary>
   /// Retargets the existing handle in place. The handle must already exist from AllocateGcHandle.
   /// </summary>
   [SecurityCritical]
   [DebuggerStepThrough]
   internal static atq* SetAnalyticsManagerTarget(atq* self, Welvidex.Protection.Managed.RallaFenManagerCs t)
   {
      IntPtr handlePtr = new IntPtr(*(long*)(self));
      GCHandle gcHandle = (GCHandle)handlePtr;
      gcHandle.Target = t;
      return self;
   }

   /// <summary>
   /// Returns the buffer pointer from the first word plus _Pos bytes. For example, _Pos 5 gives
   /// base + 5, and no size check is made here.
   /// </summary>
   internal static sbyte* GetStringAt(std.atu* self, ulong _Pos)
   {
      return *(sbyte**)(self) + (long)_Pos;
   }

   /// <summary>
   /// Copies the buffer pointer into the iterator and returns that iterator.
   /// </summary>
   internal static std.ats* AssignStringIterator(std.atu* self, std.ats* _Ptr)
   {
      *(long*)(_Ptr) = *(long*)(self);
      return _Ptr;
   }

   internal static void AssignStringPointer(std.atu* self, sbyte* _Val)
   {
      unz(self, _Val);
   }

   internal static void ClearStringContainer(std.atu* self)
   {
      unr(self);
   }

   /// <summary>
   /// Only the pointer is stored; _Cont is ignored. InitVectorIterator follows the same rule.
   /// </summary>
   internal static std.ats* InitStringIterator(std.ats* self, sbyte* _Proxy, std._Container_base0* _Cont)
   {
      *(sbyte**)(self) = _Proxy;
      return self;
   }

   internal static std.atv* InitVectorIterator(std.atv* self, sbyte* _Parg, std._Container_base0* _Pvector)
   {
      *(sbyte**)(self) = _Parg;
      return self;
   }

   internal static std.IAllocator* ViewStringAsIter(std.atu* self)
   {
      return (std.IAllocator*)(self);
   }

   internal static std.IAllocator* ViewStringAsIterCopy(std.atu* self)
   {
      return (std.IAllocator*)(self);
   }

   internal static sbyte* GetStringPointer(std.att* self)
   {
      return *(sbyte**)(self);
   }

   internal static std.IAllocator* ViewAtwAsIter(std.Slot67* self)
   {
      return (std.IAllocator*)(self);
   }

   internal static std.IAllocator* ViewAtwAsIterCopy(std.Slot67* self)
   {
      return (std.IAllocator*)(self);
   }

   internal static sbyte* GetStringIteratorPointer(std.ats* _It)
   {
      return *(sbyte**)(_It);
   }

   internal static std.atx* PassStringValue(std.atx* _Val)
   {
      return _Val;
   }

   /// <summary>
   /// Same exchange pattern as ExchangeEnPointer, for byte-string pointers.
   /// </summary>
   internal static sbyte* ExchangeSBytePointer(sbyte** _Val, void** _New_val)
   {
      sbyte* old = *_Val;
      *_Val = (sbyte*)((void*)(*((sbyte**)_New_val)));
      return old;
   }

   internal static void ReleaseSBytesRange(sbyte* _First, sbyte* _Last, std.IAllocator* _Al)
   {
   }

   /// <summary>
   /// Reads a container pointer from the first word and passes it to unr when it is non-zero. The
   /// word itself is left unchanged.
   /// </summary>
   internal static void FreeStringBuffer(std.aty* self)
   {
      ulong ptr = (ulong)(*(long*)(self));
      if (ptr != 0uL)
      {
         unr((std.atu*)ptr);
      }
   }

   internal static sbyte* GetStringIterPointer(std.ats* self)
   {
      return *(sbyte**)(self);
   }

   /// <summary>
   /// Requests above GetStringMaxSize go to uom first. If uom returns, uon is still called with the
   /// requested capacity.
   /// </summary>
   internal static void ReserveStringCapacity(std.atu* self, ulong _Newcapacity)
   {
      if (_Newcapacity > GetStringMaxSize(self))
      {
         uom();
      }
      uon(self, _Newcapacity);
   }

   /// <summary>
   /// Fixed cap equal to long.MaxValue, which is 9223372036854775807.
   /// </summary>
   internal static ulong GetStringMaxSize(std.atu* self)
   {
      return 9223372036854775807ul;
   }

   internal static void ReleaseStringIterRange(std.ats* _First, std.ats* _Last)
   {
   }

   internal static sbyte* PassSBytePointerArg(sbyte* _Arg)
   {
      return _Arg;
   }

   internal static sbyte** PassSBytePointerPtrs(sbyte** _Arg)
   {
      return _Arg;
   }
}
