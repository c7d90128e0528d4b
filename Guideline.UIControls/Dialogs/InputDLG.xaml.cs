/*
 * Code-behind for a modal single-question dialog: the constructor fills the prompt, default answer
 * and title, and Answer reads the text box live. Only the OK handler sets DialogResult to true,
 * which closes the window when shown with ShowDialog.
 */
using System;
using System.Windows;

namespace Guideline.UIControls.Dialogs
{
    /// <summary>
    /// Interaction logic for InputDLG.xaml
    /// </summary>
    public partial class InputDLG : Window
    {
        public InputDLG(string title, string question, string defaultAnswer)
        {
            InitializeComponent();

            lblQuestion.Content = question;
            txtAnswer.Text = defaultAnswer;
            this.Title = title;
        }



        public string Answer
        {
            get { return txtAnswer.Text; }
        }

        private void btnDialogOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // Selecting the default text before focusing lets typing replace it at once.
            txtAnswer.SelectAll();
            txtAnswer.Focus();
        }
    }
}
