/*
 * Author edit dialog whose accept button only sets DialogResult to true, leaving any saving to its
 * opener.
 */
using System.Windows;

namespace WPF_LibrosFamosos
{
    public partial class vtnEditarAutor : Window
    {
        public vtnEditarAutor(CatalogoLibros cat)
        {
            InitializeComponent();
        }

        private void btnAceptar_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
