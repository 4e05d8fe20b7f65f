internal partial class Module1
{
    /// <summary>
    /// Returns the end of the written destination range, _Dest plus the byte length of [_First,
    /// _Last); upm does the copy and the allocator is not used. For example, _First 0x1000, _Last
    /// 0x1010 and _Dest 0x2000 give 0x2010.
    /// </summary>
    internal static unsafe sbyte* CopyBytesUninitialized(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.IAllocator* _Al)
    {
        upm(_First, _Last, _Dest);
        return (sbyte*)((nint)_Last - (nint)_First + (nint)_Dest);
    }

    internal static unsafe sbyte* DereferenceBytePointer(sbyte** _It)
    {
        return *_It;
    }

    internal static unsafe sbyte** ForwardBytePointerRef(sbyte** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same result as CopyBytesUninitialized, but the bytes go through qsc instead of upm. The
    /// returned pointer is still _Dest + (_Last - _First).
    /// </summary>
    internal static unsafe sbyte* MoveBytesUninitialized(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.IAllocator* _Al)
    {
        qsc(_First, _Last, _Dest);
        return (sbyte*)((nint)_Last - (nint)_First + (nint)_Dest);
    }

    internal static unsafe sbyte* ReadBytePointer(sbyte** _It)
    {
        return *_It;
    }

    internal static unsafe sbyte* UnfancyBytePointer(sbyte* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyAtz(std.atz* self)
    {
    }

    internal static unsafe void DestroyAtuRange(std.atu* self, sbyte* first, sbyte* last)
    {
    }

    /// <summary>
    /// Reads the byte that value points to and writes it to _Obj, so both pointers must be valid.
    /// </summary>
    internal static unsafe void ConstructByte(sbyte* _Obj, sbyte* value)
    {
        *_Obj = *value;
    }

    internal static unsafe void ConstructByteWithAllocator(std.IAllocator* allocator, sbyte* _Ptr, sbyte* value)
    {
        *_Ptr = *value;
    }

    /// <summary>
    /// Same steps and result as CopyBytesUninitialized: upm copies, and the end of the destination
    /// range is returned.
    /// </summary>
    internal static unsafe sbyte* UninitializedCopyBytes(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.IAllocator* _Al)
    {
        upm(_First, _Last, _Dest);
        return (sbyte*)((nint)_Last - (nint)_First + (nint)_Dest);
    }

    internal static unsafe sbyte* GetBytePointer(sbyte** _It)
    {
        return *_It;
    }

    internal static unsafe sbyte* MoveBytePointer(sbyte* _Val)
    {
        return _Val;
    }

    internal static unsafe sbyte* ForwardBytePointer(sbyte* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructByteInPlace(std.IAllocator* allocator, sbyte* _Ptr, sbyte* value)
    {
        *_Ptr = *value;
    }

    internal static unsafe sbyte* PassBytePointer(sbyte* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void StoreByte(std.IAllocator* allocator, sbyte* _Ptr, sbyte* value)
    {
        *_Ptr = *value;
    }

    /// <summary>
    /// Checks run in a fixed order, and each failure sets errno to the same code it returns. A zero
    /// _SourceSize returns 0 before either pointer is looked at, so null pointers pass when nothing
    /// is to be copied.
    /// </summary>
    internal static unsafe int MemmoveSecure(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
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

        // A destination smaller than the source is refused as a whole and nothing is copied. For
        // example, _DestinationSize 8 with _SourceSize 16 returns 34.
        if (_DestinationSize < _SourceSize)
        {
            *_errno() = 34;
            _invalid_parameter_noinfo();
            return 34;
        }

        // memmove allows the source and destination ranges to overlap.
        memmove(_Destination, _Source, _SourceSize);
        return 0;
    }

    internal static unsafe void CallRhq()
    {
        rhq();
    }

    /// <summary>
    /// The size and tag are ignored; the caller's storage address comes back unchanged.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, bx.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Calls yqy on the stream with two fixed values, then returns the same pointer so calls can
    /// chain.
    /// </summary>
    internal static unsafe std.ios_base* Hex(std.ios_base* _Iosbase)
    {
        yqy(_Iosbase, 2048, 3584);
        return _Iosbase;
    }

    /// <summary>
    /// The first 8 bytes of the count object are read as a pointer-sized value. uqg runs only when
    /// that value is non-zero, so an empty count releases nothing.
    /// </summary>
    internal static unsafe void ReleaseSharedCount(boost.detail.shared_count* self)
    {
        ulong counter = (ulong)(*(long*)self);
        if (counter != 0L)
        {
            uqg(counter);
        }
    }

    internal static unsafe boost.optional_ns.in_place_init_t* InitInPlaceInitTag(boost.optional_ns.in_place_init_t* self, boost.optional_ns.in_place_init_t.init_tag tag)
    {
        return self;
    }

    internal static unsafe boost.optional_ns.in_place_init_if_t* InitInPlaceInitIfTag(boost.optional_ns.in_place_init_if_t* self, boost.optional_ns.in_place_init_if_t.init_tag tag)
    {
        return self;
    }

    /// <summary>
    /// Does in one call what InitCrcRemainder, ProcessCrcBytes and GetCrcChecksum do in sequence
    /// with a starting value of uint.MaxValue. Reflecting all 32 bits of uint.MaxValue gives
    /// uint.MaxValue again, and the result of uxa is complemented before it is returned.
    /// </summary>
    internal static unsafe uint GetHash(byte* buf, ulong nBufLen)
    {
        return ~uxa(ReflectBits(uint.MaxValue, 32), buf, nBufLen);
    }

    /// <summary>
    /// Lazily creates the single manager stored in g_pApplicationProductsManager and returns it on
    /// every later call. The 72 bytes are allocated first and then constructed by usa.
    /// </summary>
    internal static unsafe Welvidex.Protection.Native.WelvidexApplicationProductManager* GetApplicationProductManager()
    {
        if (g_pApplicationProductsManager == null)
        {
            var memory = (Welvidex.Protection.Native.WelvidexApplicationProductManager*)@new(72ul);
            Welvidex.Protection.Native.WelvidexApplicationProductManager* ptr;
            bool constructed = false;
            // If usa throws, constructed is still false, so the finally block frees the 72-byte
            // block and the exception reaches the caller. The global stays null, so the next call
            // tries again.
            try
            {
                ptr = memory != null ? usa(memory) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(memory, 72ul);
                }
            }

            // The pointer is stored before use(ptr) runs. If @new returned null, null is stored
            // and the next call tries to create it again.
            g_pApplicationProductsManager = ptr;
            use(ptr);
        }

        return g_pApplicationProductsManager;
    }

    internal static unsafe bool CheckApplicationProductManager(Welvidex.Protection.Native.WelvidexApplicationProductManager* manager)
    {
        return false;
    }

    /// <summary>
    /// Both outputs are reset first, so every false return leaves buildNumber at 0 and
    /// releaseVersion at null. Only the first ApplicationProductMapping element is read. For
    /// example, Build="42" Release="2.1" gives 42, "2.1" and true.
    /// </summary>
    internal static bool ReadProductsXmlBuild(System.String xmlPath, ref int buildNumber, ref System.String releaseVersion)
    {
        buildNumber = 0;
        releaseVersion = null;
        // A blank path or a missing file returns false without opening anything.
        if (!string.IsNullOrWhiteSpace(xmlPath) && System.IO.File.Exists(xmlPath))
        {
            try
            {
                var xmlDocument = new System.Xml.XmlDocument();
                xmlDocument.Load(xmlPath);
                var elementsByTagName = xmlDocument.GetElementsByTagName("ApplicationProductMapping");
                if (elementsByTagName.Count == 0)
                {
                    return false;
                }

                System.Xml.XmlNode? xmlNode = elementsByTagName[0];
                System.Xml.XmlNode? xmlNode2 = xmlNode?.Attributes != null ? xmlNode!.Attributes!.GetNamedItem("Build") : null;
                // Success depends only on Build parsing as an int. Build="abc" or a missing Build
                // returns false, and Release is then never read.
                if (xmlNode2 != null && (object)xmlNode2!.Value != null && int.TryParse(xmlNode2!.Value!, out int build))
                {
                    buildNumber = build;
                    // Release is optional. Without it the method still returns true and
                    // releaseVersion stays null.
                    System.Xml.XmlNode? xmlNode3 = xmlNode?.Attributes != null ? xmlNode!.Attributes!.GetNamedItem("Release") : null;
                    if (xmlNode3 != null && (object)xmlNode3!.Value != null)
                    {
                        releaseVersion = xmlNode3!.Value!;
                    }

                    return true;
                }
            }
            catch (System.Exception ex)
            {
                // Load or parse errors are written to the trace output and the error log, then
                // reported as false and not rethrown.
                System.Diagnostics.Trace.WriteLine(ex.Message);
                Welvidex.Protection.Managed.Logger.LogError(ex.Message);
            }
            return false;
        }

        return false;
    }

    /// <summary>
    /// Makes sure xmlPath holds the newest copy of the file kept under
    /// CommonApplicationData\Welvidex\Data. Without checkEnabled it then reports only whether the
    /// file exists. With checkEnabled it requires an Enabled attribute that parses as true.
    /// </summary>
    internal static bool PrepareProductsXml(string xmlPath, string xmlFileName, bool checkEnabled)
    {
        string text = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Welvidex", "Data", xmlFileName);
        if (System.IO.File.Exists(text))
        {
            // The copy steps here are outside any try block, so File.Copy errors reach the caller.
            if (!System.IO.File.Exists(xmlPath))
            {
                System.IO.File.Copy(text, xmlPath, true);
                Welvidex.Protection.Managed.Logger.LogAction(xmlFileName + " was missing from user data, so it was copied from program data", Welvidex.Protection.Managed.LogActionCode.ProductsXmlCreatedFromLocalSource);
            }
            else
            {
                string releaseVersion = null;
                int buildNumber = 0;
                int buildNumber2 = 0;
                // The result for the program data file is ignored. If that file cannot be read,
                // buildNumber stays 0, and the user file is replaced only when it is itself
                // invalid.
                ReadProductsXmlBuild(text, ref buildNumber, ref releaseVersion);
                // releaseVersion is shared by both calls and ends with the user file's value; only
                // the build numbers are compared.
                bool userFileValid = ReadProductsXmlBuild(xmlPath, ref buildNumber2, ref releaseVersion);
                // An invalid user file or a lower build causes an overwrite. For example, program
                // build 12 and user build 10 copy the file and log "from build 10 to build 12"; a
                // user build of 12 or more is kept.
                if (!userFileValid || buildNumber2 < buildNumber)
                {
                    System.IO.File.Copy(text, xmlPath, true);
                    Welvidex.Protection.Managed.Logger.LogAction(xmlFileName + " was updated from the program data folder to the user data folder, from build " + buildNumber2 + " to build " + buildNumber, Welvidex.Protection.Managed.LogActionCode.ProductsXmlUpdatedFromLocalSource);
                }
            }
        }

        // Reached even when the program data file is absent, so an existing user file is still
        // used.
        if (!System.IO.File.Exists(xmlPath))
        {
            return false;
        }

        if (checkEnabled)
        {
            try
            {
                var xmlDocument = new System.Xml.XmlDocument();
                xmlDocument.Load(xmlPath);
                var elementsByTagName = xmlDocument.GetElementsByTagName("ApplicationProductMapping");
                if (elementsByTagName.Count == 0)
                {
                    return false;
                }

                System.Xml.XmlNode? xmlNode = elementsByTagName[0];
                System.Xml.XmlNode? xmlNode2 = xmlNode?.Attributes != null ? xmlNode!.Attributes!.GetNamedItem("Enabled") : null;
                // Enabled must parse with bool.TryParse, so "true" or "False" in any letter case
                // works. A missing or unparsable value returns false.
                if (xmlNode2 != null && (object)xmlNode2!.Value != null && bool.TryParse(xmlNode2!.Value!, out var result))
                {
                    if (result)
                    {
                        Welvidex.Protection.Managed.Logger.LogAction("Using test products xml file", Welvidex.Protection.Managed.LogActionCode.UsingTestProductsXml);
                    }

                    return result;
                }
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
                Welvidex.Protection.Managed.Logger.LogError(ex.Message);
            }
            return false;
        }

        // With checkEnabled off, the file's content is not read; existence alone gives true.
        return true;
    }

    /// <summary>
    /// Only url is reset at the start. releaseVersion keeps the caller's value on every false
    /// return.
    /// </summary>
    internal static bool ReadProductsXmlUrl(string xmlPath, ref string url, ref string releaseVersion)
    {
        url = null;
        if (!System.IO.File.Exists(xmlPath))
        {
            return false;
        }

        try
        {
            var xmlDocument = new System.Xml.XmlDocument();
            xmlDocument.Load(xmlPath);
            var elementsByTagName = xmlDocument.GetElementsByTagName("ApplicationProductMapping");
            if (elementsByTagName.Count == 0)
            {
                return false;
            }

            System.Xml.XmlNode? xmlNode = elementsByTagName[0];
            System.Xml.XmlNode? xmlNode2 = xmlNode?.Attributes != null ? xmlNode!.Attributes!.GetNamedItem("Url") : null;
            System.Xml.XmlNode? xmlNode3 = xmlNode?.Attributes != null ? xmlNode!.Attributes!.GetNamedItem("Release") : null;
            // Both Url and Release must be present and non-empty. If either is missing, neither
            // output is written.
            if (xmlNode2 != null && !string.IsNullOrEmpty(xmlNode2!.Value) && xmlNode3 != null && !string.IsNullOrEmpty(xmlNode3!.Value))
            {
                url = xmlNode2!.Value!;
                releaseVersion = xmlNode3!.Value!;
                return true;
            }
        }
        catch (System.Exception ex)
        {
            System.Diagnostics.Trace.WriteLine(ex.Message);
            Welvidex.Protection.Managed.Logger.LogError(ex.Message);
        }
        return false;
    }

    /// <summary>
    /// Downloads the file to the local path xml and checks it with ReadProductsXmlBuild. A blank
    /// url or xml path returns false with buildNumber 0 and touches no file.
    /// </summary>
    internal static bool DownloadProductsXml(string url, string xml, string expectedRelease, ref int buildNumber)
    {
        string releaseVersion = null;
        buildNumber = 0;
        if (!string.IsNullOrWhiteSpace(url) && !string.IsNullOrWhiteSpace(xml))
        {
            bool result = false;
            // This sets the protocol list for the whole process, not just for this client.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls13;
            using var webClient = new System.Net.WebClient();
            // The current user's default network credentials are sent with the request.
            webClient.UseDefaultCredentials = true;
            try
            {
                // The old file is deleted before the download starts, so it does not survive a
                // failed download.
                if (System.IO.File.Exists(xml))
                {
                    System.IO.File.Delete(xml);
                }

                webClient.DownloadFile(url, xml);
                releaseVersion = null;
                // A null expectedRelease accepts any release; otherwise the Release attribute must
                // match exactly. buildNumber is set from the downloaded file even when the release
                // check fails, and the file stays on disk.
                result = ReadProductsXmlBuild(xml, ref buildNumber, ref releaseVersion) && (expectedRelease == null || releaseVersion == expectedRelease);
            }
            catch (System.Exception ex)
            {
                result = false;
                System.Diagnostics.Trace.WriteLine(ex.Message);
                Welvidex.Protection.Managed.Logger.LogError(ex.Message);
            }

            // Only a successful, validated download is logged as an action; failures are logged
            // only through the catch block.
            if (result)
            {
                Welvidex.Protection.Managed.Logger.LogAction("Products xml downloaded from " + url, Welvidex.Protection.Managed.LogActionCode.OnlineProductsXmlDownloaded);
            }

            return result;
        }

        return false;
    }

    /// <summary>
    /// Two iterators are equal when the first 8 bytes of each, the stored node pointer, are equal.
    /// </summary>
    internal static unsafe bool IteratorsEqual(std.auz* self, std.auz* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    internal static unsafe std.ala* InitializeAla(std.ala* self)
    {
        stz((std.aln*)self);
        return self;
    }

    /// <summary>
    /// uvn's 8-byte result is written into the caller's iterator storage, which is then returned.
    /// </summary>
    internal static unsafe std.avb* FindInAva(std.ava* self, std.avb* result, std.en* _Keyval)
    {
        *(long*)result = uvn(self, _Keyval);
        return result;
    }

    /// <summary>
    /// Copies the first 8 bytes of the container into the iterator, making it point at the head
    /// node.
    /// </summary>
    internal static unsafe std.avb* GetAvaHead(std.ava* self, std.avb* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe boost.exception_detail.error_info_container* GetErrorInfoContainer(boost.exception_detail.aur* self)
    {
        return *(boost.exception_detail.error_info_container**)self;
    }

    /// <summary>
    /// Passes the pointer value stored in x to uto, which updates self.
    /// </summary>
    internal static unsafe boost.exception_detail.aur* CopyErrorInfoPointer(boost.exception_detail.aur* self, boost.exception_detail.aur* x)
    {
        uto(self, *(long*)x);
        return self;
    }

    /// <summary>
    /// Zeroes the stored pointer, so GetErrorInfoContainer returns null afterwards.
    /// </summary>
    internal static unsafe boost.exception_detail.aur* InitErrorInfoPointer(boost.exception_detail.aur* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Reinterprets both objects as std.ale and uses AssignAle, including its guard against
    /// self-assignment.
    /// </summary>
    internal static unsafe std.akq* AssignAkq(std.akq* self, std.akq* _Right)
    {
        AssignAle((std.ale*)self, (std.ale*)_Right);
        return self;
    }

    /// <summary>
    /// Works like FindInAva, but the 8-byte result comes from uvs.
    /// </summary>
    internal static unsafe std.ala* FindInAle(std.ale* self, std.ala* result, std.en* _Keyval)
    {
        *(long*)result = uvs(self, _Keyval);
        return result;
    }

    internal static unsafe Welvidex.Protection.Native.CryptlexProduct* GetFirstCryptlexProduct(std.aig* self)
    {
        return *(Welvidex.Protection.Native.CryptlexProduct**)self;
    }

    internal static unsafe void PushCryptlexProduct(std.aig* self, Welvidex.Protection.Native.CryptlexProduct* _Val)
    {
        uvw(self, _Val);
    }

    /// <summary>
    /// Only the node pointer is kept; the list argument is ignored. InitAuzIterator and
    /// InitAvvIterator follow the same pattern.
    /// </summary>
    internal static unsafe std.avb* InitAvbIterator(std.avb* self, std.avn* node, std.avo* list)
    {
        *(ulong*)self = (ulong)node;
        return self;
    }

    internal static unsafe std.auz* InitAuzIterator(std.auz* self, std.avn* node, std.avo* list)
    {
        *(ulong*)self = (ulong)node;
        return self;
    }

    internal static unsafe sbyte* PassByteValuePointer(sbyte* _Val)
    {
        return _Val;
    }

    internal static unsafe std.avv* InitAvvIterator(std.avv* self, std.avn* _Pnode, std.avo* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe void OrphanAvoNode(std.avo* self, std.avn* _Ptr)
    {
    }

    internal static unsafe std.avo* GetAvoOfAva(std.ava* self)
    {
        return (std.avo*)self;
    }

    internal static unsafe std.avo* GetAvoOfAvaAlt(std.ava* self)
    {
        return (std.avo*)self;
    }

    internal static unsafe std.avw* GetAvwOfAva(std.ava* self)
    {
        return (std.avw*)self;
    }

    internal static unsafe void OrphanAljNode(std.alj* self, std.ali* _Ptr)
    {
    }

    internal static unsafe std.alj* GetAljOfAle(std.ale* self)
    {
        return (std.alj*)self;
    }

    /// <summary>
    /// Self-assignment returns at once, so utv never runs on the object that uwf would then read
    /// from. Otherwise utv runs on self before uwf takes the contents of _Right.
    /// </summary>
    internal static unsafe std.ale* AssignAle(std.ale* self, std.ale* _Right)
    {
        if (self == _Right)
        {
            return self;
        }

        utv(self);
        uwf(self, _Right);
        return self;
    }

    internal static unsafe std.aiw* GetAiwOfAig(std.aig* self)
    {
        return (std.aiw*)self;
    }

    internal static int EndOfFile()
    {
        return -1;
    }

    /// <summary>
    /// Maps -1 to 0 and leaves every other value alone, so the result never equals EndOfFile's -1.
    /// </summary>
    internal static int NotEndOfFile(int _Meta)
    {
        if (_Meta != -1)
        {
            return _Meta;
        }

        return 0;
    }

    internal static bool IntTypesEqual(int _Left, int _Right)
    {
        return _Left == _Right;
    }

    /// <summary>
    /// Widening through byte gives 0 to 255. For example, sbyte -1 becomes 255 and not -1, so a
    /// real byte never compares equal to EndOfFile.
    /// </summary>
    internal static int CharToInt(sbyte _Ch)
    {
        return (byte)_Ch;
    }

    /// <summary>
    /// Keeps only the low 8 bits. For example, 255 becomes -1 and 256 becomes 0.
    /// </summary>
    internal static sbyte IntToChar(int _Meta)
    {
        return (sbyte)_Meta;
    }

    internal static bool CharsEqual(sbyte _Left, sbyte _Right)
    {
        return _Left == _Right;
    }

    internal static unsafe std.avw* GetAvwOfSlot88(std.Slot88* self)
    {
        return (std.avw*)self;
    }

    /// <summary>
    /// Moves the stored pointer by _Off two-byte elements. For example, _Off 3 adds 6 bytes and
    /// _Off -1 subtracts 2.
    /// </summary>
    internal static unsafe std.qx* AdvanceQx(std.qx* self, long _Off)
    {
        *(long*)self = *(long*)self + _Off * 2;
        return self;
    }

    /// <summary>
    /// Maps mode bits to a new bit set. Bit 1 clear gives 4, bit 2 clear adds 2, bit 8 keeps 8 and
    /// bit 4 becomes 16. For example, _Mode 0 gives 6, _Mode 1 gives 2, _Mode 3 gives 0 and _Mode
    /// 12 gives 30.
    /// </summary>
    internal static int TranslateOpenMode(int _Mode)
    {
        int flags = 0;
        flags = (_Mode & 1) != 0 ? 0 : 4;
        if ((_Mode & 2) == 0)
        {
            flags |= 2;
        }

        if ((_Mode & 8) != 0)
        {
            flags |= 8;
        }

        if ((_Mode & 4) != 0)
        {
            flags |= 16;
        }

        return flags;
    }

    internal static unsafe std.alt* GetAltOfAle(std.ale* self)
    {
        return (std.alt*)self;
    }

    internal static unsafe std.ig* GetIgOfAle(std.ale* self)
    {
        return (std.ig*)self;
    }

    internal static unsafe std.ig* GetIgOfAleAlt(std.ale* self)
    {
        return (std.ig*)self;
    }

    internal static unsafe std.aiw* GetAiwOfSlot57(std.Slot57* self)
    {
        return (std.aiw*)self;
    }

    /// <summary>
    /// Same two-byte stepping as AdvanceQx.
    /// </summary>
    internal static unsafe std.qg* AdvanceQg(std.qg* self, long _Off)
    {
        *(long*)self = *(long*)self + _Off * 2;
        return self;
    }

    internal static unsafe std.ig* GetIgOfAmf(std.amf* self)
    {
        return (std.ig*)self;
    }

    internal static unsafe std.ig* GetIgOfAmfAlt(std.amf* self)
    {
        return (std.ig*)self;
    }

    internal static unsafe std.alt* GetAltOfSlot87(std.Slot87* self)
    {
        return (std.alt*)self;
    }

    /// <summary>
    /// The running value is kept in reflected form, so ProcessCrcBytes can feed it straight to uxa.
    /// GetCrcChecksum later complements it.
    /// </summary>
    internal static unsafe boost.awf* InitCrcRemainder(boost.awf* self, uint init_rem)
    {
        *(int*)self = (int)ReflectBits(init_rem, 32);
        return self;
    }

    internal static unsafe void ProcessCrcBytes(boost.awf* self, void* buffer, ulong byte_count)
    {
        *(int*)self = (int)uxa((uint)(*(int*)self), (byte*)buffer, byte_count);
    }

    internal static unsafe uint GetCrcChecksum(boost.awf* self)
    {
        // The final value is the bitwise complement of the register. With the same start and
        // bytes, this matches GetHash.
        return (uint)~*(int*)self;
    }

    internal static unsafe Welvidex.Protection.Native.CryptlexProduct* EmplaceCryptlexProduct(std.aig* products, std.en* firstText, std.en* secondText, std.en* thirdText, std.en* fourthText, bool* flag, int* firstNumber, int* secondNumber)
    {
        return uyh(products, firstText, secondText, thirdText, fourthText, flag, firstNumber, secondNumber);
    }

    internal static unsafe std.avd* PassAvd(std.avd* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Compares the pointed-to values as unsigned 64-bit numbers, not the addresses of the slots.
    /// On a tie, _Left is returned.
    /// </summary>
    internal static unsafe sbyte** MaxBytePointer(sbyte** _Left, sbyte** _Right)
    {
        if ((ulong)(*(long*)_Left) < (ulong)(*(long*)_Right))
        {
            return _Right;
        }

        return _Left;
    }

    internal static unsafe std.aig* PassAig(std.aig* _Val)
    {
        return _Val;
    }

    internal static unsafe void PropagateAiwOnSwap(std.aiw* _Left, std.aiw* _Right)
    {
    }

    internal static unsafe void VerifyQgRange(std.qg* _First, std.qg* _Last)
    {
    }

    internal static unsafe char* PassCharPointer(char* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.avo* PassAvo(std.avo* _Val)
    {
        return _Val;
    }

    internal static unsafe std.avo* PassAvoAlt(std.avo* _Val)
    {
        return _Val;
    }

    internal static unsafe std.alj* PassAlj(std.alj* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ale* PassAle(std.ale* _Val)
    {
        return _Val;
    }

    internal static unsafe void PropagateAltOnSwap(std.alt* _Left, std.alt* _Right)
    {
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.avl* PassAvlPointer(std.avl* self, std.avl* other)
    {
        return self;
    }

    internal static uint NoReflect(uint x)
    {
        return x;
    }

    internal static uint Reflect32(uint x)
    {
        return ReflectBits(x, 32);
    }

    internal static unsafe void ReleaseAyb(std.ayb* self)
    {
        uxm((std.Slot27*)self);
    }

    internal static unsafe void ReleaseAyd(std.ayd* self)
    {
        uxn((std.Slot28*)self);
    }

    /// <summary>
    /// Same limit as MaxSizeAvw and the count check in AllocateAvnNodes.
    /// </summary>
    internal static unsafe ulong MaxSizeAva(std.ava* self)
    {
        return 88686269585142075uL;
    }

    internal static unsafe ulong MaxSizeAle(std.ale* self)
    {
        return 153722867280912930uL;
    }

    /// <summary>
    /// Same limit as MaxSizeAiw and the count checks in AllocateCryptlexProductArray and
    /// GetCryptlexProductArraySize.
    /// </summary>
    internal static unsafe ulong MaxSizeAig(std.aig* self)
    {
        return 128102389400760775uL;
    }

    internal static unsafe std.avw* GetAvwOfAvaAlt(std.ava* self)
    {
        return (std.avw*)self;
    }

    internal static unsafe ulong MaxSizeAvw(std.avw* allocator)
    {
        return 88686269585142075uL;
    }

    internal static unsafe ulong MaxSizeAlt(std.alt* allocator)
    {
        return 153722867280912930uL;
    }

    internal static unsafe ulong MaxSizeAiw(std.aiw* allocator)
    {
        return 128102389400760775uL;
    }

    internal static unsafe std.avw* GetAvwOfSlot88Alt(std.Slot88* self)
    {
        return (std.avw*)self;
    }

    /// <summary>
    /// Fixed starting value for the register, the same one GetHash starts from.
    /// </summary>
    internal static unsafe uint GetCrcInitialRemainder(boost.awf* self)
    {
        return uint.MaxValue;
    }

    internal static unsafe int* PassIntPointer(int* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// *_Val is an sbyte, so the range test passes only for 0 to 127. A negative byte returns _Last
    /// without searching, and a value of 65 searches for code unit 65.
    /// </summary>
    internal static unsafe char* FindChar(char* _First, char* _Last, sbyte* _Val)
    {
        if (*_Val >= 0 && *_Val <= 65535)
        {
            return (char*)__std_find_trivial_2(_First, _Last, (ushort)(*_Val));
        }

        return _Last;
    }

    /// <summary>
    /// No range check is made here. Casting a negative sbyte to ushort sign-extends, so -1 removes
    /// code unit 65535.
    /// </summary>
    internal static unsafe char* RemoveChar(char* _First, char* _Last, sbyte _Val)
    {
        return (char*)__std_remove_2(_First, _Last, (ushort)_Val);
    }

    /// <summary>
    /// Returns the old pointer and stores the new one in its place; the old value is returned, not
    /// freed.
    /// </summary>
    internal static unsafe std.avn* ExchangeAvnPointer(std.avn** _Val, std.avn** _New_val)
    {
        std.avn* result = *_Val;
        *(long*)_Val = *(long*)_New_val;
        return result;
    }

    internal static unsafe Welvidex.Protection.Native.CryptlexProduct** PassCryptlexProductPointerRef(Welvidex.Protection.Native.CryptlexProduct** _Arg)
    {
        return _Arg;
    }

    internal static unsafe Welvidex.Protection.Native.CryptlexProduct* ReadCryptlexProductPointer(Welvidex.Protection.Native.CryptlexProduct** _It)
    {
        return *_It;
    }

    internal static unsafe Welvidex.Protection.Native.CryptlexProduct* PassCryptlexProduct(Welvidex.Protection.Native.CryptlexProduct* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same exchange as ExchangeAvnPointer, but the new value is read through a void** slot.
    /// </summary>
    internal static unsafe std.ali* ExchangeAliPointer(std.ali** _Val, void** _New_val)
    {
        std.ali* result = *_Val;
        *(long*)_Val = *(long*)_New_val;
        return result;
    }

    internal static unsafe void DestroyAvnPointer(std.avn** _Obj)
    {
    }

    internal static unsafe std.ayo* PassAyo(std.ayo* _Val)
    {
        return _Val;
    }

    internal static unsafe std.avn* ExchangeAvnPointerWithVoid(std.avn** _Val, void** _New_val)
    {
        std.avn* result = *_Val;
        *(long*)_Val = *(long*)_New_val;
        return result;
    }

    /// <summary>
    /// Reverses the low word_length bits by swapping pairs from both ends inward. A pair is flipped
    /// only when exactly one of its bits is set. For example, x 0b0001 with word_length 4 becomes
    /// 0b1000, and bits above word_length are left alone.
    /// </summary>
    internal static uint ReflectBits(uint x, int word_length)
    {
        var msb_mask = 1u << word_length - 1;
        var lsb_mask = 1u;
        while (msb_mask > lsb_mask)
        {
            var bit_pair_mask = msb_mask | lsb_mask;
            var masked_bits = bit_pair_mask & x;
            if (masked_bits == msb_mask || masked_bits == lsb_mask)
            {
                x ^= bit_pair_mask;
            }

            msb_mask >>= 1;
            lsb_mask <<= 1;
        }

        return x;
    }

    /// <summary>
    /// Reads the count through the pointer, then uses the size rules of
    /// AllocateCryptlexProductArray.
    /// </summary>
    internal static unsafe Welvidex.Protection.Native.CryptlexProduct* AllocateCryptlexProducts(std.aiw* _Al, ulong* _Count)
    {
        return AllocateCryptlexProductArray(_Al, (ulong)(*(long*)_Count));
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.aqj* PassAqjPointer(std.aqj* self, std.aqj* other)
    {
        return self;
    }

    internal static ulong GetTableSize()
    {
        return 256uL;
    }

    internal static unsafe std.ig* GetIgOfAva(std.ava* self)
    {
        return (std.ig*)self;
    }

    internal static unsafe void OrphanCryptlexProductRange(std.aig* self, Welvidex.Protection.Native.CryptlexProduct* first, Welvidex.Protection.Native.CryptlexProduct* last)
    {
    }

    internal static unsafe Welvidex.Protection.Native.CryptlexProduct* AllocateCryptlexProductArray(std.aiw* allocator, ulong _Count)
    {
        if (_Count > 128102389400760775L)
        {
            oqk();
        }

        ulong size = _Count * 144u;
        return (Welvidex.Protection.Native.CryptlexProduct*)((size != 0L) ? ((size < 4096L) ? @new(size) : opx(size)) : null);
    }

    internal static unsafe std.ig* GetIgOfAyt(std.ayt* self)
    {
        return (std.ig*)self;
    }

    internal static unsafe std.avn* AllocateAvnNodes(std.avw* allocator, ulong _Count)
    {
        if (_Count > 88686269585142075L)
        {
            oqk();
        }

        ulong size = _Count * 208;
        return (std.avn*)((size != 0L) ? ((size < 4096L) ? @new(size) : opx(size)) : null);
    }

    /// <summary>
    /// Because the value is an sbyte, this is true exactly for 0 to 127 and false for every
    /// negative byte.
    /// </summary>
    internal static unsafe bool IsCharInRange(sbyte* _Val)
    {
        if (*_Val >= 0 && *_Val <= 65535)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Like RemoveChar, this has no range check, so a negative byte such as -1 searches for code
    /// unit 65535.
    /// </summary>
    internal static unsafe char* FindCharUnchecked(char* _First, char* _Last, sbyte _Val)
    {
        return (char*)__std_find_trivial_2(_First, _Last, (ushort)_Val);
    }

    internal static unsafe std.en* GetKeyOfAyo(std.ayo* _Val)
    {
        return (std.en*)_Val;
    }

    internal static unsafe std.avn** PassAvnPointerRef(std.avn** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void StoreAvnPointer(std.avn** _Obj, std.avn** value)
    {
        *(long*)_Obj = *(long*)value;
    }

    internal static unsafe std.avn** PassAvnPointerRefAlt(std.avn** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Always frees 208 bytes, the size of one node from AllocateAvnNodes.
    /// </summary>
    internal static unsafe void DeallocateAvnNode(std.avw* _Al, std.avn* _Ptr)
    {
        ulong nodeSize = 208;
        delete(_Ptr, nodeSize);
    }

    internal static unsafe std.en* GetKeyOfAlb(std.alb* _Val)
    {
        return (std.en*)_Val;
    }

    internal static unsafe void StoreAliPointer(std.ali** _Obj, std.ali** value)
    {
        *(long*)_Obj = *(long*)value;
    }

    internal static unsafe std.ali** PassAliPointerRef(std.ali** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void CopyConstructCryptlexProduct(std.aiw* allocator, Welvidex.Protection.Native.CryptlexProduct* _Ptr, Welvidex.Protection.Native.CryptlexProduct* source)
    {
        urs(_Ptr, source);
    }

    internal static unsafe Welvidex.Protection.Native.CryptlexProduct* GetCryptlexProductPointer(Welvidex.Protection.Native.CryptlexProduct** _It)
    {
        return *_It;
    }

    /// <summary>
    /// Delegates to EmplaceInAleAtHead, which reads the head node.
    /// </summary>
    internal static unsafe std.ali* EmplaceInAle(std.ale* self, std.alb* _Val)
    {
        return EmplaceInAleAtHead(self, _Val);
    }

    /// <summary>
    /// Bitwise polynomial division: each step puts one dividend bit into the top of the register,
    /// shifts, and xors in the divisor when the top bit was set. For example, register_length 16
    /// gives msb_mask 0x8000.
    /// </summary>
    internal static unsafe void UpdateCrcModuloWord(int register_length, uint* remainder, ushort new_dividend_bits, uint truncated_divisor, int word_length, bool reflect)
    {
        uint msb_mask = (uint)(1L << register_length - 1);
        // When reflect is false the bits go through vbv first, and the loop always takes bits from
        // the lowest position.
        ushort shifted_dividend_bits = reflect ? new_dividend_bits : vbv(new_dividend_bits, word_length);
        int bits_left = word_length;
        // A word_length of 0 leaves the remainder unchanged.
        if (word_length != 0)
        {
            do
            {
                // Xor the remainder with the next dividend bit moved to the high position,
                // shift the remainder left and xor in the divisor when the high bit was set.
                *remainder ^= (shifted_dividend_bits & 0x01) != 0 ? msb_mask : 0u;
                bool remainder_msb_set = (*remainder & msb_mask) != 0u;
                uint shifted = *remainder << 1;
                *remainder = shifted ^ (remainder_msb_set ? truncated_divisor : 0u);
                bits_left--;
                shifted_dividend_bits >>= 1;
            }
            while (bits_left != 0);
        }
    }

    internal static ushort ReflectOptionally16(ushort x, bool reflect, int word_length)
    {
        return reflect ? vbv(x, word_length) : x;
    }

    internal static uint ReflectOptionally32(uint x, bool reflect, int word_length)
    {
        // For example, with reflect true, x 1 and word_length 8 gives 0x80; with reflect false, x
        // is returned unchanged.
        return reflect ? ReflectBits(x, word_length) : x;
    }

    /// <summary>
    /// Gives the byte size for _Count products at 144 bytes each, with the same limit check as
    /// AllocateCryptlexProductArray. For example, 2 gives 288.
    /// </summary>
    internal static ulong GetCryptlexProductArraySize(ulong _Count)
    {
        if (_Count > 128102389400760775L)
        {
            oqk();
        }

        return _Count * 144;
    }

    /// <summary>
    /// Gives the byte size for _Count nodes at 208 bytes each, with the AllocateAvnNodes limit. For
    /// example, 3 gives 624.
    /// </summary>
    internal static ulong GetAvnArraySize(ulong _Count)
    {
        if (_Count > 88686269585142075L)
        {
            oqk();
        }

        return _Count * 208;
    }

    internal static unsafe void ConstructCryptlexProduct(
        std.aiw* allocator,
        Welvidex.Protection.Native.CryptlexProduct* _Ptr,
        std.en* firstText,
        std.en* secondText,
        std.en* thirdText,
        std.en* fourthText,
        bool* flag,
        int* firstNumber,
        int* secondNumber)
    {
        // The flag and both numbers are read through their pointers and passed by value; *flag !=
        // false turns the stored value into a bool.
        urs(_Ptr, firstText, secondText, thirdText, fourthText, *flag != false, *firstNumber, *secondNumber);
    }

    internal static unsafe std.avn** MoveAvnPointerRef(std.avn** _Val)
    {
        return _Val;
    }

    internal static unsafe std.avn** ForwardAvnPointerRef(std.avn** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ali** ForwardAliPointerRef(std.ali** _Arg)
    {
        return _Arg;
    }

    internal static unsafe Welvidex.Protection.Native.CryptlexProduct* ForwardCryptlexProduct(Welvidex.Protection.Native.CryptlexProduct* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void MoveConstructCryptlexProduct(std.aiw* allocator, Welvidex.Protection.Native.CryptlexProduct* _Ptr, Welvidex.Protection.Native.CryptlexProduct* source)
    {
        urs(_Ptr, source);
    }

    internal static unsafe Welvidex.Protection.Native.CryptlexProduct* MoveCryptlexProduct(Welvidex.Protection.Native.CryptlexProduct* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ali* EmplaceInAleAtHead(std.ale* self, std.alb* value)
    {
        // The first 8 bytes of the container hold the head node, which vcb receives together with
        // the value.
        std.ali* pnode = *(std.ali**)self;
        return vcb((std.alt*)self, pnode, value);
    }
}
