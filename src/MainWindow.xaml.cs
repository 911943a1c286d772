/*
 * A WPF main window that lists the authors of one shared catalog object and shows the selected
 * author's books in a data grid. Button and image handlers open dialogs bound to new or existing
 * author and book objects, then pass those objects to the catalog to add, edit or delete them. The
 * catalog raises two events, subscribed on load, that make the window reload either the author
 * list or the book grid. The add, edit, delete and detail handlers catch ArgumentException and
 * show its message as a warning.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WPF_LibrosFamosos
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {       
        /// <summary>
        /// The single catalog used by every handler; it is also handed to the add and edit dialogs,
        /// so their work reaches the same data the window displays.
        /// </summary>
        private CatalogoLibros cat = new CatalogoLibros();
        public MainWindow()
        {
            InitializeComponent();            
        }        

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {  
            //De esta forma se muestran los datos en el listbox
            lstAutores.ItemsSource = cat.Autores;
            // Selecting the first author raises SelectionChanged, which fills the book grid for
            // that author.
            lstAutores.SelectedIndex = 0;
            lstAutores.DisplayMemberPath = "Nombre";

            // The subscriptions are made after the first fill, so the catalog's events only drive
            // later refreshes.
            cat.ActualizarLista += Cat_ActualizarLista;
            cat.ActualizarListaLibros += Cat_ActualizarListaLibros;
        }

        private void Cat_ActualizarListaLibros()
        {
            // Reloads the grid for whichever author is selected at the moment the catalog signals
            // a book change.
            dtgObras.ItemsSource = cat.LibrosAutor((lstAutores.SelectedItem as autores).IdAutor);            
        }

        private void Cat_ActualizarLista()
        {
            // Clearing ItemsSource first makes the ListBox rebuild even when Autores returns the
            // same collection instance, since assigning an unchanged value does not refresh the
            // list.
            lstAutores.ItemsSource = null;
            lstAutores.ItemsSource = cat.Autores;
            // Reselecting the first author fires SelectionChanged again, so the book grid follows
            // the new list.
            lstAutores.SelectedIndex = 0;
        }

        private void lstAutores_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem is null while ItemsSource is cleared during a list reload, and this
            // check skips that intermediate state.
            if (lstAutores.SelectedItem != null)
            {
                dtgObras.ItemsSource = cat.LibrosAutor((lstAutores.SelectedItem as autores).IdAutor);
            }
        }

        //Este evento es para el butn que agrega autores
        private void btnAgregar_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                autores autor = new autores();
                // The dialog fills the new author through data binding; the author is only added
                // to the catalog when the dialog returns true, otherwise it is discarded.
                vtnAgregar wnd = new vtnAgregar() { DataContext = autor };
                if (wnd.ShowDialog() == true)
                {
                    cat.Agregar(autor);
                }
            }
            catch(ArgumentException ex)
            {
                MessageBox.Show(ex.Message, "Advertencia", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        //Este evento es para el butn que elimina autores
        private void btnEliminar_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (lstAutores.SelectedItem != null)
                    {                       
                    // The author is removed only after the user confirms with Yes.
                    if (MessageBox.Show("Se perderan todos los datos del Autor selccionado.", "Atencion", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                        {
                        cat.Eliminar(lstAutores.SelectedItem as autores);
                    }
                }
            }
            catch(ArgumentException ex)
            {
                MessageBox.Show(ex.Message, "Advertencia", MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }

        //Este evento es para el butn que edita autores
        private void btnEditar_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (lstAutores.SelectedItem != null)
                {
                    autores au = lstAutores.SelectedItem as autores;
                    // The dialog binds directly to the selected author object, and Editar is
                    // called only when the dialog returns true.
                    vtnEditarAutor wnd = new vtnEditarAutor(cat) { DataContext = au };
                    if(wnd.ShowDialog() == true)
                    {
                        cat.Editar(au);
                    }                    
                }
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message, "Advertencia", MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }

        //La imagen que sirve como Eliminar (Libros)
        private void imgEliminar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {                
                if (MessageBox.Show("Se perderan todos los datos del Libro seleccionado", "Advertencia", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    // The clicked image sits inside a grid row, so its DataContext is that row's
                    // book; the book's review is passed along so both are removed together.
                    libros lb = (sender as FrameworkElement).DataContext as libros;
                    cat.EliminarLibro(lb, lb.resenhas);
                }                           
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message, "Advertencia", MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }
        
        //Se abre la segunda ventana para editar libros
        private void ImgEditar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {                
                // This check only requires that some row is selected; the book edited is taken
                // from the row of the clicked image.
                if(dtgObras.SelectedItem != null)
                {
                    libros lb = (sender as FrameworkElement).DataContext as libros;
                    vtnEditarLibro wnd = new vtnEditarLibro(cat) { DataContext = lb };

                    // A book without a review gets a new empty resenhas, so the review text box
                    // always has an object to bind to.
                    resenhas rs = (lb.resenhas == null) ? new resenhas() : lb.resenhas;                    
                    wnd.txtResena.DataContext = rs;
                    wnd.cmbAutores.ItemsSource = cat.Autores;
                    // The dialog's result is not used here, and no catalog method is called
                    // afterwards; the dialog receives the catalog through its constructor.
                    wnd.ShowDialog();
                }
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message, "Advertencia", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }            

        //Evento que agrega libros
        private void btnAgregarLibro_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                libros libro = new libros();                
                resenhas rs = new resenhas();
                vtnAgregarLibro wnd = new vtnAgregarLibro(cat) { DataContext = libro };
                // The review is bound separately from the book, so both objects can be passed to
                // AgregarLibro after the dialog returns true.
                wnd.txtReseña.DataContext = rs;

                if(wnd.ShowDialog() == true)
                {
                    cat.AgregarLibro(libro, rs);
                }
                          
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message, "Advertencia", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        //Este evento es para mostrar informacion de la tercera ventana (wndLibros)
        private void imgInformacion_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                wndLibros informacion = new wndLibros();
                libros lb = (sender as FrameworkElement).DataContext as libros;
                informacion.DataContext = lb;
                informacion.txtTitulo.Text = lb.Titulo;
                informacion.txtTituloOriginal.Text = lb.TituloOriginal;
                // The review text is looked up in the catalog by the book's Id rather than read
                // from lb.resenhas.
                informacion.txtReseña.Text = cat.Reseña(lb.Id);
                informacion.ShowDialog();
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message, "Advertencia", MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }
    }
}
