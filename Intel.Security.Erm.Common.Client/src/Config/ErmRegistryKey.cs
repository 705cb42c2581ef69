using System;
using Microsoft.Win32;

namespace Intel.Security.Erm.Common.Client.Config
{
    /// <summary>
    /// A key under HKEY_CURRENT_USER. Key stays null when the key can't be opened, or created when
    /// asked to.
    /// </summary>
    public class ErmRegistryKey
    {
        public ErmRegistryKey(string subKey, bool writable, bool createIfAbsent)
        {
            try
            {
                Key = Registry.CurrentUser.OpenSubKey(subKey, writable);
                if (Key == null && createIfAbsent)
                {
                    Key = Registry.CurrentUser.CreateSubKey(subKey);
                }
            }
            catch (Exception)
            {
                Key = null;
            }
        }

        public RegistryKey Key { get; private set; }
    }

    /// <summary>The XPS viewer's DRM settings.</summary>
    public class ErmXpsViewerDrmKey : ErmRegistryKey
    {
        public ErmXpsViewerDrmKey(bool writable, bool createIfAbsent)
            : base(AdrmsConfig.XPS_REGPATH, writable, createIfAbsent)
        {
        }
    }

    /// <summary>The product's common settings (icon overlay).</summary>
    public class ErmCommonKey : ErmRegistryKey
    {
        public ErmCommonKey(bool writable, bool createIfAbsent)
            : base(AdrmsConfig.ICONOVERLAY_REGPATH, writable, createIfAbsent)
        {
        }
    }

    /// <summary>Office's DRM settings.</summary>
    public class ErmOfficeKey : ErmRegistryKey
    {
        public ErmOfficeKey(bool writable, bool createIfAbsent)
            : base(string.Format(AdrmsConfig.DRM_REGISTRYPATH_FORMAT, AdrmsConfig.USER_OFFICE_REGISTRYPATH), writable, createIfAbsent)
        {
        }
    }
}
