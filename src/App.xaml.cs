using System.Windows;

namespace WPF_LibrosFamosos
{
    public partial class App : Application
    {
    }
}
