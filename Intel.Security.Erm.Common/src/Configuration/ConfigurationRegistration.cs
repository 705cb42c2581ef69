/*
 * Holds one application's configuration registration for XML serialization: an application ID, a
 * data location and a list of configuration items. The items are kept unique by AppConfigID,
 * compared without regard to case.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Intel.Security.Erm.Common.Configuration
{
    public class ConfigurationRegistration
    {
        [XmlIgnore] public bool IsModified;

        [XmlElement(IsNullable=false)] public string AppID;

        public string ConfigDataLocation; 
        private List<ApplicationConfigurationItem> mAppConfigItems = new List<ApplicationConfigurationItem>();

        public ConfigurationRegistration() {}

        private ApplicationConfigurationItem GetApplicationConfigurationItem(string _AppConfigID)
        {
            foreach (ApplicationConfigurationItem appConfigItem in mAppConfigItems)
            {
                if (appConfigItem.AppConfigID.ToLower().Equals(_AppConfigID.ToLower()))
                    return appConfigItem;
            }
            return null;
        }

        public void AddApplicationConfigItem(ApplicationConfigurationItem _AppConfigItem)
        {
            // Removing first keeps one item per ID, so a replacement goes to the end of the list;
            // for example, adding "Foo" while "FOO" is present drops the old item.
            RemoveApplicationConfigItem(_AppConfigItem.AppConfigID);
            mAppConfigItems.Add(_AppConfigItem);
        }

        public void RemoveApplicationConfigItem(string _AppConfigID)
        {
            ApplicationConfigurationItem appConfigItem = GetApplicationConfigurationItem(_AppConfigID);
            if(appConfigItem != null)
            {
                mAppConfigItems.Remove(appConfigItem);
            }
        }

        public ApplicationConfigurationItem[] AppConfigItems
        {
            // ToArray builds a new array, so changes to the returned array do not reach the list.
            get { return mAppConfigItems.ToArray(); }
            // The setter copies the array as given and skips the duplicate check that
            // AddApplicationConfigItem makes.
            set { mAppConfigItems.Clear(); foreach (ApplicationConfigurationItem items in value) mAppConfigItems.Add(items);}
        }
    }
}
