/*
 * Runs the main window of a standalone guideline editor, whose DataContext is always a
 * GuidelineViewModel built from a guideline model with a mapper from MapperCreator. New, Open and
 * every importer replace that view model wholesale, while Save and Save As convert it back to a
 * model with StoreToModel and write it as JSON. ModelName holds the path of the current file and
 * is shared state: Open and Save As set it, New clears it, Save writes to it, and Save_CanExecute
 * enables Save only when it is set. The constructor starts the window on an empty guideline.
 */
using GuidelineModelIO;
using Guideline.UIControls.AutoMapper;
using Guideline.UIControls.Dialogs;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using Microsoft.WindowsAPICodePack.Dialogs;
using Guideline.Bimq.Importer;
using Guideline.Model.Model;

namespace Guideline.Editor.Standalone
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for ModelName; it is empty after New.
        /// </summary>
        private string _modelName;
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Equals also handles null, so assigning the current value changes nothing, raises no
        /// PropertyChanged and returns false. For example, saving twice to the same path notifies
        /// listeners only once.
        /// </summary>
        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = "")
        {
            if (Equals(storage, value)) { return false; }
            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }
        public string ModelName { get => _modelName; set => SetProperty(ref _modelName, value); }
        /// <summary>
        /// InitializeComponent runs before New_Executed so the window's bindings exist when the
        /// first view model is assigned. Startup errors are written to the console and then
        /// rethrown, so construction still fails.
        /// </summary>
        public MainWindow()
        {
            Console.WriteLine("Starting Guideline.Editor.Standalone...");
            try
            {
                InitializeComponent();
                this.New_Executed(null, null);
                SetDropDownMenuToBeRightAligned();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// When SystemParameters.MenuDropAlignment reports true, this writes false into the private
        /// static field that backs it through reflection. If that field is not found, the lambda
        /// does nothing.
        /// </summary>
        private static void SetDropDownMenuToBeRightAligned()
        {
            var menuDropAlignmentField = typeof(SystemParameters).GetField("_menuDropAlignment", BindingFlags.NonPublic | BindingFlags.Static);

            Action setAlignmentValue = () =>
            {
                if (SystemParameters.MenuDropAlignment && menuDropAlignmentField != null)
                {
                    menuDropAlignmentField.SetValue(null, false);
                }
            };

            setAlignmentValue();
            // The handler reapplies the forced value after any system parameter change, not just
            // this one. It is attached to a static event and never removed.
            SystemParameters.StaticPropertyChanged += (sender, e) => { setAlignmentValue(); };
        }
        private void Close_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// The path is stored only after the write returns. From then on, Save is enabled and
        /// writes to this file without asking.
        /// </summary>
        private void SaveAs_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var fileDialog = new Microsoft.Win32.SaveFileDialog();
            fileDialog.Filter = "Json files (*.json)|*.json|All files (*.*)|*.*";
            fileDialog.FilterIndex = 1;
            fileDialog.RestoreDirectory = true;
            if (fileDialog.ShowDialog() == true)
            {
                var guidelineWriter = new GuidelineReaderWriter();
                var mapper = MapperCreator.GetMapper();
                // StoreToModel turns the edited view model back into a guideline model, using the
                // same mapper configuration used for loading.
                var guideline = (this.DataContext as UIControls.ViewModels.GuidelineViewModel).StoreToModel(mapper);
                guidelineWriter.GuidelineWrite(guideline, fileDialog.FileName);
                ModelName = fileDialog.FileName;
            }
        }

        private void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Save is enabled only after Open or Save As has set a path. A new, unsaved guideline
            // has to go through Save As first.
            e.CanExecute = !String.IsNullOrEmpty(ModelName);
        }

        private void Save_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var guidelineWriter = new GuidelineReaderWriter();
            var mapper = MapperCreator.GetMapper();
            var guideline = ((UIControls.ViewModels.GuidelineViewModel)this.DataContext).StoreToModel(mapper);
            guidelineWriter.GuidelineWrite(guideline, ModelName);
        }

        /// <summary>
        /// Called from the constructor with null arguments as well as from the New command. It
        /// replaces the view model with one built from an empty Guideline and clears the path.
        /// </summary>
        private void New_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DataContext = UIControls.ViewModels.GuidelineViewModel.LoadFrom(MapperCreator.GetMapper(), new Model.Model.Guideline());
            ModelName = string.Empty;
        }

        /// <summary>
        /// If the dialog is cancelled, both the current view model and the path stay as they are.
        /// </summary>
        private void Open_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var fileDialog = new Microsoft.Win32.OpenFileDialog();
            fileDialog.Filter = "Json files (*.json)|*.json|All files (*.*)|*.*";
            fileDialog.FilterIndex = 1;
            fileDialog.RestoreDirectory = true;
            if (fileDialog.ShowDialog() == true)
            {
                var reader = new GuidelineReaderWriter();
                DataContext = UIControls.ViewModels.GuidelineViewModel.LoadFrom(MapperCreator.GetMapper(), reader.GuidelineRead(fileDialog.FileName));
                ModelName = fileDialog.FileName;
            }
        }

        private void ImportBimQ_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var fileDialog = new Microsoft.Win32.OpenFileDialog();
            fileDialog.Filter = "Xml files (*.xml)|*.xml|All files (*.*)|*.*";
            fileDialog.FilterIndex = 1;
            fileDialog.RestoreDirectory = true;
            if (fileDialog.ShowDialog() == true)
            {
                var bimqImporter = new BimqImporter();
                // Unlike the other importers, this one receives an empty string instead of the
                // classification parameter name.
                var guideline = bimqImporter.ImportGuideline(fileDialog.FileName, "");
                LoadGuidelineToView(guideline, "Import failed. Please check the input file from bimq");
            }
        }

        /// <summary>
        /// Replaces the view model only when an importer returned a guideline. On null it shows the
        /// given message and keeps the current view model.
        /// </summary>
        private void LoadGuidelineToView(IGuideline guideline, string errormessage)
        {
            if (guideline != null)
            {
                DataContext = UIControls.ViewModels.GuidelineViewModel.LoadFrom(MapperCreator.GetMapper(), guideline);
            }
            else
            {
                MessageBox.Show(errormessage);
            }
        }

        private void ImportGALVOLIX_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var fileDialog = new Microsoft.Win32.OpenFileDialog();
            fileDialog.Filter = "Xml files (*.xml)|*.xml|All files (*.*)|*.*";
            fileDialog.FilterIndex = 1;
            fileDialog.RestoreDirectory = true;
            if (fileDialog.ShowDialog() == true)
            {
                var importer = new Guideline.GalvoLix.Importer.GalvoLixImporter();
                // Passes the classification parameter name obtained through
                // GetClassificationParameter to the importer.
                var guideline = importer.ImportGuideline(fileDialog.FileName, GetClassificationParameter());
                DataContext = UIControls.ViewModels.GuidelineViewModel.LoadFrom(MapperCreator.GetMapper(), guideline);
            }
        }

        private void ImportIDS_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var fileDialog = new Microsoft.Win32.OpenFileDialog();
            // FilterIndex 1 preselects the .ids filter, and .xml files remain selectable as well.
            fileDialog.Filter = "IDS files (*.ids)|*.ids|Xml files (*.xml)|*.xml|All files (*.*)|*.*";
            fileDialog.FilterIndex = 1;
            fileDialog.RestoreDirectory = true;
            if (fileDialog.ShowDialog() == true)
            {
                var importer = new Guideline.IDS.Importer.IdsImporter();
                var guideline = importer.ImportGuideline(fileDialog.FileName, GetClassificationParameter());
                DataContext = UIControls.ViewModels.GuidelineViewModel.LoadFrom(MapperCreator.GetMapper(), guideline);
            }
        }

        /// <summary>
        /// The wait cursor covers building the dialog and building the view model. It is cleared
        /// while the modal dialog is open so the user can work in it. GetFolderPath is passed to
        /// the dialog as a callback.
        /// </summary>
        private void ImportBSDD_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            var bsddImportDialog = new Guideline.UIControls.Views.BsddImportControl(GetFolderPath) { Owner = this };
            Mouse.OverrideCursor = null;
            _ = bsddImportDialog.ShowDialog();
            Mouse.OverrideCursor = Cursors.Wait;
            // The dialog leaves Guideline null when the import did not produce a guideline, which
            // is reported as an aborted import.
            if (bsddImportDialog.Guideline != null)
            {
                DataContext = UIControls.ViewModels.GuidelineViewModel.LoadFrom(MapperCreator.GetMapper(), bsddImportDialog.Guideline);
                MessageBox.Show("Sucessfully imported " + bsddImportDialog.Guideline?.Name);
            }
            else
            {
                MessageBox.Show("Aborted bSDD import");
            }
            Mouse.OverrideCursor = null;
        }
        private static string GetClassificationParameter()
        {
            return ClassificationParameter.GetClassificationParameterName();
        }

        /// <summary>
        /// Shows a folder picker and returns the chosen folder path, or an empty string if the user
        /// cancels. The using block disposes the dialog before the method returns.
        /// </summary>
        private string GetFolderPath()
        {
            using (var dlg = new CommonOpenFileDialog())
            {
                dlg.IsFolderPicker = true;
                dlg.Title = "Select your folder for saving your documents";

                if (dlg.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    if (dlg.FileName != null)
                    {
                        return dlg.FileName;
                    }
                }
            }
            return string.Empty;
        }
    }
}
