/*
 * Window that only loads its XAML-defined content.
 */
using System.Windows;

namespace WPF_LibrosFamosos
{
    public partial class wndLibros : Window
    {
        public wndLibros()
        {
            InitializeComponent();
        }
    }
}
