/*
 * Categoria business operations wrap a CategoriaRepositorio and direct Context queries, and turn
 * every outcome into a Retorno that carries a success flag, a Portuguese message and optional
 * data, so exceptions never escape. It covers insert-or-update keyed on the DTO Id, a per-company
 * duplicate-name check before inserts, listing, activation changes, editing and reading.
 * InsertCategoriaCadastro is the exception to the pattern: it takes the caller's Context, so
 * ProcessoCadastroCategoria can run it inside its own transaction and roll back on failure.
 */
using AutoMapper;
using MibeTec.Base;
using SydeRo;
using QualeMex.Global;
using QualeMex.Produtos;
using WellaNix.Produtos;
using ZenraVel.Retornos;
using BelreVik.Produtos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace MibeTec.Produtos
{
    public class CategoriaBusiness : BaseBusiness<CategoriaDTO>
    {
        /// <summary>
        /// Created in the constructor and shared by every method except the update branch and the
        /// duplicate check, which query a Context directly.
        /// </summary>
        private readonly CategoriaRepositorio _categoriaRepositorio;

        public CategoriaBusiness()
        {
            _categoriaRepositorio = new CategoriaRepositorio();
        }
        /// <summary>
        /// On success only Data is assigned, so Sucesso keeps whatever value Retorno starts with. A
        /// repository exception leaves Data unset and reports failure with a fixed message.
        /// </summary>
        public Retorno<List<CategoriaDTO>> SelectComboCategoria(int IdEmpresa)
        {
            Retorno<List<CategoriaDTO>> retorno = new Retorno<List<CategoriaDTO>>();

            try
            {
                List<CategoriaDTO> lstCategoriaDTO = _categoriaRepositorio.SelectComboCategoria(IdEmpresa);

                retorno.Data = lstCategoriaDTO;

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os categoria";
            }

            return retorno;
        }

        /// <summary>
        /// Categoria.Id picks the branch: above zero updates that company's existing row, zero or
        /// less inserts a new one. Any exception, including the one thrown when the row is missing,
        /// becomes Sucesso false with the generic insert-error message.
        /// </summary>
        public Retorno InsertUpdateCategoria(int idEmpresa, CategoriaDTO Categoria)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (var context = new Context())
                {
                    // The lookup filters by both Id and company. Example: Id 12 belonging to
                    // company 7, called with idEmpresa 5, yields null, the assignment below
                    // throws, and the catch reports the error.
                    var _categoria = context.Categorias.FirstOrDefault(x => x.Id == Categoria.Id && x.IdEmpresa == idEmpresa);

                    if (Categoria.Id > 0)
                    {
                        // An update changes only Nome and DataAtualizacao. Descricao, Codigo,
                        // IdFamilia and Ativo keep their stored values, and no duplicate-name
                        // check runs on this path.
                        _categoria.Id = Categoria.Id;
                        _categoria.Nome = Categoria.Nome;
                        _categoria.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                        // Writes the changes tracked on this context's entity; the repository is
                        // not involved in updates.
                        context.SaveChanges();

                        retorno.Sucesso = true;
                        retorno.Mensagem = "Categoria alterado com sucesso!";
                    }
                    else
                    {
                        // Example: company 5 already has Nome "Bebidas". Inserting "Bebidas" for
                        // company 5 returns here with Sucesso false and nothing saved, while the
                        // same name for company 6 goes on to insert.
                        if (ValidaDuplicidade(idEmpresa, Categoria.Nome))
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "A categoria digitada já existe e não poderá ser cadastrada novamente!";
                            return retorno;
                        }

                        // The insert goes through the repository, not through this context. Data
                        // then receives the Id of the entity that Save returns.
                        var _insert = _categoriaRepositorio.Save(InsertEntidade(idEmpresa, Categoria));

                        retorno.Data = _insert.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Categoria incluído com sucesso!";
                    }
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao incluir categoria!";
            }

            return retorno;
        }

        /// <summary>
        /// Builds a new active category for idEmpresa. A null or empty Descricao is stored as an
        /// empty string, and DataAtualizacao is left unset.
        /// </summary>
        private Categoria InsertEntidade(int idEmpresa, CategoriaDTO Categoria)
        {
            return new Categoria
            {
                Nome = Categoria.Nome,
                Descricao = (string.IsNullOrEmpty(Categoria.Descricao)) ? "" : Categoria.Descricao,
                IdEmpresa = idEmpresa,
                IdFamilia = Categoria.IdFamilia,
                Ativo = true,
                Codigo = Categoria.Codigo,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
        }
        /// <summary>
        /// Returns true when any category of the company has exactly this Nome, whether active or
        /// not. It opens its own Context, separate from the one the caller holds.
        /// </summary>
        private bool ValidaDuplicidade(int idEmpresa, string descricao)
        {
            bool retorno = false;

            using (var context = new Context())
            {
                var _categoria = context.Categorias.FirstOrDefault(x => x.IdEmpresa == idEmpresa && x.Nome == descricao);
                if (_categoria != null)
                {
                    retorno = true;
                }
            }

            return retorno;
        }

        /// <summary>
        /// Passes the status flag and search text straight to the repository; the DataSet's tables
        /// and columns are whatever the repository builds.
        /// </summary>
        public Retorno<DataSet> SelectCadastroCategoria(int IdEmpresa, bool Status, string CampoBusca)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                DataSet ds = _categoriaRepositorio.SelectCadastroCategoria(IdEmpresa, Status, CampoBusca);

                retorno.Data = ds;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar categoria!";
            }
            return retorno;
        }

        /// <summary>
        /// Only idCategoria is passed, with no company filter at this level. The success message is
        /// set whenever the repository call does not throw.
        /// </summary>
        public Retorno AtivarDesativarCategoria(int idCategoria)
        {

            Retorno retorno = new Retorno();

            try
            {
                _categoriaRepositorio.AtivarDesativarCategoria(idCategoria);

                retorno.Mensagem = "A categoria foi alterado com sucesso";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Categoria!";
            }
            return retorno;
        }

        /// <summary>
        /// Saves through the caller's Context, so the row joins any transaction the caller opened.
        /// A null entity from Save and an exception both yield Sucesso false; in the exception case
        /// the exception's own message is returned rather than a fixed text.
        /// </summary>
        public Retorno<int> InsertCategoriaCadastro(Context context, CategoriaCadastroDTO Categoria)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                Categoria var = _categoriaRepositorio.Save(context, InsertEntidadeCategoria(Categoria));

                if (var != null)
                {                    
                    retorno.Data = var.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao salvar categoria";
                }

            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
            }
            return retorno;
        }

        /// <summary>
        /// Hands the DTO to the repository unchanged, so which fields get written is decided there.
        /// </summary>
        public Retorno AlterarCategoria(CategoriaCadastroDTO CategoriaDTO)
        {
            Retorno retorno = new Retorno();
            try
            {
                _categoriaRepositorio.AlterarCategoria(CategoriaDTO);

                retorno.Mensagem = "Categoria alterado com sucesso!";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar categoria!";
            }

            return retorno;
        }

        /// <summary>
        /// Unlike InsertEntidade, this takes the company from the DTO's IdEmpresa, copies Descricao
        /// as is (possibly null) and sets DataAtualizacao explicitly to null.
        /// </summary>
        private Categoria InsertEntidadeCategoria(CategoriaCadastroDTO Categoria)
        {
            Categoria entidade = new Categoria()
            {
                Nome = Categoria.Nome,
                Descricao = Categoria.Descricao,
                IdEmpresa = Categoria.IdEmpresa,
                Codigo = Categoria.Codigo,
                IdFamilia = Categoria.IdFamilia,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                DataAtualizacao = null
            };

            return entidade;
        }

        /// <summary>
        /// Maps whatever the repository returns onto CategoriaCadastroDTO with AutoMapper's
        /// DynamicMap. Any exception, from the lookup or from the mapping, is reported as "not
        /// found".
        /// </summary>
        public Retorno<CategoriaCadastroDTO> SelectCategoria(int IdCategoria)
        {
            Retorno<CategoriaCadastroDTO> retorno = new Retorno<CategoriaCadastroDTO>();
            try
            {
                var cliente = _categoriaRepositorio.SelectCategoria(IdCategoria);

                retorno.Data = Mapper.DynamicMap<CategoriaCadastroDTO>(cliente);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum categoria encontrado!";
            }
            return retorno;
        }

    }
}
