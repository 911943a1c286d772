/*
 * Book dialog that fills its author combo box from the catalogue when built and reports acceptance
 * through DialogResult without saving.
 */
using System.Windows;

namespace WPF_LibrosFamosos
{
    public partial class vtnAgregarLibro : Window
    {
        public vtnAgregarLibro(CatalogoLibros cat)
        {
            InitializeComponent();
            cmbAutores.ItemsSource = cat.Autores;
        }

        private void btnAceptar_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
