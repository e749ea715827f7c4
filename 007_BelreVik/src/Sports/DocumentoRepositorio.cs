/*
 * Queries the document table and the link rows that tie documents to students, guardians and
 * users. Each method opens its own Context and disposes it before returning, so any related data a
 * caller needs must be loaded inside the query. The id lookups return 0 when no link row exists,
 * and AtivarDesativar flips a document's active flag.
 */
using SydeRo;
using WellaNix.Sports;
using WellaNix.Usuarios;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace BelreVik.Sports
{
    public class DocumentoRepositorio : BaseRepositorio<Documento>
    {
        public List<AlunoDocumento> SelectDocumentoAluno(int IdAluno)
        {
            using (var _db = new Context())
            {
                // Include fills the student and the document with its type before the context is
                // disposed, and only link rows with Ativo true are returned.
                return _db.AlunoDocumentos.Include(x => x.Aluno).Include(x => x.Documento.TipoDocumento).Where(w => w.IdAluno == IdAluno && w.Ativo == true).ToList();
            }
        }

        public List<ResponsavelDocumento> SelectDocumentoAlunoResponsavel(int IdResponsavel)
        {
            using (var _db = new Context())
            {
                return _db.ResponsavelDocumentos.Include(x => x.Responsavel).Include(x => x.Documento.TipoDocumento).Where(w => w.IdResponsavel == IdResponsavel && w.Ativo == true).ToList();
            }
        }

        public List<UsuarioDocumento> SelectDocumentoFuncionario(int IdFuncionario)
        {
            using (var _db = new Context())
            {
                return _db.UsuarioDocumentos.Include(x => x.Usuario).Include(x => x.Documento.TipoDocumento).Where(w => w.IdUsuario == IdFuncionario && w.Ativo == true).ToList();
            }
        }

        public Documento SelectDocumentoPorId(int Id)
        {
            using (var _db = new Context())
            {
                // Does not filter on Ativo, so inactive documents are returned too; null when no
                // document has this Id.
                return _db.Documentos.Where(w => w.Id == Id).FirstOrDefault();
            }
        }

        public int SelectDocumentoAlunoId(int Id)
        {
            int retorno = 0;

            using (var _db = new Context())
            {
                // Counts first, then runs a second query for the first match; without an ordering,
                // which link row comes first when several exist is up to the database.
                if (_db.AlunoDocumentos.Where(w => w.IdDocumento == Id).Count() > 0)
                {
                    retorno = _db.AlunoDocumentos.Where(w => w.IdDocumento == Id).FirstOrDefault().Id;
                }
            }

            return retorno;
        }

        public int SelectDocumentoResponsavelId(int Id)
        {
            int retorno = 0;

            using (var _db = new Context())
            {
                if (_db.ResponsavelDocumentos.Where(w => w.IdDocumento == Id).Count() > 0)
                {
                    retorno = _db.ResponsavelDocumentos.Where(w => w.IdDocumento == Id).FirstOrDefault().Id;
                }
            }

            return retorno;
        }

        public int SelectDocumentoFuncionarioId(int Id)
        {
            using (var _db = new Context())
            {
                // Gets the same kind of result in one query: projecting to Id makes FirstOrDefault
                // yield 0 when no row matches.
                return _db.UsuarioDocumentos.Where(w => w.IdDocumento == Id).Select(s => s.Id).FirstOrDefault();
            }
        }

        public void AtivarDesativar(int Id)
        {
            using (SydeRo.Context _db = new SydeRo.Context())
            {
                Documento documento = _db.Documentos.FirstOrDefault(f => f.Id == Id);
                // Toggles the flag, so calling twice restores the original state; SaveChanges
                // stores it with the local-time update stamp.
                documento.Ativo = !documento.Ativo;
                documento.DataAtualizacao = System.DateTime.Now;
                _db.SaveChanges();
            }
        }
    }
}
