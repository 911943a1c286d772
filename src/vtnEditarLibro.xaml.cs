/*
 * Book edit dialog that saves through the catalogue it is given and closes only if that save
 * succeeds.
 */
using System;
using System.Windows;

namespace WPF_LibrosFamosos
{
    public partial class vtnEditarLibro : Window
    {
        private CatalogoLibros cat;

        public vtnEditarLibro(CatalogoLibros cat)
        {
            InitializeComponent();
            this.cat = cat;
        }

        private void btnAceptar_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The book comes from the window's DataContext and the review from the text box's;
                // a validation ArgumentException keeps the dialog open with a warning, while other
                // exceptions pass through.
                cat.EditarLibro(DataContext as libros, txtResena.DataContext as resenhas);
                DialogResult = true;
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message, "Advertencia", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}
