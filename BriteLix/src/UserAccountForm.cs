using System;
using System.Windows.Forms;
using BriteLix.ArchivedSearch;

namespace BriteLix
{
    /// <summary>
    /// The account settings dialog: user name, password and results per load, with a check of
    /// the credentials against the archive server.
    /// </summary>
    public partial class UserAccountForm : Form
    {
        public UserAccountForm()
        {
            InitializeComponent();
        }

        private void TestConnectionButton_Click(object sender, EventArgs e)
        {
            if (UserAccount.TestConnection(UserNameBox.Text, PasswordBox.Text))
                MessageBox.Show(@"Connection succeeded.", @"Test Connection", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            else
                MessageBox.Show(@"Connection failed. Check the user name and password.", @"Test Connection",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
