/*
 * Review text for one book, keyed by that book's Id.
 */
namespace WPF_LibrosFamosos
{
    public class resenhas
    {
        public int IdLibro { get; set; }
        public string Texto { get; set; }
    }
}
