/*
 * Book row tied to an author by IdAutor, with its optional review in resenhas.
 */
namespace WPF_LibrosFamosos
{
    public class libros
    {
        public int Id { get; set; }
        public string Titulo { get; set; }
        public string TituloOriginal { get; set; }
        public int IdAutor { get; set; }
        public resenhas resenhas { get; set; }
    }
}
