/*
 * xUnit tests that drive CatalogoLibros against a real SQLite file. Each test instance switches
 * the current directory to a new temporary folder before building the catalogue, so
 * LibrosFamosos.db is created there. Dispose clears the SQLite connection pools, restores the
 * directory and deletes the folder. The helpers add through the catalogue, so the objects they
 * return carry their generated keys.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using Xunit;

namespace WPF_LibrosFamosos.Tests
{
    public class CatalogoLibrosTests : IDisposable
    {
        private readonly string anterior = Directory.GetCurrentDirectory();
        private readonly string carpeta = Directory.CreateTempSubdirectory().FullName;
        private readonly CatalogoLibros cat;

        public CatalogoLibrosTests()
        {
            Directory.SetCurrentDirectory(carpeta);
            cat = new CatalogoLibros();
        }

        public void Dispose()
        {
            // Pooled connections can keep the database file open, which would block deleting the
            // folder.
            SqliteConnection.ClearAllPools();
            Directory.SetCurrentDirectory(anterior);
            Directory.Delete(carpeta, true);
        }

        private autores NuevoAutor(string nombre)
        {
            autores autor = new autores { Nombre = nombre };
            cat.Agregar(autor);
            return autor;
        }

        private libros NuevoLibro(autores autor, string titulo, string resena)
        {
            // autor.IdAutor holds its generated key here because Agregar has already saved the
            // author.
            libros libro = new libros { Titulo = titulo, TituloOriginal = titulo, IdAutor = autor.IdAutor };
            cat.AgregarLibro(libro, new resenhas { Texto = resena });
            return libro;
        }

        [Fact]
        public void AgregarAutor()
        {
            int avisos = 0;
            // Counts ActualizarLista raises to check that one add fires exactly one event.
            cat.ActualizarLista += () => avisos++;
            NuevoAutor("Cervantes");
            Assert.Equal("Cervantes", Assert.Single(cat.Autores).Nombre);
            Assert.Equal(1, avisos);
            // A whitespace-only name fails validation, and the next assertion checks that nothing
            // was stored.
            Assert.Throws<ArgumentException>(() => cat.Agregar(new autores { Nombre = " " }));
            Assert.Single(cat.Autores);
        }

        [Fact]
        public void EditarAutor()
        {
            NuevoAutor("Cervants");
            autores au = cat.Autores[0];
            au.Nombre = "Cervantes";
            cat.Editar(au);
            // A new CatalogoLibros reads through a fresh context, so the name comes from the
            // database, not from the edited object.
            Assert.Equal("Cervantes", Assert.Single(new CatalogoLibros().Autores).Nombre);
        }

        [Fact]
        public void EliminarAutorBorraSusLibros()
        {
            autores cervantes = NuevoAutor("Cervantes");
            autores borges = NuevoAutor("Borges");
            libros quijote = NuevoLibro(cervantes, "El Quijote", "Novela");
            NuevoLibro(borges, "Ficciones", "Cuentos");
            // The author is taken from a fresh read, not from the helper's instance; removing it
            // should cascade to its book and review while Borges's book stays.
            cat.Eliminar(cat.Autores.Find(a => a.Nombre == "Cervantes"));
            Assert.Equal("Borges", Assert.Single(cat.Autores).Nombre);
            Assert.Empty(cat.LibrosAutor(cervantes.IdAutor));
            Assert.Null(cat.Reseña(quijote.Id));
            Assert.Single(cat.LibrosAutor(borges.IdAutor));
        }

        [Fact]
        public void AgregarLibroConSuResena()
        {
            autores autor = NuevoAutor("Cervantes");
            NuevoLibro(autor, "El Quijote", "Novela de caballerias");
            libros lb = Assert.Single(cat.LibrosAutor(autor.IdAutor));
            Assert.Equal("El Quijote", lb.Titulo);
            Assert.Equal("Novela de caballerias", lb.resenhas.Texto);
            Assert.Equal("Novela de caballerias", cat.Reseña(lb.Id));
            Assert.Throws<ArgumentException>(() => NuevoLibro(autor, "", "x"));
            // A book with no author keeps IdAutor at 0 and is rejected.
            Assert.Throws<ArgumentException>(() => cat.AgregarLibro(new libros { Titulo = "Sin autor" }, new resenhas()));
            Assert.Single(cat.LibrosAutor(autor.IdAutor));
        }

        [Fact]
        public void EditarLibroGuardaTituloYResena()
        {
            autores autor = NuevoAutor("Cervantes");
            // The book is inserted straight through the context so it has no review, which sends
            // the first EditarLibro down the insert path; the second call reuses the stored
            // review, whose IdLibro is set, and takes the update path.
            using (LibrosFamososEntities db = new LibrosFamososEntities())
            {
                db.libros.Add(new libros { Titulo = "Quijote", IdAutor = autor.IdAutor });
                db.SaveChanges();
            }
            libros lb = cat.LibrosAutor(autor.IdAutor)[0];
            Assert.Null(lb.resenhas);
            lb.Titulo = "El Quijote";
            cat.EditarLibro(lb, new resenhas { Texto = "Novela" });
            lb = Assert.Single(new CatalogoLibros().LibrosAutor(autor.IdAutor));
            Assert.Equal("El Quijote", lb.Titulo);
            Assert.Equal("Novela", lb.resenhas.Texto);

            lb.resenhas.Texto = "Novela de caballerias";
            cat.EditarLibro(lb, lb.resenhas);
            Assert.Equal("Novela de caballerias", cat.Reseña(lb.Id));
        }

        [Fact]
        public void EliminarLibro()
        {
            autores autor = NuevoAutor("Cervantes");
            NuevoLibro(autor, "El Quijote", "Novela");
            NuevoLibro(autor, "Novelas ejemplares", "Relatos");
            int avisos = 0;
            cat.ActualizarListaLibros += () => avisos++;
            libros lb = cat.LibrosAutor(autor.IdAutor)[0];
            // The first listed book is removed with its loaded review; the counter was attached
            // after the setup adds, so it sees only this deletion.
            cat.EliminarLibro(lb, lb.resenhas);
            Assert.Equal("Novelas ejemplares", Assert.Single(cat.LibrosAutor(autor.IdAutor)).Titulo);
            Assert.Null(cat.Reseña(lb.Id));
            Assert.Equal(1, avisos);
        }
    }
}
