/*
 * Asks the user for the name of a type-based classification parameter through a modal InputDLG and
 * returns the text only when the dialog is confirmed.
 */
namespace Guideline.UIControls.Dialogs
{
    public static class ClassificationParameter
    {
        public static string GetClassificationParameterName()
        {
            InputDLG dialog = new InputDLG("Classification parameter definition", "Please enter the name of the typebased classification parameter you want to use in your Revit model", "Modell");
            bool? result = dialog.ShowDialog();
            if (result == true)
            {
                return dialog.Answer;
            }
            else
            {
                // Cancelling or closing yields null; a confirmed empty box still returns an empty
                // string.
                return null;
            }
        }
    }
}
