using System.Windows;
using System.Windows.Controls;

namespace Guideline.UIControls.Views
{
    /// <summary>
    /// Interaction logic for PropertySetControl.xaml
    /// </summary>
    public partial class PropertySetControl
    {
        public PropertySetControl()
        {
            // InitializeComponent loads the XAML content; calling nothing before it keeps named
            // elements valid.
            InitializeComponent();
        }
    }
}
