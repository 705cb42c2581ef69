/*
 * Shows the system directory object picker and turns the user's choice into DirectoryObject
 * values. ShowDialog creates the COM picker and gets its settings from InitInfo, which calls
 * AddScope once per location to turn the allowed and default types and locations into scope
 * structures. It then runs the dialog under the given owner and passes the returned data object to
 * ReadSelection, which reads the selection list from global memory. The scope array that InitInfo
 * allocates in unmanaged memory stays alive while the picker runs and is freed by ShowDialog
 * afterwards. Any failure, including an exception, returns Cancel and leaves SelectedObjects null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Directory
{
    /// <summary>
    /// The kinds of directory object the picker offers.
    /// </summary>
    [Flags]
    public enum ObjectTypes
    {
        /// <summary>
        /// Each type is its own bit, so the two can be combined: Users | Groups is 0x3.
        /// </summary>
        None = 0x0,
        Users = 0x1,
        Groups = 0x2
    }

    /// <summary>
    /// The scopes the picker searches.
    /// </summary>
    [Flags]
    public enum Locations
    {
        /// <summary>
        /// Each location is its own bit, so AddScope can test one at a time; JoinedDomain |
        /// GlobalCatalog (0x5) adds two scopes.
        /// </summary>
        None = 0x0,
        JoinedDomain = 0x1,
        EnterpriseDomain = 0x2,
        GlobalCatalog = 0x4,
        ExternalDomain = 0x8
    }

    /// <summary>
    /// A directory object chosen in the picker.
    /// </summary>
    public class DirectoryObject
    {
        /// <summary>
        /// ReadSelection builds one of these from the pwzName and pwzUPN of each selected entry.
        /// </summary>
        public DirectoryObject(string name, string upn)
        {
            Name = name;
            Upn = upn;
        }

        public string Name { get; private set; }
        public string Upn { get; private set; }
    }

    /// <summary>
    /// The system's directory object picker (DSObjectPicker, COM). When the picker can't be
    /// created or run, the dialog returns Cancel with no selection.
    /// </summary>
    public class DirectoryObjectPickerDialog
    {
        /// <summary>
        /// Asks GetData for the selection as a global memory handle, which ReadSelection then locks
        /// with GlobalLock.
        /// </summary>
        private const int CF_FORMAT_TYMED_HGLOBAL = 1;

        /// <summary>
        /// The allowed types set the filter of every scope, while DefaultObjectTypes only chooses
        /// which filters start selected.
        /// </summary>
        public ObjectTypes AllowedObjectTypes { get; set; }
        public ObjectTypes DefaultObjectTypes { get; set; }
        /// <summary>
        /// Each allowed location bit adds one scope, and DefaultLocations marks the scopes the
        /// picker starts in.
        /// </summary>
        public Locations AllowedLocations { get; set; }
        public Locations DefaultLocations { get; set; }
        public bool MultiSelect { get; set; }
        /// <summary>
        /// Null or empty is passed to the picker as null.
        /// </summary>
        public string TargetComputer { get; set; }
        /// <summary>
        /// Null until a run succeeds, and reset at the start of every ShowDialog call.
        /// </summary>
        public DirectoryObject[] SelectedObjects { get; private set; }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            // Cleared first, so a cancelled or failed run never leaves the selection from an
            // earlier call.
            SelectedObjects = null;
            try
            {
                IDsObjectPicker picker = (IDsObjectPicker)new DSObjectPicker();
                // InitInfo allocates unmanaged memory here, so the inner finally must free it on
                // every exit path, including the early Cancel returns.
                DSOP_INIT_INFO initInfo = InitInfo();
                try
                {
                    // Any result other than S_OK counts as Cancel, including other success codes.
                    if (picker.Initialize(ref initInfo) != HRESULT.S_OK)
                    {
                        return DialogResult.Cancel;
                    }
                    IDataObject data;
                    // A null owner passes a zero handle, so the dialog has no parent window.
                    if (picker.InvokeDialog(owner == null ? IntPtr.Zero : owner.Handle, out data) != HRESULT.S_OK || data == null)
                    {
                        return DialogResult.Cancel;
                    }
                    // ReadSelection returns null when GetData fails, but the result is still OK in
                    // that case.
                    SelectedObjects = ReadSelection(data);
                    return DialogResult.OK;
                }
                finally
                {
                    // This runs only after Initialize and InvokeDialog are done with the scope
                    // array that initInfo points to.
                    Marshal.FreeHGlobal(initInfo.aDsScopeInfos);
                }
            }
            catch (Exception)
            {
                // Failures such as the COM class not being creatable end up here as a plain
                // Cancel.
                return DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Adds scopes in a fixed order (joined, enterprise, global catalog, external) and copies
        /// them into one contiguous unmanaged block that the init info points to.
        /// </summary>
        private DSOP_INIT_INFO InitInfo()
        {
            List<DSOP_SCOPE_INIT_INFO> scopes = new List<DSOP_SCOPE_INIT_INFO>();
            AddScope(scopes, Locations.JoinedDomain, DSOP_SCOPE_TYPE_FLAGS.DSOP_SCOPE_TYPE_UPLEVEL_JOINED_DOMAIN | DSOP_SCOPE_TYPE_FLAGS.DSOP_SCOPE_TYPE_DOWNLEVEL_JOINED_DOMAIN);
            AddScope(scopes, Locations.EnterpriseDomain, DSOP_SCOPE_TYPE_FLAGS.DSOP_SCOPE_TYPE_ENTERPRISE_DOMAIN);
            AddScope(scopes, Locations.GlobalCatalog, DSOP_SCOPE_TYPE_FLAGS.DSOP_SCOPE_TYPE_GLOBAL_CATALOG);
            AddScope(scopes, Locations.ExternalDomain, DSOP_SCOPE_TYPE_FLAGS.DSOP_SCOPE_TYPE_EXTERNAL_UPLEVEL_DOMAIN | DSOP_SCOPE_TYPE_FLAGS.DSOP_SCOPE_TYPE_EXTERNAL_DOWNLEVEL_DOMAIN);

            // For two scopes of marshalled size S, the buffer holds 2*S bytes and the second scope
            // starts at base + S.
            int size = Marshal.SizeOf(typeof(DSOP_SCOPE_INIT_INFO));
            IntPtr scopeBuffer = Marshal.AllocHGlobal(size * scopes.Count);
            for (int i = 0; i < scopes.Count; i++)
            {
                // fDeleteOld is false because the newly allocated memory holds no earlier
                // structure to release.
                Marshal.StructureToPtr(scopes[i], new IntPtr(scopeBuffer.ToInt64() + i * size), false);
            }

            DSOP_INIT_INFO initInfo = new DSOP_INIT_INFO();
            // The size is recorded from the marshalled layout, not from the managed one.
            initInfo.cbSize = (uint)Marshal.SizeOf(typeof(DSOP_INIT_INFO));
            initInfo.pwzTargetComputer = string.IsNullOrEmpty(TargetComputer) ? null : TargetComputer;
            initInfo.cDsScopeInfos = (uint)scopes.Count;
            initInfo.aDsScopeInfos = scopeBuffer;
            // A value of 0 leaves the picker in single-selection mode.
            initInfo.flOptions = MultiSelect ? DSOP_INIT_INFO_FLAGS.DSOP_FLAG_MULTISELECT : 0;
            return initInfo;
        }

        /// <summary>
        /// Adds nothing when the location is not allowed. The filter depends only on
        /// AllowedObjectTypes, so every scope added gets the same filter.
        /// </summary>
        private void AddScope(List<DSOP_SCOPE_INIT_INFO> scopes, Locations location, uint scopeType)
        {
            if ((AllowedLocations & location) == 0)
            {
                return;
            }

            // With both Users and Groups allowed, the uplevel filter covers users, contacts and
            // the four universal and global group kinds, and the downlevel filter covers users and
            // global groups.
            uint filter = 0;
            uint downlevel = 0;
            if ((AllowedObjectTypes & ObjectTypes.Users) != 0)
            {
                filter |= DSOP_FILTER_FLAGS_FLAGS.DSOP_FILTER_USERS | DSOP_FILTER_FLAGS_FLAGS.DSOP_FILTER_CONTACTS;
                downlevel |= DSOP_DOWNLEVEL_FLAGS.DSOP_DOWNLEVEL_FILTER_USERS;
            }
            if ((AllowedObjectTypes & ObjectTypes.Groups) != 0)
            {
                filter |= DSOP_FILTER_FLAGS_FLAGS.DSOP_FILTER_UNIVERSAL_GROUPS_DL | DSOP_FILTER_FLAGS_FLAGS.DSOP_FILTER_UNIVERSAL_GROUPS_SE
                    | DSOP_FILTER_FLAGS_FLAGS.DSOP_FILTER_GLOBAL_GROUPS_DL | DSOP_FILTER_FLAGS_FLAGS.DSOP_FILTER_GLOBAL_GROUPS_SE;
                downlevel |= DSOP_DOWNLEVEL_FLAGS.DSOP_DOWNLEVEL_FILTER_GLOBAL_GROUPS;
            }

            // Every scope asks the picker for LDAP provider paths.
            uint scopeFlags = DSOP_SCOPE_INIT_INFO_FLAGS.DSOP_SCOPE_FLAG_WANT_PROVIDER_LDAP;
            // If DefaultLocations has several bits set, each matching scope gets the starting
            // flag.
            if ((DefaultLocations & location) != 0)
            {
                scopeFlags |= DSOP_SCOPE_INIT_INFO_FLAGS.DSOP_SCOPE_FLAG_STARTING_SCOPE;
            }
            if ((DefaultObjectTypes & ObjectTypes.Users) != 0)
            {
                scopeFlags |= DSOP_SCOPE_INIT_INFO_FLAGS.DSOP_SCOPE_FLAG_DEFAULT_FILTER_USERS | DSOP_SCOPE_INIT_INFO_FLAGS.DSOP_SCOPE_FLAG_DEFAULT_FILTER_CONTACTS;
            }
            if ((DefaultObjectTypes & ObjectTypes.Groups) != 0)
            {
                scopeFlags |= DSOP_SCOPE_INIT_INFO_FLAGS.DSOP_SCOPE_FLAG_DEFAULT_FILTER_GROUPS;
            }

            DSOP_SCOPE_INIT_INFO scope = new DSOP_SCOPE_INIT_INFO();
            scope.cbSize = (uint)Marshal.SizeOf(typeof(DSOP_SCOPE_INIT_INFO));
            scope.flType = scopeType;
            scope.flScope = scopeFlags;
            // The same uplevel filter is used for both modes.
            scope.FilterFlags.Uplevel.flBothModes = filter;
            scope.FilterFlags.flDownlevel = downlevel;
            scopes.Add(scope);
        }

        /// <summary>Reads the DS_SELECTION_LIST that the picker hands back in its data object.</summary>
        private static DirectoryObject[] ReadSelection(IDataObject data)
        {
            FORMATETC format = new FORMATETC();
            // The format is registered by name, and registering the same name again returns the
            // same identifier.
            format.cfFormat = RegisterClipboardFormat(CLIPBOARD_FORMAT.CFSTR_DSOP_DS_SELECTION_LIST);
            format.dwAspect = (uint)DVASPECT.DVASPECT_CONTENT;
            // -1 asks for all of the data, not one part of it.
            format.lindex = -1;
            format.tymed = CF_FORMAT_TYMED_HGLOBAL;
            STGMEDIUM medium = new STGMEDIUM();

            // A failed GetData gives a null selection rather than an empty array.
            if (data.GetData(ref format, ref medium) != HRESULT.S_OK)
            {
                return null;
            }

            // The locked pointer points at the start of the selection list, which is unlocked
            // again in the finally below.
            IntPtr list = GlobalLock(medium.hGlobal);
            try
            {
                // The first field, cItems, gives the number of DS_SELECTION entries that follow.
                int count = Marshal.ReadInt32(list);
                // cItems and cFetchedAttributes precede the array of selections.
                IntPtr item = new IntPtr(list.ToInt64() + 2 * sizeof(uint));
                int size = Marshal.SizeOf(typeof(DS_SELECTION));
                DirectoryObject[] selection = new DirectoryObject[count];
                for (int i = 0; i < count; i++)
                {
                    // Entries sit back to back: with a count of 2, they are read at item and at
                    // item + size.
                    DS_SELECTION selected = (DS_SELECTION)Marshal.PtrToStructure(new IntPtr(item.ToInt64() + i * size), typeof(DS_SELECTION));
                    selection[i] = new DirectoryObject(selected.pwzName, selected.pwzUPN);
                }
                return selection;
            }
            finally
            {
                // The handle is unlocked before ReleaseStgMedium frees the medium.
                GlobalUnlock(medium.hGlobal);
                ReleaseStgMedium(ref medium);
            }
        }

        /// <summary>
        /// Unicode marshals the name as UTF-16 for the wide-character entry point.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int RegisterClipboardFormat(string format);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        private static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("ole32.dll")]
        private static extern void ReleaseStgMedium(ref STGMEDIUM pmedium);
    }

    /// <summary>
    /// The picker's COM interface; method order fixes the vtable slots.
    /// </summary>
    [ComImport]
    [Guid("0c87e64e-3b7a-11d2-b9e0-00c04fd8dbf7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IDsObjectPicker
    {
        /// <summary>
        /// PreserveSig makes each method return its HRESULT as an int instead of throwing, so
        /// ShowDialog can compare it with S_OK.
        /// </summary>
        [PreserveSig]
        int Initialize(ref DSOP_INIT_INFO pInitInfo);
        [PreserveSig]
        int InvokeDialog(IntPtr hwndParent, out IDataObject lpDataObject);
    }

    /// <summary>
    /// The picker's COM class.
    /// </summary>
    [ComImport]
    [Guid("17d6ccd8-3b7b-11d2-b9e0-00c04fd8dbf7")]
    class DSObjectPicker
    {
    }
}
