using System;
using System.Net.Http;
using System.Windows;
using Guideline.bSDD;
using Guideline.bSDD.Importer;
using Guideline.Model.Model;

namespace Guideline.UIControls.Views
{
    /// <summary>
    /// Dialog that imports a bSDD domain. Guideline stays null unless an import succeeded.
    /// </summary>
    public partial class BsddImportControl : Window
    {
        private readonly Func<string> _getFolderPath;

        /// <param name="getFolderPath">Asks for the folder of the shared-parameter file; empty when none is chosen.</param>
        public BsddImportControl(Func<string> getFolderPath)
        {
            InitializeComponent();
            _getFolderPath = getFolderPath;
        }

        public IGuideline Guideline { get; private set; }

        /// <summary>
        /// Runs the import and closes the dialog on success; an exception is shown in the dialog.
        /// </summary>
        private async void btnImport_Click(object sender, RoutedEventArgs e)
        {
            var folderPath = _getFolderPath();
            if (string.IsNullOrEmpty(folderPath))
            {
                return;
            }

            btnImport.IsEnabled = false;
            try
            {
                var importer = new BssdImporterApi(new BsddClient(new HttpClient()));
                importer.ProgressChanged += (s, status) => Dispatcher.Invoke(() => txtProgress.Text = status);
                Guideline = await importer.ImportGuidelineFromWebAsync(txtDomainUri.Text, folderPath, txtClassificationParameter.Text);
                DialogResult = true;
            }
            catch (Exception ex)
            {
                Guideline = null;
                txtProgress.Text = ex.Message;
                btnImport.IsEnabled = true;
            }
        }
    }
}
