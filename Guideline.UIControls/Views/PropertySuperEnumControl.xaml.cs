/*
 * Code-behind for a WPF control; constructing it runs InitializeComponent, which builds the visual
 * content its XAML declares.
 */
using System.Windows;
using System.Windows.Controls;

namespace Guideline.UIControls.Views
{
    /// <summary>
    /// Interaction logic for PropertySuperEnumControl.xaml
    /// </summary>
    public partial class PropertySuperEnumControl
    {
        public PropertySuperEnumControl()
        {
            InitializeComponent();
        }
    }
}
