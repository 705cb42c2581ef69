/*
 * Shows a modal Windows Forms dialog where a user picks one rights-management identity from a
 * collection, and can add or remove identities through an IIrmSessionIdentities object.
 * AcquireProtectionIdentity is the entry point: it asks the manager for identities, returns one
 * directly when the collection offers a default or single identity, and opens the dialog only
 * otherwise. The list box is data-bound to Collection, and its selection event keeps
 * SelectedIdentity in step. Add and remove both rebind the list so that changes appear. Protector
 * must be set before Add or Remove is clicked, and Collection must be set before DefaultIdentity
 * is read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Intel.Security.Erm.Common.ContentProtection;
using Intel.Security.Erm.Common.ContentProtection.Policy;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Protection
{
    public class IrmIdentitySelector : Form
    {
        /// <summary>
        /// Backing field for Collection; the list box shows this same object through its
        /// DataSource.
        /// </summary>
        IrmIdentityCollection _collection = null;
        IrmIdentity _selectedIdentity = null;

        private IContainer components = null;
        private TextBox _instructiontextBox;
        private ListBox _identitiesListBox;
        private Button _addButton;
        private Button _removeButton;
        private CheckBox _alwaysUsecheckBox;
        private Button _cancelButton;
        private Button _okButton;

        /// <summary>
        /// InitializeComponent must run first because the Collection setter writes to the list box;
        /// the other constructors chain here for that reason.
        /// </summary>
        public IrmIdentitySelector() {
            InitializeComponent();
        }

        public IrmIdentitySelector(IIrmSessionIdentities protector) 
            : this() {
            Protector = protector;
        }

        public IrmIdentitySelector(IIrmSessionIdentities protector, IrmIdentityCollection collection) 
            : this(protector) {
            Collection = collection;
        }

        public IIrmSessionIdentities Protector
        {
            get;
            set;
        }

        /// <summary>
        /// Setting this rebinds the list box, and briefly assigning a different collection object
        /// is how add and remove force the list to rebuild.
        /// </summary>
        public IrmIdentityCollection Collection
        {
            get { return _collection; }
            set {
                _collection = value;
                _identitiesListBox.DataSource = Collection;
            }
        }

        public IrmIdentity SelectedIdentity
        {
            get { return _selectedIdentity; }
            protected set { _selectedIdentity = value; }
        }

        /// <summary>
        /// Prefers the collection's own default identity; when the collection reports none, it
        /// falls back to the current list selection, which may be null.
        /// </summary>
        public IrmIdentity DefaultIdentity
        {
            get
            {
                IrmIdentity identity = null;

                if (!Collection.TryGetDefaultIdentity(out identity))
                {
                    identity = SelectedIdentity;
                }

                return identity;
            }
        }

        /// <summary>
        /// Blocks until OK, Cancel or the window is closed; SelectedIdentity then holds the last
        /// list selection.
        /// </summary>
        public DialogResult SelectIdentity()
        {
            return ShowDialog();
        }

        protected virtual void OnSelectedIdentityChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, including while an empty collection is
            // bound during a rebind. SelectedIdentity is then cleared.
            if (_identitiesListBox.SelectedIndex != -1)
            {
                SelectedIdentity = _identitiesListBox.SelectedItem as IrmIdentity;
                // The check box mirrors the identity's Default flag, but it is created hidden and
                // disabled, so the user cannot see or change it.
                _alwaysUsecheckBox.Checked = SelectedIdentity.Default;
            }
            else
            {
                SelectedIdentity = null;
                _alwaysUsecheckBox.Checked = false;
            }
        }

        protected virtual void OnAddIdentityClick(object sender, EventArgs e)
        {
            string formattedMessage;
            string fullMessage;

            try
            {
                // A returned identity is added only when the collection does not already report
                // it, so activating an existing account leaves the list unchanged.
                IrmIdentity newIdentity = Protector.ActivateIdentity();

                if (!Collection.IdentityExists(newIdentity))
                {
                    Collection.Add(newIdentity);
                    // Assigning an empty collection and then the original back changes DataSource
                    // twice, so the list box drops and rebuilds its items and the new entry shows.
                    IrmIdentityCollection collectionCopy = Collection;
                    Collection = new IrmIdentityCollection();
                    Collection = collectionCopy;
                }
            }
            catch (COMException ex)
            {
                // One COM error code gets a connectivity message; any other code shows its number
                // and text.
                if (ex.ErrorCode == -2147215344)  // (-0x7FF001B0) REG_CLIENT_ID_UNAVAILABLE
                {
                    fullMessage = "This service is temporarily unavailable. Ensure that you have connectivity to this server. This error could be caused because you are working offline, your proxy settings are preventing your connection, or you are experiencing intermittent network issues.";
                }
                else
                {
                    fullMessage = String.Format("Undefined error. Error code: {0}; Message: {1}", ex.ErrorCode, ex.Message);
                }

                formattedMessage = String.Format("Unable to add new user account credentials\n{0}", fullMessage);
                MessageBox.Show(formattedMessage, "Manage Credentials");
            }
            catch (Exception ex)
            {
                formattedMessage = String.Format("Unable to add new user account credentials\nReason: {0}", ex.Message);
                MessageBox.Show(formattedMessage, "Manage Credentials");
            }
        }

        protected virtual void OnRemoveIdentityClick(object sender, EventArgs e)
        {
            if (_identitiesListBox.SelectedIndex != -1)
            {
                // The identity is removed from the protector before the local list; if this call
                // throws, the failure is shown and the list keeps the entry.
                try
                {
                    Protector.RemoveIdentity(SelectedIdentity);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(String.Format("Unable to remove user account credentials\nReason: {0}", ex.Message), "Manage Credentials");
                    return;
                }

                if (Collection.Remove(SelectedIdentity))
                {
                    // The list's position is brought back within the shorter collection, then the
                    // same rebind as in OnAddIdentityClick makes the removed entry disappear, and
                    // the selection is read again from the list.
                    ((CurrencyManager)_identitiesListBox.BindingContext[Collection]).Refresh();
                    IrmIdentityCollection collectionCopy = Collection;
                    Collection = new IrmIdentityCollection();
                    Collection = collectionCopy;
                    OnSelectedIdentityChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Changes to the check box have no effect.
        /// </summary>
        protected virtual void OnAlwaysUseCheckBoxChange(object sender, EventArgs e)
        {
        }

        protected virtual void OnOkClick(object sender, EventArgs e)
        {
            // DialogResult is set before Close so that ShowDialog returns it to SelectIdentity.
            DialogResult = DialogResult.OK;
            Close();
        }

        protected virtual void OnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Returns without any UI when DefaultOrSingleIdentity is non-null. Otherwise the dialog
        /// decides: Cancel, including closing the window, becomes OperationCanceledException, and
        /// OK with nothing selected, for example on an empty list, becomes ArgumentNullException.
        /// </summary>
        public static IrmIdentity AcquireProtectionIdentity(IIrmSessionIdentities manager)
        {
            IrmIdentity id = null;
            IrmIdentityCollection ids = manager.GetIdentities(true);

            id = ids.DefaultOrSingleIdentity;

            if (id == null)
            {
                // The using block disposes the form only after SelectedIdentity has been read from
                // it.
                using (var identitySelector = new IrmIdentitySelector(manager, ids))
                {
                    if (identitySelector.SelectIdentity() == DialogResult.Cancel)
                    {
                        throw new OperationCanceledException("The user cancelled the identity selection operation.");
                    }

                    id = identitySelector.SelectedIdentity;
                }

                if (id == null)
                {
                    throw new ArgumentNullException(null, "There are no identities available");
                }
            }

            return id;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires their events; the list box's
        /// SelectedValueChanged event drives OnSelectedIdentityChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this._instructiontextBox = new TextBox();
            this._identitiesListBox = new ListBox();
            this._addButton = new Button();
            this._removeButton = new Button();
            this._alwaysUsecheckBox = new CheckBox();
            this._cancelButton = new Button();
            this._okButton = new Button();
            this.SuspendLayout();
            // 
            // _instructiontextBox
            // 
            this._instructiontextBox.BackColor = SystemColors.ButtonFace;
            this._instructiontextBox.BorderStyle = BorderStyle.None;
            this._instructiontextBox.Location = new Point(8, 8);
            this._instructiontextBox.Multiline = true;
            this._instructiontextBox.Name = "_instructiontextBox";
            this._instructiontextBox.Size = new Size(351, 29);
            this._instructiontextBox.TabIndex = 0;
            this._instructiontextBox.TabStop = false;
            this._instructiontextBox.Text = "Select one of the following user accounts to create or open content with restricted permission. To use an account not listed below, click Add.";
            // 
            // _identitiesListBox
            // 
            this._identitiesListBox.FormattingEnabled = true;
            this._identitiesListBox.Location = new Point(8, 43);
            this._identitiesListBox.Name = "_identitiesListBox";
            this._identitiesListBox.Size = new Size(260, 95);
            this._identitiesListBox.TabIndex = 1;
            this._identitiesListBox.SelectedValueChanged += new EventHandler(this.OnSelectedIdentityChanged);
            // 
            // _addButton
            // 
            this._addButton.Location = new Point(279, 43);
            this._addButton.Name = "_addButton";
            this._addButton.Size = new Size(75, 23);
            this._addButton.TabIndex = 2;
            this._addButton.Text = "&Add...";
            this._addButton.UseVisualStyleBackColor = true;
            this._addButton.Click += new EventHandler(this.OnAddIdentityClick);
            // 
            // _removeButton
            // 
            this._removeButton.Location = new Point(279, 73);
            this._removeButton.Name = "_removeButton";
            this._removeButton.Size = new Size(75, 23);
            this._removeButton.TabIndex = 3;
            this._removeButton.Text = "&Remove";
            this._removeButton.UseVisualStyleBackColor = true;
            this._removeButton.Click += new EventHandler(this.OnRemoveIdentityClick);
            // 
            // _alwaysUsecheckBox
            // 
            this._alwaysUsecheckBox.AutoSize = true;
            this._alwaysUsecheckBox.Enabled = false;
            this._alwaysUsecheckBox.Location = new Point(8, 145);
            this._alwaysUsecheckBox.Name = "_alwaysUsecheckBox";
            this._alwaysUsecheckBox.Size = new Size(140, 17);
            this._alwaysUsecheckBox.TabIndex = 4;
            this._alwaysUsecheckBox.Text = "A&lways use this account";
            this._alwaysUsecheckBox.UseVisualStyleBackColor = true;
            this._alwaysUsecheckBox.Visible = false;
            this._alwaysUsecheckBox.CheckedChanged += new EventHandler(this.OnAlwaysUseCheckBoxChange);
            // 
            // _cancelButton
            // 
            this._cancelButton.Location = new Point(279, 163);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new Size(75, 23);
            this._cancelButton.TabIndex = 5;
            this._cancelButton.Text = "Cancel";
            this._cancelButton.UseVisualStyleBackColor = true;
            this._cancelButton.Click += new EventHandler(this.OnCancelClick);
            // 
            // _okButton
            // 
            this._okButton.Location = new Point(198, 163);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new Size(75, 23);
            this._okButton.TabIndex = 6;
            this._okButton.Text = "OK";
            this._okButton.UseVisualStyleBackColor = true;
            this._okButton.Click += new EventHandler(this.OnOkClick);
            // 
            // IrmIdentitySelector
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(362, 194);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._alwaysUsecheckBox);
            this.Controls.Add(this._removeButton);
            this.Controls.Add(this._addButton);
            this.Controls.Add(this._identitiesListBox);
            this.Controls.Add(this._instructiontextBox);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IrmIdentitySelector";
            this.ShowIcon = false;
            this.Text = "Select User";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
