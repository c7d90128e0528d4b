/*
 * WPF control code-behind: the constructor calls InitializeComponent to build the content declared
 * in the control's XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using MessageBox = System.Windows.MessageBox;

namespace Guideline.UIControls.Views
{
    /// <summary>
    /// Interaction logic for PropertySimpleAssignmentControl.xaml
    /// </summary>
    public partial class PropertySimpleAssignmentControl
    {
        public PropertySimpleAssignmentControl()
        {
            InitializeComponent();
        }
    }
}
