/*
 * Edits an IEnterprisePolicy's extra options in a dialog: the users and their access levels, an
 * expiration date, viewer rights stored as comma-separated pieces in application-specific data, a
 * connection requirement and a rights request URL. On Load, SetPermissionDisplayElements copies
 * the policy into the controls while mLoadInit is set, so the checkbox handlers it triggers do not
 * write back. After that, each option checkbox or date change rewrites the "MSODFLTUSER" or
 * "NOLICCACHE" entry and the per-user right dates on mPolicy at once. OK then applies only the
 * restriction switch and the request URL. Add, Remove and grid combo edits change the policy's
 * users directly and rebuild the display, and the caller reads Permissions after the dialog
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Intel.Security.Erm.Common.Policy;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Permissions
{
    public partial class SetAdHocMoreOptionsForm : Form
    {
        /// <summary>
        /// Shown when the current user tries to remove or lower their own entry; names are compared
        /// with mAppContext.UserIdentity after ToUpper on both sides.
        /// </summary>
        private const string SZ_CANT_CHANGE_ACCESS_LEVEL = 
            "You cannot change your access level. If you want to change your access level, request that another user with Full Control change your access level.";

        /// <summary>
        /// Shown when a grid combo selection picks "Custom"; that level can appear in the grid but
        /// cannot be chosen here.
        /// </summary>
        private const string SZ_CANT_CHANGE_TO_CUSTOM = "You cannot change access level to 'Custom'";

        /// <summary>
        /// Policy being edited; replaced as a whole when the Add dialog returns OK, so Permissions
        /// may return a different instance than the one passed in.
        /// </summary>
        private IEnterprisePolicy mPolicy;
        /// <summary>
        /// Identity of the current user, used to block edits to that user's own access and passed
        /// on to SetAdHocPermissionsForm.
        /// </summary>
        private ApplicationContextIdentity mAppContext;
        /// <summary>
        /// True while SetPermissionDisplayElements fills the controls; SetApplicationSpecificData
        /// returns early during that time, so setting Checked from stored data does not rewrite
        /// that same data.
        /// </summary>
        private bool mLoadInit;
        /// <summary>
        /// Suppresses the past-date prompt in SetToValidDate while the form loads; cleared at the
        /// end of Load.
        /// </summary>
        private bool m_bFormLoad = true;
        /// <summary>
        /// True between the date picker's DropDown and CloseUp, so ValueChanged events while the
        /// calendar is open are ignored and validation runs once when it closes.
        /// </summary>
        private bool m_ChangeDropDown = false;

        #region Constructor    

        /// <summary>
        /// Only reachable through the public constructor, which chains here so the controls exist
        /// before the fields are set.
        /// </summary>
        private SetAdHocMoreOptionsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both arguments are stored unchecked; the policy is first read in the Load handler, so it
        /// must be set before the form is shown.
        /// </summary>
        public SetAdHocMoreOptionsForm(IEnterprisePolicy _policy, ApplicationContextIdentity appContext)
            : this()
        {
            mPolicy = _policy;
            mAppContext = appContext;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read after the dialog closes to get the edited policy.
        /// </summary>
        public IEnterprisePolicy Permissions
        {
            get { return mPolicy; }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Returns true as soon as any template user whose level, ignoring expiration, is "Read"
        /// also holds EXTRACT; otherwise false.
        /// </summary>
        private bool AllowViewerCopyContent(string[] userList)
        {
            foreach (IEnterprisePolicyUser eu in mPolicy.PolicyTemplateUsers)
            {
                if (UserAccessLevel.GetAccessLevelIgnoreExpiration(eu).Equals("Read"))
                {
                    if (eu.HasRightsIgnoreExpiration(EnterpriseRightsEnum.EXTRACT))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Enables or disables every protection control together. When enabling, the date picker
        /// and URL box then follow their own checkboxes, so enabling with ckDocExpiresOn unchecked
        /// still leaves dtpDocExpiration disabled.
        /// </summary>
        private void SetProtectionUIElements(bool _enable)
        {
            this.dgvUserAccessLevel.Enabled = btnAdd.Enabled = btnRemove.Enabled = _enable;
            ckDocExpiresOn.Enabled = dtpDocExpiration.Enabled = ckPrintContent.Enabled = _enable;
            ckAllowCopyContent.Enabled = ckProgrammaticAccess.Enabled = _enable;
            ckRequestAddtnlAccessFrom.Enabled = txtRequestUrl.Enabled = _enable;
            ckRequireConnection.Enabled = btnSetDefaults.Enabled = _enable;

            if (_enable)
            {
                dtpDocExpiration.Enabled = ckDocExpiresOn.Checked;
                txtRequestUrl.Enabled = this.ckRequestAddtnlAccessFrom.Checked;
            }
        }

        /// <summary>
        /// Walks the rights in order and returns the DateUntil of the first non-VIEW right that has
        /// one set, converted to UTC if Local, else dtDefault unchanged. Example: VIEW until X, a
        /// second right with no date, a third until Y gives Y.
        /// </summary>
        private DateTime GetContentExpirationDate(DateTime dtDefault, IEnterpriseContentRights contentRights)
        {
            DateTime dt = dtDefault;
            foreach (IEnterpriseContentRight ecr in contentRights)
            {
                if (ecr.Right != EnterpriseRightsEnum.VIEW)
                {
                    if (ecr.DateUntil != EnterprisePolicyConstants.DateNotSet)
                    {
                        dt = ecr.DateUntil;
                        if (dt.Kind == DateTimeKind.Local)
                        {
                            dt = dt.ToUniversalTime();
                        }
                        break;
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Usage: "MSODFLTUSER=05/31/2014 09:28:23Z"
        /// </summary>
        private DateTime GetAppSpecificDataDocExpiration()
        {
            // DateNotSet is what the rest of the form treats as no expiration.
            DateTime dt = EnterprisePolicyConstants.DateNotSet;

            // Any exception while reading the entry leaves dt as DateNotSet.
            try
            {
                // Retrieve the permission value from the application specific data                    
                string p = mPolicy.ApplicationSpecificData["MSODFLTUSER"];
                // The first comma piece that DateTime.Parse accepts under the invariant culture
                // wins; rights names such as "VIEW" throw and are skipped. Parse turns a trailing
                // "Z" into local time, hence the conversion back to UTC.
                if (p != null && 0 < p.Length)
                {
                    DateTime x;
                    char[] delimiter = { ',' };
                    string[] sa = p.Split(delimiter);

                    foreach (string s in sa)
                    {
                        try
                        {
                            x = DateTime.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
                            if (x.Kind == DateTimeKind.Local)
                            {
                                x = x.ToUniversalTime();
                            }
                            dt = x;
                            break;
                        }
                        catch
                        {
                            // try next string in the string array
                        }
                    }
                }
            }
            catch
            {
                // ignore any exceptions
            }

            // Dates on user rights take precedence: the first template user whose first dated
            // non-VIEW right differs from the parsed value replaces it.
            DateTime dtx = EnterprisePolicyConstants.DateNotSet;
            foreach (IEnterprisePolicyUser eu in Permissions.PolicyTemplateUsers)
            {
                dtx = GetContentExpirationDate(dt, eu.ContentRights);
                if (dtx != dt)
                {
                    dt = dtx;
                    if (dt.Kind == DateTimeKind.Local)
                    {
                        dt = dt.ToUniversalTime();
                    }
                    break;
                }
            }

            return dt;
        }

        /// <summary>
        /// Returns true only if the entry under key, split on commas, has a piece exactly equal to
        /// value, case included; a null or empty entry or any exception gives false. Example:
        /// "VIEW,EXTRACT,PRINT" with "PRINT" gives true, with "print" false.
        /// </summary>
        private bool HasAppSpecificData(string key, string value)
        {
            bool bHasValue = false;
            try
            {
                // Retrieve the permission value from the application specific data                    
                string p = mPolicy.ApplicationSpecificData[key];
                if (p != null && 0 < p.Length)
                {
                    char[] delimiter = { ',' };
                    string[] sa = p.Split(delimiter);

                    foreach (string s in sa)
                    {
                        if (s.Equals(value))
                        {
                            return true;
                        }
                    }
                }
            }
            catch
            {
                // ignore any exceptions
            }

            return bHasValue;
        }

        private void SetPermissionDisplayElements()
        {
            mLoadInit = true;
            // Restriction counts as on when the policy has at least one template user.
            ckRestrictPermission.Checked = 0 < mPolicy.PolicyTemplateUsers.Count;
            SetProtectionUIElements(ckRestrictPermission.Checked);

            // Retrieve the permission value from the application specific data
            mPolicy.ContentExpirationDate = GetAppSpecificDataDocExpiration();

            // Levels are computed ignoring expiration, so rights past their date still show their
            // level.
            List<UserAccessLevel> users = new List<UserAccessLevel>();
            foreach (IEnterprisePolicyUser eu in mPolicy.PolicyTemplateUsers)
            {
                string _access = UserAccessLevel.GetAccessLevelIgnoreExpiration(eu);
                users.Add(new UserAccessLevel(eu.UserId, _access));
            }

            UserAccessLevel[] _arr = users.ToArray();
            foreach (UserAccessLevel _user in _arr)
            {
                // "ANYONE" is shown as "Everyone"; btnRemove_Click and
                // cbox_SelectionChangeCommitted map it back before looking the user up.
                _user.Name = _user.Name.Equals("ANYONE") ? "Everyone" : _user.Name;
            }

            // alName and alLevel bind to each item's Name and AccessLevel through their
            // DataPropertyName.
            dgvUserAccessLevel.DataSource = _arr;
            ckDocExpiresOn.Checked =
                !mPolicy.ContentExpirationDate.Equals(EnterprisePolicyConstants.DateNotSet);
            // With no expiration the picker suggests a year from now; a stored date is shown in
            // local time. Setting Value can raise ValueChanged, whose past-date prompt is skipped
            // only while m_bFormLoad is set.
            dtpDocExpiration.Value = (mPolicy.ContentExpirationDate.Equals(EnterprisePolicyConstants.DateNotSet)) ?
                System.DateTime.Now.AddYears(1) : mPolicy.ContentExpirationDate.ToLocalTime();
            // Setting Checked fires the option handlers, but their writes are skipped because
            // mLoadInit is still true.
            ckPrintContent.Checked = HasAppSpecificData("MSODFLTUSER", "PRINT");
            ckAllowCopyContent.Checked = HasAppSpecificData("MSODFLTUSER", "EXTRACT");
            ckProgrammaticAccess.Checked = HasAppSpecificData("MSODFLTUSER", "OBJMODEL");
            ckRequireConnection.Checked = HasAppSpecificData("NOLICCACHE", "1");
            // The URL box is enabled only when a request URL is stored, matching its checkbox.
            ckRequestAddtnlAccessFrom.Checked = txtRequestUrl.Enabled =
                 mPolicy.RightsRequestUrl != null && 0 < mPolicy.RightsRequestUrl.Length;
            txtRequestUrl.Text = mPolicy.RightsRequestUrl;

            // From here on, checkbox and date changes write through to mPolicy again.
            mLoadInit = false;
        }

        /// <summary>
        /// Adding gives the named right only to users lacking VIEW; removing strips it from every
        /// template user by its RightValue.
        /// </summary>
        private void AddOrRemovePermission(bool _addPerm, String _permission)
        {
            IEnterprisePolicyUsers users = mPolicy.PolicyTemplateUsers;

            if (_addPerm)
            {
                //Only add when the user does not have any rights
                foreach (IEnterprisePolicyUser eu in users)
                {
                    if (!eu.HasRights(EnterpriseRightsEnum.VIEW))
                    {
                        eu.ContentRights.Add(new PermissionsPolicyUserRight(_permission));
                    }
                }
            }
            else
            {
                foreach (IEnterprisePolicyUser eu in users)
                {
                    eu.ContentRights.RemoveRight(EnterprisePolicyConstants.RightValue(_permission));
                }
            }
        }

        /// <summary>
        /// Rebuilds one entry from the current control states: dtype 0 rewrites "MSODFLTUSER", any
        /// other value rewrites "NOLICCACHE". The entry is removed first and added back only when
        /// non-empty, so clearing every option leaves no entry. All exceptions are swallowed.
        /// </summary>
        private void SetApplicationSpecificData(int dtype)
        {
            if (mLoadInit)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();

            try
            {
                //create application specific data if not exisit
                if (null == mPolicy.ApplicationSpecificData)
                {
                    // Created on first write so the Remove and Add calls below have a target.
                    mPolicy.ApplicationSpecificData = new ApplicationSpecificData();
                }

                if (dtype == 0)
                {
                    // remove the previous value if it exists
                    try
                    {
                        mPolicy.ApplicationSpecificData.Remove("MSODFLTUSER");
                    }
                    catch
                    { 
                        // ignore any exceptions                 
                    }

                    //MS Office specific permissions
                    String delimiter = "";
                    StringBuilder viewrights = new StringBuilder();

                    //Add the rigts for viewer reader                        
                    if (ckAllowCopyContent.Checked)
                    {
                        // delimiter stays empty until something is written, so no leading comma
                        // appears. Example: only print and programmatic access checked gives
                        // "PRINT,OBJMODEL".
                        viewrights.Append("VIEW,EXTRACT");
                        delimiter = ",";
                    }
                                            
                    if (ckPrintContent.Checked)
                    {
                        viewrights.AppendFormat("{0}PRINT", delimiter);
                        delimiter = ",";
                    }                    

                    if (ckProgrammaticAccess.Checked)
                    {
                        viewrights.AppendFormat("{0}OBJMODEL", delimiter);
                        delimiter = ",";
                    }

                    //Set current document's expiration date.
                    if (ckDocExpiresOn.Checked)
                    {
                        // The UTC date is also stored on the policy, where
                        // SetUserPermissionExpiration reads it.
                        DateTime dt = mPolicy.ContentExpirationDate = dtpDocExpiration.Value.ToUniversalTime();
                        // The date is in UTC, hence the "Z". It uses the invariant culture's short
                        // date format, so any machine reads it back the same. With copy and print
                        // checked, the result looks like "VIEW,EXTRACT,PRINT,05/31/2014
                        // 09:28:23Z".
                        viewrights.AppendFormat("{0}{1} {2:00}:{3:00}:{4:00}Z", delimiter, dt.ToString("d", System.Globalization.CultureInfo.InvariantCulture),
                            dt.Hour, dt.Minute, dt.Second); 
                    }
                    else
                    {
                        // Unchecked clears the policy-level date; the entry then holds only rights
                        // names, or nothing.
                        mPolicy.ContentExpirationDate = EnterprisePolicyConstants.DateNotSet;
                    }

                    // Add the user specific data
                    String v = viewrights.ToString();
                    // With no pieces no entry is added, which HasAppSpecificData reads as every
                    // option unchecked.
                    if (v != null && 0 < v.Length)
                    {
                        mPolicy.ApplicationSpecificData.Add("MSODFLTUSER", v);
                    }
                }
                else
                {
                    try
                    {
                        mPolicy.ApplicationSpecificData.Remove("NOLICCACHE");
                    }
                    catch
                    { 
                        // ignore any exceptions                 
                    }

                    if (ckRequireConnection.Checked)
                    {
                        // Stored only when checked; a missing entry means the option is off.
                        mPolicy.ApplicationSpecificData.Add("NOLICCACHE", "1");
                    }
                }
            }
            catch
            { 
                // ignore any exceptions
            }
        }

        /// <summary>
        /// Copies the expiration window onto every right of each user whose effective mask is more
        /// than VIEW alone: from now (UTC) until the policy date when expiry is checked, else
        /// DateNotSet for both. It reads ContentExpirationDate, so callers run
        /// SetApplicationSpecificData(0) first to refresh it.
        /// </summary>
        private void SetUserPermissionExpiration()
        {
            DateTime dtFrom, dtTo;
            if (ckDocExpiresOn.Checked)
            {
                dtFrom = DateTime.UtcNow;
                dtTo = Permissions.ContentExpirationDate;
            }
            else
            {
                dtFrom = dtTo = EnterprisePolicyConstants.DateNotSet;
            }

            foreach (IEnterprisePolicyUser eu in mPolicy.PolicyTemplateUsers)
            {
                // Content Viewer
                if (EnterpriseRightsEnum.VIEW == eu.ContentRights.EffectiveRightsMask)
                {
                    // user has neither modify nor extract rights - don't try to remove the rights
                    continue;
                }

                // Content Editor or Coordinator or Custom user.
                foreach (IEnterpriseContentRight ecr in eu.ContentRights)
                {
                    ecr.DateFrom = dtFrom;
                    ecr.DateUntil = dtTo;
                }
            }
        }

        #endregion      

        #region event handlers     

        private void ckRestrictPermission_CheckedChanged(object sender, EventArgs e)
        {
            SetProtectionUIElements(ckRestrictPermission.Checked);
        }

        /// <summary>
        /// Order matters: the data rewrite sets ContentExpirationDate before the user right dates
        /// are copied from it.
        /// </summary>
        private void ckDocExpiresOn_CheckedChanged(object sender, EventArgs e)
        {
            dtpDocExpiration.Enabled = ckDocExpiresOn.Checked;

            SetApplicationSpecificData(0);
            SetUserPermissionExpiration();
        }
        
        /// <summary>
        /// Each option box rebuilds the whole "MSODFLTUSER" entry from all three boxes and the
        /// date, not only its own piece.
        /// </summary>
        private void ckPrintContent_CheckedChanged(object sender, EventArgs e)
        {
            SetApplicationSpecificData(0);
        }

        private void ckAllowCopyContent_CheckedChanged(object sender, EventArgs e)
        {
            SetApplicationSpecificData(0);
        }

        private void ckProgrammaticAccess_CheckedChanged(object sender, EventArgs e)
        {
            SetApplicationSpecificData(0);
        }

        /// <summary>
        /// Only toggles the text box; the URL reaches the policy in btnOK_Click.
        /// </summary>
        private void ckRequestAddtnlAccessFrom_CheckedChanged(object sender, EventArgs e)
        {
            txtRequestUrl.Enabled = this.ckRequestAddtnlAccessFrom.Checked;
        }

        private void ckRequireConnection_CheckedChanged(object sender, EventArgs e)
        {
            SetApplicationSpecificData(1);
        }

        private void btnSetDefaults_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Most settings are already on mPolicy from the handlers. Unchecked restriction removes
        /// all users and the expiration date; checked stores the URL, or an empty string when its
        /// box is unchecked.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // remove / clear all user / group / policy memberships
            if (!ckRestrictPermission.Checked)
            {
                mPolicy.PolicyTemplateUsers.Clear();
                mPolicy.ContentExpirationDate = EnterprisePolicyConstants.DateNotSet;
            }
            else
            {                
                mPolicy.RightsRequestUrl = ckRequestAddtnlAccessFrom.Checked ? txtRequestUrl.Text : "";
            }
                       
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Opens the user dialog on the same policy; on OK its returned policy replaces mPolicy and
        /// the whole display is rebuilt. The dialog is disposed either way.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            SetAdHocPermissionsForm form = new SetAdHocPermissionsForm(mPolicy, mAppContext, true);
            DialogResult dr = form.ShowDialog();
            if (DialogResult.OK == dr)
            {
                mPolicy = form.Permissions;
                SetPermissionDisplayElements();
            }
            form.Dispose();
        }

        /// <summary>
        /// Removes each user whose name cell is selected, skipping the current user's own row with
        /// a message each time; the grid is rebuilt only if at least one user was removed.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            string username, _access;
            bool bChanged = false;

            foreach (DataGridViewRow dr in dgvUserAccessLevel.Rows)
            {
                if (dr.Cells[0].Selected)
                {
                    username = (string)dr.Cells[0].Value;
                    username = username.Equals("Everyone") ? "ANYONE" : username;
                    _access = (string)dr.Cells[1].Value;

                    // user trying to change his own rights - not allowed
                    if (username.ToUpper().Equals(mAppContext.UserIdentity.ToUpper()))
                    {
                        MessageBox.Show(SZ_CANT_CHANGE_ACCESS_LEVEL, Application.ProductName,
                            MessageBoxButtons.OK);
                        continue;
                    }

                    mPolicy.PolicyTemplateUsers.RemoveUser(username);
                    bChanged = true;
                }
            }

            if (bChanged)
            {
                SetPermissionDisplayElements();
            }
        }

        /// <summary>
        /// The grid can hand back the same editing combo box for later edits, so the handler is
        /// detached before attaching to keep one subscription; detaching a handler that is not
        /// attached does nothing.
        /// </summary>
        private void dgvUserAccessLevel_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox cbox = e.Control as ComboBox;
            if (cbox != null)
            {
                // remove any previous handlers
                cbox.SelectionChangeCommitted -= new EventHandler(cbox_SelectionChangeCommitted);
                // add the new hander
                cbox.SelectionChangeCommitted += new EventHandler(cbox_SelectionChangeCommitted);
            }
        }

        /// <summary>
        /// Applies a level choice to the policy at once, with two refusals that put the combo back
        /// to the row's old value: the current user may only choose Full Control for themself, and
        /// no one may be set to Custom. Example: the current user picking Change sees the message
        /// and keeps the old level.
        /// </summary>
        private void cbox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            DataGridViewComboBoxEditingControl cbox = (DataGridViewComboBoxEditingControl)sender;
            DataGridViewRow dr = this.dgvUserAccessLevel.Rows[cbox.EditingControlRowIndex];

            string username = (string)dr.Cells[0].Value;
            username = username.Equals("Everyone") ? "ANYONE" : username;

            // The cell still holds the old value while the combo is open, so it serves as the
            // value to restore.
            string origAccess = (string)dr.Cells[1].Value;
            string newAccess = (string)cbox.EditingControlFormattedValue;

            // user trying to change his own rights - not allowed
            if (username.ToUpper().Equals(mAppContext.UserIdentity.ToUpper()))
            {
                if (!newAccess.Equals("Full Control"))
                {
                    MessageBox.Show(SZ_CANT_CHANGE_ACCESS_LEVEL, Application.ProductName,
                        MessageBoxButtons.OK);
                    cbox.EditingControlFormattedValue = origAccess;
                    return;
                }
            }

            // Custom not allowed            
            if (newAccess.Equals("Custom"))
            {
                MessageBox.Show(SZ_CANT_CHANGE_TO_CUSTOM, Application.ProductName,
                   MessageBoxButtons.OK);
                cbox.EditingControlFormattedValue = origAccess;
                return;
            }

            // The user is found by name in the template users, with "ANYONE" used for the Everyone
            // row.
            UserAccessLevel.SetAccessLevel(mPolicy.PolicyTemplateUsers[username], newAccess);
        }

        /// <summary>
        /// Outside of Load, a date at or before now prompts and moves the picker to one day ahead;
        /// outside a drop-down that assignment re-enters through ValueChanged with the corrected
        /// date. Then the expiry data and user right dates are rewritten.
        /// </summary>
        private void SetToValidDate()
        {
            System.DateTime dtExp = dtpDocExpiration.Value;
            if ((!m_bFormLoad) && DateTime.Now >= dtExp)
            {
                MessageBox.Show("Cannot set expiration to the past. Value will be adjusted to 1 day from now.");
                dtpDocExpiration.Value = DateTime.Now.AddDays(1);
            }

            SetApplicationSpecificData(0);
            SetUserPermissionExpiration();
        }

        private void dtpDocExpiration_ValueChanged(object sender, EventArgs e)
        {
            // Clicks while the calendar is open are ignored here; CloseUp validates once. Edits
            // made without the drop-down validate at once.
            if (true == m_ChangeDropDown)
                return;

            SetToValidDate();
        }

        private void SetAdHocMoreOptionsForm_Load(object sender, EventArgs e)
        {
            // Covers the fill so past dates loaded from the policy do not prompt.
            m_bFormLoad = true;
            SetPermissionDisplayElements();
            m_bFormLoad = false;
        }

        private void dtpDocExpiration_DropDown(object sender, EventArgs e)
        {
            m_ChangeDropDown = true;
        }

        /// <summary>
        /// Validation runs before the flag is cleared, so the Value change inside SetToValidDate is
        /// ignored by ValueChanged rather than handled twice.
        /// </summary>
        private void dtpDocExpiration_CloseUp(object sender, EventArgs e)
        {
            SetToValidDate();
            m_ChangeDropDown = false;
        }
        #endregion      
    }
}
