namespace BriteLix
{
    partial class DatePicker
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
            this.Month_Calendar = new System.Windows.Forms.MonthCalendar();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelFormButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Month_Calendar
            // 
            this.Month_Calendar.Location = new System.Drawing.Point(9, 9);
            this.Month_Calendar.Name = "Month_Calendar";
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(9, 180);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 25);
            this.OkButton.Text = "OK";
            // 
            // CancelFormButton
            // 
            this.CancelFormButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelFormButton.Location = new System.Drawing.Point(90, 180);
            this.CancelFormButton.Name = "CancelFormButton";
            this.CancelFormButton.Size = new System.Drawing.Size(75, 25);
            this.CancelFormButton.Text = "Cancel";
            // 
            // DatePicker
            // 
            this.AcceptButton = this.OkButton;
            this.CancelButton = this.CancelFormButton;
            this.ClientSize = new System.Drawing.Size(245, 214);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.Month_Calendar, this.OkButton, this.CancelFormButton });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DatePicker";
            this.Text = "Pick a date";
            this.ResumeLayout(false);
        }

        #endregion

        internal System.Windows.Forms.MonthCalendar Month_Calendar;
        internal System.Windows.Forms.Button OkButton;
        internal System.Windows.Forms.Button CancelFormButton;
    }
}
