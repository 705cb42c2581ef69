using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using Intel.Security.Erm.Common;
using Intel.Security.Erm.Common.Policy;
using Intel.Security.Erm.Common.Client.NK2;
using Intel.Security.Erm.Common.Client.UI.Forms.Directory;
using Intel.Security.Erm.Common.ResourceDirectory;


namespace Intel.Security.Erm.Common.Client.UI.Forms.Permissions
{
    public partial class SetAdHocPermissionsForm : Form
    {
        private IEnterprisePolicy mPolicy = null;
        private ApplicationContextIdentity mAppContext = null;
        private NK2Helper mNK2Helper = null;

        /// <summary>
        /// This constructor should never be used.
        /// </summary>
        private SetAdHocPermissionsForm() { InitializeComponent(); }

        /// <summary>
        /// This constructor should be used in normal operation.
        /// </summary>
        /// <param name="_policy"></param>
        /// <param name="appContext"></param>
        public SetAdHocPermissionsForm(IEnterprisePolicy _policy, ApplicationContextIdentity appContext) : this()
        {
            mPolicy = _policy;
            mAppContext = appContext;
            SetPermissionDisplayElements();

            if (ckRestrict.Checked)
            {
                // SetPermissionDisplayElements sets ckRestrict.Checked, and its CheckedChanged
                // handler enables the fields before the text boxes are filled, so the Everyone
                // checks in SetProtectionUIElements saw empty text then. Running it again here,
                // after the text is set, applies those Everyone rules.
                SetProtectionUIElements(true);
            }

            btnCancel.Focus();
        }

        /// <summary>
        /// This constructor should be used when reducedDisplay == true.
        /// </summary>
        /// <param name="_policy"></param>
        /// <param name="appContext"></param>
        /// <param name="reducedDisplay">Restrict check box and More Options button hidden</param>
        public SetAdHocPermissionsForm(IEnterprisePolicy _policy, ApplicationContextIdentity appContext, bool reducedDisplay)
            : this(_policy, appContext)
        {
            ckRestrict.Visible = btnMoreOptions.Visible = false;
        }

        /// <summary>
        /// Returns the updated policy object.
        /// This property is also available from the MoreOptionsForm object.
        /// </summary>
        public IEnterprisePolicy Permissions { get { return mPolicy; } }

        /// <summary>
        /// Enables or disables the input fields.
        /// When enabled, fields made redundant by an Everyone entry stay disabled.
        /// </summary>
        /// <param name="_enable"></param>
        private void SetProtectionUIElements(bool _enable)
        {
            btnAddReadUser.Enabled = txtReadUsers.Enabled = btnAddReadEveryone.Enabled = _enable;
            btnAddChangeUser.Enabled = txtChangeUsers.Enabled = btnAddChangeEveryone.Enabled = _enable;
            btnMoreOptions.Enabled = _enable;

            if (_enable)
            {
                if (0 == mPolicy.PolicyTemplateUsers.Count)
                {
                    // Enabling with an empty policy adds the current user with no rights, so the
                    // policy is restricted and the owner entry exists. This entry is kept by
                    // RemoveReadAndChangeLevelUsers and skipped by the date loop in AddUserInputs.
                    mPolicy.PolicyTemplateUsers.Add(new PermissionsPolicyUser(mAppContext.UserIdentity, new PermissionsPolicyUserRights(new PermissionsPolicyUserRight(EnterpriseRightsEnum.NONE))));
                }
                // Change for Everyone covers Read too, so both boxes and the Read buttons are
                // disabled. btnAddChangeEveryone stays enabled so it can be toggled back.
                if (txtChangeUsers.Text.Equals("Everyone"))
                {
                    btnAddReadUser.Enabled = txtReadUsers.Enabled = btnAddReadEveryone.Enabled = false;
                    btnAddChangeUser.Enabled = txtChangeUsers.Enabled = false;
                }
                else if (txtReadUsers.Text.Equals("Everyone"))
                {
                    btnAddReadUser.Enabled = txtReadUsers.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Converts the protection policy object to user friendly format and sets the input fields.
        /// </summary>
        private void SetPermissionDisplayElements()
        {
            ckRestrict.Checked = (0 < mPolicy.PolicyTemplateUsers.Count);

            if (!ckRestrict.Checked)
            {
                SetProtectionUIElements(false);
                return;
            }

            StringBuilder readBuilder = new StringBuilder();
            StringBuilder changeBuilder = new StringBuilder();
            string szAppendString = "";
            string szAppendString2 = "";
            string szEverybodyReadableUser = szAppendString;
            string szEverybodyChangeableUser = szAppendString;
            string szEachUserRights;

            // for each user, format policy objects for display.
            foreach (IEnterprisePolicyUser policyUser in mPolicy.PolicyTemplateUsers)
            {
                szEachUserRights = UserAccessLevel.GetAccessLevelIgnoreExpiration(policyUser);

                // Only entries whose level is "Read" or "Change" are shown. Entries of any other
                // level are left out of both boxes.
                if (szEachUserRights.Equals("Read"))
                {
                    if (policyUser.UserId.Equals("ANYONE"))
                    {
                        // Everyone replaces the listed Read users in the box even when individual
                        // Read entries exist. Because AddUserInputs rebuilds from the box text,
                        // those individual entries are dropped on the next OK, Everyone or More
                        // Options click.
                        szEverybodyReadableUser = "Everyone";
                    }
                    else
                    {
                        readBuilder.Append(String.Format("{0}{1}", szAppendString2, policyUser.UserId));
                        szAppendString2 = "; ";
                    }
                }
                else if (szEachUserRights.Equals("Change"))
                {
                    if (policyUser.UserId.Equals("ANYONE"))
                    {
                        szEverybodyChangeableUser = "Everyone";
                    }
                    else
                    {
                        changeBuilder.Append(String.Format("{0}{1}", szAppendString, policyUser.UserId));
                        szAppendString = "; ";
                    }
                }
            }
            // assign the primary input fields.
            txtReadUsers.Text = (0 == szEverybodyReadableUser.Length) ? readBuilder.ToString() : szEverybodyReadableUser;
            txtChangeUsers.Text = (0 == szEverybodyChangeableUser.Length) ? changeBuilder.ToString() : szEverybodyChangeableUser;
            // Setting Text fires TextChanged and ShowHints, which can show the hint list, so it is
            // hidden again after the boxes are filled.
            lbNameHint.Visible = false;
        }

        /// <summary>
        /// Retrieve a user from the protection policy and add a user that is not already defined.
        /// </summary>
        /// <param name="emailAddr"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        private IEnterprisePolicyUser GetPolicyUser(string emailAddr, EnterpriseRightsEnum right)
        {
            IEnterprisePolicyUser result = null;
            foreach (IEnterprisePolicyUser user in mPolicy.PolicyTemplateUsers)
            {
                // Ids are matched ignoring case. An existing entry is returned with its rights
                // untouched; `right` applies only to a newly added entry.
                if (user.UserId.ToLower().Equals(emailAddr.ToLower()))
                {
                    result = user;
                    break;
                }
            }
            if (null == result)
            {
                result = new PermissionsPolicyUser(emailAddr, new PermissionsPolicyUserRights(new PermissionsPolicyUserRight(right)));
                mPolicy.PolicyTemplateUsers.Add(result);
            }
            return result;
        }

        /// <summary>
        /// Prompt the user to select one or more names from Active Directory.
        /// </summary>
        private void PickFromAD(string accessLevel)
        {
            DirectoryObjectPickerDialog picker = new DirectoryObjectPickerDialog();

            // Add support for External Domains (aka (i.e.: non-GC)) trusted domains.
            picker.AllowedObjectTypes = ObjectTypes.Users | ObjectTypes.Groups;
            picker.DefaultObjectTypes = picker.AllowedObjectTypes;
            picker.AllowedLocations = Locations.JoinedDomain | Locations.EnterpriseDomain | Locations.GlobalCatalog | Locations.ExternalDomain;
            picker.DefaultLocations = Locations.JoinedDomain;
            picker.MultiSelect = true;
            picker.TargetComputer = "";

            DialogResult res;

            res = picker.ShowDialog(this);

            if (res == DialogResult.OK)
            {
                try
                {
                    Directory.DirectoryObject[] selectedObjects = picker.SelectedObjects;

                    if (null == selectedObjects)
                        return;

                    int countMissingEmailAddresses = 0;
                    string missingEmailAddresses = "";
                    string separator = "";

                    for (int i = 0; i <= selectedObjects.Length - 1; i++)
                    {
                        // The UPN becomes the policy user id, so entries without one are skipped
                        // and reported together.
                        if (selectedObjects[i].Upn == null || 0 == selectedObjects[i].Upn.Length)
                        {
                            // Some of the contacts do not have an upn or email address.
                            // Track the entries to report them.
                            countMissingEmailAddresses++;

                            missingEmailAddresses = String.Format("{0}{1}{2}", missingEmailAddresses, separator, selectedObjects[i].Name);
                            separator = ", ";

                            continue;
                        }

                        // Read is only the starting right for a new entry. SetAccessLevel then
                        // applies the requested level.
                        IEnterprisePolicyUser policyUser = GetPolicyUser(selectedObjects[i].Upn, EnterpriseRightsEnum.VIEW);

                        UserAccessLevel.SetAccessLevel(policyUser, accessLevel);
                    }

                    if (0 < countMissingEmailAddresses)
                    {
                        // For example, 2 names missing out of 5 picked gives "2 of 5 entries could
                        // not be added..." followed by the names joined with ", ".
                        string misssingEmail = string.Format("{0} of {1} entries could not be added. The following entries do not have email addresses: {2}", countMissingEmailAddresses, selectedObjects.Length, missingEmailAddresses);

                        MessageBox.Show(misssingEmail, mAppContext.ApplicationName, MessageBoxButtons.OK);
                    }

                    if (0 < selectedObjects.Length)
                    {
                        // This rebuilds both boxes from the policy, so text typed but not yet
                        // applied is replaced.
                        SetPermissionDisplayElements();
                    }

                }
                catch (System.Exception e)
                {
                    // e.ToString() includes the exception type and stack trace, not just the
                    // message.
                    string Err = string.Format("Unexpected error encountered selecting users from directory '{0}'.", e.ToString());
                    MessageBox.Show(Err, mAppContext.ApplicationName, MessageBoxButtons.OK);
                }
            }
        }


        /// <summary>
        /// Determin if the input is an email address.
        /// </summary>
        /// <param name="inputEmail"></param>
        /// <returns></returns>
        private bool IsEmailFormat(string inputEmail)
        {
            if (null == inputEmail || 0 == inputEmail.Length)
            {
                return false;
            }

            // Accept the exception Everyone as a valid 'email address'.
            if (inputEmail.Trim().ToUpper().Equals("EVERYONE"))
            {
                return true;
            }

            string pat = @"^([a-zA-Z0-9'_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";

            Regex r = new Regex(pat);
            if (r.IsMatch(inputEmail))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Parse an input string of semi-colon delimited email addresses.
        /// If the input is not an email address. An exception will be thrown.
        /// </summary>
        /// <param name="emailList"></param>
        /// <returns>An array of UserAccessLevel objects containing the email accounts.</returns>
        private UserAccessLevel[] ParseEmailList(string emailList, string accessLevel)
        {
            List<UserAccessLevel> accts = new List<UserAccessLevel>();

            // if there is nothing
            if (null == emailList || 0 == emailList.Trim().Length)
            {
                // Null, empty or blank input gives an empty array, not an exception.
                return accts.ToArray();
            }

            // Only ';' separates entries; a comma stays inside an entry and fails the format
            // check.
            char[] delims = { ';' };
                        
            // split the input into accounts.
            string[] inputArray = emailList.Trim().Split(delims);

            // ensure each member of the array is an email account format.
            string curUpper;

            // Empty segments are skipped, so the trailing "; " written by CheckNames and
            // SelectHint is harmless. The first invalid entry throws, and the exception message
            // quotes it untrimmed.
            foreach (string s in inputArray)
            {
                // remove white space from the item.
                curUpper = s.Trim();

                // if there is something to test after removing white space.
                if (!String.IsNullOrEmpty(curUpper))
                {
                    // if the item is an email address add it to the list. 
                    if (IsEmailFormat(curUpper))
                    {
                        accts.Add(new UserAccessLevel(curUpper, accessLevel));
                    }
                    else
                    {
                        // otherwise, it is a problem. 
                        throw new Exception(String.Format("Email Addresses must be in the form of 'someone@example.com'. The following e-mail address is not valid or could not be resolved: '{0}'. Verify that this is a valid e-mail address.", s));
                    }
                }
            }
            return accts.ToArray();
        }
        
        /// <summary>
        /// Set a permission to a given access level.
        /// </summary>
        /// <param name="_permission"></param>
        /// <param name="_accessLevel"></param>
        private void AddPermissionToAccessLevel(string _permission, string _accessLevel)
        {
            string curAccLevel;
            
            foreach (IEnterprisePolicyUser policyUser in mPolicy.PolicyTemplateUsers)
            {
                curAccLevel = UserAccessLevel.GetAccessLevelIgnoreExpiration(policyUser);

                if (curAccLevel.Equals(_accessLevel))
                {
                    policyUser.ContentRights.Add(new PermissionsPolicyUserRight(_accessLevel));
                }
            }
        }

        /// <summary>
        /// Check whether any Read level user may copy the whole document.
        /// </summary>
        /// <returns></returns>
        private bool HasViewerCopyContent()
        {
            string curAccLevel;
            foreach (IEnterprisePolicyUser policyUser in mPolicy.PolicyTemplateUsers)
            {
                curAccLevel = UserAccessLevel.GetAccessLevelIgnoreExpiration(policyUser);

                if ((curAccLevel.Equals("Read"))
                    && policyUser.HasRightsIgnoreExpiration(EnterpriseRightsEnum.EXTRACT))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Remove any old read and change level users.
        /// </summary>
        private void RemoveReadAndChangeLevelUsers()
        {
            // try to avoid this if not necessary.
            if (0 < mPolicy.PolicyTemplateUsers.Count)
            {
                // Entries are collected first and removed after the loop, because removing from
                // the collection while enumerating it would break the enumeration.
                IEnterprisePolicyUsers protectItemLater = new PermissionsPolicyUsers();
                string userCurAccessLevel;

                // mark the read and change entries
                foreach (IEnterprisePolicyUser policyUser in mPolicy.PolicyTemplateUsers)
                {
                    // The current user's own entry is matched exactly and never removed, whatever
                    // its level.
                    if (!policyUser.UserId.Equals(mAppContext.UserIdentity))
                    { 
                        userCurAccessLevel = UserAccessLevel.GetAccessLevelIgnoreExpiration(policyUser);

                        if (userCurAccessLevel.Equals("Read")
                            || userCurAccessLevel.Equals("Change"))
                        {
                            protectItemLater.Add(policyUser);
                        }
                    }
                }

                // remove the entries
                foreach (IEnterprisePolicyUser policyUser in protectItemLater)
                {
                    mPolicy.PolicyTemplateUsers.Remove(policyUser);
                }
            }
        }

        /// <summary>
        /// Search for a right in the effective policy.
        /// </summary>
        /// <param name="right"></param>
        /// <returns></returns>
        private bool HasAnyUserPermission(EnterpriseRightsEnum right)
        {
            foreach (IEnterprisePolicyUser policyUser in mPolicy.PolicyTemplateUsers)
            {
                if (policyUser.HasRightsIgnoreExpiration(right))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Process the input fields after the OK button is clicked.
        /// </summary>
        /// <returns></returns>
        private bool AddUserInputs()
        {
            // remove the existing read and change level users.
            RemoveReadAndChangeLevelUsers();

            // if there is nothing to add, exit.
            if (0 == txtReadUsers.Text.Trim().Length && 0 == txtChangeUsers.Text.Trim().Length)
            {
                // Both boxes are empty. The policy keeps only the current user's entry and entries
                // of other levels.
                return true;
            }

            // The text boxes are the source of truth. Every call drops all Read and Change entries
            // except the current user's own and rebuilds them from the boxes. If a name fails,
            // entries removed above stay removed and entries added before the failure stay added,
            // until a later successful call rebuilds them.
            try
            {
                // Validate to make sure names can resolve
                CheckNames(txtReadUsers, false);

                string sEmail = "";
                IEnterprisePolicyUser policyUser = null;

                // Enumerate user(s) and set their access
                foreach (UserAccessLevel userAccessLevel in ParseEmailList(txtReadUsers.Text.Trim(), "Read"))
                {
                    // The box shows "Everyone" (typed in any case), but the policy stores that principal
                    // as "ANYONE".
                    sEmail = (userAccessLevel.Name.Equals("Everyone", StringComparison.OrdinalIgnoreCase)) ? "ANYONE" : userAccessLevel.Name;
                    
                    policyUser = GetPolicyUser(sEmail, EnterpriseRightsEnum.VIEW);

                    UserAccessLevel.SetAccessLevel(policyUser, userAccessLevel.AccessLevel);
                }

                // The Change box is applied after the Read box, and GetPolicyUser matches ids
                // ignoring case. An address listed in both boxes therefore ends up on the same
                // entry, with "Change" set last.
                CheckNames(txtChangeUsers, false);

                policyUser = null;

                // Enumerate user(s) and set their access
                foreach (UserAccessLevel userAccessLevel in ParseEmailList(txtChangeUsers.Text.Trim(), "Change"))
                {
                    sEmail = (userAccessLevel.Name.Equals("Everyone", StringComparison.OrdinalIgnoreCase)) ? "ANYONE" : userAccessLevel.Name;

                    policyUser = GetPolicyUser(sEmail, EnterpriseRightsEnum.EDIT);

                    UserAccessLevel.SetAccessLevel(policyUser, userAccessLevel.AccessLevel);
                }

                // `expiration` is true when no expiry date is set; every right then gets
                // DateNotSet on both ends. Otherwise each right runs from the UTC time of this
                // click until the document's expiry date.
                bool expiration = mPolicy.ContentExpirationDate.Equals(EnterprisePolicyConstants.DateNotSet);
                DateTime from = (expiration) ? EnterprisePolicyConstants.DateNotSet : DateTime.UtcNow;
                DateTime to = (expiration) ? EnterprisePolicyConstants.DateNotSet : mPolicy.ContentExpirationDate;

                foreach (IEnterprisePolicyUser curPolicyUser in mPolicy.PolicyTemplateUsers)
                {
                    // Entries with no rights, such as the placeholder owner entry, keep their
                    // dates. The dates apply to every other entry, not only those from the boxes.
                    if (curPolicyUser.ContentRights.EffectiveRightsMask != EnterpriseRightsEnum.NONE)
                    {
                        foreach (IEnterpriseContentRight cr in curPolicyUser.ContentRights)
                        {
                            cr.DateFrom = from;
                            cr.DateUntil = to;
                        }
                    }
                }

                return true;

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK);
            }

            // False keeps the dialog open with the boxes as typed.
            return false;
        }

        #region Key Handler Methods

        delegate void RemoveSpecialCharsDelegate(TextBox txtInput);

        /// <summary>
        /// Handle special keys for the input field.
        /// </summary>
        /// <param name="KeyCode"></param>
        private void ProcessKeyDown(Keys KeyCode)
        {
            // Up and Down move the hint selection while focus stays in the text box. The index
            // never goes below 0 or past the last item; from -1, Down selects the first item.
            switch (KeyCode)
            {
                case Keys.Up:
                    if (lbNameHint.Visible)
                    {
                        if (0 < lbNameHint.SelectedIndex)
                        {
                            lbNameHint.SelectedIndex--;
                        }
                    }
                    break;

                case Keys.Down:
                    if (lbNameHint.Visible)
                    {
                        if (lbNameHint.Items.Count - 1 > lbNameHint.SelectedIndex)
                        {
                            lbNameHint.SelectedIndex++;
                        }
                    }
                    break;
            }
            return;
        }
        
        /// <summary>
        /// Replace the last entry of the input field with the selected hint.
        /// </summary>
        /// <param name="txtInput"></param>
        private void SelectHint(TextBox txtInput)
        {
            char[] delims = { ';' };
            string szVal = "";

            // convert the text into the known resolved email address.
            string[] szComponents = txtInput.Text.Split(delims);
            // Requires a selected hint; SelectedIndex -1 would index out of range.
            RecipientRow recipientRow = (lbNameHint.Items[lbNameHint.SelectedIndex] as RecipientRow);

            szComponents[szComponents.Length - 1] = recipientRow.EffectiveEmailAddress;

            foreach (string s in szComponents)
            {
                szVal = String.Format("{0}{1}; ", szVal, s);
            }

            // clean up the entry.
            txtInput.Text = szVal;
            
            // push the cursor to the end.
            txtInput.SelectionStart = txtInput.Text.Length;
            txtInput.Focus();

            // hide the selection list.
            lbNameHint.Visible = false;
        }

        /// <summary>
        /// Remove unwanted formatting.
        /// </summary>
        /// <param name="txtInput"></param>
        private void RemoveSpecialChars(TextBox txtInput)
        {
            string szVal = txtInput.Text;

            szVal = szVal.Replace('\t', ' ');
            szVal = szVal.Replace('\n', ' ');
            szVal = szVal.Replace('\r', ' ');
            // Each replacement is one pass: two or three spaces become one, but longer runs can
            // leave more than one.
            szVal = szVal.Replace("   ", " ");
            szVal = szVal.Replace("  ", " ");

            txtInput.Text = szVal;

            // push the cursor to the end.
            txtInput.SelectionStart = txtInput.Text.Length;
            txtInput.Focus();
        }
        
        /// <summary>
        /// Handle field input replacement.
        /// </summary>
        /// <param name="KeyChar"></param>
        /// <param name="txtInput"></param>
        private void ProcessKeyPress(char KeyChar, TextBox txtInput)
        {
            switch (KeyChar)
            {
                case (char)Keys.Tab:
                case (char)Keys.Return:
                case (char)Keys.Space:
                    if (lbNameHint.Visible)
                    {
                        SelectHint(txtInput);
                        RemoveSpecialChars(txtInput);
                    }
                    break;
            }
            return;
        }

        /// <summary>
        /// Checks if an NK2 helper object already exists.
        /// If no NK2 helper object is found, create one and return it to the caller.
        /// </summary>
        /// <returns></returns>
        private NK2Helper GetNK2Helper()
        {
            if (null == mNK2Helper)
            {
                try
                {
                    // A failing constructor leaves mNK2Helper null, so the next call tries again.
                    // Callers must cope with a null result; their catch blocks turn it into "no
                    // match".
                    mNK2Helper = new NK2Helper();
                }
                catch { }
            }

            return mNK2Helper;
        }

        /// <summary>
        /// Checks if 'input' matches anything in the Outlook NK2 file
        ///   and populates a listbox with them.
        /// </summary>
        private bool FillListboxHints(string input)
        {
            bool rt = false;

            if (0 < input.Length)
            {
                try
                {
                    // The old binding is cleared first, so a failed search leaves the list empty
                    // and the method returns false.
                    lbNameHint.DataSource = null;
                    // Search NK2 file.

                    NK2Helper helper = GetNK2Helper();

                    List<RecipientRow> list = helper.Search(input);

                    // Populate the displayed items in the listbox.
                    lbNameHint.DataSource = list.ToArray();
                    lbNameHint.DisplayMember = "DropDownDisplayName";
                    lbNameHint.ValueMember = "EffectiveEmailAddress";
                    rt = (0 < list.Count);
                }
                catch { }
            }

            return rt;
        }
        #endregion

        #region Hint Methods
        private void ShowHints(string input, TextBox txtInput)
        {
            char[] delims = { ';' };
            string[] split = input.Split(delims);
            if (0 < split.Length)
            {
                lbNameHint.Location = new System.Drawing.Point(txtInput.Location.X, txtInput.Location.Y + txtInput.Size.Height);
                // Only the last entry after the final ';' is searched, so earlier entries do not
                // affect the hints. The list is shown only when there is at least one match.
                lbNameHint.Visible = FillListboxHints(split[split.Length - 1].Trim());
            }
        }
        #endregion

        #region Control Overrides
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Tab in these boxes goes to dialog navigation and never reaches KeyPress, so
            // accepting a hint with Tab has to happen here. The target box is found from where
            // ShowHints placed the list. Directly under the Read box means Read; any other
            // position means Change.
            if (keyData == Keys.Tab)
            {
                if (lbNameHint.Visible)
                {
                    if (0 <= lbNameHint.SelectedIndex)
                    {
                        TextBox txtInput;
                        if (lbNameHint.Location.Y == (txtReadUsers.Location.Y + txtReadUsers.Size.Height))
                        {
                            txtInput = txtReadUsers;
                        }
                        else
                        {
                            txtInput = txtChangeUsers;
                        }
                        SelectHint(txtInput);
                        RemoveSpecialChars(txtInput);
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region Name Checking Methods

        /// <summary>
        /// Retrieve the email address of the given display name from the NK2 file or Active Directory
        /// </summary>
        /// <param name="szName"></param>
        /// <returns></returns>
        private string LookupNameInAD(string szName)
        {
            // The NK2 file is tried first, then the directory. Any failure gives null, which
            // CheckNames treats as an unresolved name.
            try
            {
                NK2Helper helper = null;
                List<RecipientRow> list = null;

                try
                {
                    // Attempt to lookup the names with NK2.
                    helper = GetNK2Helper();
                    list = helper.Search(szName);

                    // Only the first NK2 result counts, and its display name must equal the input,
                    // ignoring case.
                    if (0 < list.Count && (list[0].DisplayName).ToLower().Equals(szName.ToLower()))
                    {
                        return list[0].EffectiveEmailAddress;
                    }
                }
                catch { }
                
                // Attempt to lookup the names with AD.
                List<ResourceDirectory.DirectoryObject> groupList = ResourceDirectory.DirectoryManager.SearchDirectoryForUsersGroups(
                    new ResourceDirectory.SearchFilter() { Name = szName },
                    2,
                    null);
                // Verify the name matches.
                if (null != groupList && 0 < groupList.Count && !String.IsNullOrEmpty(groupList[0].Entry.Name))
                {
                    // The directory match is looser. The entry name, lower-cased and stripped of
                    // backslashes, only has to contain the input.
                    string szAD = groupList[0].Entry.Name.ToLower();
                    szAD = szAD.Replace("\\", "");
                    if (szAD.Contains(szName.ToLower()))
                    {
                        // The returned address can be empty; CheckNames then treats the name as
                        // unresolved.
                        return groupList[0].Email;
                    }
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Validate that the names resolve.
        /// </summary>
        /// <param name="txtCtrl"></param>
        /// <param name="bPromptOnError"></param>
        /// <returns></returns>
        private bool CheckNames(TextBox txtCtrl, bool bPromptOnError)
        {
            if (0 == txtCtrl.Text.Trim().Length)
                return true;

            // A disabled box, for example one showing Everyone, is not checked or rewritten.
            if (!txtCtrl.Enabled)
                return true;

            // containers for output information.
            List<string> resolvedAddresses = new List<string>();
            List<string> badAddresses = new List<string>();

            // split the textbox information.
            char[] delims = { ';' };
            string[] inputArray = txtCtrl.Text.Trim().Split(delims);

            string curName;
            string curEmail;

            // for each input.
            foreach (string input in inputArray)
            {
                curName = input.Trim();

                // ignore empty entries.
                if (!string.IsNullOrEmpty(curName))
                {
                    // resolve names that are not email addresses.
                    if (!IsEmailFormat(curName))
                    {
                        curEmail = LookupNameInAD(curName);

                        if (!String.IsNullOrEmpty(curEmail))
                        {
                            resolvedAddresses.Add(curEmail);
                            continue;
                        }
                    }
                    else
                    {
                        resolvedAddresses.Add(curName);
                        continue;
                    }

                    badAddresses.Add(curName);
                }
            }

            StringBuilder sb = new StringBuilder();
            foreach (string s in resolvedAddresses.ToArray())
            {
                sb.AppendFormat("{0}; ", s);
            }
            txtCtrl.Text = sb.ToString();
            txtCtrl.Focus();
            
            // push the cursor to the end.
            int lastPos;
            // lastPos marks where the unresolved names will start, so they can be selected below.
            txtCtrl.SelectionStart = lastPos = txtCtrl.Text.Length;

            if (0 == badAddresses.Count)
                return true;

            // reset the string buiilder and local variables.
            sb.Length = 0;
            curEmail = "";

            // append the bad names with selection text.
            foreach (string s in badAddresses.ToArray())
            {
                sb.AppendFormat("{0}; ", s);
                curEmail = String.Format("{0}{1}; ", curEmail, s);
            }

            // update the view.
            txtCtrl.Text += sb.ToString();
            txtCtrl.Focus();
            txtCtrl.SelectionStart = lastPos;
            // The unresolved names at the end are left selected so the user can retype them.
            txtCtrl.SelectionLength = curEmail.Length;

            if (0 < badAddresses.Count)
            {
                if (bPromptOnError)
                {
                    MessageBox.Show(String.Format("Email Addresses must be in the form of 'someone@example.com'. The following input is not valid or could not be resolved: '{0}'. Verify that this is a valid e-mail address.", curEmail));
                }
            }

            return (0 == badAddresses.Count);
        }

        #endregion

        #region Form Events
        private void txtReadUsers_KeyDown(object sender, KeyEventArgs e)
        {
            ProcessKeyDown(e.KeyCode);
        }
        private void txtReadUsers_KeyPress(object sender, KeyPressEventArgs e)
        {
            ProcessKeyPress(e.KeyChar, txtReadUsers);
        }
        private void txtReadUsers_TextChanged(object sender, EventArgs e)
        {
            ShowHints(txtReadUsers.Text, txtReadUsers);
        }
        private void txtChangeUsers_KeyDown(object sender, KeyEventArgs e)
        {
            ProcessKeyDown(e.KeyCode);
        }
        private void txtChangeUsers_KeyPress(object sender, KeyPressEventArgs e)
        {
            ProcessKeyPress(e.KeyChar, txtChangeUsers);
        }
        private void txtChangeUsers_TextChanged(object sender, EventArgs e)
        {
            ShowHints(txtChangeUsers.Text, txtChangeUsers);
        }
        private void lbNameHint_DoubleClick(object sender, EventArgs e)
        {
            TextBox txtInput;
            if (lbNameHint.Location.Y == (txtReadUsers.Location.Y + txtReadUsers.Size.Height))
            {
                txtInput = txtReadUsers;
            }
            else
            {
                txtInput = txtChangeUsers;
            }
            SelectHint(txtInput);
            RemoveSpecialChars(txtInput);
        }
        private void txtReadUsers_Leave_1(object sender, EventArgs e)
        {
            // The list stays visible only when focus moved onto it, such as when clicking it, so a
            // double-click can still pick a hint.
            lbNameHint.Visible = this.ActiveControl.Name.Equals(lbNameHint.Name);
        }

        private void txtChangeUsers_Leave_1(object sender, EventArgs e)
        {
            lbNameHint.Visible = this.ActiveControl.Name.Equals(lbNameHint.Name);
        }

        /// <summary>
        /// Enable or disable all input fields on this form, depending on the user's "Restrict Permission" decision.
        /// </summary>
        private void ckRestrict_CheckedChanged(object sender, EventArgs e)
        {
            SetProtectionUIElements(ckRestrict.Checked);
        }

        /// <summary>
        /// Process the input fields and update the policy appropriately.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!ckRestrict.Checked)
            {
                // Unchecking Restrict clears every entry, including the owner's, which leaves the
                // document unrestricted.
                mPolicy.PolicyTemplateUsers.Clear();
            }
            else
            {
                // A failed AddUserInputs has already shown its message; returning keeps the dialog
                // open.
                if (!AddUserInputs())
                {
                    // Do not close the Dialog.
                    return;
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Exit without update.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Read additional information from directory services.
        /// </summary>
        private void btnAddReadUser_Click(object sender, EventArgs e)
        {
            PickFromAD("Read");
        }

        /// <summary>
        /// Toggle Read level for everyone.
        /// </summary>
        private void btnAddReadEveryone_Click(object sender, EventArgs e)
        {
            // Commit typed text first, because SetPermissionDisplayElements below rewrites both
            // boxes from the policy and would discard anything not yet applied.
            if (!AddUserInputs())
            {
                return;
            }

            if (txtReadUsers.Text.Equals("Everyone"))
            {
                mPolicy.PolicyTemplateUsers.RemoveUser("ANYONE");
                txtReadUsers.Text = "";

                SetPermissionDisplayElements();
                btnAddReadUser.Enabled = txtReadUsers.Enabled = true;
            }
            else
            {
                GetPolicyUser("ANYONE", EnterpriseRightsEnum.VIEW);
                SetPermissionDisplayElements();
                btnAddReadUser.Enabled = txtReadUsers.Enabled = false;
            }
        }
        
        /// <summary>
        /// Read additional information from directory services.
        /// </summary>
        private void btnAddChangeUser_Click(object sender, EventArgs e)
        {
            PickFromAD("Change");
        }

        /// <summary>
        /// Toggle Change level for everyone.
        ///</summary>
        private void btnAddChangeEveryone_Click(object sender, EventArgs e)
        {
            if (txtChangeUsers.Text.Equals("Everyone"))
            {
                mPolicy.PolicyTemplateUsers.RemoveUser("ANYONE");
                txtChangeUsers.Text = "";

                // Both boxes are rewritten from the policy here, so text typed but not yet applied
                // is replaced.
                SetPermissionDisplayElements();

                SetProtectionUIElements(true);
            }
            else
            {
                // Any earlier entry for ANYONE is removed, and the new one gets the Change level,
                // as typed Change users do.
                mPolicy.PolicyTemplateUsers.RemoveUser("ANYONE");
                
                UserAccessLevel.SetAccessLevel(GetPolicyUser("ANYONE", EnterpriseRightsEnum.EDIT), UserAccessLevel.Change);

                SetPermissionDisplayElements();
                SetProtectionUIElements(false);
                // Everything was disabled above. Only More Options and this button come back, so
                // Change for Everyone can be toggled off again.
                btnMoreOptions.Enabled = btnAddChangeEveryone.Enabled = true;
            }
        }

        /// <summary>
        /// Open the 'More Options' modal form.
        /// </summary>
        private void btnMoreOptions_Click(object sender, EventArgs e)
        {
            bool success = AddUserInputs();

            if (success)
            {
                // The More Options form replaces this one on screen. Its result becomes this
                // dialog's result, and this dialog closes either way.
                this.Visible = false;

                SetAdHocMoreOptionsForm form = new SetAdHocMoreOptionsForm(mPolicy, mAppContext);

                DialogResult result = (this.DialogResult = form.ShowDialog(this));

                if (DialogResult.OK == result)
                {
                    // Transfer the updated policy to this dialog's object.
                    mPolicy = form.Permissions;
                }
                form.Dispose();
                this.DialogResult = result;
                Close();
            }
        }

        private void btnCheckNames1_Click(object sender, EventArgs e)
        {
            // No prompt is shown; unresolved names are only left selected in the box.
            CheckNames(this.txtReadUsers, false);
        }
        private void btnCheckNames2_Click(object sender, EventArgs e)
        {
            CheckNames(this.txtChangeUsers, false);
        }
        #endregion
    }
}
