/*
 * Unsafe helpers that reproduce small pieces of MFC and ATL behaviour over raw pointers. Strings
 * are reference-counted buffers whose CStringData header sits 16 bytes before the character
 * pointer, and every write path goes through PrepareWrite2 to unshare or grow that buffer. Pointer
 * lists are walked with position handles that are really node pointers, and archive helpers read
 * or write depending on the archive's mode bit. CreatePersistent turns a format number into a
 * heap-built handler, and several accessors read fields at fixed byte offsets, so those offsets
 * must match the real layouts of the application, frame, customer and exporter objects.
 */
using DRARATEC.Domain.Component;
using DRARATEC.Presentation.Services.Registration;
using DRARATEC.Presentation.Views.NetDialogs;
using DRARATEC.Presentation.Views.Windows;
using DRARATEC.Services.Database;
using DRARATEC.Services.Persistent;

/// <summary>
/// Native helpers for strings, lists, archives, windows and the persistence factory.
/// </summary>
internal static unsafe partial class Module {

	private const int E_OUTOFMEMORY = -2147024882;
	private const uint RT_STRING = 6;
	private const uint WM_SETFONT = 0x0030;
	private const uint WM_MDIACTIVATE = 0x0222;
	private const uint EM_SETSEL = 0x00B1;
	private const uint EM_SCROLLCARET = 0x00B7;
	private const uint TVIF_STATE = 0x0008;
	private const uint HDM_GETITEMA = 0x1203;

	/// <summary>
	/// Bit in CArchive.m_nMode that marks a loading archive; IsStoring returns 1 only when this bit
	/// is clear.
	/// </summary>
	private const int ArchiveLoadFlag = 1;
	/// <summary>
	/// Size of the CStringData header (nRefs, nDataLength, nAllocLength and the rest) that precedes
	/// m_pszData; helpers subtract it to reach the header.
	/// </summary>
	private const int StringDataSize = 16;
	/// <summary>
	/// Byte offset of the inline storage inside a CTempBuffer; when m_p points there, no heap block
	/// was taken.
	/// </summary>
	private const int TempBufferFixedOffset = 4;
	private const int CustomerFieldsOffset = 4;
	private const int CustomerFieldCount = 8;
	private const int NoteSecondFieldOffset = 4;
	private const uint NoteTypeSize = 8u;
	/// <summary>
	/// Chunk limit so chunk * NoteTypeSize fits in a signed 32-bit byte count: 268435455 * 8 =
	/// 2147483640.
	/// </summary>
	private const uint MaxNoteTypesPerBlock = 268435455u;
	private const uint PointerSize = 4u;
	/// <summary>
	/// Same limit for 4-byte elements: 536870911 * 4 = 2147483644, just under int.MaxValue.
	/// </summary>
	private const uint MaxPointersPerBlock = 536870911u;
	private const int ExportPricesCsvOffset = 20;
	private const int AppDocTemplateOffset = 1024;
	private const int AppSilentModeOffset = 162;
	private const int AppDebugModeOffset = 161;
	private const int MainFrameRegistratorOffset = 388;
	private const int MainFrameModeTypeOffset = 2048;
	private const int MainFrameSecondaryModeTypeOffset = 2052;

	public static void AtlThrow(int hr) {
		// Out-of-memory HRESULTs become a memory exception; every other code is passed to
		// AfxThrowOleException.
		if(hr == E_OUTOFMEMORY) {
			AfxThrowMemoryException();
		}
		AfxThrowOleException(hr);
	}

	public static ATL.ATLSTRINGRESOURCEIMAGE* GetStringResourceImage(HINSTANCE__* instance, uint id) {
		// String resources are grouped in blocks of 16, so the block id is (id >> 4) + 1 passed as
		// an integer resource pointer; for id 35 that is 2 + 1 = 3. Returns null when the block is
		// missing.
		HRSRC__* resource = FindResourceA(instance, (sbyte*)((id >> 4) + 1u), (sbyte*)RT_STRING);
		if(resource == null) {
			return null;
		}
		return GetStringResourceImage(instance, resource, id);
	}

	public static CObject* ConstructObject(CObject* obj) {
		// Returns the pointer unchanged; no fields are initialised here.
		return obj;
	}

	public static void DestroyObject(CObject* obj) {
	}

	public static void SerializeCustomer(CCustomer* customer, CArchive* archive) {
		// Eight consecutive CStringT fields start 4 bytes into the customer; they are read or
		// written in the same fixed order, which is what keeps a stored archive loadable.
		ATL.CStringT* fields = (ATL.CStringT*)((byte*)customer + CustomerFieldsOffset);
		bool storing = IsStoring(archive) != 0;

		for(int i = 0; i < CustomerFieldCount; ++i) {
			if(storing) {
				// Each archive call returns the archive, which is fed to the next iteration.
				archive = ArchiveWriteString(archive, &fields[i]);
			} else {
				archive = ArchiveReadString(archive, &fields[i]);
			}
		}
	}

	public static ATL.CStringT* ConstructString(ATL.CStringT* str, ATL.CStringT* source) {
		// Steps back 16 bytes from the source's characters to its header, clones it with
		// CloneStringData, then points this string just past the new header.
		ATL.CStringData* data = CloneStringData((ATL.CStringData*)(((ATL.CSimpleStringT*)source)->m_pszData - StringDataSize));
		((ATL.CSimpleStringT*)str)->m_pszData = (sbyte*)data + StringDataSize;
		return str;
	}

	public static ATL.CStringT* Assign(ATL.CStringT* str, ATL.CStringT* source) {
		AssignSimpleString((ATL.CSimpleStringT*)str, (ATL.CSimpleStringT*)source);
		return str;
	}

	public static ATL.CStringT* Assign(ATL.CStringT* str, sbyte* source) {
		// A null source is treated as an empty string of length 0.
		int length = (source == null) ? 0 : (int)strlen(source);
		SetString((ATL.CSimpleStringT*)str, source, length);
		return str;
	}

	public static int LoadString(ATL.CStringT* str, uint id) {
		// Returns 0 when no loaded module holds the string; otherwise the result of the
		// three-argument LoadString.
		HINSTANCE__* instance = AfxFindStringResourceHandle(id);
		if(instance == null) {
			return 0;
		}
		return LoadString(str, instance, id);
	}

	public static sbyte* GetString(ATL.CSimpleStringT* str) {
		return str->m_pszData;
	}

	public static sbyte* GetBuffer(ATL.CSimpleStringT* str, int minBufferLength) {
		ATL.CStringData* data = (ATL.CStringData*)(str->m_pszData - StringDataSize);
		// The OR is negative when nRefs > 1 (buffer shared) or nAllocLength < minBufferLength;
		// with nRefs 1, alloc 10, min 20 it is 0 | -10, so PrepareWrite2 runs. Otherwise the
		// current buffer is reused.
		if(((1 - data->nRefs) | (data->nAllocLength - minBufferLength)) < 0) {
			PrepareWrite2(str, minBufferLength);
		}
		// Re-reads m_pszData because PrepareWrite2 may have moved the characters.
		return str->m_pszData;
	}

	public static void DestroyTempBuffer(ATL.CTempBuffer* buffer) {
		// Frees only when m_p differs from the inline storage, so a buffer that never left its
		// fixed area is not passed to free.
		if((void*)buffer->m_p != (void*)((byte*)buffer + TempBufferFixedOffset)) {
			FreeHeap(buffer);
		}
	}

	public static std.basic_string* CopyConstructString(std.basic_string* str, std.basic_string* right) {
		// Resets the target to the empty small-buffer state (capacity 15, size 0, terminator)
		// before copying.
		str->_Myres = 15;
		str->_Mysize = 0;
		str->_Bx._Buf[0] = 0;
		// Offset 0 with count uint.MaxValue copies all of right.
		AssignSubstring(str, right, 0u, uint.MaxValue);
		return str;
	}

	public static void FreeHeapPointer(ATL.CHeapPtr* pointer) {
		free(pointer->m_pData);
	}

	public static bool CheckImplicitLoad(ATL.CStringT* str, void* resource) {
		bool loaded = false;
		// A non-null value whose bits above the low 16 are zero is treated as an integer resource
		// id, not as a text pointer; for example 0x0065 gives id 101.
		if(resource != null && ((ulong)resource >> 16) == 0) {
			uint id = (uint)((ulong)resource & 0xFFFF);
			HINSTANCE__* instance = AfxFindStringResourceHandle(id);
			if(instance != null) {
				LoadString(str, instance, id);
			}
			// Returns true for any such id even when no module holds the string; str is then left
			// unchanged.
			loaded = true;
		}
		return loaded;
	}

	public static ATL.CSimpleStringT* ConstructSimpleString(ATL.CSimpleStringT* str, ATL.CSimpleStringT* source) {
		ATL.CStringData* data = (ATL.CStringData*)(source->m_pszData - StringDataSize);
		// Same sharing as ConstructString, working on CSimpleStringT directly.
		str->m_pszData = (sbyte*)CloneStringData(data) + StringDataSize;
		return str;
	}

	public static sbyte* PrepareWrite(ATL.CSimpleStringT* str, int length) {
		ATL.CStringData* data = (ATL.CStringData*)(str->m_pszData - StringDataSize);
		// Same shared-or-too-small test as GetBuffer; callers must use the returned pointer, not a
		// cached one.
		if(((1 - data->nRefs) | (data->nAllocLength - length)) < 0) {
			PrepareWrite2(str, length);
		}
		return str->m_pszData;
	}

	public static void FreeHeap(ATL.CTempBuffer* buffer) {
		free(buffer->m_p);
	}

	public static void AllocateHeapPointer(ATL.CHeapPtr* pointer, uint bytes) {
		// A failed malloc throws through AtlThrow, so m_pData is only set to a non-null block.
		sbyte* memory = (sbyte*)malloc(bytes);
		if(memory == null) {
			AtlThrow(E_OUTOFMEMORY);
		}
		pointer->m_pData = memory;
	}

	public static void SetString(ATL.CSimpleStringT* str, sbyte* source) {
		int length = (source == null) ? 0 : (int)strlen(source);
		SetString(str, source, length);
	}

	public static void PrepareWrite2(ATL.CSimpleStringT* str, int length) {
		// Unshares or grows the buffer so it can hold at least length characters.
		ATL.CStringData* data = (ATL.CStringData*)(str->m_pszData - StringDataSize);

		// Length is raised to the current data length so forking or growing never cuts existing
		// characters.
		if(data->nDataLength > length) {
			length = data->nDataLength;
		}

		// A shared buffer is forked into a private copy instead of being grown in place.
		if(data->nRefs > 1) {
			ForkString(str, length);
		} else if(data->nAllocLength < length) {
			// Growth doubles small buffers and adds 1024 to large ones, then takes at least
			// length: alloc 600, length 700 gives 1200; alloc 2000, length 5000 gives 3024, raised
			// to 5000.
			int newLength = data->nAllocLength;
			if(newLength > 1024) {
				newLength += 1024;
			} else {
				newLength *= 2;
			}
			if(newLength < length) {
				newLength = length;
			}
			ReallocateString(str, newLength);
		}
	}

	public static void AllocateHeap(ATL.CTempBuffer* buffer, uint bytes) {
		// Like AllocateHeapPointer, but fills CTempBuffer.m_p; throws instead of storing null.
		ushort* memory = (ushort*)malloc(bytes);
		if(memory == null) {
			AtlThrow(E_OUTOFMEMORY);
		}
		buffer->m_p = memory;
	}

	public static void ThrowOutOfMemory() {
		AtlThrow(E_OUTOFMEMORY);
	}

	public static void DestroyNodeList(NodePtrList* list) {
		DestroyPtrList((CPtrList*)list);
	}

	public static void DestroyXmlBaseList(XmlBasePtrList* list) {
		DestroyPtrList((CPtrList*)list);
	}

	public static _TNOTE_TYPE* AssignNoteType(_TNOTE_TYPE* note, _TNOTE_TYPE* source) {
		// A note type holds two string fields, at offset 0 and offset 4; both are assigned in
		// turn.
		AssignSimpleString((ATL.CSimpleStringT*)note, (ATL.CSimpleStringT*)source);
		AssignSimpleString((ATL.CSimpleStringT*)((byte*)note + NoteSecondFieldOffset), (ATL.CSimpleStringT*)((byte*)source + NoteSecondFieldOffset));
		return note;
	}

	public static void DestroyItemList(ItemPtrList* list) {
		DestroyPtrList((CPtrList*)list);
	}

	public static void DestroyComponentList(ComponentPtrList* list) {
		DestroyPtrList((CPtrList*)list);
	}

	public static CTComponent** GetNext(ComponentPtrList* list, __POSITION** position) {
		// The position handle is the node pointer itself; a null position throws, and after the
		// tail the position becomes null, which ends iteration.
		CPtrList.CNode* node = (CPtrList.CNode*)*position;
		if(node == null) {
			AfxThrowInvalidArgException();
		}
		*position = (__POSITION*)node->pNext;
		// Returns the address of the node's data slot, so the caller can replace the element in
		// place.
		return (CTComponent**)&node->data;
	}

	public static CTXmlBase** GetHead(XmlBasePtrList* list) {
		// Reads the head node without a check, so the list must not be empty.
		return (CTXmlBase**)&((CPtrList*)list)->m_pNodeHead->data;
	}

	public static void RemoveAllNoteTypes(NoteTypeList* list) {
		NoteTypeList.CNode* node = list->m_pNodeHead;
		while(node != null) {
			// Each element is destroyed in place; the nodes themselves live in the block chain.
			DestroyNoteType(&node->data);
			node = node->pNext;
		}

		list->m_nCount = 0;
		// The free list and head and tail are cleared because all their nodes sit in the blocks
		// freed next.
		list->m_pNodeFree = null;
		list->m_pNodeTail = null;
		list->m_pNodeHead = null;
		FreeDataChain(list->m_pBlocks);
		list->m_pBlocks = null;
	}

	public static void SerializeNoteTypes(CArchive* archive, _TNOTE_TYPE* elements, int count) {
		bool storing = IsStoring(archive) != 0;
		// Elements are copied as raw 8-byte records in chunks; for count 3 one chunk of 24 bytes
		// is moved.
		uint remaining = (uint)count;
		byte* current = (byte*)elements;

		while(remaining > 0u) {
			uint chunk = (remaining < MaxNoteTypesPerBlock) ? remaining : MaxNoteTypesPerBlock;
			uint bytes = chunk * NoteTypeSize;
			if(storing) {
				ArchiveWrite(archive, current, bytes);
			} else {
				ArchiveRead(archive, current, bytes);
			}
			remaining -= chunk;
			current += bytes;
		}
	}

	public static uint ExportPrices(CExportPricesCsv* exporter, CFile* file) {
		// Groups selected in the export window, when there are any, replace the exporter's groups
		// before exporting.
		GroupPtrList* groups = CExportPricesWindow.GetInstance().GetSelectedGroups();
		if(groups != null) {
			SetSelectedGroups(exporter, groups);
		}
		// Exporting is delegated to the CCsv part that starts 20 bytes into the exporter.
		return CsvExportFile((CCsv*)((byte*)exporter + ExportPricesCsvOffset), file);
	}

	public static void SetSelectedGroups(CExportPricesCsv* exporter, GroupPtrList* groups) {
		// Existing groups are cleared first, then each group is added in list order.
		ClearGroups(exporter);

		CPtrList.CNode* node = ((CPtrList*)groups)->m_pNodeHead;
		while(node != null) {
			CPtrList.CNode* current = node;
			// The next pointer is read before AddGroup runs.
			node = node->pNext;
			AddGroup(exporter, current->data);
		}
	}

	public static void DestroyCountryInfoList(CountryInfoPtrList* list) {
		DestroyPtrList((CPtrList*)list);
	}

	public static void DestroyEntryList(EntryPtrList* list) {
		DestroyPtrList((CPtrList*)list);
	}

	public static void DeleteCountries(CExportPricesCsv* exporter, CountryInfoPtrList* countries) {
		CPtrList.CNode* node = ((CPtrList*)countries)->m_pNodeHead;
		while(node != null) {
			CPtrList.CNode* current = node;
			node = node->pNext;

			// Null entries are skipped; only the pointed-to objects are destroyed and freed, and
			// the list's nodes and count are left as they are.
			_TCOUNTRY_INFO_INI* info = (_TCOUNTRY_INFO_INI*)current->data;
			if(info != null) {
				DestroyCountryInfo(info);
				delete((void*)info);
			}
		}
	}

	public static CTXmlBase** GetNext(XmlBasePtrList* list, __POSITION** position) {
		CPtrList.CNode* node = (CPtrList.CNode*)*position;
		if(node == null) {
			AfxThrowInvalidArgException();
		}
		*position = (__POSITION*)node->pNext;
		return (CTXmlBase**)&node->data;
	}

	public static void DestroyGroupList(GroupPtrList* list) {
		DestroyPtrList((CPtrList*)list);
	}

	public static void DestroyRecordList(RecordPtrList* list) {
		DestroyPtrList((CPtrList*)list);
	}

	public static void DestroyValueList(ValuePtrList* list) {
		DestroyPtrList((CPtrList*)list);
	}

	public static void DestroyKeyList(KeyPtrList* list) {
		DestroyPtrList((CPtrList*)list);
	}

	public static void DestroyObjectList(ObjectPtrList* list) {
		DestroyPtrList((CPtrList*)list);
	}

	public static void DestroyNameList(NameStringList* list) {
		DestroyStringList((CStringList*)list);
	}

	public static void DestroyFieldList(FieldPtrList* list) {
		DestroyPtrList((CPtrList*)list);
	}

	public static bool NotEqual(ATL.CStringT* left, ATL.CStringT* right) {
		// Multibyte-aware comparison of the character data; true when the strings differ.
		return _mbscmp((byte*)((ATL.CSimpleStringT*)left)->m_pszData, (byte*)((ATL.CSimpleStringT*)right)->m_pszData) != 0;
	}

	public static IComponent** GetPrev(ComponentInterfacePtrList* list, __POSITION** position) {
		CPtrList.CNode* node = (CPtrList.CNode*)*position;
		if(node == null) {
			AfxThrowInvalidArgException();
		}
		*position = (__POSITION*)node->pPrev;
		return (IComponent**)&node->data;
	}

	/// <summary>
	/// Empty placement-form delete; no memory is released.
	/// </summary>
	public static void delete(void* memory, void* place) {
	}

	public static ATL.CTimeSpan* ConstructTimeSpan(ATL.CTimeSpan* span, int days, int hours, int minutes, int seconds) {
		// Computed in 64 bits; 1 day, 2 h, 3 min, 4 s gives ((24 + 2) * 60 + 3) * 60 + 4 = 93784
		// seconds.
		span->m_timeSpan = ((days * 24L + hours) * 60L + minutes) * 60L + seconds;
		return span;
	}

	public static ATL.CTime* GetCurrentTimeValue(ATL.CTime* time) {
		// _time64 with null returns the current time in seconds.
		time->m_time = _time64(null);
		return time;
	}

	public static int GetCount(CStringList* list) {
		return list->m_nCount;
	}

	public static int IsEmpty(CStringList* list) {
		return list->m_nCount == 0 ? 1 : 0;
	}

	public static ATL.CStringT* GetHead(CStringList* list) {
		return (ATL.CStringT*)&list->m_pNodeHead->data;
	}

	public static __POSITION* GetTailPosition(CStringList* list) {
		// The tail node is the position handle; null when the list is empty.
		return (__POSITION*)list->m_pNodeTail;
	}

	public static ATL.CStringT* GetPrev(CStringList* list, __POSITION** position) {
		CStringList.CNode* node = (CStringList.CNode*)*position;
		if(node == null) {
			AfxThrowInvalidArgException();
		}
		*position = (__POSITION*)node->pPrev;
		return (ATL.CStringT*)&node->data;
	}

	public static void SetAt(CMapStringToString* map, sbyte* key, sbyte* newValue) {
		// The value slot returned for the key is overwritten; a null newValue makes it empty.
		ATL.CStringT* value = MapGetValue(map, key);
		int length = (newValue == null) ? 0 : (int)strlen(newValue);
		SetString((ATL.CSimpleStringT*)value, newValue, length);
	}

	public static int IsStoring(CArchive* archive) {
		// With mode 1 (loading) this gives ~1 & 1 = 0; with mode 0 it gives 1.
		return ~archive->m_nMode & ArchiveLoadFlag;
	}

	public static void DestroyLoadableTableList(LoadableTableList* list) {
		DestroyPtrList((CPtrList*)list);
	}

	public static void DestroyXmlDbList(XmlDbList* list) {
		DestroyPtrList((CPtrList*)list);
	}

	public static void DestroyConnectorTypeList(ConnectorTypeList* list) {
		DestroyPtrList((CPtrList*)list);
	}

	public static void DestroyPendingLoadableTableList(PendingLoadableTableList* list) {
		DestroyPtrList((CPtrList*)list);
	}

	public static void DestroyPendingXmlDbList(PendingXmlDbList* list) {
		DestroyPtrList((CPtrList*)list);
	}

	public static void DestroyPendingConnectorTypeList(PendingConnectorTypeList* list) {
		DestroyPtrList((CPtrList*)list);
	}

	public static void DestroyPlugElementList(PlugElementPtrList* list) {
		DestroyPtrList((CPtrList*)list);
	}

	public static ATL.CStringT* Append(ATL.CStringT* str, sbyte* source) {
		int length = (source == null) ? 0 : (int)strlen(source);
		AppendChars((ATL.CSimpleStringT*)str, source, length);
		return str;
	}

	public static ATL.CStringT* Trim(ATL.CStringT* str) {
		// Trailing whitespace is removed first, then leading.
		return TrimLeft(TrimRight(str));
	}

	public static bool NotEqual(ATL.CStringT* left, sbyte* right) {
		return _mbscmp((byte*)((ATL.CSimpleStringT*)left)->m_pszData, (byte*)right) != 0;
	}

	public static bool GreaterThan(ATL.CStringT* left, ATL.CStringT* right) {
		return _mbscmp((byte*)((ATL.CSimpleStringT*)left)->m_pszData, (byte*)((ATL.CSimpleStringT*)right)->m_pszData) > 0;
	}

	public static __POSITION* AddPlugElement(PlugElementPtrList* list, CTPlugElement* newElement) {
		// Plug elements are added at the head, so the newest comes first, unlike the Add helpers
		// below that append at the tail.
		return PtrListAddHead((CPtrList*)list, (void*)newElement);
	}

	public static CTFKey** GetNext(FKeyPtrList* list, __POSITION** position) {
		CPtrList.CNode* node = (CPtrList.CNode*)*position;
		if(node == null) {
			AfxThrowInvalidArgException();
		}
		*position = (__POSITION*)node->pNext;
		return (CTFKey**)&node->data;
	}

	public static void AppendNodeList(NodePtrList* list, NodePtrList* newList) {
		// Appends every element of newList to the end of list.
		PtrListAddTail((CPtrList*)list, (CPtrList*)newList);
	}

	public static CTXmlBase** GetPrev(XmlBasePtrList* list, __POSITION** position) {
		CPtrList.CNode* node = (CPtrList.CNode*)*position;
		if(node == null) {
			AfxThrowInvalidArgException();
		}
		*position = (__POSITION*)node->pPrev;
		return (CTXmlBase**)&node->data;
	}

	public static CTComponent** GetPrev(ComponentPtrList* list, __POSITION** position) {
		CPtrList.CNode* node = (CPtrList.CNode*)*position;
		if(node == null) {
			AfxThrowInvalidArgException();
		}
		*position = (__POSITION*)node->pPrev;
		return (CTComponent**)&node->data;
	}

	public static __POSITION* AddLoadableTable(LoadableTableList* list, CTLoadableTable* newElement) {
		return PtrListAddTail((CPtrList*)list, (void*)newElement);
	}

	public static CTLoadableTable* RemoveLoadableTable(PendingLoadableTableList* list) {
		// Removes and returns the first pending table.
		return (CTLoadableTable*)PtrListRemoveHead((CPtrList*)list);
	}

	public static CTLoadableTable** GetNext(PendingLoadableTableList* list, __POSITION** position) {
		CPtrList.CNode* node = (CPtrList.CNode*)*position;
		if(node == null) {
			AfxThrowInvalidArgException();
		}
		*position = (__POSITION*)node->pNext;
		return (CTLoadableTable**)&node->data;
	}

	public static __POSITION* AddXmlDb(XmlDbList* list, CTXmlDb* newElement) {
		return PtrListAddTail((CPtrList*)list, (void*)newElement);
	}

	public static CTXmlDb* RemoveXmlDb(PendingXmlDbList* list) {
		return (CTXmlDb*)PtrListRemoveHead((CPtrList*)list);
	}

	public static CTXmlDb** GetNext(PendingXmlDbList* list, __POSITION** position) {
		CPtrList.CNode* node = (CPtrList.CNode*)*position;
		if(node == null) {
			AfxThrowInvalidArgException();
		}
		*position = (__POSITION*)node->pNext;
		return (CTXmlDb**)&node->data;
	}

	public static __POSITION* AddConnectorType(ConnectorTypeList* list, CTConnectorType* newElement) {
		return PtrListAddTail((CPtrList*)list, (void*)newElement);
	}

	public static CTConnectorType* RemoveConnectorType(PendingConnectorTypeList* list) {
		return (CTConnectorType*)PtrListRemoveHead((CPtrList*)list);
	}

	public static CTConnectorType** GetNext(PendingConnectorTypeList* list, __POSITION** position) {
		CPtrList.CNode* node = (CPtrList.CNode*)*position;
		if(node == null) {
			AfxThrowInvalidArgException();
		}
		*position = (__POSITION*)node->pNext;
		return (CTConnectorType**)&node->data;
	}

	public static ATL.CStringT* TrimRight(ATL.CStringT* str) {
		// trailing marks where the current run of whitespace starts; any non-space character
		// clears it.
		sbyte* start = ((ATL.CSimpleStringT*)str)->m_pszData;
		sbyte* current = start;
		sbyte* trailing = null;

		while(*current != 0) {
			if(_ismbcspace((uint)*current) != 0) {
				if(trailing == null) {
					trailing = current;
				}
			} else {
				trailing = null;
			}
			// _mbsinc steps over a whole multibyte character rather than a single byte.
			current = (sbyte*)_mbsinc((byte*)current);
		}

		// Only a run that reaches the end remains marked; "ab  " truncates at offset 2, leaving
		// "ab".
		if(trailing != null) {
			TruncateString((ATL.CSimpleStringT*)str, (int)(trailing - start));
		}
		return str;
	}

	public static void Inflate(CRect* rect, int x, int y) {
		InflateRect((tagRECT*)rect, x, y);
	}

	public static void SetFont(CWnd* window, CFont* font, int redraw) {
		// A null font sends handle 0 in WM_SETFONT.
		uint fontHandle = (font == null) ? 0u : (uint)((CGdiObject*)font)->m_hObject;
		SendMessageA(window->m_hWnd, WM_SETFONT, fontHandle, redraw);
	}

	public static CWnd* WindowAtPoint(tagPOINT point) {
		return WindowFromHandle(WindowFromPoint(point));
	}

	public static void OnChar(CWnd* window, uint character, uint repeatCount, uint flags) {
		// The character arguments are ignored; the message goes to default handling.
		CallDefault(window);
	}

	public static void SetSelection(CEdit* edit, int startChar, int endChar, int noScroll) {
		SendMessageA(((CWnd*)edit)->m_hWnd, EM_SETSEL, (uint)startChar, endChar);
		// The caret is scrolled into view only when noScroll is zero.
		if(noScroll == 0) {
			SendMessageA(((CWnd*)edit)->m_hWnd, EM_SCROLLCARET, 0u, 0);
		}
	}

	public static int SetItemState(CTreeCtrl* tree, _TREEITEM* item, uint state, uint stateMask) {
		// TVIF_STATE limits the update to state and stateMask; the other item fields are passed as
		// empty.
		return SetTreeItem(tree, item, TVIF_STATE, null, 0, 0, state, stateMask, 0);
	}

	public static int GetHeaderItem(CHeaderCtrl* header, int position, _HD_ITEMA* headerItem) {
		return SendMessageA(((CWnd*)header)->m_hWnd, HDM_GETITEMA, (uint)position, (int)headerItem);
	}

	/// <summary>
	/// Creates the persistence handler for the given file format.
	/// </summary>
	public static IPersistent* CreatePersistent(int format) {
		IPersistent* persistent = null;

		// Each case allocates a fixed byte size and constructs in place; if the constructor
		// throws, the finally block frees the memory, and a null allocation yields null.
		switch(format) {
		case 0: {
				CTp3* memory = (CTp3*)@new(96u);
				bool constructed = false;
				try {
					persistent = (IPersistent*)((memory != null) ? ConstructTp3(memory) : null);
					constructed = true;
				} finally {
					if(!constructed) {
						delete((void*)memory);
					}
				}
				break;
			}
		case 1: {
				CEPricer* memory = (CEPricer*)@new(36u);
				bool constructed = false;
				try {
					persistent = (IPersistent*)((memory != null) ? ConstructEPricer(memory) : null);
					constructed = true;
				} finally {
					if(!constructed) {
						delete((void*)memory);
					}
				}
				break;
			}
		case 2: {
				CQuoteCsv* memory = (CQuoteCsv*)@new(208u);
				bool constructed = false;
				try {
					persistent = (IPersistent*)((memory != null) ? ConstructQuoteCsv(memory) : null);
					constructed = true;
				} finally {
					if(!constructed) {
						delete((void*)memory);
					}
				}
				break;
			}
		case 3: {
				CExportPricesCsv* memory = (CExportPricesCsv*)@new(32u);
				bool constructed = false;
				try {
					persistent = (IPersistent*)((memory != null) ? ConstructExportPricesCsv(memory) : null);
					constructed = true;
				} finally {
					if(!constructed) {
						delete((void*)memory);
					}
				}
				break;
			}
		case 4: {
				CQuoteTxt* memory = (CQuoteTxt*)@new(204u);
				bool constructed = false;
				try {
					persistent = (IPersistent*)((memory != null) ? ConstructQuoteTxt(memory) : null);
					constructed = true;
				} finally {
					if(!constructed) {
						delete((void*)memory);
					}
				}
				break;
			}
		case 5: {
				CQuoteXls* memory = (CQuoteXls*)@new(20u);
				bool constructed = false;
				try {
					persistent = (IPersistent*)((memory != null) ? ConstructQuoteXls(memory) : null);
					constructed = true;
				} finally {
					if(!constructed) {
						delete((void*)memory);
					}
				}
				break;
			}
		// Formats 6 and 7 share CClipboardData, and the format is passed to its constructor.
		case 6:
		case 7: {
				CClipboardData* memory = (CClipboardData*)@new(28u);
				bool constructed = false;
				try {
					persistent = (IPersistent*)((memory != null) ? ConstructClipboardData(memory, format) : null);
					constructed = true;
				} finally {
					if(!constructed) {
						delete((void*)memory);
					}
				}
				break;
			}
		}

		// Any format outside 0 to 7 returns null.
		return persistent;
	}

	public static int SendWindowMessage(CWnd* window, uint message, uint wParam, int lParam) {
		return SendMessageA(window->m_hWnd, message, wParam, lParam);
	}

	public static void ActivateChild(CMDIChildWnd* child) {
		// Activation is requested by sending WM_MDIACTIVATE with the child's handle to the child's
		// parent window.
		CWnd* parent = WindowFromHandle(GetParent(((CWnd*)child)->m_hWnd));
		SendMessageA(parent->m_hWnd, WM_MDIACTIVATE, (uint)((CWnd*)child)->m_hWnd, 0);
	}

	public static int OnIdle(CHobbesApp* app, int count) {
		// The application context does its idle work first; the base idle result decides whether
		// more idle calls follow.
		ProcessIdle(GetApplicationContext());
		return WinAppOnIdle((CWinApp*)app, count);
	}

	public static void RefreshMainFrame(CHobbesApp* app) {
		CMainFrame* frame = (CMainFrame*)((CWinThread*)app)->m_pMainWnd;
		// Nothing is refreshed before a main window exists.
		if(frame != null) {
			RefreshFrame(frame);
		}
	}

	public static CMultiDocTemplate* GetDocTemplate(CHobbesApp* app) {
		// Reads the template pointer stored 1024 bytes into the application object.
		return *(CMultiDocTemplate**)((byte*)app + AppDocTemplateOffset);
	}

	public static void HandleAppNotification(CHobbesApp* app) {
	}

	public static bool IsSilentMode(CHobbesApp* app) {
		// Silent and debug flags are single bytes at offsets 162 and 161.
		return *((byte*)app + AppSilentModeOffset) != 0;
	}

	public static bool IsDebugMode(CHobbesApp* app) {
		return *((byte*)app + AppDebugModeOffset) != 0;
	}

	public static void SerializeElements(CArchive* archive, uint* elements, int count) {
		// 4-byte elements are copied raw in chunks below the 2 GB per-call limit.
		bool storing = IsStoring(archive) != 0;
		uint remaining = (uint)count;
		byte* current = (byte*)elements;

		while(remaining > 0u) {
			uint chunk = (remaining < MaxPointersPerBlock) ? remaining : MaxPointersPerBlock;
			uint bytes = chunk * PointerSize;
			if(storing) {
				ArchiveWrite(archive, current, bytes);
			} else {
				ArchiveRead(archive, current, bytes);
			}
			remaining -= chunk;
			current += bytes;
		}
	}

	public static void SerializeElements(CArchive* archive, void** elements, int count) {
		// Same chunking as the uint overload; pointer-sized elements are written as 4 bytes each.
		bool storing = IsStoring(archive) != 0;
		uint remaining = (uint)count;
		byte* current = (byte*)elements;

		while(remaining > 0u) {
			uint chunk = (remaining < MaxPointersPerBlock) ? remaining : MaxPointersPerBlock;
			uint bytes = chunk * PointerSize;
			if(storing) {
				ArchiveWrite(archive, current, bytes);
			} else {
				ArchiveRead(archive, current, bytes);
			}
			remaining -= chunk;
			current += bytes;
		}
	}

	public static void OnDefaultMessage(CWnd* window) {
		CallDefault(window);
	}

	public static void OnFrameDefault(CMDIFrameWnd* frame) {
		FrameWindowDefault((CFrameWnd*)frame);
	}

	public static uint GetModeType(CMainFrame* frame) {
		// The primary mode is at offset 2048 and the secondary at 2052; SetModeType writes only
		// the primary.
		return (uint)*(int*)((byte*)frame + MainFrameModeTypeOffset);
	}

	public static uint GetSecondaryModeType(CMainFrame* frame) {
		return (uint)*(int*)((byte*)frame + MainFrameSecondaryModeTypeOffset);
	}

	public static void SetModeType(CMainFrame* frame, uint modeType) {
		*(int*)((byte*)frame + MainFrameModeTypeOffset) = (int)modeType;
	}

	public static CRegistrator* GetRegistrator(CMainFrame* frame) {
		// Returns the address of a registrator embedded at offset 388, not a pointer read from
		// there.
		return (CRegistrator*)((byte*)frame + MainFrameRegistratorOffset);
	}

	public static bool LoadMode2Toolbars(CMainFrame* frame) {
		// Three toolbars are loaded in order for this mode; loading stops at the first failure,
		// which returns false.
		if(!LoadModeToolbar(frame, 521u, 9113u, 2u)) {
			return false;
		}
		if(!LoadModeToolbar(frame, 133u, 9105u, 2u)) {
			return false;
		}
		return LoadModeToolbar(frame, 131u, 9112u, 2u);
	}

	public static bool LoadMode1Toolbars(CMainFrame* frame) {
		// Same pattern as LoadMode2Toolbars, with mode index 1 as the last argument.
		if(!LoadModeToolbar(frame, 525u, 9114u, 1u)) {
			return false;
		}
		if(!LoadModeToolbar(frame, 527u, 9105u, 1u)) {
			return false;
		}
		return LoadModeToolbar(frame, 523u, 9108u, 1u);
	}

	public static bool LoadMode0Toolbars(CMainFrame* frame) {
		// Same pattern, with mode index 0.
		if(!LoadModeToolbar(frame, 128u, 9104u, 0u)) {
			return false;
		}
		if(!LoadModeToolbar(frame, 519u, 9111u, 0u)) {
			return false;
		}
		return LoadModeToolbar(frame, 203u, 9109u, 0u);
	}
}
