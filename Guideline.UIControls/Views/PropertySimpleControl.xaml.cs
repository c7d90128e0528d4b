/*
 * Code-behind for a WPF control whose constructor just loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Guideline.UIControls.Views
{
    /// <summary>
    /// Interaction logic for PropertySimpleControl.xaml
    /// </summary>
    public partial class PropertySimpleControl
    {
        public PropertySimpleControl()
        {
            InitializeComponent();
        }
    }
}
