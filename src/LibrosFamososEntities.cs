/*
 * Maps authors, books and reviews to the SQLite file LibrosFamosos.db, a relative path resolved
 * against the current directory, which the tests point at a temporary folder.
 */
using Microsoft.EntityFrameworkCore;

namespace WPF_LibrosFamosos
{
    public class LibrosFamososEntities : DbContext
    {
        public DbSet<autores> autores { get; set; }
        public DbSet<libros> libros { get; set; }
        public DbSet<resenhas> resenhas { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite("Data Source=LibrosFamosos.db");
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // IdAutor is set as the key by hand, since it doesn't follow EF's Id naming
            // convention.
            modelBuilder.Entity<autores>().HasKey(a => a.IdAutor);
            // A review uses its book's Id as both key and foreign key, so a book has at most one
            // review, and deleting an author cascades to its books and their reviews.
            modelBuilder.Entity<resenhas>().HasKey(r => r.IdLibro);
            modelBuilder.Entity<libros>().HasOne<autores>().WithMany().HasForeignKey(l => l.IdAutor).OnDelete(DeleteBehavior.Cascade);
            modelBuilder.Entity<libros>().HasOne(l => l.resenhas).WithOne().HasForeignKey<resenhas>(r => r.IdLibro).OnDelete(DeleteBehavior.Cascade);
        }
    }
}
