/*
 * Loads a list of category rows into the database as one transaction, inserting each row whose
 * name is not already an active category of its company. The constructor keeps the list, and
 * Processo opens a Context and a transaction and passes both to SalvarCategoriaUsuario. The shared
 * Retorno carries the outcome back, and Processo commits or rolls back from it.
 * SalvarCategoriaUsuario turns each row into a cadastro DTO, resolves the family code to an id and
 * stops at the first failure. ValidarProcesso does nothing, and the IdIndicador and DataReferencia
 * setters discard what they are given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SydeRo;
using ZenraVel.Retornos;

namespace MibeTec.Global
{
    public class ProcessoCargaCategoria : ProcessoGame
    {
        public Int32 IdCategoria { get; set; }
        List<QualeMex.Global.CargaCategoriaDTO> ListaCategoria { get; set; }

        /// <summary>
        /// Reads as 0 on every get; assigned values are dropped.
        /// </summary>
        public override Int32 IdIndicador
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gives the current local time at each read rather than a stored date, so two reads can
        /// differ.
        /// </summary>
        public override DateTime DataReferencia
        {
            get
            {
                return DateTime.Now;
            }
            set
            {
            }
        }

        public ProcessoCargaCategoria(List<QualeMex.Global.CargaCategoriaDTO> listaCategoria)
        {
            ListaCategoria = listaCategoria;
        }

        public override void ValidarProcesso(Retorno retorno)
        {
            return;
        }

        /// <summary>
        /// Only retorno.Sucesso decides commit or rollback, so work done through this context for
        /// earlier rows is undone when a later row fails. A Retorno that arrives already marked
        /// failed is also rolled back, even if every row saved.
        /// </summary>
        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                using (var transaction = context.Database.BeginTransaction())
                {
                    SalvarCategoriaUsuario(context, ListaCategoria, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }
                    else
                        transaction.Commit();

                    return;
                }
            }
        }

        /// <summary>
        /// Fills retorno on failure and returns at once, so rows after the failing one are never
        /// processed.
        /// </summary>
        public void SalvarCategoriaUsuario(Context context, List<QualeMex.Global.CargaCategoriaDTO> listaCategoria, Retorno retorno)
        {
            foreach(var Categoria in listaCategoria)
            {
                QualeMex.Global.CategoriaCadastroDTO categoriaPlanilha = new QualeMex.Global.CategoriaCadastroDTO();

                categoriaPlanilha.Codigo = Categoria.Codigo;

                categoriaPlanilha.Nome = Categoria.Nome;

                categoriaPlanilha.Descricao = Categoria.Descricao;

                categoriaPlanilha.Codigo = Categoria.Codigo;

                categoriaPlanilha.IdEmpresa = Categoria.IdEmpresa;

                if (!string.IsNullOrEmpty(Categoria.Codigo_Familia))
                {
                    // An unknown family code makes Familia null, which fails the Retorno and stops
                    // the load.
                    WellaNix.Produtos.Familia Familia = context.Familias.Where(s => s.Codigo == Categoria.Codigo_Familia).FirstOrDefault();
                    if (Familia == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Família não encontrada: " + Categoria.Codigo_Familia;

                        return;
                    }
                    categoriaPlanilha.IdFamilia = Familia.Id;
                }
                else
                {
                    // A null or empty family code is stored as IdFamilia 0 and needs no lookup.
                    categoriaPlanilha.IdFamilia = 0;
                }

                // Duplicates are matched by company and name among active categories only. For
                // example, a row named "A" for company 5 is skipped when an active "A" exists for
                // 5, and its code or description is not written. An inactive "A" does not block
                // the insert.
                if (context.Categorias.Where(s => s.IdEmpresa == Categoria.IdEmpresa && s.Nome == Categoria.Nome && s.Ativo).Count() == 0)
                {
                    var insertCategoriaUsuario = new MibeTec.Produtos.CategoriaBusiness().InsertCategoriaCadastro(context, categoriaPlanilha);

                    // The insert's own message is copied into retorno so the caller sees why the
                    // load stopped.
                    if (!insertCategoriaUsuario.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = insertCategoriaUsuario.Mensagem;

                        return;
                    }
                }
            }
        }

    }
}
