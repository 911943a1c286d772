/*
 * Dialog that only reports acceptance through DialogResult; its opener reads the fields and saves.
 */
using System.Windows;

namespace WPF_LibrosFamosos
{
    public partial class vtnAgregar : Window
    {
        public vtnAgregar()
        {
            InitializeComponent();
        }

        private void btnAceptar_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
