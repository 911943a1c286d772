/*
 * Author row, keyed by IdAutor; Nombre must not be blank.
 */
namespace WPF_LibrosFamosos
{
    public class autores
    {
        public int IdAutor { get; set; }
        public string Nombre { get; set; }
    }
}
