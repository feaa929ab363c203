namespace BriteLix
{
    partial class UserAccountForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.UserNameLabel = new System.Windows.Forms.Label();
            this.UserNameBox = new System.Windows.Forms.TextBox();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.PasswordBox = new System.Windows.Forms.TextBox();
            this.ServerLabel = new System.Windows.Forms.Label();
            this.ArchiveServerName = new System.Windows.Forms.TextBox();
            this.SecureIcon = new System.Windows.Forms.PictureBox();
            this.UnsecureIcon = new System.Windows.Forms.PictureBox();
            this.ResultsPerLoadLabel = new System.Windows.Forms.Label();
            this.ResultsPerLoadList = new System.Windows.Forms.ComboBox();
            this.TestConnectionButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelFormButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // UserNameLabel
            // 
            this.UserNameLabel.Location = new System.Drawing.Point(12, 15);
            this.UserNameLabel.Size = new System.Drawing.Size(110, 20);
            this.UserNameLabel.Text = "User name:";
            // 
            // UserNameBox
            // 
            this.UserNameBox.Location = new System.Drawing.Point(128, 12);
            this.UserNameBox.Name = "UserNameBox";
            this.UserNameBox.Size = new System.Drawing.Size(220, 20);
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.Location = new System.Drawing.Point(12, 45);
            this.PasswordLabel.Size = new System.Drawing.Size(110, 20);
            this.PasswordLabel.Text = "Password:";
            // 
            // PasswordBox
            // 
            this.PasswordBox.Location = new System.Drawing.Point(128, 42);
            this.PasswordBox.Name = "PasswordBox";
            this.PasswordBox.Size = new System.Drawing.Size(220, 20);
            this.PasswordBox.UseSystemPasswordChar = true;
            // 
            // ServerLabel
            // 
            this.ServerLabel.Location = new System.Drawing.Point(12, 75);
            this.ServerLabel.Size = new System.Drawing.Size(110, 20);
            this.ServerLabel.Text = "Archive server:";
            // 
            // ArchiveServerName
            // 
            this.ArchiveServerName.Location = new System.Drawing.Point(128, 72);
            this.ArchiveServerName.Name = "ArchiveServerName";
            this.ArchiveServerName.ReadOnly = true;
            this.ArchiveServerName.Size = new System.Drawing.Size(194, 20);
            // 
            // SecureIcon
            // 
            this.SecureIcon.Image = System.Drawing.SystemIcons.Shield.ToBitmap();
            this.SecureIcon.Location = new System.Drawing.Point(328, 72);
            this.SecureIcon.Name = "SecureIcon";
            this.SecureIcon.Size = new System.Drawing.Size(20, 20);
            this.SecureIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // UnsecureIcon
            // 
            this.UnsecureIcon.Image = System.Drawing.SystemIcons.Warning.ToBitmap();
            this.UnsecureIcon.Location = new System.Drawing.Point(328, 72);
            this.UnsecureIcon.Name = "UnsecureIcon";
            this.UnsecureIcon.Size = new System.Drawing.Size(20, 20);
            this.UnsecureIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // ResultsPerLoadLabel
            // 
            this.ResultsPerLoadLabel.Location = new System.Drawing.Point(12, 105);
            this.ResultsPerLoadLabel.Size = new System.Drawing.Size(110, 20);
            this.ResultsPerLoadLabel.Text = "Results per load:";
            // 
            // ResultsPerLoadList
            // 
            this.ResultsPerLoadList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ResultsPerLoadList.Items.AddRange(new object[] { "25", "50", "75" });
            this.ResultsPerLoadList.Location = new System.Drawing.Point(128, 102);
            this.ResultsPerLoadList.Name = "ResultsPerLoadList";
            this.ResultsPerLoadList.Size = new System.Drawing.Size(80, 21);
            // 
            // TestConnectionButton
            // 
            this.TestConnectionButton.Location = new System.Drawing.Point(12, 140);
            this.TestConnectionButton.Name = "TestConnectionButton";
            this.TestConnectionButton.Size = new System.Drawing.Size(120, 25);
            this.TestConnectionButton.Text = "Test Connection";
            this.TestConnectionButton.Click += new System.EventHandler(this.TestConnectionButton_Click);
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(192, 140);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 25);
            this.OkButton.Text = "OK";
            // 
            // CancelFormButton
            // 
            this.CancelFormButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelFormButton.Location = new System.Drawing.Point(273, 140);
            this.CancelFormButton.Name = "CancelFormButton";
            this.CancelFormButton.Size = new System.Drawing.Size(75, 25);
            this.CancelFormButton.Text = "Cancel";
            // 
            // UserAccountForm
            // 
            this.AcceptButton = this.OkButton;
            this.CancelButton = this.CancelFormButton;
            this.ClientSize = new System.Drawing.Size(360, 177);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.UserNameLabel, this.UserNameBox, this.PasswordLabel, this.PasswordBox, this.ServerLabel,
                this.ArchiveServerName, this.SecureIcon, this.UnsecureIcon, this.ResultsPerLoadLabel,
                this.ResultsPerLoadList, this.TestConnectionButton, this.OkButton, this.CancelFormButton });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserAccountForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Account Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label UserNameLabel;
        internal System.Windows.Forms.TextBox UserNameBox;
        private System.Windows.Forms.Label PasswordLabel;
        internal System.Windows.Forms.TextBox PasswordBox;
        private System.Windows.Forms.Label ServerLabel;
        internal System.Windows.Forms.TextBox ArchiveServerName;
        internal System.Windows.Forms.PictureBox SecureIcon;
        internal System.Windows.Forms.PictureBox UnsecureIcon;
        private System.Windows.Forms.Label ResultsPerLoadLabel;
        internal System.Windows.Forms.ComboBox ResultsPerLoadList;
        internal System.Windows.Forms.Button TestConnectionButton;
        internal System.Windows.Forms.Button OkButton;
        internal System.Windows.Forms.Button CancelFormButton;
    }
}
