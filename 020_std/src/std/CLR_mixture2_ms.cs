using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using resourcesGui;
using resourcesGui.Network;

// Module1 is the native-code layer (STL, CRT, vendor SDK calls) over native types that stand
// nowhere: it stays out of the build with the other module1 files.
#if MODULE1_NATIVE
internal partial class Module1 {
    internal static unsafe int SafeMemmove(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize) {
        // Zero bytes succeed before any null check, so null pointers are accepted when nothing is
        // copied.
        if (_SourceSize == 0ul) {
            return 0;
        }

        if (_Destination == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }

        if (_Source == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }

        // On a short destination, errno is set to 34, the handler runs and nothing is copied. For
        // example, copying 16 bytes into a 12-byte destination fails this way. Overlapping ranges
        // are handled by memmove.
        if (_DestinationSize < _SourceSize) {
            *_errno() = 34;
            _invalid_parameter_noinfo();
            return 34;
        }

        memmove(_Destination, _Source, _SourceSize);
        return 0;
    }

    internal static unsafe void CopyOrThrow(void* _S1, ulong _S1max, void* _S2, ulong _N) => rga(SafeMemmove(_S1, _S1max, _S2, _N));

    internal static unsafe char* FindWideSubstring(char* pszBlock, char* pszMatch) => wcsstr(pszBlock, pszMatch);

    internal static unsafe char* FindWideBlock(char* pszBlock, char* pszMatch) => wcsstr(pszBlock, pszMatch);

    /// <summary>
    /// Size is ignored. The object is built in storage the caller already owns.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, z.__clr_placement_new_t tag) => _Where;

    internal static unsafe ATL.BpvHandle* PassThroughBpv(ATL.BpvHandle* a, char* text) => a;

    internal static unsafe ATL.BpxHandle* PassThroughBpx(ATL.BpxHandle* a, char* text) => a;

    internal static unsafe ATL.BpzHandle* PassThroughBpz(ATL.BpzHandle* a, char* text) => a;

    internal static unsafe ATL.BqbHandle* PassThroughBqb(ATL.BqbHandle* a, char* text) => a;

    internal static unsafe ATL.BqdHandle* PassThroughBqd(ATL.BqdHandle* a, char* text) => a;

    internal static unsafe ATL.BqfHandle* PassThroughBqf(ATL.BqfHandle* a, char* text) => a;

    internal static unsafe ATL.BqhHandle* PassThroughBqh(ATL.BqhHandle* a, char* text) => a;

    internal static unsafe ATL.BqjHandle* PassThroughBqj(ATL.BqjHandle* a, char* text) => a;

    internal static unsafe ATL.BqlHandle* PassThroughBql(ATL.BqlHandle* a, char* text) => a;

    internal static unsafe ATL.BqnHandle* PassThroughBqn(ATL.BqnHandle* a, char* text) => a;

    internal static unsafe ATL.BqpHandle* PassThroughBqp(ATL.BqpHandle* a, char* text) => a;

    internal static unsafe ATL.BqrHandle* PassThroughBqr(ATL.BqrHandle* a, char* text) => a;

    internal static unsafe ATL.BqtHandle* PassThroughBqt(ATL.BqtHandle* a, char* text) => a;

    internal static unsafe ATL.BqvHandle* PassThroughBqv(ATL.BqvHandle* a, char* text) => a;

    internal static unsafe ATL.BqxHandle* PassThroughBqx(ATL.BqxHandle* a, char* text) => a;

    internal static unsafe ATL.BqzHandle* PassThroughBqz(ATL.BqzHandle* a, char* text) => a;

    internal static unsafe ATL.BrbHandle* PassThroughBrb(ATL.BrbHandle* a, char* text) => a;

    internal static unsafe ATL.BrdHandle* PassThroughBrd(ATL.BrdHandle* a, char* text) => a;

    internal static unsafe ATL.BrfHandle* PassThroughBrf(ATL.BrfHandle* a, char* text) => a;

    internal static unsafe ATL.BrhHandle* PassThroughBrh(ATL.BrhHandle* a, char* text) => a;

    internal static unsafe ATL.BrjHandle* PassThroughBrj(ATL.BrjHandle* a, char* text) => a;

    internal static unsafe ATL.BrlHandle* PassThroughBrl(ATL.BrlHandle* a, char* text) => a;

    internal static unsafe ATL.BrnHandle* PassThroughBrn(ATL.BrnHandle* a, char* text) => a;

    internal static unsafe void InitCriticalSection(ATL.CComCriticalSection* a) {
    }

    internal static unsafe int InitCriticalSectionHr(ATL.CComCriticalSection* a) {
        uint b;
        int c = 0;
        if (yya((_RTL_CRITICAL_SECTION*)a, 0u, 0u) == 0) {
            b = GetLastError();
            uint e;
            if ((int)b <= 0) {
                e = b;
            }
            else {
                // A failed call turns the Win32 error into a negative result. For example, error 5
                // becomes 0x80070005. A value that is zero or already negative as int passes
                // through unchanged, and success returns 0.
                e = b & 65535u | 2147942400u;
            }

            c = (int)e;
        }

        return c;
    }

    internal static unsafe int DestroyCriticalSection(ATL.CComCriticalSection* a) {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)a);
        return 0;
    }

    internal static unsafe char* CopyBstr(ATL.NativeBstr* a) {
        // The first eight bytes hold the string pointer, and null gives null. Otherwise the copy
        // uses the byte length, so embedded nulls and odd byte counts are kept.
        ulong b = (ulong)(*(long*)a);
        if ((b == 0ul ? 1 : 0) != 0) {
            return null;
        }

        if (b != 0ul) {
            uint c = SysStringByteLen(b);
            return SysAllocStringByteLen(*(long*)a, c);
        }

        return SysAllocStringByteLen(0L, 0u);
    }

    internal static unsafe int CopyVariant(ATL.CComVariant* a, tagVARIANT* pSrc) => VariantCopy((tagVARIANT*)a, pSrc);

    [SpecialName]
    internal static unsafe ATL.CHandle* MoveHandleAssign(ATL.CHandle* a, ATL.CHandle* h) {
        // The source value is read before the source is cleared. When a and h are the same slot,
        // the handle survives: read X, clear the slot, write X back.
        void* b = (void*)*(long*)h;
        *(long*)h = 0L;
        *(long*)a = (long)b;
        return a;
    }

    internal static unsafe void SetHandle(ATL.CHandle* a, void* h) {
        *(long*)a = (long)h;
    }

    /// <summary>
    /// Ownership passes to the caller. The slot is zeroed so it no longer refers to the returned
    /// handle.
    /// </summary>
    internal static unsafe void* ReleaseHandle(ATL.CHandle* a) {
        long b = *(long*)a;
        *(long*)a = 0L;
        return (void*)b;
    }

    internal static unsafe ATL.CAtlReleaseManagedClassFactories* PassThroughReleaser(ATL.CAtlReleaseManagedClassFactories* a) => a;

    internal static unsafe void RegisterAtExitCleanup() {
        _atexit_m(&ygq);
    }

    internal static unsafe void FlushRuntimeState() {
        rhq();
    }

    internal static unsafe void DestroyExceptionPtr(std.exception_ptr* a) {
        __ExceptionPtrDestroy((void*)a);
    }

    internal static unsafe std._Iterator_base12* CopyIteratorBase(std._Iterator_base12* a, std._Iterator_base12* _Right) {
        *(long*)a = *(long*)_Right;
        return a;
    }

    internal static unsafe void ReleaseBtl(ATL.NativeBtl* a) {
        yhg(a);
    }

    [SpecialName]
    internal static unsafe std.EpIterator* AssignEpIterator(std.EpIterator* a, std.EpIterator* other) => a;

    [SpecialName]
    internal static unsafe std.IAllocator* AssignIjIterator(std.IAllocator* a, std.IAllocator* other) => a;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CharsEqualIgnoreCase([MarshalAs(UnmanagedType.U2)] char charFirst, [MarshalAs(UnmanagedType.U2)] char charSecond) => tolower(charFirst) == tolower(charSecond);

    internal static unsafe std.QgIterator* ExtractQgIterator(std.NativeString* a, std.QgIterator* b) {
        *(long*)b = abmv((std.FtIterator*)a);
        return b;
    }

    internal static unsafe sbyte* GetKiString(std.GtString* a) => phi((std.KiString*)a);

    internal static unsafe char* DerefIterator(std.QgIterator* _It) => (char*)*(long*)_It;

    /// <summary>
    /// The byte distance is halved to count two-byte chars. For example, 0x1010 minus 0x1000 is 16
    /// bytes, giving 8.
    /// </summary>
    internal static unsafe long PointerRangeLength(char** _First, char** _Last) => *(long*)_Last - *(long*)_First >> 1;

    internal static unsafe char* PassThroughChar(char* _Ptr) => _Ptr;

    internal static unsafe std.FtIterator* PassThroughFt(std.FtIterator* _Val) => _Val;

    internal static unsafe char* DerefQgIterator(std.QgIterator* a) => (char*)*(long*)a;

    internal static unsafe Welvidex.Protection.Native.TelemetryEvent* CreateTelemetryEvent(Welvidex.Protection.Native.TelemetryEvent* a) {
        // The 8-byte size must match the delete calls in DestroyTelemetryEvent and
        // ReleaseTelemetryEvent. If allocation gives null, the stored root is null.
        GcRootTelemetryEvent* ptr = (GcRootTelemetryEvent*)AllocateMemory(8ul);
        bool constructed = false;
        GcRootTelemetryEvent* root;
        try
        {
            root = ptr != null ? CreateTelemetryEventRoot(ptr) : null;
            constructed = true;
        }
        finally
        {
            // Only reached without constructed set when CreateTelemetryEventRoot throws. The raw
            // block is then returned so it does not stay allocated.
            if (!constructed)
              delete((void*)ptr, 8ul);
        }

        *(long*)a = (long)root;
        return a;
    }

    internal static unsafe void DestroyTelemetryEvent(Welvidex.Protection.Native.TelemetryEvent* a) {
        ulong num = (ulong)(*(long*)a);
        if (num != 0ul)
        {
            GcRootTelemetryEvent* ptr = (GcRootTelemetryEvent*)num;
            DestroyTelemetryEventRoot(ptr);
            delete((void*)ptr, 8ul);
            *(long*)a = 0L;
        }
    }

    internal static unsafe void* ReleaseTelemetryEvent(GcRootTelemetryEvent* a, uint flags) {
        DestroyTelemetryEventRoot(a);
        // Without bit 1 the root is only destroyed and its 8 bytes stay with whoever owns that
        // storage.
        if ((flags & 1u) != 0u)
            delete((void*)a, 8ul);
        return (void*)a;
    }

    [SecuritySafeCritical]
    internal static unsafe Welvidex.Protection.Managed.TelemetryEventCs GetManagedTelemetry(GcHandleRef* a) {
        // The slot holds a GCHandle as a 64-bit value. Converting a zero value to GCHandle throws,
        // so the slot must have been filled by AllocHandleSlot and not yet freed.
        nint num = new IntPtr(*(long*)a);
        GCHandle gcHandle = (GCHandle)num;
        return (Welvidex.Protection.Managed.TelemetryEventCs)gcHandle.Target;
    }

    internal static unsafe GcHandleRef* AssignTelemetryFromRef(GcHandleRef* a, GcHandleRef* r) {
        Welvidex.Protection.Managed.TelemetryEventCs value = GetTelemetryEventManaged(r);
        nint num = new IntPtr(*(long*)a);
        GCHandle gcHandle = (GCHandle)num;
        gcHandle.Target = value;
        return a;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe GcHandleRef* AssignTelemetryValue(GcHandleRef* a, Welvidex.Protection.Managed.TelemetryEventCs t) {
        nint num = new IntPtr(*(long*)a);
        GCHandle gcHandle = (GCHandle)num;
        gcHandle.Target = t;
        return a;
    }

    internal static unsafe void MarshalString(string s, std.NativeString* os) {
        // The text is copied into unmanaged memory, measured with ope, handed to opc, and then the
        // temporary buffer is freed.
        nint buffer = Marshal.StringToHGlobalUni(s);
        char* chars = (char*)buffer.ToPointer();
        ulong length = ope(chars);
        opc(os, chars, length);
        Marshal.FreeHGlobal(new IntPtr((void*)chars));
    }

    internal static unsafe void FlushRuntimeStateAgain() {
        rhq();
    }

    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor) {
        __ehvec_dtor(ptr, size, (ulong)count, destructor);
    }

    internal static void ThrowNestedLoadFailure(Exception innerException, Exception nestedException) {
        throw new g.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadFailure(string errorMessage) {
        throw new g.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadFailureWithInner(string errorMessage, Exception innerException) {
        throw new g.ModuleLoadException(errorMessage, innerException);
    }

    internal static void RegisterModuleUninitializer(EventHandler handler) {
        g.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code() {
        // Reasons 0 and 1 return false. Every other value, including one never set, returns true.
        switch (__scrt_native_dllmain_reason) {
            case 0u:
            case 1u:
                return false;
        }

        return true;
    }

    [SecuritySafeCritical]
    internal static unsafe int KeepAliveCookie(void* cookie) {
        GC.KeepAlive((object)int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldRunShutdown() {
        // && binds tighter than ||, so this reads as (yjx() && !oky) || (yjy() && !ole && startup
        // state is uninitialized).
        return yjx() && !oky || yjy() && !ole && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsModuleReady() => okw;

    internal static void ResetLoaderFlag() => ExitListCount = 0;

    internal static void ResetExitRequested() => ExitCode = 0;

    internal static void ClearUnloadFlag() => IsExiting = false;

    internal static void ResetFirstProgress() => old = g.Progress.NotStarted;

    internal static void ResetSecondProgress() => ExitBeginProgress = g.Progress.NotStarted;

    internal static void ResetThirdProgress() => TermProgress = g.Progress.NotStarted;

    internal static void ResetFourthProgress() => ExitEndProgress = g.Progress.NotStarted;

    [SecuritySafeCritical]
    internal static unsafe void FailDefaultAppDomainInit(g.LanguageSupport* a) {
        SetModuleErrorMessage((ManagedHandleSlot*)a, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        ykb();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void RegisterUnloadEventsOrFail(g.LanguageSupport* a) {
        // The message is set first so a failure while adding the handler is reported as an
        // unload-event registration failure.
        SetModuleErrorMessage((ManagedHandleSlot*)a, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new EventHandler(OnDomainUnload));
    }

    [SecurityCritical]
    internal static void RunAppExitCallback() {
        _app_exit_callback();
    }

    [SecurityCritical]
    internal static unsafe int OnProcessExit(void* cookie) {
        _exit_callback();
        oky = false;
        // _cexit runs only when olb is set. The startup state is reset so ShouldRunShutdown sees
        // uninitialized afterwards.
        if (olb)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            olb = false;
        }

        ole = false;
        return 0;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    [SecurityCritical]
    internal static void OnDomainUnload(object sender, EventArgs e) {
        // The exchange lets only the first caller with a nonzero ExitListCount pass. A repeated or
        // concurrent unload event finds ExitCode already 1 and does nothing.
        if (ExitListCount != 0 && Interlocked.Exchange(ref ExitCode, 1) == 0)
        {
            // Each load adds one to okz. Only the caller that brings it back to zero goes on to
            // yks, and the app exit callback runs before that either way.
            bool flag = Interlocked.Decrement(ref okz) == 0;
            RunAppExitCallback();
            if (flag)
              yks();
        }
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void ReleaseOnFailure(g.LanguageSupport* a, Exception innerException) {
        // Cleanup runs while the load is already failing. Any second exception is wrapped together
        // with the original one so neither is lost. The bare catch covers throws that are not
        // Exception objects.
        try
        {
            bool flag = Interlocked.Decrement(ref okz) == 0;
            RunAppExitCallback();
            if (flag)
              yks();
        }
        catch (Exception ex)
        {
            ThrowNestedLoadFailure(innerException, ex);
        }
        catch
        {
            ThrowNestedLoadFailure(innerException, null);
        }
    }

    [SecurityCritical]
    internal static unsafe g.LanguageSupport* PinLanguageSupport(g.LanguageSupport* a) {
        AllocHandleSlot((ManagedHandleSlot*)a);
        return a;
    }

    [SecurityCritical]
    internal static unsafe void UnpinLanguageSupport(g.LanguageSupport* a) {
        FreeHandleSlot((ManagedHandleSlot*)a);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void LoadCppModule(g.LanguageSupport* a) {
        // The counter is raised inside an empty try's finally block so the increment and setting
        // this flag cannot be split by an asynchronous interruption. The catch blocks then undo
        // the count only if it was actually taken.
        bool counted = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // The message is stored before any work. A failure in ykp is then reported through the
            // slot's current text, which the later stages replace with more specific text.
            SetModuleErrorMessage((ManagedHandleSlot*)a, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref okz);
                counted = true;
            }

            ykp(a);
        }
        catch (Exception ex)
        {
            if (counted)
              ReleaseOnFailure(a, ex);
            // The rethrown ModuleLoadException carries whatever message the slot holds at the
            // moment of failure, with the caught exception as the inner one.
            ThrowModuleLoadFailureWithInner(GetModuleErrorMessage((ManagedHandleSlot*)a), ex);
        }
        catch
        {
            if (counted)
              ReleaseOnFailure(a, null);
            ThrowModuleLoadFailureWithInner(GetModuleErrorMessage((ManagedHandleSlot*)a), null);
        }
    }

    [SecuritySafeCritical]
    internal static unsafe string GetModuleErrorMessage(ManagedHandleSlot* a) {
        nint num = new IntPtr(*(long*)a);
        GCHandle gcHandle = (GCHandle)num;
        return (string)gcHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe ManagedHandleSlot* SetModuleErrorMessage(ManagedHandleSlot* a, string t) {
        nint num = new IntPtr(*(long*)a);
        GCHandle gcHandle = (GCHandle)num;
        gcHandle.Target = t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeHandleSlot(ManagedHandleSlot* a) {
        nint num = new IntPtr(*(long*)a);
        GCHandle gcHandle = (GCHandle)num;
        // The slot is zeroed after Free. Any later read of this slot then throws instead of using
        // a stale handle.
        gcHandle.Free();
        *(long*)a = 0L;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe ManagedHandleSlot* AllocHandleSlot(ManagedHandleSlot* a) {
        // The handle is allocated with a null target. SetModuleErrorMessage or a telemetry
        // assignment fills it later.
        nint num = (nint)GCHandle.Alloc(null);
        *(long*)a = (long)num.ToPointer();
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ValueType GetSavedValue() {
        if (ExitTableHandle != null)
        {
            nint num = new IntPtr(ExitTableHandle);
            return GCHandle.FromIntPtr(num);
        }

        return null;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void SetSavedValue(object value) {
        ExitTableHandle = null;
        yle(value);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasLockObject() => ylf() != null;

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void IncrementLockCount() {
        // The first caller creates the lock object and resets the count, so after this call the
        // count is 1.
        if (!HasLockObject())
        {
            SetSavedValue(new object());
            one = 0;
        }

        one = one + 1;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void DecrementLockCount() {
        one = one - 1;
        // When the count returns to zero, control passes to ylg.
        if (one == 0)
          ylg();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void EnterLock() => Monitor.Enter(ylf());

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ExitLock() => Monitor.Exit(ylf());

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterLock() {
        bool entered = false;
        if (HasLockObject())
        {
            EnterLock();
            entered = true;
        }

        return entered;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitLock() {
        bool exited = false;
        if (HasLockObject())
        {
            ExitLock();
            exited = true;
        }

        return exited;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureLockObject() {
        IncrementLockCount();
        return HasLockObject();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ReleaseLockCount() {
        DecrementLockCount();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_m() {
        int result = 0;
        if (EnsureLockObject())
        {
            // 256 bytes hold 32 eight-byte function pointers, matching the capacity of 32 stored
            // below. The start is kept encoded, and begin equal to end marks an empty list.
            nint table = Marshal.AllocHGlobal(256);
            onb = (delegate*<void>*)EncodePointer(table.ToPointer());
            onf = onb;
            onc = 32ul;
            result = 1;
        }

        // Returns 0 when no lock object could be obtained. The app-domain variant below returns 1
        // in every case.
        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_app_domain() {
        if (EnsureLockObject())
        {
            nint table = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(table.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32ul;
        }

        return 1;
    }

    internal static unsafe void* AllocateOrAbort(ulong _Size) {
        // A zero-byte request is raised to 1 so malloc is never asked for 0 bytes. A null result
        // goes to ynn before the pointer is returned.
        ulong size = _Size <= 0ul ? 1ul : _Size;
        void* ptr = malloc(size);
        if (ptr == null)
          ynn();
        return ptr;
    }

    internal static unsafe void FreeMemory(void* _Ptr) {
        free(_Ptr);
    }

    internal static unsafe void TidyFacets(std._Fac_tidy_reg_t* a) {
        while (oof != null)
        {
            std._Fac_node* node = oof;
            // The first word of each node links to the next one. The head is advanced before the
            // node is freed so the link is never read from freed memory.
            oof = *(std._Fac_node**)oof;
            ylr(node);
            free((void*)node);
        }
    }

    /// <summary>
    /// Bit 1 decides whether the node is freed at all. Bit 4 then chooses the sized 16-byte delete
    /// instead of free.
    /// </summary>
    internal static unsafe void* ReleaseFacetNode(std._Fac_node* a, uint flags) {
        ylr(a);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
              free((void*)a);
            else
              delete((void*)a, 16ul);
        }

        return (void*)a;
    }

    internal static unsafe void RegisterFacetTidy() {
        _atexit_m(&ylx);
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle() => typeof(g.ThisModule).Module.ModuleHandle;

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken) {
        ModuleHandle module = GetThisModuleHandle();
        // The incoming value is a metadata token, not a callable address. It is resolved against
        // this module and replaced by the real entry point.
        RuntimeMethodHandle method = module.ResolveMethodHandle((int)(nint)methodToken);
        nint pointer = method.GetFunctionPointer();
        return (delegate*<void*>)pointer.ToPointer();
    }
}

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [UnsafeValueType]
    [NativeCppClass]
    internal struct NativeString
    {
        private long storage;
        [SpecialName]
        public static unsafe void AssignNativeString(NativeString* target, NativeString* source)
        {
            // A null target makes the assignment do nothing.
            if (target != null)
                Module1.abmu(target, source);
        }
    }
}

#endif

namespace Welvidex.Protection.Managed
{
    public class FloatingServerDataCs : IFloatingServerData
    {
        public string server;
        public string extraData;
        public FloatingServerDataCs()
        {
            this.server = string.Empty;
            // ExtraData starts as null while Server starts empty, so callers must handle a null
            // ExtraData.
            this.extraData = (string)null;
        }

        public virtual string Server
        {
            get => this.server;
        }

        public virtual string ExtraData
        {
            get => this.extraData;
        }
    }

    public class FlexeraFloatingServerDataCs : FloatingServerDataCs, IFloatingServerPortData
    {
        public string port;
        public FlexeraFloatingServerDataCs() : base()
        {
            this.port = string.Empty;
        }

        public virtual string Port
        {
            get => this.port;
        }
    }

    public abstract class LicenseDataCs : IDisposable
	{
		public string productName;
		public string key;
		public string serialNumber;
		public LicenseModeCs licenseMode;
		public string releaseVersion;
		public abstract int GetDaysLeft();
		public abstract string GetExpirationDate();
		public LicenseDataCs()
        {
            this.productName = string.Empty;
            this.key = string.Empty;
            this.serialNumber = string.Empty;
            // A new licence has no licence mode and empty strings until a derived class fills
            // them.
            this.licenseMode = LicenseModeCs.NoLic;
            this.releaseVersion = string.Empty;
        }

        private void ReleaseManagedResources()
        {
        }

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public virtual bool IsCryptlex() => false;
		
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public virtual bool IsFlex() => false;
		
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public virtual bool IsQlm() => false;

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public virtual bool IsNalpeiron() => false;

        protected virtual void Dispose([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseManagedResources();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            // Keeps the object reachable until Dispose has finished.
            GC.KeepAlive(this);
        }
    }

    public abstract partial class LicenseUtilityManagerCs : IFloatingServerRepository, IDisposable
    {
        public abstract LicenseSystem Type { get; }

        public abstract List<LicenseDataCs> GetAllActiveLicenses();

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public abstract bool ActivateOnline(
          string activationKey,
          string serialNumber,
          ref string errorMessage);

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public abstract bool ActivateOffline(
          string responseFilePath,
          ref string errorMessage);

        public abstract void SetLanguage(int languageId);

        public abstract string GetPrompt(int promptId, string fallback);

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public abstract bool CheckKey(
          string key,
          [MarshalAsAttribute(UnmanagedType.U1)] bool allowNamedAccount);

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public abstract bool RegisterFloatingServer(
          string serverName,
          string port,
          [MarshalAsAttribute(UnmanagedType.U1)] bool overwrite,
          [MarshalAsAttribute(UnmanagedType.U1)] bool testCheckout,
          out string error);

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public abstract bool UnregisterFloatingServer(
          string serverName,
          string port);

        public LicenseUtilityManagerCs()
        {
        }

        /// <summary>
        /// A fresh empty list is returned on each call, never null. Overrides supply real content.
        /// </summary>
        public virtual List<LicenseDataCs> GetCloudFloatingLicenses() => new List<LicenseDataCs>();

        public virtual IEnumerable<IFloatingServerData> GetFloatingServers() => (IEnumerable<IFloatingServerData>)new List<IFloatingServerData>();

        protected virtual void Dispose([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
