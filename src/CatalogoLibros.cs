/*
 * Keeps authors, books and reviews in the SQLite store, opening a new LibrosFamososEntities for
 * every read and write so nothing stays tracked between calls. Each write validates first and then
 * goes through Guardar, which applies one change and saves it. Only after that does it raise
 * ActualizarLista for authors or ActualizarListaLibros for books, so a throw from validation or
 * saving raises no event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;

namespace WPF_LibrosFamosos
{
    public class CatalogoLibros
    {
        public event Action ActualizarLista;
        public event Action ActualizarListaLibros;

        /// <summary>
        /// Creates the database and its tables if the file has none; an existing database is left
        /// as it is.
        /// </summary>
        public CatalogoLibros()
        {
            using (var db = new LibrosFamososEntities())
            {
                db.Database.EnsureCreated();
            }
        }

        public List<autores> Autores
        {
            get
            {
                using (var db = new LibrosFamososEntities())
                {
                    return db.autores.ToList();
                }
            }
        }

        public List<libros> LibrosAutor(int idAutor)
        {
            using (var db = new LibrosFamososEntities())
            {
                return db.libros.Include(l => l.resenhas).Where(l => l.IdAutor == idAutor).ToList();
            }
        }

        public string Reseña(int idLibro)
        {
            using (var db = new LibrosFamososEntities())
            {
                // Reviews are keyed by their book's Id, so Find looks up by book and gives null
                // when that book has no review.
                return db.resenhas.Find(idLibro)?.Texto;
            }
        }

        public void Agregar(autores autor)
        {
            ValidarAutor(autor);
            Guardar(db => db.autores.Add(autor));
            ActualizarLista?.Invoke();
        }

        public void Editar(autores autor)
        {
            ValidarAutor(autor);
            Guardar(db => db.autores.Update(autor));
            ActualizarLista?.Invoke();
        }

        public void Eliminar(autores autor)
        {
            Guardar(db => db.autores.Remove(autor));
            ActualizarLista?.Invoke();
        }

        public void AgregarLibro(libros libro, resenhas resena)
        {
            ValidarLibro(libro);
            // Linking the review through the navigation inserts it in the same save as the book,
            // and its IdLibro takes the book's generated Id.
            libro.resenhas = resena;
            Guardar(db => db.libros.Add(libro));
            ActualizarListaLibros?.Invoke();
        }

        public void EditarLibro(libros libro, resenhas resena)
        {
            ValidarLibro(libro);
            Guardar(db =>
            {
                db.libros.Update(libro);
                // An IdLibro of 0 marks a review not yet stored, for example on a book that had
                // none; it takes the book's Id and is inserted, otherwise the stored row is
                // updated.
                if (resena.IdLibro == 0)
                {
                    resena.IdLibro = libro.Id;
                    db.resenhas.Add(resena);
                }
                else
                {
                    db.resenhas.Update(resena);
                }
            });
            ActualizarListaLibros?.Invoke();
        }

        public void EliminarLibro(libros libro, resenhas resena)
        {
            // The tests check that the book's review is gone after this delete.
            Guardar(db => db.libros.Remove(libro));
            ActualizarListaLibros?.Invoke();
        }

        /// <summary>
        /// Runs one change on a fresh context and saves it, so each public write is a single save;
        /// any exception propagates to the caller.
        /// </summary>
        private void Guardar(Action<LibrosFamososEntities> cambio)
        {
            using (var db = new LibrosFamososEntities())
            {
                cambio(db);
                db.SaveChanges();
            }
        }

        private void ValidarAutor(autores autor)
        {
            if (string.IsNullOrWhiteSpace(autor.Nombre))
            {
                throw new ArgumentException("El nombre del autor no puede estar vacio.");
            }
        }

        private void ValidarLibro(libros libro)
        {
            if (string.IsNullOrWhiteSpace(libro.Titulo))
            {
                throw new ArgumentException("El titulo del libro no puede estar vacio.");
            }
            // An IdAutor of 0 means no author was chosen.
            if (libro.IdAutor == 0)
            {
                throw new ArgumentException("Seleccione el autor del libro.");
            }
        }
    }
}
