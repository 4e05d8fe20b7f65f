/*
 * Connects native license code to a managed named-account service, and provides the low-level
 * helpers that native containers need: byte and node allocators with size limits, tree iterator
 * setup and comparison, pointer exchange and copy routines, and regex digit and flag operations.
 * Account calls first get the one native manager block, which GetAccountManager builds lazily in
 * g_pNamedAccountManager. Most of them then check IsAccountManagerReady, turn native wide strings
 * into managed strings, and pass the request to NamedAccountSorcerer.TheOneAndOnly, reducing its
 * answer to a bool and, for sign-in and sign-out, an error code. Tree iterators here hold a single
 * node pointer, so copying and comparing them only touches their first eight bytes, and element
 * data is read 32 bytes into a node.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DalvoVex.NamedUser;

internal partial class Module1
{
   /// <summary>
   /// Builds a copy of the source license record in the target storage by passing the target first
   /// and the source second to ConstructLicenseDataCopy.
   /// </summary>
   internal static unsafe void CopyLicenseData(CloudFloatingCryptlexLicenseData* _Obj, CloudFloatingCryptlexLicenseData* _Src)
   {
    ConstructLicenseDataCopy(_Obj, _Src);
   }
   /// <summary>
   /// Placement-form release has nothing to free, because PlacementNew hands back storage the
   /// caller already owns.
   /// </summary>
   internal static unsafe void delete(void* _Ptr, void* _Where, ClrPlacementScopeA.__clr_placement_new_t _Tag)
   {
    return;
   }
   /// <summary>
   /// Returns the first pointer unchanged and ignores the second, so the caller keeps referring to
   /// the original object.
   /// </summary>
   [SpecialName]
   internal static unsafe std.ForwardedValue* ForwardFirstJd(std.ForwardedValue* _Val, std.ForwardedValue* _Other)
   {
    return _Val;
   }
   internal static unsafe void ResetIteratorBase(std._Iterator_base0* self, void* _Other)
   {
    return;
   }
   internal static unsafe std.EpIterator* PassThroughEp(std.EpIterator* _Arg)
   {
    return _Arg;
   }
   internal static unsafe void ClearCharRange(char** _First, char** _Last)
   {
    return;
   }
   /// <summary>
   /// Reads the character pointer held in the iterator slot; the slot itself is left unchanged.
   /// </summary>
   internal static unsafe char* DerefCharIterator(char** _It)
   {
    return *_It;
   }
   /// <summary>
   /// Returns the largest ulong value, so this allocator sets no byte limit of its own; limits come
   /// from the element-count checks elsewhere.
   /// </summary>
   internal static unsafe ulong MaxAllocationSize(std.IAllocator* _Al)
   {
    return 0xFFFFFFFFFFFFFFFFuL;
   }
   internal static unsafe std.IAllocator* CastKnToAllocator(std.Slot66* self)
   {
    return (std.IAllocator*)self;
   }
   internal static unsafe std.IAllocator* CastGtToAllocator(std.GtString* self)
   {
    return (std.IAllocator*)self;
   }
   /// <summary>
   /// Returns the largest signed 64-bit value as the element-count ceiling for this string type.
   /// </summary>
   internal static unsafe ulong MaxElementCountLong(std.GtString* self)
   {
    return 0x7FFFFFFFFFFFFFFFuL;
   }
   internal static ulong IdentityCount(ulong _Count)
   {
    return _Count;
   }
   /// <summary>
   /// Picks an allocation path from the byte count. Zero gives null without allocating, 4096 bytes
   /// or more go to AllocateLargeBlock, and anything smaller goes to AllocateMemory. For example,
   /// 100 takes the small path and 4096 takes the large one.
   /// </summary>
   internal static unsafe sbyte* AllocateBytes(std.IAllocator* _Al, ulong _Count)
   {
    void* buffer = _Count == 0
    ? null
    : _Count >= 0x1000
    ? AllocateLargeBlock(_Count)
    : AllocateMemory(_Count);
    return (sbyte*)buffer;
   }
   internal static unsafe sbyte* AllocateFromCountRef(std.IAllocator* _Al, ulong* _Count)
   {
    // Reads the count through the pointer and allocates that many bytes, leaving the caller's
    // count unchanged.
    return AllocateBytes(_Al, (ulong)(*(long*)_Count));
   }
   /// <summary>
   /// Allocates one byte more than the stored capacity and puts the stored value back afterwards. A
   /// capacity of 15 requests 16 bytes, and *_Capacity reads 15 again on return.
   /// </summary>
   internal static unsafe sbyte* AllocateWithTemporaryIncrement(std.IAllocator* _Al, ulong* _Capacity)
   {
    *(long*)_Capacity += 1;
    ulong capacity = (ulong)(*(long*)_Capacity);
    sbyte* buffer = AllocateBytes(_Al, capacity);
    *(long*)_Capacity -= 1;
    return buffer;
   }
   internal static unsafe sbyte** PassThroughSbytePtr(sbyte** _Arg)
   {
    return _Arg;
   }
   /// <summary>
   /// Copies the 8-byte pointer value from source to target; the pointed-to bytes are not touched.
   /// </summary>
   internal static unsafe void AssignSbytePtr(sbyte** _Obj, sbyte** _Src)
   {
    *(long*)_Obj = *(long*)_Src;
   }
   /// <summary>
   /// Returns the caller's storage as is; the caller must construct the object in that storage
   /// afterwards.
   /// </summary>
   internal static unsafe void* PlacementNew(ulong _Size, void* _Where, ClrPlacementScopeA.__clr_placement_new_t _Tag)
   {
    return _Where;
   }
   internal static unsafe std.IAllocator* PassThroughAllocator(std.IAllocator* _Arg)
   {
    return _Arg;
   }
   internal static unsafe std.IAllocator* ReturnAllocatorArg(std.IAllocator* _Arg)
   {
    return _Arg;
   }
   internal static unsafe std.KiString* ReturnKiArg(std.KiString* _Val)
   {
    return _Val;
   }
   internal static unsafe void ResetGtPair(std.GtString* self, std.GtString* _Right)
   {
    return;
   }
   internal static unsafe sbyte** ReturnSbytePtrVal(sbyte** _Val)
   {
    return _Val;
   }
   internal static unsafe sbyte** ReturnSbytePtrArg(sbyte** _Arg)
   {
    return _Arg;
   }
   internal static unsafe void CopySbytePtr(sbyte** _Obj, sbyte** _Src)
   {
    *(long*)_Obj = *(long*)_Src;
   }
   internal static unsafe void DestroyKi(std.KiString* self)
   {
    return;
   }
   internal static unsafe void DestroyBxty(std.KiString._Bxty* self)
   {
    return;
   }
   internal static unsafe void DestroyKiNode(std.KiString* self)
   {
    return;
   }
   internal static unsafe void DestroyKn(std.Slot66* self)
   {
    return;
   }
   internal static unsafe std.IAllocator* CastKnToAllocatorAlt(std.Slot66* self)
   {
    return (std.IAllocator*)self;
   }
   internal static unsafe std.IAllocator* CastGtToAllocatorAlt(std.GtString* self)
   {
    return (std.IAllocator*)self;
   }
   internal static unsafe void ReleaseSbytePtr(sbyte** _Obj)
   {
    return;
   }
   internal static unsafe void ReleaseBxty(std.KiString._Bxty* self)
   {
    return;
   }
   /// <summary>
   /// Copies one byte from the right location to the left location.
   /// </summary>
   internal static unsafe void CopyByte(sbyte* _Left, sbyte* _Right)
   {
    *_Left = *_Right;
   }
   internal static unsafe sbyte* PassThroughSbyte(sbyte* _Ptr)
   {
    return _Ptr;
   }
   /// <summary>
   /// Treats the holder as the string map tree it begins with and destroys that tree through
   /// ResetNbTree.
   /// </summary>
   internal static unsafe void ResetMapHead(std.LicenseMapHolder* self)
   {
    ResetNbTree((std.StringMapTree*)self);
   }
   /// <summary>
   /// Returns the shared native account manager and creates it on first use. The 168-byte block is
   /// allocated once, and later calls reuse g_pNamedAccountManager for as long as it is non-null.
   /// </summary>
   internal static unsafe NamedAccountManager* GetAccountManager()
   {
    if(g_pNamedAccountManager == null)
    {
      // The memory is raw; ConstructAccountManager must run on it before any other code uses it as
      // a manager.
      NamedAccountManager* memory = (NamedAccountManager*)AllocateMemory(168ul);
      // Set only after construction finishes, so the finally block can tell whether
      // ConstructAccountManager threw.
      bool constructed = false;
      NamedAccountManager* manager;
      try
      {
         if ( memory != null)
         {
            manager = ConstructAccountManager(memory);
         }
         else
         {
            // When allocation returns null, the stored manager stays null, and the next call tries
            // to allocate again.
            manager = null;
         }
         constructed = true;
      }
      finally
      {
         // If construction threw, the 168-byte block is released here and the exception continues
         // to the caller with the global still unset.
         if (!constructed)
         {
            delete((void*)memory, 168ul);
         }
      }
      // Publishing happens only after construction succeeds, so other code never sees a half-built
      // manager.
      g_pNamedAccountManager = manager;
    }
    return g_pNamedAccountManager;
   }
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool IsSessionValid(NamedAccountManager* self, std.NativeString* strKey)
   {
    if(!IsAccountManagerReady(self))
      return false;
    // GetStringChars yields the string's UTF-16 characters, and PtrToStringUni reads them up to
    // the first null character to make a managed string.
    string key = Marshal.PtrToStringUni((IntPtr)(void*)GetStringChars((std.FtIterator*)strKey));
    NamedAccountSorcerer sorcerer = NamedAccountSorcerer.TheOneAndOnly;
    // The null check comes first, so a missing service instance gives false instead of throwing.
    return sorcerer != null && sorcerer.CheckSession(key);
   }
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool SignInDevice(NamedAccountManager* self, AdvantageApiErrorIds* eError)
   {
    *(int*)eError = -1;
    if(!IsAccountManagerReady(self))
      return false;
    NamedAccountSorcerer sorcerer = NamedAccountSorcerer.TheOneAndOnly;
    // The sorcerer check comes before the call, so a missing instance counts the same as an empty
    // response.
    Response response = sorcerer != null ? sorcerer.SignInDevice() : null;
    if (response != null)
    {
      if (response.success)
      {
        *(int*)eError = 0;
        return true;
      }
      *(int*)eError = response.errorCode;
    }
    return false;
   }
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool SignOutDevice(NamedAccountManager* self, AdvantageApiErrorIds* eError)
   {
    *(int*)eError = -1;
    if(!IsAccountManagerReady(self))
      return false;
    NamedAccountSorcerer sorcerer = NamedAccountSorcerer.TheOneAndOnly;
    Response response = sorcerer != null ? sorcerer.SignOutDevice() : null;
    if (response != null)
    {
      if (response.success)
      {
        *(int*)eError = 0;
        return true;
      }
      *(int*)eError = response.errorCode;
    }
    return false;
   }
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool DeactivateLicense2(NamedAccountManager* self, std.NativeString* strKey)
   {
    if(!IsAccountManagerReady(self))
      return false;
    string key = Marshal.PtrToStringUni((IntPtr)(void*)GetStringChars((std.FtIterator*)strKey));
    NamedAccountSorcerer sorcerer = NamedAccountSorcerer.TheOneAndOnly;
    return sorcerer != null && sorcerer.DeactivateLicenseOnServer(key);
   }
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool QueryLicenseActivation(NamedAccountManager* self, std.NativeString* strKey)
   {
    if(!IsAccountManagerReady(self))
      return false;
    string key = Marshal.PtrToStringUni((IntPtr)(void*)GetStringChars((std.FtIterator*)strKey));
    NamedAccountSorcerer sorcerer = NamedAccountSorcerer.TheOneAndOnly;
    return sorcerer != null && sorcerer.IsLicenseActivatedOnServer(key);
   }
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool CanFlushDevicesCheck(NamedAccountManager* self)
   {
    NamedAccountSorcerer sorcerer = NamedAccountSorcerer.TheOneAndOnly;
    return sorcerer != null && sorcerer.CanFlushDevices();
   }
   [return: MarshalAs(UnmanagedType.U1)]
   internal static bool HasInternetConnection()
   {
    return NamedAccountSorcerer.TheOneAndOnly != null
       && NamedAccountSorcerer.CheckInternetConnection();
   }
   /// <summary>
   /// Registers the current process with the service; with no service instance it returns quietly
   /// and does nothing.
   /// </summary>
   internal static unsafe void RegisterProcess(NamedAccountManager* self)
   {
    NamedAccountSorcerer sorcerer = NamedAccountSorcerer.TheOneAndOnly;
    if (sorcerer != null)
    {
      sorcerer.RegisterProcessId();
    }
   }
   /// <summary>
   /// Treats the holder as the string set tree it starts with and destroys that tree through
   /// ResetNaTree.
   /// </summary>
   internal static unsafe void ResetListHead(std.StringSetHolder* self)
   {
    ResetNaTree((std.StringSetTree*)self);
   }
   [return: MarshalAs(UnmanagedType.U1)]
   internal static bool EnsureWatcherStarted()
   {
    if ( !watcherStarted )
    {
      NamedAccountSorcerer.StartWatcher();
      watcherStarted = true;
    }
    return watcherStarted;
   }
   [return: MarshalAs(UnmanagedType.U1)]
   internal static bool RestartWatcher()
   {
    return NamedAccountSorcerer.ReinitializeWatcher();
   }
   internal static void ForceWatcherSync()
   {
    NamedAccountSorcerer.ForceWatcherSync();
   }
   /// <summary>
   /// Dereferences the node pointer the iterator holds and returns the address 32 bytes into that
   /// node, where the list element is stored.
   /// </summary>
   internal static unsafe LicenseWrapperManager** GetLicenseWrapperSlot(std.LicenseWrapperIterator* self)
   {
    return (LicenseWrapperManager**)(*(byte**)self + 32);
   }
   /// <summary>
   /// Runs the shared set-iterator base setup on the same memory and returns the iterator itself,
   /// so calls can be chained.
   /// </summary>
   internal static unsafe std.StringSetIterator* InitializeSetNode(std.StringSetIterator* self)
   {
    InitializeSetIteratorBase((std.StringSetIteratorBase*)self);
    return self;
   }
   /// <summary>
   /// Gives the address 32 bytes into the set node the iterator holds, where the element stored in
   /// that node begins.
   /// </summary>
   internal static unsafe std.StringSetValue* GetMuHeaderPtr(std.StringSetIterator* self)
   {
    return (std.StringSetValue*)(*(byte**)self + 32);
   }
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool NotEqualMw(std.StringSetConstIterator* self, std.StringSetConstIterator* _Right)
   {
    return *(long*)self != *(long*)_Right;
   }
   internal static unsafe std.StringMapConstIterator* InitializeMxHeader(std.StringMapConstIterator* self)
   {
    InitializeMapIteratorBase((std.StringMapIteratorBase*)self);
    return self;
   }
   internal static unsafe std.StringMapValue* GetMxHeaderPtr(std.StringMapConstIterator* self)
   {
    return (std.StringMapValue*)(*(byte**)self + 32);
   }
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool NotEqualMz(std.StringMapIterator* self, std.StringMapIterator* _Right)
   {
    return *(long*)self != *(long*)_Right;
   }
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool EqualMz(std.StringMapIterator* self, std.StringMapIterator* _Right)
   {
    return *(long*)self == *(long*)_Right;
   }
   internal static unsafe std.StringMapValue* GetMzHeaderPtr(std.StringMapIterator* self)
   {
    return (std.StringMapValue*)(*(byte**)self + 32);
   }
   /// <summary>
   /// Copies the tree's leading pointer, which AssignNaFromNn sets to the head node, into the
   /// result iterator and returns that iterator.
   /// </summary>
   internal static unsafe std.StringSetIterator* CopyNaToMu(std.StringSetTree* self, std.StringSetIterator* result)
   {
    *(long*)result = *(long*)self;
    return result;
   }
   /// <summary>
   /// Passes the same tree address both as the node data and as the node allocator, because both
   /// are located at the start of the tree object.
   /// </summary>
   internal static unsafe void ResetNaTree(std.StringSetTree* self)
   {
    DestroySetTree((std.StringSetData*)self, (std.StringSetNodeAllocator*)self);
   }
   /// <summary>
   /// Despite the name, no node is added here: the iterator receives whatever node FindMapNode
   /// returns for the key.
   /// </summary>
   internal static unsafe std.StringMapIterator* EmplaceMzFromKey(std.StringMapTree* self, std.StringMapIterator* result, std.NativeString* _Keyval)
   {
    *(std.StringMapNode**)result = FindMapNode(self, _Keyval);
    return result;
   }
   /// <summary>
   /// Copies the map tree's head-node pointer into a mutable iterator; CopyNbToMx does the same for
   /// a const iterator.
   /// </summary>
   internal static unsafe std.StringMapIterator* CopyNbToMz(std.StringMapTree* self, std.StringMapIterator* result)
   {
    *(long*)result = *(long*)self;
    return result;
   }
   internal static unsafe std.StringMapConstIterator* CopyNbToMx(std.StringMapTree* self, std.StringMapConstIterator* result)
   {
    *(long*)result = *(long*)self;
    return result;
   }
   internal static unsafe void ResetNbTree(std.StringMapTree* self)
   {
    DestroyMapTree((std.StringMapData*)self, (std.StringMapNodeAllocator*)self);
   }
   /// <summary>
   /// Only the node pointer is written; the container argument is not kept, so the iterator cannot
   /// check which tree it belongs to.
   /// </summary>
   internal static unsafe std.StringSetIterator* SetMuFromNode(std.StringSetIterator* self, std.StringSetNode* _Pnode, std.StringSetData* _Plist)
   {
    *(std.StringSetNode**)self = _Pnode;
    return self;
   }
   internal static unsafe std.StringMapIterator* SetMzFromNode(std.StringMapIterator* self, std.StringMapNode* _Pnode, std.StringMapData* _Plist)
   {
    *(std.StringMapNode**)self = _Pnode;
    return self;
   }
   internal static unsafe std.StringMapConstIterator* SetMxFromNode(std.StringMapConstIterator* self, std.StringMapNode* _Pnode, std.StringMapData* _Plist)
   {
    *(std.StringMapNode**)self = _Pnode;
    return self;
   }
   internal static unsafe std.StringSetConstIterator* SetMwFromNode(std.StringSetConstIterator* self, std.StringSetNode* _Pnode, std.StringSetData* _Plist)
   {
    *(std.StringSetNode**)self = _Pnode;
    return self;
   }
   internal static unsafe std.StringMapValue* PassThroughMy(std.StringMapValue* _Val)
   {
    return _Val;
   }
   internal static unsafe std.StringMapValue* ReturnMyPointer(std.StringMapValue* _Val)
   {
    return _Val;
   }
   internal static unsafe std.StringSetValue* ReturnMvPointer(std.StringSetValue* _Val)
   {
    return _Val;
   }
   /// <summary>
   /// Points the license list iterator at the given node; as with the tree iterators, the list
   /// argument is not stored.
   /// </summary>
   internal static unsafe std.LicenseWrapperIterator* SetMsNode(std.LicenseWrapperIterator* self, std.LicenseWrapperNode* _Pnode, std.LicenseWrapperList* _Plist)
   {
    *(std.LicenseWrapperNode**)self = _Pnode;
    return self;
   }
   internal static unsafe std.LicenseWrapperList* CastMtToNk(std.LicenseWrapperListOwner* self)
   {
    return (std.LicenseWrapperList*)self;
   }
   internal static unsafe std.StringSetValue* GetMuRootPointer(std.StringSetIterator* self)
   {
    return (std.StringSetValue*)(*(byte**)self + 32);
   }
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool EqualMw(std.StringSetConstIterator* self, std.StringSetConstIterator* _Right)
   {
    return *(long*)self == *(long*)_Right;
   }
   internal static unsafe std.StringSetConstIterator* InitializeMwHeader(std.StringSetConstIterator* self)
   {
    InitializeSetIteratorBase((std.StringSetIteratorBase*)self);
    return self;
   }
   internal static unsafe std.StringSetIteratorBase* SetNlNode(std.StringSetIteratorBase* self, std.StringSetNode* _Pnode, std.StringSetData* _Plist)
   {
    *(std.StringSetNode**)self = _Pnode;
    return self;
   }
   internal static unsafe std.StringMapValue* GetMxRootPointer(std.StringMapConstIterator* self)
   {
    return (std.StringMapValue*)(*(byte**)self + 32);
   }
   /// <summary>
   /// Reinterprets the named-user container as its allocator wrapper, which sits at the same
   /// address.
   /// </summary>
   internal static unsafe std.PtrWrap* CastMqToNm(std.NamedUserPtr* self)
   {
    return (std.PtrWrap*)self;
   }
   internal static unsafe std.StringMapIterator* InitializeMzHeader(std.StringMapIterator* self)
   {
    InitializeMapIteratorBase((std.StringMapIteratorBase*)self);
    return self;
   }
   internal static unsafe std.StringMapValue* GetMzRootPointer(std.StringMapIterator* self)
   {
    return (std.StringMapValue*)(*(byte**)self + 32);
   }
   internal static unsafe std.StringMapIteratorBase* SetMaNode(std.StringMapIteratorBase* self, std.StringMapNode* _Pnode, std.StringMapData* _Plist)
   {
    *(std.StringMapNode**)self = _Pnode;
    return self;
   }
   /// <summary>
   /// Releasing a set node pointer does no work here; node memory is freed through
   /// DeallocateNcNodes.
   /// </summary>
   internal static unsafe void ReleaseNdNode(std.StringSetData* self, std.StringSetNode* _Ptr)
   {
    return;
   }
   internal static unsafe std.StringSetData* CastNaToNd(std.StringSetTree* self)
   {
    return (std.StringSetData*)self;
   }
   internal static unsafe std.StringSetData* CastNaToNdAlt(std.StringSetTree* self)
   {
    return (std.StringSetData*)self;
   }
   internal static unsafe std.StringSetNodeAllocator* CastNaToNn(std.StringSetTree* self)
   {
    return (std.StringSetNodeAllocator*)self;
   }
   internal static unsafe void ReleaseNfNode(std.StringMapData* self, std.StringMapNode* _Ptr)
   {
    return;
   }
   internal static unsafe std.StringMapData* CastNbToNf(std.StringMapTree* self)
   {
    return (std.StringMapData*)self;
   }
   internal static unsafe std.StringMapData* CastNbToNfAlt(std.StringMapTree* self)
   {
    return (std.StringMapData*)self;
   }
   internal static unsafe std.StringMapNodeAllocator* CastNbToNo(std.StringMapTree* self)
   {
    return (std.StringMapNodeAllocator*)self;
   }
   internal static unsafe std.StringSetValue* GetMwRootPointer(std.StringSetConstIterator* self)
   {
    return (std.StringSetValue*)(*(byte**)self + 32);
   }
   internal static unsafe std.PtrWrap* CastNpToNm(std.Slot62* self)
   {
    return (std.PtrWrap*)self;
   }
   internal static unsafe std.StringSetNodeAllocator* CastNqToNn(std.Slot96* self)
   {
    return (std.StringSetNodeAllocator*)self;
   }
   /// <summary>
   /// Allocates the head node with CreateSetHead and stores it as the tree's first pointer, which
   /// the iterator-copy helpers then read.
   /// </summary>
   internal static unsafe void AssignNaFromNn(std.StringSetTree* self)
   {
    *(std.StringSetNode**)self = CreateSetHead((std.StringSetNodeAllocator*)self);
   }
   internal static unsafe std.StringMapNodeAllocator* CastNrToNo(std.Slot95* self)
   {
    return (std.StringMapNodeAllocator*)self;
   }
   /// <summary>
   /// Allocates the head node with CreateMapHead and stores it as the map tree's first pointer.
   /// </summary>
   internal static unsafe void AssignNbFromNo(std.StringMapTree* self)
   {
    *(std.StringMapNode**)self = CreateMapHead((std.StringMapNodeAllocator*)self);
   }
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool NotEqualMa(std.StringMapIteratorBase* self, std.StringMapIteratorBase* _Right)
   {
    return *(long*)self != *(long*)_Right;
   }
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool EqualMa(std.StringMapIteratorBase* self, std.StringMapIteratorBase* _Right)
   {
    return *(long*)self == *(long*)_Right;
   }
   internal static unsafe std.StringMapNodeRef* SetNsNode(std.StringMapNodeRef* self, std.StringMapNode* _Pnode, std.StringMapData* _Plist)
   {
    *(std.StringMapNode**)self = _Pnode;
    return self;
   }
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool NotEqualKey(std.NativeString* _Left, std.NativeString* _Right)
   {
    return !AreStringsEqual(_Left, _Right);
   }
   /// <summary>
   /// Adds a license record built from the two native strings by calling EmplaceUserLicenseData,
   /// and returns a pointer to the new record.
   /// </summary>
   internal static unsafe NamedUserLicenseData* CreateUserLicenseData(std.NamedUserPtr* self, std.NativeString* _FirstArg, std.NativeString* _SecondArg)
   {
    return EmplaceUserLicenseData(self, _FirstArg, _SecondArg);
   }
   internal static unsafe std.StringMapValue* ReturnMyValue(std.StringMapValue* _Val)
   {
    return _Val;
   }
   internal static unsafe std.StringMapValue* ReturnMyValueAlt(std.StringMapValue* _Val)
   {
    return _Val;
   }
   internal static unsafe std.StringSetValue* ReturnMvValue(std.StringSetValue* _Val)
   {
    return _Val;
   }
   internal static unsafe std.LicenseWrapperList* ReturnNkValue(std.LicenseWrapperList* _Val)
   {
    return _Val;
   }
   internal static unsafe std.StringSetData* ReturnNdValue(std.StringSetData* _Val)
   {
    return _Val;
   }
   internal static unsafe std.StringSetData* ReturnNdValueAlt(std.StringSetData* _Val)
   {
    return _Val;
   }
   internal static unsafe std.StringMapData* ReturnNfValue(std.StringMapData* _Val)
   {
    return _Val;
   }
   internal static unsafe std.StringMapData* ReturnNfValueAlt(std.StringMapData* _Val)
   {
    return _Val;
   }
   internal static unsafe std.StringMapIteratorBase* ReturnMaIterator(std.StringMapIteratorBase* _It)
   {
    return _It;
   }
   /// <summary>
   /// Allocates room for _Count set nodes of 72 bytes each. It rejects counts whose byte size would
   /// not fit in 64 bits, then uses the same zero, small and large paths as AllocateBytes.
   /// </summary>
   internal static unsafe std.StringSetNode* AllocateNnNodes(std.StringSetNodeAllocator* _Al, ulong _Count)
   {
    // 0x38E38E38E38E38E is the largest count whose product with 72 fits in a ulong (it gives
    // 0xFFFFFFFFFFFFFFF0); one more would wrap around.
    if ( _Count > 0x38E38E38E38E38EuL )
    {
        ThrowBadArrayLength();
    }
    // Example: 3 nodes give 216 bytes, which goes to AllocateMemory; 57 nodes give 4104 bytes,
    // which goes to AllocateLargeBlock.
    ulong byteCount = _Count * 0x48;
    void* buffer = byteCount == 0
    ? null
    : byteCount >= 0x1000
    ? AllocateLargeBlock(byteCount)
    : AllocateMemory(byteCount);
    return (std.StringSetNode*)buffer;
   }
   internal static unsafe std.NodeCast* CastNbToIg(std.StringMapTree* self)
   {
    return (std.NodeCast*)self;
   }
   /// <summary>
   /// The map-node counterpart of AllocateNnNodes, with the same 72-byte nodes, the same count
   /// ceiling and the same allocation paths.
   /// </summary>
   internal static unsafe std.StringMapNode* AllocateNoNodes(std.StringMapNodeAllocator* _Al, ulong _Count)
   {
    if ( _Count > 0x38E38E38E38E38EuL )
       ThrowBadArrayLength();
    ulong byteCount = _Count * 0x48;
    void* buffer = byteCount == 0
        ? null
        : byteCount >= 0x1000
        ? AllocateLargeBlock(byteCount)
        : AllocateMemory(byteCount);
    return (std.StringMapNode*)buffer;
   }
   /// <summary>
   /// Destroys the element held by the set node holder, by reinterpreting the holder as the type
   /// DestroySetNodeValue expects.
   /// </summary>
   internal static unsafe void DestroyOcNode(std.SetNodeHolder* self)
   {
    DestroySetNodeValue((std.Slot35*)self);
   }
   internal static unsafe void DestroyOdNode(std.MapNodeHolder* self)
   {
    DestroyMapNodeValue((std.Slot36*)self);
   }
   /// <summary>
   /// Reports the same count ceiling that AllocateNnNodes enforces, so size checks and allocation
   /// agree.
   /// </summary>
   internal static unsafe ulong MaxNaCount(std.StringSetTree* self)
   {
    return 0x38E38E38E38E38EuL;
   }
   internal static unsafe std.NodeCast* CastNxToIg(std.MapTreeValue* self)
   {
    return (std.NodeCast*)self;
   }
   internal static unsafe ulong MaxNbCount(std.StringMapTree* self)
   {
    return 0x38E38E38E38E38EuL;
   }
   internal static unsafe std.StringSetNodeAllocator* CastNaToNnAlt(std.StringSetTree* self)
   {
    return (std.StringSetNodeAllocator*)self;
   }
   internal static unsafe ulong MaxNnCount(std.StringSetNodeAllocator* _Al)
   {
    return 0x38E38E38E38E38EuL;
   }
   internal static unsafe std.StringMapNodeAllocator* CastNbToNoAlt(std.StringMapTree* self)
   {
    return (std.StringMapNodeAllocator*)self;
   }
   internal static unsafe ulong MaxNoCount(std.StringMapNodeAllocator* _Al)
   {
    return 0x38E38E38E38E38EuL;
   }
   internal static unsafe std.StringSetNodeAllocator* CastNqToNnAlt(std.Slot96* self)
   {
    return (std.StringSetNodeAllocator*)self;
   }
   internal static unsafe std.StringMapNodeAllocator* CastNrToNoAlt(std.Slot95* self)
   {
    return (std.StringMapNodeAllocator*)self;
   }
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool AreKeysEqual(std.NativeString* _Left, std.NativeString* _Right)
   {
    return AreStringsEqual(_Left, _Right);
   }
   /// <summary>
   /// Reinterprets the map element's address as a native string, which reads the key stored at the
   /// start of that element.
   /// </summary>
   internal static unsafe std.NativeString* CastMyToEn(std.StringMapValue* _Val)
   {
    return (std.NativeString*)_Val;
   }
   internal static unsafe NamedUserLicenseData* ReturnLicenseDataPtr(NamedUserLicenseData* _Ptr)
   {
    return _Ptr;
   }
   internal static unsafe std.NativeString* ReturnEnArg(std.NativeString* _Arg)
   {
    return _Arg;
   }
   /// <summary>
   /// Stores only the address of the key string; the tuple does not own or copy the string, so the
   /// key must outlive the tuple.
   /// </summary>
   internal static unsafe std.KeyTuple* AssignOjFromEn(std.KeyTuple* self, std.NativeString* _Val)
   {
    *(std.NativeString**)self = _Val;
    return self;
   }
   internal static unsafe std.ForwardedValue* ReturnJdValue(std.ForwardedValue* _Val)
   {
    return _Val;
   }
   /// <summary>
   /// Swaps in a new node pointer and returns the old one, so the caller can release the old node
   /// after the slot is updated.
   /// </summary>
   internal static unsafe std.StringSetNode* ExchangeNcPointer(std.StringSetNode** _Val, std.StringSetNode** _New_val)
   {
    std.StringSetNode* oldValue = *_Val;
    *(long*)_Val = *(long*)_New_val;
    return oldValue;
   }
   /// <summary>
   /// Frees with size 72, the same per-node size AllocateNnNodes uses; nodes from any other
   /// allocator must not be passed here.
   /// </summary>
   internal static unsafe void DeallocateNcNodes(std.StringSetNodeAllocator* _Al, std.StringSetNode* _Ptr)
   {
    delete((void*)_Ptr, 72ul);
   }
   internal static unsafe std.StringMapNode* ExchangeNePointer(std.StringMapNode** _Val, std.StringMapNode** _New_val)
   {
    std.StringMapNode* oldValue = *_Val;
    *(long*)_Val = *(long*)_New_val;
    return oldValue;
   }
   internal static unsafe void DeallocateNeNodes(std.StringMapNodeAllocator* _Al, std.StringMapNode* _Ptr)
   {
    delete((void*)_Ptr, 72ul);
   }
   internal static unsafe void ResetMaRange(std.StringMapIteratorBase* _First, std.StringMapIteratorBase* _Last)
   {
    return;
   }
   internal static unsafe void CopyNcPointer(std.StringSetNode** _Obj, std.StringSetNode** _Src)
   {
    *(long*)_Obj = *(long*)_Src;
   }
   internal static unsafe void CopyNePointer(std.StringMapNode** _Obj, std.StringMapNode** _Src)
   {
    *(long*)_Obj = *(long*)_Src;
   }
   internal static unsafe void ReleaseNePointer(std.StringMapNode** _Obj)
   {
    return;
   }
   /// <summary>
   /// Same exchange as ExchangeNePointer, but the new value comes through an untyped pointer slot;
   /// the whole 8 bytes are copied without any conversion.
   /// </summary>
   internal static unsafe std.StringMapNode* ExchangeNeWithVoid(std.StringMapNode** _Val, void** _New_val)
   {
    std.StringMapNode* oldValue = *_Val;
    *(long*)_Val = *(long*)_New_val;
    return oldValue;
   }
   internal static unsafe void ReleaseNcPointer(std.StringSetNode** _Obj)
   {
    return;
   }
   internal static unsafe std.StringSetNode* ExchangeNcWithVoid(std.StringSetNode** _Val, void** _New_val)
   {
    std.StringSetNode* oldValue = *_Val;
    *(long*)_Val = *(long*)_New_val;
    return oldValue;
   }
   /// <summary>
   /// Gives the byte size for _Count 72-byte nodes under the same overflow ceiling. Example: 10
   /// gives 720.
   /// </summary>
   internal static ulong ComputeNodeBytes(ulong _Count)
   {
    if ( _Count > 0x38E38E38E38E38EuL )
        ThrowBadArrayLength();
    return _Count * 0x48;
   }
   internal static unsafe std.NodeCast* CastNaToIg(std.StringSetTree* self)
   {
    return (std.NodeCast*)self;
   }
   internal static unsafe std.StringSetNodeAllocator* ReturnNnValue(std.StringSetNodeAllocator* _Al)
   {
    return _Al;
   }
   internal static unsafe std.StringMapNodeAllocator* ReturnNoValue(std.StringMapNodeAllocator* _Al)
   {
    return _Al;
   }
   internal static unsafe std.NodeCast* CastNwToIg(std.SetTreeValue* self)
   {
    return (std.NodeCast*)self;
   }
   internal static unsafe std.StringMapNode** ReturnNePointerArg(std.StringMapNode** _Arg)
   {
    return _Arg;
   }
   internal static unsafe std.NativeString* CastMvToEn(std.StringSetValue* _Val)
   {
    return (std.NativeString*)_Val;
   }
   internal static unsafe std.StringSetNode** ReturnNcPointerArg(std.StringSetNode** _Arg)
   {
    return _Arg;
   }
   internal static unsafe std.KeyTuple* ReturnOjFromKey(std.KeyTuple* self, std.NativeString* _This_arg)
   {
    *(std.NativeString**)self = _This_arg;
    return self;
   }
   internal static unsafe std.KeyTuple* ReturnOjArg(std.KeyTuple* _Arg)
   {
    return _Arg;
   }
   internal static unsafe void CopyNcPointerAlt(std.StringSetNode** _Obj, std.StringSetNode** _Src)
   {
    *(long*)_Obj = *(long*)_Src;
   }
   internal static unsafe std.StringSetNode** ReturnNcPointerArgAlt(std.StringSetNode** _Arg)
   {
    return _Arg;
   }
   internal static unsafe std.StringMapNode** ReturnNePointerArgAlt(std.StringMapNode** _Arg)
   {
    return _Arg;
   }
   internal static unsafe void CopyNePointerAlt(std.StringMapNode** _Obj, std.StringMapNode** _Src)
   {
    *(long*)_Obj = *(long*)_Src;
   }
   internal static unsafe std.StringMapNode** ReturnNePointerArgB(std.StringMapNode** _Arg)
   {
    return _Arg;
   }
   internal static unsafe std.StringSetNode** ReturnNcPointerVal(std.StringSetNode** _Val)
   {
    return _Val;
   }
   internal static unsafe std.StringMapNode** ReturnNePointerVal(std.StringMapNode** _Val)
   {
    return _Val;
   }
   internal static unsafe void ReleaseLicenseRange(std.NamedUserPtr* self, NamedUserLicenseData* _First, NamedUserLicenseData* _Last)
   {
    return;
   }
   /// <summary>
   /// 0x3FFFFFFFFFFFFFF is the largest license count whose size in 64-byte records still fits in a
   /// ulong.
   /// </summary>
   internal static unsafe ulong MaxLicenseCount(std.NamedUserPtr* self)
   {
    return 0x3FFFFFFFFFFFFFFuL;
   }
   internal static unsafe std.PtrWrap* CastMqToNmAlt(std.NamedUserPtr* self)
   {
    return (std.PtrWrap*)self;
   }
   internal static unsafe ulong MaxNmCount(std.PtrWrap* _Al)
   {
    return 0x3FFFFFFFFFFFFFFuL;
   }
   internal static unsafe std.PtrWrap* CastNpToNmAlt(std.Slot62* self)
   {
    return (std.PtrWrap*)self;
   }
   /// <summary>
   /// Reads the count through the pointer and allocates that many license records with
   /// AllocateLicenseData.
   /// </summary>
   internal static unsafe NamedUserLicenseData* AllocateLicenseFromRef(std.PtrWrap* _Al, ulong* _Count)
   {
    return AllocateLicenseData(_Al, (ulong)(*(long*)_Count));
   }
   internal static unsafe NamedUserLicenseData* DerefLicenseIterator(NamedUserLicenseData** _It)
   {
    return *_It;
   }
   internal static unsafe NamedUserLicenseData* DerefLicenseIteratorAlt(NamedUserLicenseData** _It)
   {
    return *_It;
   }
   internal static unsafe std.KeyTuple* ConstructOjFromEn(std.KeyTuple* self, std._Exact_args_t _Tag, std.NativeString* _This_arg)
   {
    *(std.NativeString**)self = _This_arg;
    return self;
   }
   internal static unsafe std.StringSetNode** ReturnNcPointerArgB(std.StringSetNode** _Arg)
   {
    return _Arg;
   }
   /// <summary>
   /// Allocates space for _Count 64-byte license records after an overflow check. It uses the same
   /// zero, small and large paths as the other allocators.
   /// </summary>
   internal static unsafe NamedUserLicenseData* AllocateLicenseData(std.PtrWrap* _Al, ulong _Count)
   {
    // Counts above the ceiling would overflow the shift below, so ThrowBadArrayLength rejects
    // them.
    if ( _Count > 0x3FFFFFFFFFFFFFFuL )
        ThrowBadArrayLength();
    // Shifting left by 6 multiplies by 64. For example, 100 records need 6400 bytes, which goes to
    // AllocateLargeBlock.
    ulong byteCount = _Count << 6;
    void* buffer = byteCount == 0
    ? null
    : byteCount >= 0x1000
    ? AllocateLargeBlock(byteCount)
    : AllocateMemory(byteCount);
    return (NamedUserLicenseData*)buffer;
   }
   internal static unsafe NamedUserLicenseData** ReturnLicensePointerPtr(NamedUserLicenseData** _Arg)
   {
    return _Arg;
   }
   internal static unsafe NamedUserLicenseData* ReturnLicenseDataArg(NamedUserLicenseData* _Arg)
   {
    return _Arg;
   }
   internal static unsafe std.KeyArgTuple* AssignOoFromEn(std.KeyArgTuple* self, std.NativeString* _Arg)
   {
    *(std.NativeString**)self = _Arg;
    return self;
   }
   /// <summary>
   /// Reads back the key string pointer stored by AssignOjFromEn or ConstructOjFromEn.
   /// </summary>
   internal static unsafe std.NativeString* GetEnFromOj(std.KeyTuple* _Tuple)
   {
    return *(std.NativeString**)_Tuple;
   }
   /// <summary>
   /// Gives the byte size for _Count license records, with the same ceiling and 64-byte size as
   /// AllocateLicenseData. Example: 3 gives 192.
   /// </summary>
   internal static ulong ComputeLicenseBytes(ulong _Count)
   {
    if ( _Count > 0x3FFFFFFFFFFFFFFuL )
        ThrowBadArrayLength();
    return _Count << 6;
   }
   internal static unsafe NamedUserLicenseData* ReturnLicenseArg(NamedUserLicenseData* _Arg)
   {
    return _Arg;
   }
   /// <summary>
   /// Copy-constructs a license record into the target slot by calling CopyUserLicenseData; the
   /// allocator argument plays no part.
   /// </summary>
   internal static unsafe void ConstructLicenseAt(std.PtrWrap* _Al, NamedUserLicenseData* _Ptr, NamedUserLicenseData* _Src)
   {
    CopyUserLicenseData(_Ptr, _Src);
   }
   internal static unsafe NamedUserLicenseData* ReturnLicenseArgAlt(NamedUserLicenseData* _Arg)
   {
    return _Arg;
   }
   internal static unsafe void ConstructLicenseAtAlt(std.PtrWrap* _Al, NamedUserLicenseData* _Ptr, NamedUserLicenseData* _Src)
   {
    CopyUserLicenseData(_Ptr, _Src);
   }
   internal static unsafe std.KeyTuple* ReturnOjArgAlt(std.KeyTuple* _Arg)
   {
    return _Arg;
   }
   internal static unsafe void* PlacementNew(ulong _Size, void* _Where, ClrPlacementScopeB.__clr_placement_new_t _Tag)
   {
    return _Where;
   }
   internal static unsafe std.IAllocator* ReturnIjArg(std.IAllocator* _Al)
   {
    return _Al;
   }
   /// <summary>
   /// Compares the two character ranges, each running from first up to but not including last, with
   /// the given collation table, and returns _Wcscoll's ordering result.
   /// </summary>
   internal static unsafe int CollateWideStrings(char* _First1, char* _Last1, char* _First2, char* _Last2, _Collvec* _Vector)
   {
    return _Wcscoll(_First1, _Last1, _First2, _Last2, _Vector);
   }
   /// <summary>
   /// Returns _Wcsxfrm's result for the two character ranges and the given collation table.
   /// </summary>
   internal static unsafe ulong TransformWideStrings(char* _First1, char* _Last1, char* _First2, char* _Last2, _Collvec* _Vector)
   {
    return _Wcsxfrm(_First1, _Last1, _First2, _Last2, _Vector);
   }
   /// <summary>
   /// Keeps only the syntax options set in both values.
   /// </summary>
   internal static std.regex_constants.syntax_option_type IntersectSyntaxOptions(std.regex_constants.syntax_option_type _Left, std.regex_constants.syntax_option_type _Right)
   {
    return _Left & _Right;
   }
   internal static std.regex_constants.match_flag_type IntersectMatchFlags(std.regex_constants.match_flag_type _Left, std.regex_constants.match_flag_type _Right)
   {
    return _Left & _Right;
   }
   /// <summary>
   /// Merges two sets of match flags with a bitwise OR.
   /// </summary>
   internal static std.regex_constants.match_flag_type CombineMatchFlags(std.regex_constants.match_flag_type _Left, std.regex_constants.match_flag_type _Right)
   {
    return _Left | _Right;
   }
   /// <summary>
   /// Converts one character to its digit value in the given base, or returns -1. Base 8 accepts
   /// only 0 to 7. Every other base accepts 0 to 9, and base 16 also accepts a to f in either case.
   /// </summary>
   internal static unsafe int ParseDigit(std.RegexTraits* self, [MarshalAs(UnmanagedType.U2)] char _Ch, int _Base)
   {
    // Octal is checked first, so 8 or 9 in base 8 gives -1 instead of falling through to the
    // decimal check.
    if ( _Base == 8 )
    {
        if ( _Ch >= '0' && _Ch <= '7' )
            return _Ch - '0';
        return -1;
    }
    if ( _Ch >= '0' && _Ch <= '9' )
    {
        return _Ch - '0';
    }
    // Letters count as digits only in base 16; in any other base they give -1.
    if ( _Base != 16 )
    {
        return -1;
    }
    if ( _Ch >= 'a' && _Ch <= 'f' )
    {
        // Subtracting 87 maps 'a' (97) to 10, so 'c' becomes 12.
        return _Ch - 87;
    }
    if ( _Ch >= 'A' && _Ch <= 'F' )
    {
        // Subtracting 55 maps 'A' (65) to 10, so 'F' becomes 15.
        return _Ch - 55;
    }
    return -1;
   }
   internal static std._Node_flags IntersectNodeFlags(std._Node_flags _Left, std._Node_flags _Right)
   {
    return _Left & _Right;
   }
   internal static std._Node_flags CombineNodeFlags(std._Node_flags _Left, std._Node_flags _Right)
   {
    return _Left | _Right;
   }
   /// <summary>
   /// Flips in the left flags each bit that is set in the right flags.
   /// </summary>
   internal static std._Node_flags ToggleNodeFlags(std._Node_flags _Left, std._Node_flags _Right)
   {
    return _Left ^ _Right;
   }
   /// <summary>
   /// Sets the right flags' bits directly in the stored value and returns the same pointer, so
   /// calls can be chained.
   /// </summary>
   internal static unsafe std._Node_flags* AddNodeFlags(std._Node_flags* _Left, std._Node_flags _Right)
   {
    *(int*)_Left |= (int)_Right;
    return _Left;
   }
   /// <summary>
   /// Flips the right flags' bits in place and returns the same pointer.
   /// </summary>
   internal static unsafe std._Node_flags* ToggleNodeFlagsInPlace(std._Node_flags* _Left, std._Node_flags _Right)
   {
    *(int*)_Left ^= (int)_Right;
    return _Left;
   }
   /// <summary>
   /// Treats the holder as the keyed map tree it begins with and destroys that tree through
   /// ResetRqTree.
   /// </summary>
   internal static unsafe void ResetRjTree(std.KeyedMapHolder* self)
   {
    ResetRqTree((std.KeyedMapTree*)self);
   }
   /// <summary>
   /// Gives the address 32 bytes into the keyed map node the iterator holds, where that node's
   /// element begins.
   /// </summary>
   internal static unsafe std.KeyedMapValue* GetRnRootPointer(std.KeyedMapIterator* self)
   {
    return (std.KeyedMapValue*)(*(byte**)self + 32);
   }
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool NotEqualRp(std.KeyedMapConstIterator* self, std.KeyedMapConstIterator* _Right)
   {
    return *(long*)self != *(long*)_Right;
   }
   /// <summary>
   /// Finds the node for the key and points the result iterator at it; this helper itself adds no
   /// node.
   /// </summary>
   internal static unsafe std.KeyedMapIterator* InsertRnEntry(std.KeyedMapTree* self, std.KeyedMapIterator* result, std.NativeString* _Keyval)
   {
    std.KeyedMapNode* node = FindKeyedMapNode(self, _Keyval);
    SetKeyedMapIterator(result, node, (std.KeyedMapData*)self);
    return result;
   }
   /// <summary>
   /// Points the result iterator at the tree's leading node pointer, through the same setter the
   /// lookup uses.
   /// </summary>
   internal static unsafe std.KeyedMapIterator* CopyRqToRn(std.KeyedMapTree* self, std.KeyedMapIterator* result)
   {
    SetKeyedMapIterator(result, *(std.KeyedMapNode**)self, (std.KeyedMapData*)self);
    return result;
   }
   /// <summary>
   /// Passes the tree both as its node data and as its node allocator, because both start at the
   /// tree's address.
   /// </summary>
   internal static unsafe void ResetRqTree(std.KeyedMapTree* self)
   {
    DestroyKeyedMapTree((std.KeyedMapData*)self, (std.KeyedMapNodeAllocator*)self);
   }
   internal static unsafe std.KeyedMapValue* ReturnRoValue(std.KeyedMapValue* _Val)
   {
    return _Val;
   }
   internal static unsafe std.KeyedMapValue* GetRnHeaderPointer(std.KeyedMapIterator* self)
   {
    return (std.KeyedMapValue*)(*(byte**)self + 32);
   }
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool EqualRp(std.KeyedMapConstIterator* self, std.KeyedMapConstIterator* _Right)
   {
    return *(long*)self == *(long*)_Right;
   }
   /// <summary>
   /// Only the node pointer is written; the container argument is not stored.
   /// </summary>
   internal static unsafe std.KeyedMapIteratorBase* SetTaNode(std.KeyedMapIteratorBase* self, std.KeyedMapNode* _Pnode, std.KeyedMapData* _Plist)
   {
    *(std.KeyedMapNode**)self = _Pnode;
    return self;
   }
   /// <summary>
   /// Reinterprets the keyed map tree as its node data, which is located at the start of the tree
   /// object.
   /// </summary>
   internal static unsafe std.KeyedMapData* CastRqToSv(std.KeyedMapTree* self)
   {
    return (std.KeyedMapData*)self;
   }

}
