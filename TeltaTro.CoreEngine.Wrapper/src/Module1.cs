internal partial class Module1
{
    internal static unsafe std.xa* AsXaPointer(std.xa* self)
    {
        return self;
    }

    internal static unsafe Ixbemex.wa* ReadWaPointer(std.xu* self)
    {
        return (Ixbemex.wa*)(*(long*)self);
    }

    internal static unsafe Ixbemex.wa* LoadWaPointer(std.xu* self)
    {
        return (Ixbemex.wa*)(*(long*)self);
    }

    internal static unsafe std.xu* StoreWaPointer(std.xu* self, Ixbemex.wa* _Ptr)
    {
        *(long*)self = (long)_Ptr;
        return self;
    }

    internal static unsafe void OnNodeSelectionChanged(MIKeyListSetSelectionEventSink* self, Ixbemex.MITable* table, Ixbemex.NODE_RANGE* NodeRange, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bSelect)
    {
    }

    internal static unsafe void OnSubjectConnected(MIKeyListSetSelectionEventSink* self, Ixbemex.MISubject* pSubject, _GUID* guidEventSink)
    {
    }

    /// <summary>
    /// Converts the 8-byte value stored at self back into a GCHandle and returns its target cast to
    /// mKeyListSet. A null target comes back as null, and a target of another type throws
    /// InvalidCastException. A zero slot, as FreeKeyListHandle leaves it, throws
    /// InvalidOperationException during the conversion, before any target is read.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe TeltaTro.SelectionWrapper.mKeyListSet GetKeyListSet(yd* self)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        return (TeltaTro.SelectionWrapper.mKeyListSet)target.Target;
    }

    /// <summary>
    /// Does the same work as GetKeyListSet, so both return the same object for the same slot, with
    /// the same exceptions on a zero slot or a wrong target type.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe TeltaTro.SelectionWrapper.mKeyListSet ReadKeyListSet(yd* self)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        return (TeltaTro.SelectionWrapper.mKeyListSet)target.Target;
    }

    /// <summary>
    /// Frees the handle held in the slot so the mKeyListSet is no longer kept reachable through it.
    /// The slot is then zeroed, so a later get or free on the same slot fails on the zero handle
    /// instead of using a released one. Call it once for each SetKeyListHandle.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeKeyListHandle(yd* self)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        target.Free();
        *(long*)self = 0;
    }

    /// <summary>
    /// Allocates a normal GCHandle that keeps t reachable and writes its address into the first 8
    /// bytes of self. A handle already stored there is overwritten, not freed, so the slot should
    /// be zero or already freed before this call.
    /// </summary>
    internal static unsafe yd* SetKeyListHandle(yd* self, TeltaTro.SelectionWrapper.mKeyListSet t)
    {
        System.IntPtr ptr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)self = (long)ptr.ToPointer();
        return self;
    }

    /// <summary>
    /// Reads the base address from the first 8 bytes of self and adds _Pos elements of 8 bytes
    /// each. For example, base 1000 and _Pos 3 give 1024. Nothing checks _Pos against a length, so
    /// the caller must keep it within the stored elements.
    /// </summary>
    internal static unsafe Ixbemex.AllType** ElementAtYs(std.Opaque24B* self, ulong _Pos)
    {
        return (Ixbemex.AllType**)(*(long*)self + (long)(_Pos * 8UL));
    }

    /// <summary>
    /// Hands self to fka with a zero second argument and keeps no result.
    /// </summary>
    internal static unsafe void ClearEy(std.ey* self)
    {
        fka(self, 0UL);
    }

    internal static unsafe Ixbemex.AllType*** AsAllTypeArray(std.yt* self)
    {
        return (Ixbemex.AllType***)self;
    }

    internal static unsafe Ixbemex.AllType*** AsAllTypeArrayAlt(std.yt* self)
    {
        return (Ixbemex.AllType***)self;
    }

    internal static unsafe std.yu* AsYuPointer(std.yt* self)
    {
        return (std.yu*)self;
    }

    internal static unsafe std.yu* AsYuPointerAlt(std.yt* self)
    {
        return (std.yu*)self;
    }

    internal static unsafe std.yu* AsYuFromYv(std.NativeBlock24B* self)
    {
        return (std.yu*)self;
    }

    internal static unsafe std.yu* AsYuFromYvAlt(std.NativeBlock24B* self)
    {
        return (std.yu*)self;
    }

    /// <summary>
    /// Returns true for every input; self is never read, so a null pointer gives the same answer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AlwaysValid(MIExprResolvers* self)
    {
        return true;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the slot's 8 bytes and casts its target to
    /// mMIParameterCollection. A zero slot throws InvalidOperationException, and a target of
    /// another type throws InvalidCastException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe TeltaTro.DataAccessWrapper.mMIParameterCollection GetParameterCollection(abz* self)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        return (TeltaTro.DataAccessWrapper.mMIParameterCollection)target.Target;
    }

    /// <summary>
    /// Keeps the handle already in the slot and only replaces its target with t. No new handle is
    /// allocated and the slot value stays the same. The slot must already hold a live handle,
    /// normally from AllocParameterCollection; a zero slot throws when it is converted.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe abz* SetParameterCollection(abz* self, TeltaTro.DataAccessWrapper.mMIParameterCollection t)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        target.Target = t;
        return self;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot, so the collection is no longer held through it and a
    /// second free on the same slot throws on the zero value instead of freeing twice.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeParameterCollection(abz* self)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        target.Free();
        *(long*)self = 0;
    }

    /// <summary>
    /// Allocates a new handle for t and stores its address in the slot. Any earlier handle there is
    /// overwritten without being freed, so free it first.
    /// </summary>
    internal static unsafe abz* AllocParameterCollection(abz* self, TeltaTro.DataAccessWrapper.mMIParameterCollection t)
    {
        System.IntPtr ptr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)self = (long)ptr.ToPointer();
        return self;
    }

    /// <summary>
    /// Passes self and _Val straight to fmi; this wrapper adds nothing else.
    /// </summary>
    internal static unsafe void AssignResolverPointer(std.Opaque24H* self, PacketIdentifierResolver** _Val)
    {
        fmi(self, _Val);
    }

    internal static unsafe std.acc* AsAcc(std.acb* self)
    {
        return (std.acc*)self;
    }

    internal static unsafe void SwapResolverRange(std.Opaque24H* self, PacketIdentifierResolver** first, PacketIdentifierResolver** last)
    {
    }

    internal static unsafe std.acc* AsAccFromAcd(std.NativeBlock24H* self)
    {
        return (std.acc*)self;
    }

    internal static unsafe std.ace* AsAceFromAcb(std.acb* self)
    {
        return (std.ace*)self;
    }

    internal static unsafe std.ace* AsAceFromAcd(std.NativeBlock24H* self)
    {
        return (std.ace*)self;
    }

    internal static unsafe std.ace* AsAceFromAcbAlt(std.acb* self)
    {
        return (std.ace*)self;
    }

    internal static unsafe std.ace* AsAceFromAcdAlt(std.NativeBlock24H* self)
    {
        return (std.ace*)self;
    }

    internal static unsafe PacketIdentifierResolver** ForwardResolverPointer(PacketIdentifierResolver** _Arg)
    {
        return _Arg;
    }

    internal static unsafe PacketIdentifierResolver** IdentityResolverPointer(PacketIdentifierResolver** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Copies the 8-byte pointer value from value into _Ptr. The allocator argument is never
    /// touched.
    /// </summary>
    internal static unsafe void CopyResolverPointer(std.acc* allocator, PacketIdentifierResolver** _Ptr, PacketIdentifierResolver** value)
    {
        *(long*)_Ptr = *(long*)value;
    }

    /// <summary>
    /// Compares only the stored 8-byte positions, so two iterators are equal exactly when they hold
    /// the same address, whatever that address points to.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEqualIterator(std.ach* self, std.ach* _Right)
    {
        return (*(long*)self == *(long*)_Right);
    }

    /// <summary>
    /// Returns the position stored in the first 8 bytes of the iterator, typed as a pointer into
    /// the resolver pointer array.
    /// </summary>
    internal static unsafe PacketIdentifierResolver** DerefResolverPointer(std.aci* self)
    {
        return (PacketIdentifierResolver**)(*(long*)self);
    }

    /// <summary>
    /// Zeroes the stored position, leaving a null iterator, and returns self so the call can be
    /// chained.
    /// </summary>
    internal static unsafe std.aci* ResetIterator(std.aci* self)
    {
        *(long*)self = 0;
        return self;
    }

    internal static unsafe PacketIdentifierResolver*** AsResolverPointerArray(std.acb* self)
    {
        return (PacketIdentifierResolver***)self;
    }

    internal static unsafe void ClearResolverRange(std.Opaque24H* self, PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last)
    {
    }

    internal static unsafe void MoveResolverRange(std.Opaque24H* self, PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, PacketIdentifierResolver** _Dest)
    {
        // Reinterprets self as std.acc* and passes it, with the range and destination, to foi. The
        // value foi returns is dropped here; MoveResolverRangeResult returns it.
        foi(_First, _Last, _Dest, (std.acc*)self);
    }

    internal static unsafe PacketIdentifierResolver** MoveResolverRangeResult(std.Opaque24H* self, PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, PacketIdentifierResolver** _Dest)
    {
        return foi(_First, _Last, _Dest, (std.acc*)self);
    }

    /// <summary>
    /// Computes the address of element _Pos as the stored base plus _Pos * 8 bytes. For example,
    /// _Pos 4 lands 32 bytes past the base. No bounds are checked.
    /// </summary>
    internal static unsafe PacketIdentifierResolver** OffsetResolverPointer(std.Opaque24H* self, ulong _Pos)
    {
        return (PacketIdentifierResolver**)(*(long*)self + (long)(_Pos * 8UL));
    }

    /// <summary>
    /// This constant equals ulong.MaxValue / 8, which is 2^61 - 1: the largest count of 8-byte
    /// elements whose byte size still fits in a ulong. AllocateResolverBuffer and
    /// ClampResolverBytes test against the same bound.
    /// </summary>
    internal static unsafe ulong MaxResolverCount(std.Opaque24H* self)
    {
        return 2305843009213693951UL;
    }

    /// <summary>
    /// Copies the base address at the start of self into result, so result then points at element
    /// 0. Result is returned for chaining.
    /// </summary>
    internal static unsafe std.aci* CopyIterator(std.Opaque24H* self, std.aci* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe void DestroyResolverBuffer(std.Opaque24H* self)
    {
        fod(self);
    }

    /// <summary>
    /// Computes the byte size as _Count * 8. For a count above 2^61 - 1 the product wraps; for
    /// example 2^61 * 8 wraps to 0. The size is then forced to ulong.MaxValue, so an oversized
    /// request goes down the large-block path instead of looking like an empty one.
    /// </summary>
    internal static unsafe PacketIdentifierResolver** AllocateResolverBuffer(std.acc* self, ulong _Count)
    {
        ulong _Size = (_Count * 8UL);
        if ((2305843009213693951UL < _Count))
        {
            _Size = ulong.MaxValue;
        }

        void* _Ptr;
        // Picks the allocator from the byte size. 4096 or more goes to emk, 1 to 4095 goes to
        // AllocateMemory, and 0 returns null without calling either. For example, 600 elements
        // (4800 bytes) use emk, and 10 elements (80 bytes) use AllocateMemory. Callers must expect
        // null for a zero count.
        if (_Size >= 4096UL)
        {
            _Ptr = emk(_Size);
        }
        else if (_Size != 0UL)
        {
            _Ptr = AllocateMemory(_Size);
        }
        else
        {
            _Ptr = null;
        }

        return (PacketIdentifierResolver**)_Ptr;
    }

    internal static unsafe void AssignIterator(std.ach* self, std.ach* _Right)
    {
    }

    internal static unsafe PacketIdentifierResolver** DerefIterator(std.ach* self)
    {
        return (PacketIdentifierResolver**)(*(long*)self);
    }

    internal static unsafe std.ach* ResetIteratorHandle(std.ach* self)
    {
        *(long*)self = 0;
        return self;
    }

    /// <summary>
    /// Moves the stored position forward by one 8-byte element. No end check is made, so the caller
    /// must stop at the range end.
    /// </summary>
    internal static unsafe std.aci* AdvanceIterator(std.aci* self)
    {
        *(long*)self = (*(long*)self + 8);
        return self;
    }

    /// <summary>
    /// Stores _Parg as the iterator's position. _Pvector is accepted but never read.
    /// </summary>
    internal static unsafe std.aci* ResetIterator(std.aci* self, PacketIdentifierResolver** _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe ulong MaxResolverCountAcc(std.acc* allocator)
    {
        return 2305843009213693951UL;
    }

    internal static unsafe PacketIdentifierResolver*** AsResolverPointerArrayAlt(std.acb* self)
    {
        return (PacketIdentifierResolver***)self;
    }

    internal static unsafe std.acc* AsAccAlt(std.acb* self)
    {
        return (std.acc*)self;
    }

    internal static unsafe void ClearAcb(std.acb* self)
    {
    }

    /// <summary>
    /// Does the same as MoveResolverRange; the tag argument is not used, and foi's result is
    /// dropped.
    /// </summary>
    internal static unsafe void MoveResolverRangeTagged(std.Opaque24H* self, PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, PacketIdentifierResolver** _Dest, std.dc tag)
    {
        foi(_First, _Last, _Dest, (std.acc*)self);
    }

    internal static unsafe std.acc* AsAccFromAcdAlt(std.NativeBlock24H* self)
    {
        return (std.acc*)self;
    }

    /// <summary>
    /// Advances the stored position by 8 bytes, one pointer element, the same step as
    /// AdvanceIterator.
    /// </summary>
    internal static unsafe std.ach* AdvanceIteratorAch(std.ach* self)
    {
        *(long*)self = (*(long*)self + 8);
        return self;
    }

    /// <summary>
    /// Writes _Parg into the iterator and ignores _Pvector.
    /// </summary>
    internal static unsafe std.ach* ResetIteratorHandle(std.ach* self, PacketIdentifierResolver** _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe void FreeResolverRange(PacketIdentifierResolver** _First, PacketIdentifierResolver** _Last, std.acc* _Al)
    {
    }

    /// <summary>
    /// Subtracts the two stored addresses and shifts right by 3 to turn a byte distance into a
    /// count of 8-byte elements. For example, 40 bytes apart gives 5. If _Last lies before _First,
    /// the arithmetic shift gives a negative count: -40 becomes -5.
    /// </summary>
    internal static unsafe long CountResolverRange(PacketIdentifierResolver*** _First, PacketIdentifierResolver*** _Last)
    {
        return ((*(long*)_Last - *(long*)_First) >> 3);
    }

    internal static unsafe std.ace* IdentityAce(std.ace* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Applies the same clamp as AllocateResolverBuffer but only reports the byte size. _Count 10
    /// gives 80, and _Count 2^61 gives ulong.MaxValue instead of the wrapped 0.
    /// </summary>
    internal static ulong ClampResolverBytes(ulong _Count)
    {
        ulong _Maxsize = (_Count * 8UL);
        ulong clamped;
        if ((2305843009213693951UL < _Count))
        {
            clamped = ulong.MaxValue;
        }
        else
        {
            clamped = _Maxsize;
        }

        _Maxsize = clamped;
        return _Maxsize;
    }

    internal static unsafe std.acc* IdentityAcc(std.acc* self)
    {
        return self;
    }

    internal static unsafe void ReleaseResolverRange(PacketIdentifierResolver** first, PacketIdentifierResolver** last, std.acc* allocator, std.dc tag)
    {
    }

    internal static unsafe PacketIdentifierResolver** IdentityResolverIterator(PacketIdentifierResolver** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Computes the same element count as CountResolverRange; the iterator tag is not read.
    /// </summary>
    internal static unsafe long CountResolverRangeTagged(PacketIdentifierResolver*** _First, PacketIdentifierResolver*** _Last, std.random_access_iterator_tag tag)
    {
        return ((*(long*)_Last - *(long*)_First) >> 3);
    }

    internal static unsafe PacketIdentifierResolver** OffsetResolverIterator(PacketIdentifierResolver** _Src, long offset)
    {
        return _Src;
    }

    internal static unsafe std._Really_trivial_ptr_iterator_tag* ForwardIteratorTag(std._Really_trivial_ptr_iterator_tag* self, PacketIdentifierResolver*** first, PacketIdentifierResolver*** last)
    {
        return self;
    }

    /// <summary>
    /// Writes the address _UIt into the iterator slot _It.
    /// </summary>
    internal static unsafe void AssignResolverIterator(PacketIdentifierResolver*** _It, PacketIdentifierResolver** _UIt)
    {
        *(long*)_It = (long)_UIt;
    }

    /// <summary>
    /// Runs fst on the block first. Then, only when bit 0 of flags is set, it releases the 24-byte
    /// block itself with delete. For example, flags 1 or 3 delete it, while 0 or 2 only run fst.
    /// When the block has been deleted, the returned self must not be used.
    /// </summary>
    internal static unsafe void* DisposeVector(std.Opaque24L* self, uint flags)
    {
        fst(self);
        if (((flags & 1U) != 0U))
        {
            delete(self, 24UL);
        }

        return self;
    }

    internal static unsafe void OnTableSubjectConnected(MITableTableEventSink* self, Ixbemex.MISubject* pSubject, _GUID* guidEventSink)
    {
    }

    internal static unsafe void OnTableSaving(MITableTableEventSink* self, Ixbemex.MITable* pTable, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bSave)
    {
    }

    internal static unsafe void OnTableOpened(MITableTableEventSink* self, Ixbemex.MITable* pTable)
    {
    }

    internal static unsafe void OnTableClosed(MITableTableEventSink* self, Ixbemex.MITable* pTable)
    {
    }

    internal static unsafe void OnTableChanged(MITableTableEventSink* self, Ixbemex.MITable* pTable)
    {
    }

    /// <summary>
    /// Converts the slot back into a GCHandle and casts the target to mMITable. A zero slot throws
    /// InvalidOperationException, and a wrong target type throws InvalidCastException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe TeltaTro.DataAccessWrapper.mMITable GetTable(acs* self)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        return (TeltaTro.DataAccessWrapper.mMITable)target.Target;
    }

    /// <summary>
    /// Performs exactly the same lookup as GetTable.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe TeltaTro.DataAccessWrapper.mMITable GetTableAlt(acs* self)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        return (TeltaTro.DataAccessWrapper.mMITable)target.Target;
    }

    /// <summary>
    /// Replaces the target of the existing handle with t without allocating. The slot must already
    /// hold a live handle, normally from AllocTable.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe acs* SetTable(acs* self, TeltaTro.DataAccessWrapper.mMITable t)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        target.Target = t;
        return self;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot, so later lookups on this slot throw instead of
    /// reaching a released handle.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeTable(acs* self)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        target.Free();
        *(long*)self = 0;
    }

    /// <summary>
    /// Allocates a handle that keeps t reachable and stores it in the slot. A handle already there
    /// is overwritten without being freed.
    /// </summary>
    internal static unsafe acs* AllocTable(acs* self, TeltaTro.DataAccessWrapper.mMITable t)
    {
        System.IntPtr ptr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)self = (long)ptr.ToPointer();
        return self;
    }

    /// <summary>
    /// Computes the address of element _Pos as the stored base plus _Pos * 8. For example, _Pos 2
    /// gives base + 16. The range is not checked.
    /// </summary>
    internal static unsafe Ixbemex.MITable** ElementAtTable(std.Opaque24F* self, ulong _Pos)
    {
        return (Ixbemex.MITable**)(*(long*)self + (long)(_Pos * 8UL));
    }

    /// <summary>
    /// Passes the whole block to fsm; nothing else is done here.
    /// </summary>
    internal static unsafe void ClearTables(std.Opaque24F* self)
    {
        fsm(self);
    }

    /// <summary>
    /// Computes the address of element _Pos with 8-byte elements, like ElementAtTable, with no
    /// bounds check.
    /// </summary>
    internal static unsafe Ixbemex.MIAddColumnDef** ElementAtColumnDef(std.Opaque24D* self, ulong _Pos)
    {
        return (Ixbemex.MIAddColumnDef**)(*(long*)self + (long)(_Pos * 8UL));
    }

    /// <summary>
    /// Forwards self and _Val to frn.
    /// </summary>
    internal static unsafe void AssignColumnDef(std.Opaque24D* self, Ixbemex.MIAddColumnDef** _Val)
    {
        frn(self, _Val);
    }

    /// <summary>
    /// Passes the block to fsq.
    /// </summary>
    internal static unsafe void ClearColumnDefs(std.Opaque24D* self)
    {
        fsq(self);
    }

    /// <summary>
    /// Uses 4-byte elements rather than 8. For example, _Pos 5 gives base + 20. No bounds check is
    /// made.
    /// </summary>
    internal static unsafe uint* ElementAtUint(std.Opaque24L* self, ulong _Pos)
    {
        return (uint*)(*(long*)self + (long)(_Pos * 4UL));
    }

    /// <summary>
    /// Forwards to fru; AssignUintAlt sends the same arguments to frw instead.
    /// </summary>
    internal static unsafe void AssignUint(std.Opaque24L* self, uint* _Val)
    {
        fru(self, _Val);
    }

    internal static unsafe void AssignUintAlt(std.Opaque24L* self, uint* _Val)
    {
        frw(self, _Val);
    }

    /// <summary>
    /// Makes the same fst call that DisposeVector makes, but never releases the 24-byte block
    /// itself.
    /// </summary>
    internal static unsafe void ClearUints(std.Opaque24L* self)
    {
        fst(self);
    }

    internal static unsafe Ixbemex.MITable*** AsMiTableArray(std.aag* self)
    {
        return (Ixbemex.MITable***)self;
    }

    internal static unsafe Ixbemex.MITable*** AsMiTableArrayAlt(std.aag* self)
    {
        return (Ixbemex.MITable***)self;
    }

    internal static unsafe uint** AsUintPointerPointer(std.acv* self)
    {
        return (uint**)self;
    }

    internal static unsafe std.acw* AsAcwFromAcv(std.acv* self)
    {
        return (std.acw*)self;
    }

    internal static unsafe Ixbemex.MIAddColumnDef*** AsColumnDefArray(std.acx* self)
    {
        return (Ixbemex.MIAddColumnDef***)self;
    }

    internal static unsafe Ixbemex.MIAddColumnDef*** AsColumnDefArrayAlt(std.acx* self)
    {
        return (Ixbemex.MIAddColumnDef***)self;
    }

    internal static unsafe std.acy* AsAcyFromAcx(std.acx* self)
    {
        return (std.acy*)self;
    }

    internal static unsafe void SwapColumnDefs(std.Opaque24D* self, Ixbemex.MIAddColumnDef** first, Ixbemex.MIAddColumnDef** last)
    {
    }

    internal static unsafe void SwapUints(std.Opaque24L* self, uint* first, uint* last)
    {
    }

    internal static unsafe std.aah* AsAahFromAag(std.aag* self)
    {
        return (std.aah*)self;
    }

    internal static unsafe std.aah* AsAahFromAagAlt(std.aag* self)
    {
        return (std.aah*)self;
    }

    internal static unsafe std.aaj* AsAajFromAag(std.aag* self)
    {
        return (std.aaj*)self;
    }

    internal static unsafe void ClearAag(std.aag* self)
    {
    }

    internal static unsafe std.acw* AsAcwFromAcz(std.NativeBlock24L* self)
    {
        return (std.acw*)self;
    }

    internal static unsafe uint** AsUintPointerPointerAlt(std.acv* self)
    {
        return (uint**)self;
    }

    internal static unsafe std.ada* AsAdaFromAcv(std.acv* self)
    {
        return (std.ada*)self;
    }

    internal static unsafe std.ada* AsAdaFromAcvAlt(std.acv* self)
    {
        return (std.ada*)self;
    }

    internal static unsafe void ClearAcv(std.acv* self)
    {
    }

    internal static unsafe std.acy* AsAcyFromAdb(std.NativeBlock24D* self)
    {
        return (std.acy*)self;
    }

    internal static unsafe std.adc* AsAdcFromAcx(std.acx* self)
    {
        return (std.adc*)self;
    }

    internal static unsafe std.adc* AsAdcFromAcxAlt(std.acx* self)
    {
        return (std.adc*)self;
    }

    internal static unsafe void ClearAcx(std.acx* self)
    {
    }

    internal static unsafe void ReleaseTableRange(std.Opaque24F* self, Ixbemex.MITable** _First, Ixbemex.MITable** _Last)
    {
    }

    internal static unsafe void ReleaseColumnDefRange(std.Opaque24D* self, Ixbemex.MIAddColumnDef** _First, Ixbemex.MIAddColumnDef** _Last)
    {
    }

    internal static unsafe void ReleaseUintRange(std.Opaque24L* self, uint* _First, uint* _Last)
    {
    }

    internal static unsafe std.aah* AsAahFromAai(std.NativeBlock24F* self)
    {
        return (std.aah*)self;
    }

    internal static unsafe std.aah* AsAahFromAaiAlt(std.NativeBlock24F* self)
    {
        return (std.aah*)self;
    }

    internal static unsafe std.aaj* AsAajFromAai(std.NativeBlock24F* self)
    {
        return (std.aaj*)self;
    }

    internal static unsafe std.ada* AsAdaFromAcz(std.NativeBlock24L* self)
    {
        return (std.ada*)self;
    }

    internal static unsafe std.ada* AsAdaFromAczAlt(std.NativeBlock24L* self)
    {
        return (std.ada*)self;
    }

    internal static unsafe std.adc* AsAdcFromAdb(std.NativeBlock24D* self)
    {
        return (std.adc*)self;
    }

    internal static unsafe std.adc* AsAdcFromAdbAlt(std.NativeBlock24D* self)
    {
        return (std.adc*)self;
    }

    internal static unsafe Ixbemex.MIAddColumnDef** ForwardColumnDefPointer(Ixbemex.MIAddColumnDef** _Arg)
    {
        return _Arg;
    }

    internal static unsafe Ixbemex.MIAddColumnDef** IdentityColumnDefPointer(Ixbemex.MIAddColumnDef** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Copies the 8-byte pointer value from value into _Ptr. The allocator argument is not read.
    /// </summary>
    internal static unsafe void AssignColumnDefPointer(std.acy* allocator, Ixbemex.MIAddColumnDef** _Ptr, Ixbemex.MIAddColumnDef** value)
    {
        *(long*)_Ptr = *(long*)value;
    }

    internal static unsafe uint* ForwardUintPointer(uint* _Arg)
    {
        return _Arg;
    }

    internal static unsafe uint* IdentityUintPointer(uint* _Arg)
    {
        return _Arg;
    }

    internal static unsafe uint* IdentityUintPointerAlt(uint* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Copies 4 bytes through int pointers. The bit pattern is kept, so a uint above int.MaxValue
    /// arrives unchanged.
    /// </summary>
    internal static unsafe void AssignUintValue(std.acw* allocator, uint* _Ptr, uint* value)
    {
        *(int*)_Ptr = *(int*)value;
    }

    internal static unsafe uint* ForwardUintPointerAlt(uint* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Does the same 4-byte copy as AssignUintValue.
    /// </summary>
    internal static unsafe void AssignUintValueAlt(std.acw* allocator, uint* _Ptr, uint* value)
    {
        *(int*)_Ptr = *(int*)value;
    }

    internal static unsafe void FreeTableBuffer(Ixbemex.MITable** _First, Ixbemex.MITable** _Last, std.aaj* _Al)
    {
    }

    internal static unsafe void FreeColumnDefBuffer(Ixbemex.MIAddColumnDef** _First, Ixbemex.MIAddColumnDef** _Last, std.acy* _Al)
    {
    }

    internal static unsafe void FreeUintBuffer(uint* _First, uint* _Last, std.acw* _Al)
    {
    }

    internal static unsafe std.aaj* IdentityAaj(std.aaj* self)
    {
        return self;
    }

    /// <summary>
    /// Reinterprets self as std.acy* and hands the range to fvn. The result is dropped here;
    /// MoveColumnDefRangeResult returns it.
    /// </summary>
    internal static unsafe void MoveColumnDefRange(std.Opaque24D* self, Ixbemex.MIAddColumnDef** _First, Ixbemex.MIAddColumnDef** _Last, Ixbemex.MIAddColumnDef** _Dest)
    {
        fvn(_First, _Last, _Dest, (std.acy*)self);
    }

    internal static unsafe Ixbemex.MIAddColumnDef** MoveColumnDefRangeResult(std.Opaque24D* self, Ixbemex.MIAddColumnDef** _First, Ixbemex.MIAddColumnDef** _Last, Ixbemex.MIAddColumnDef** _Dest)
    {
        return fvn(_First, _Last, _Dest, (std.acy*)self);
    }

    /// <summary>
    /// Returns ulong.MaxValue / 8, the same 8-byte element bound that AllocateColumnDefBuffer
    /// checks.
    /// </summary>
    internal static unsafe ulong MaxColumnDefCount(std.Opaque24D* self)
    {
        return 2305843009213693951UL;
    }

    /// <summary>
    /// Follows the same scheme as AllocateResolverBuffer with 8-byte elements. The size is clamped
    /// to ulong.MaxValue above 2^61 - 1 elements. Sizes of 4096 or more go to emk, smaller non-zero
    /// sizes go to AllocateMemory, and 0 gives null. For example, 512 elements (4096 bytes) already
    /// take the emk path.
    /// </summary>
    internal static unsafe Ixbemex.MIAddColumnDef** AllocateColumnDefBuffer(std.acy* self, ulong _Count)
    {
        ulong _Size = (_Count * 8UL);
        if ((2305843009213693951UL < _Count))
        {
            _Size = ulong.MaxValue;
        }

        void* _Ptr;
        if (_Size >= 4096UL)
        {
            _Ptr = emk(_Size);
        }
        else if (_Size != 0UL)
        {
            _Ptr = AllocateMemory(_Size);
        }
        else
        {
            _Ptr = null;
        }

        return (Ixbemex.MIAddColumnDef**)_Ptr;
    }

    internal static unsafe std.acy* IdentityAcy(std.acy* self)
    {
        return self;
    }

    /// <summary>
    /// Reinterprets self as std.acw* and passes the range to fvp, dropping its result.
    /// </summary>
    internal static unsafe void MoveUintRange(std.Opaque24L* self, uint* _First, uint* _Last, uint* _Dest)
    {
        fvp(_First, _Last, _Dest, (std.acw*)self);
    }

    internal static unsafe uint* MoveUintRangeResult(std.Opaque24L* self, uint* _First, uint* _Last, uint* _Dest)
    {
        return fvp(_First, _Last, _Dest, (std.acw*)self);
    }

    /// <summary>
    /// This constant is ulong.MaxValue / 4, which is 2^62 - 1: the largest count of 4-byte elements
    /// whose byte size fits in a ulong. AllocateUintBuffer tests the same bound.
    /// </summary>
    internal static unsafe ulong MaxUintCount(std.Opaque24L* self)
    {
        return 4611686018427387903UL;
    }

    /// <summary>
    /// Uses 4 bytes per element. For example, 1024 elements make 4096 bytes and reach emk, while
    /// 1023 elements make 4092 bytes and use AllocateMemory. Counts above 2^62 - 1 would wrap, so
    /// they are clamped to ulong.MaxValue. A zero count returns null.
    /// </summary>
    internal static unsafe uint* AllocateUintBuffer(std.acw* self, ulong _Count)
    {
        ulong _Size = (_Count * 4UL);
        if ((4611686018427387903UL < _Count))
        {
            _Size = ulong.MaxValue;
        }

        void* _Ptr;
        if (_Size >= 4096UL)
        {
            _Ptr = emk(_Size);
        }
        else if (_Size != 0UL)
        {
            _Ptr = AllocateMemory(_Size);
        }
        else
        {
            _Ptr = null;
        }

        return (uint*)_Ptr;
    }

    internal static unsafe std.acw* IdentityAcw(std.acw* self)
    {
        return self;
    }

    internal static unsafe ulong MaxUintCountAcw(std.acw* allocator)
    {
        return 4611686018427387903UL;
    }

    internal static unsafe std.acw* AsAcwFromAcvAlt(std.acv* self)
    {
        return (std.acw*)self;
    }

    internal static unsafe ulong MaxColumnDefCountAcy(std.acy* allocator)
    {
        return 2305843009213693951UL;
    }

    internal static unsafe std.acy* AsAcyFromAcxAlt(std.acx* self)
    {
        return (std.acy*)self;
    }

    /// <summary>
    /// Does the same as MoveColumnDefRange; the tag is not read.
    /// </summary>
    internal static unsafe void MoveColumnDefRangeTagged(std.Opaque24D* self, Ixbemex.MIAddColumnDef** _First, Ixbemex.MIAddColumnDef** _Last, Ixbemex.MIAddColumnDef** _Dest, std.dc tag)
    {
        fvn(_First, _Last, _Dest, (std.acy*)self);
    }

    /// <summary>
    /// Does the same as MoveUintRange; the tag is not read.
    /// </summary>
    internal static unsafe void MoveUintRangeTagged(std.Opaque24L* self, uint* _First, uint* _Last, uint* _Dest, std.dc tag)
    {
        fvp(_First, _Last, _Dest, (std.acw*)self);
    }

    internal static unsafe std.acw* AsAcwFromAczAlt(std.NativeBlock24L* self)
    {
        return (std.acw*)self;
    }

    internal static unsafe std.acy* AsAcyFromAdbAlt(std.NativeBlock24D* self)
    {
        return (std.acy*)self;
    }

    internal static unsafe void ReleaseTableRangeTagged(Ixbemex.MITable** first, Ixbemex.MITable** last, std.aaj* allocator, std.dc tag)
    {
    }

    internal static unsafe void ReleaseColumnDefRangeTagged(Ixbemex.MIAddColumnDef** first, Ixbemex.MIAddColumnDef** last, std.acy* allocator, std.dc tag)
    {
    }

    internal static unsafe void ReleaseUintRangeTagged(uint* first, uint* last, std.acw* allocator, std.dc tag)
    {
    }

    /// <summary>
    /// Divides the byte distance by 8 using a shift. For example, 24 bytes gives 3, and a reversed
    /// range gives a negative count.
    /// </summary>
    internal static unsafe long CountColumnDefRange(Ixbemex.MIAddColumnDef*** _First, Ixbemex.MIAddColumnDef*** _Last)
    {
        return ((*(long*)_Last - *(long*)_First) >> 3);
    }

    /// <summary>
    /// Shifts by 2 because the elements are 4-byte uints. For example, 12 bytes apart gives 3, and
    /// -12 gives -3.
    /// </summary>
    internal static unsafe long CountUintRange(uint** _First, uint** _Last)
    {
        return ((*(long*)_Last - *(long*)_First) >> 2);
    }

    /// <summary>
    /// Clamps the uint byte size like AllocateUintBuffer. _Count 7 gives 28, and any count above
    /// 2^62 - 1 gives ulong.MaxValue.
    /// </summary>
    internal static ulong ClampUintBytes(ulong _Count)
    {
        ulong _Maxsize = (_Count * 4UL);
        ulong clamped;
        if ((4611686018427387903UL < _Count))
        {
            clamped = ulong.MaxValue;
        }
        else
        {
            clamped = _Maxsize;
        }

        _Maxsize = clamped;
        return _Maxsize;
    }

    internal static unsafe Ixbemex.MIAddColumnDef** IdentityColumnDefIterator(Ixbemex.MIAddColumnDef** _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe long CountColumnDefRangeTagged(Ixbemex.MIAddColumnDef*** _First, Ixbemex.MIAddColumnDef*** _Last, std.random_access_iterator_tag tag)
    {
        return ((*(long*)_Last - *(long*)_First) >> 3);
    }

    internal static unsafe Ixbemex.MIAddColumnDef** OffsetColumnDefIterator(Ixbemex.MIAddColumnDef** _Src, long offset)
    {
        return _Src;
    }

    internal static unsafe std._Really_trivial_ptr_iterator_tag* ForwardColumnDefIteratorTag(std._Really_trivial_ptr_iterator_tag* self, Ixbemex.MIAddColumnDef*** first, Ixbemex.MIAddColumnDef*** last)
    {
        return self;
    }

    /// <summary>
    /// Stores the address _UIt into the iterator slot _It.
    /// </summary>
    internal static unsafe void AssignColumnDefIterator(Ixbemex.MIAddColumnDef*** _It, Ixbemex.MIAddColumnDef** _UIt)
    {
        *(long*)_It = (long)_UIt;
    }

    internal static unsafe uint* IdentityUintIterator(uint* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe long CountUintRangeTagged(uint** _First, uint** _Last, std.random_access_iterator_tag tag)
    {
        return ((*(long*)_Last - *(long*)_First) >> 2);
    }

    internal static unsafe uint* OffsetUintIterator(uint* _Src, long offset)
    {
        return _Src;
    }

    internal static unsafe std._Really_trivial_ptr_iterator_tag* ForwardUintIteratorTag(std._Really_trivial_ptr_iterator_tag* self, uint** first, uint** last)
    {
        return self;
    }

    /// <summary>
    /// Stores the address _UIt into _It, the 4-byte-element counterpart of AssignColumnDefIterator.
    /// </summary>
    internal static unsafe void AssignUintIterator(uint** _It, uint* _UIt)
    {
        *(long*)_It = (long)_UIt;
    }

    internal static unsafe std.ey* AsEyFromSpecification(Ixbemex.MISpecification* self)
    {
        return (std.ey*)self;
    }

    /// <summary>
    /// The &amp;&amp; operators short-circuit. fzx runs only if fzt returns true, and fzv runs only
    /// if both earlier checks pass. The result is true only when all three return true. Reordering
    /// the checks changes which calls run, not the final answer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CheckTableAccess(Ixbemex.MITableMetadata* self, int iRead, int iReadAll, int iEdit)
    {
        int allowed;
        if ((fzt(self, iRead) && fzx(self, iReadAll) && fzv(self, iEdit)))
        {
            allowed = 1;
        }
        else
        {
            allowed = 0;
        }

        return (allowed != 0);
    }

    /// <summary>
    /// Returns hfa's result unchanged for the given map point, image point and label.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TestPointLabel(Ixbemex.MITableMetadata* self, Ixbemex.DPNT pntMap, Ixbemex.LPNT pntImg, char* pcLabel)
    {
        return hfa(self, pntMap, pntImg, pcLabel);
    }

    /// <summary>
    /// Allocates a GCHandle with a null target and stores it in the first 8 bytes of self. A later
    /// target assignment can then reuse this handle instead of allocating one. The handle still has
    /// to be freed like any other.
    /// </summary>
    internal static unsafe Ixbemex.WMSMapDefinition* InitMapDefinition(Ixbemex.WMSMapDefinition* self)
    {
        System.IntPtr ptr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(((object)(null)));
        *(long*)self = (long)ptr.ToPointer();
        return self;
    }

    /// <summary>
    /// Calls gdb on self reinterpreted as ads* and returns the same pointer.
    /// </summary>
    internal static unsafe MIAdoDotNetDataTable* DisposeDataTable(MIAdoDotNetDataTable* self)
    {
        gdb(((ads*)self));
        return self;
    }

    /// <summary>
    /// Calls gcx on self reinterpreted as adr* and returns self unchanged.
    /// </summary>
    internal static unsafe MIAdoDotNetIDbCommand* DisposeCommand(MIAdoDotNetIDbCommand* self)
    {
        gcx(((adr*)self));
        return self;
    }

    /// <summary>
    /// The slot is the start of self read as adq*, and it must hold a live handle. Afterwards the
    /// slot is zero, so a later GetObjectHandle on this object throws instead of returning a stale
    /// target.
    /// </summary>
    internal static unsafe MIAdoDotNetObject* DisposeAdoObject(MIAdoDotNetObject* self)
    {
        // Releases the handle stored in the slot and clears it.
        FreeObjectHandle(((adq*)self));
        return self;
    }

    /// <summary>
    /// Rebuilds the handle from the slot and casts its target to WmsClient. A zero slot throws
    /// InvalidOperationException, and a null target returns null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe TeltaTro.Wms.WmsClient GetWmsClient(adp* self)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        return (TeltaTro.Wms.WmsClient)target.Target;
    }

    /// <summary>
    /// Replaces the target of the handle already in the slot. No handle is allocated, so the slot
    /// must hold a live one from AllocWmsClientHandle or CopyWmsClientHandle.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe adp* SetWmsClient(adp* self, TeltaTro.Wms.WmsClient t)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        target.Target = t;
        return self;
    }

    /// <summary>
    /// Frees this slot's handle and zeroes the slot. A handle made for another slot by
    /// CopyWmsClientHandle stays valid.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeWmsClient(adp* self)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        target.Free();
        *(long*)self = 0;
    }

    /// <summary>
    /// Allocates a new handle for r's target instead of copying r's handle value, so self and r
    /// each own their own handle. Each must be freed once, and freeing one does not affect the
    /// other. If r's slot is zero, the conversion throws before self is written.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe adp* CopyWmsClientHandle(adp* self, adp* r)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)r);
        System.IntPtr ptr;
        System.Runtime.InteropServices.GCHandle source = (System.Runtime.InteropServices.GCHandle)handle;
        ptr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(source.Target);
        *(long*)self = (long)ptr.ToPointer();
        return self;
    }

    /// <summary>
    /// Allocates a handle that keeps t reachable and stores it in self. Any earlier handle there is
    /// overwritten without being freed.
    /// </summary>
    internal static unsafe adp* AllocWmsClientHandle(adp* self, TeltaTro.Wms.WmsClient t)
    {
        System.IntPtr ptr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)self = (long)ptr.ToPointer();
        return self;
    }

    /// <summary>
    /// Returns the target as object with no cast, so any stored type, or null after
    /// InitObjectHandle, comes back as it is.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe object GetObjectHandle(adq* self)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        return target.Target;
    }

    /// <summary>
    /// Swaps the target of the existing handle for t. The slot must already hold a handle, for
    /// example from InitObjectHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe adq* SetObjectHandle(adq* self, object t)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        target.Target = t;
        return self;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot; DisposeAdoObject relies on this call.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeObjectHandle(adq* self)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        target.Free();
        *(long*)self = 0;
    }

    /// <summary>
    /// Allocates a handle whose target is null, so SetObjectHandle can later fill it without
    /// allocating. Until then, GetObjectHandle returns null.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe adq* InitObjectHandle(adq* self)
    {
        System.IntPtr ptr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(((object)(null)));
        *(long*)self = (long)ptr.ToPointer();
        return self;
    }

    /// <summary>
    /// Casts the target to System.Data.IDbCommand. An object that does not implement it throws
    /// InvalidCastException, and a zero slot throws InvalidOperationException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Data.IDbCommand GetDbCommand(adr* self)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        return (System.Data.IDbCommand)target.Target;
    }

    /// <summary>
    /// Replaces the command held by the existing handle with t, keeping the same handle. The slot
    /// must already be live.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe adr* SetDbCommand(adr* self, System.Data.IDbCommand t)
    {
        System.IntPtr handle = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        target.Target = t;
        return self;
    }
}
