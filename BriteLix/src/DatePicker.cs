using System.Windows.Forms;

namespace BriteLix
{
    /// <summary>
    /// A calendar dialog that picks one date for the ribbon's date boxes.
    /// </summary>
    public partial class DatePicker : Form
    {
        public DatePicker()
        {
            InitializeComponent();
        }
    }
}
