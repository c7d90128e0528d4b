using System.Windows;

namespace Guideline.Editor.Standalone
{
    public partial class App : Application
    {
    }
}
