/*
 * Manages subcategories through SubCategoriaRepositorio and a database Context, and each public
 * method returns a Retorno with data, a success flag and a Portuguese message, turning exceptions
 * into a failed Retorno. Subcategories hang off a category, so duplicate names are checked per
 * IdCategoria, not per company. InsertUpdateSubCategoria edits an existing row in place or, for Id
 * 0 or less, rejects a duplicate name and saves a new entity built by InsertEntidade.
 * InsertSubCategoriaCadastro saves on a Context supplied by the caller.
 */
using AutoMapper;
using MibeTec.Base;
using QualeMex.Global;
using WellaNix.Produtos;
using ZenraVel.Retornos;
using BelreVik.Produtos;
using SydeRo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace MibeTec.Produtos
{
    public class SubCategoriaBusiness : BaseBusiness<SubCategoriaDTO>
    {
        /// <summary>
        /// Created once in the constructor and shared by every public method of the instance.
        /// </summary>
        private readonly SubCategoriaRepositorio _subCategoriaRepositorio;

        public SubCategoriaBusiness()
        {
            _subCategoriaRepositorio = new SubCategoriaRepositorio();
        }

        public Retorno<List<SubCategoriaDTO>> SelectComboSubCategoria(int IdEmpresa)
        {
            var retorno = new Retorno<List<SubCategoriaDTO>>();
            try
            {
                // Passed through unchanged; on an exception Data stays unset.
                var SubCategorias = _subCategoriaRepositorio.SelectComboSubCategoria(IdEmpresa);
                retorno.Data = SubCategorias;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as SubCategorias";
            }
            return retorno;
        }

        public Retorno InsertUpdateSubCategoria(int IdCategoria, SubCategoriaDTO SubCategoria)
        {
            Retorno retorno = new Retorno();
            try
            {
                using (Context context = new Context())
                {
                    // The lookup filters by Id only, with no company or category filter; when Id
                    // is positive and no row exists, the null dereference below is caught and
                    // reported as the generic insert error.
                    var infoSubCategoriaBanco = context.SubCategoria.FirstOrDefault(x => x.Id == SubCategoria.Id);

                    if (SubCategoria.Id > 0)
                    {
                        infoSubCategoriaBanco.Id = SubCategoria.Id;
                        infoSubCategoriaBanco.Nome = SubCategoria.Nome;
                        // Convert.ToDateTime returns the DateTime unchanged, so the stored value
                        // is the local current time.
                        infoSubCategoriaBanco.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        context.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = "SubCategoria alterada com sucesso!";

                    }
                    else
                    {
                        // The same name under a different category passes; e.g. "Tintas" is
                        // rejected in category 3 only if category 3 already has "Tintas".
                        if (ValidaDuplicidade(IdCategoria, SubCategoria.Nome))
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "A subcategoria digitada já existe e não poderá ser cadastrada novamente!";
                            return retorno;
                        }

                        // The Id of the saved entity goes into Data.
                        var subCategoria = _subCategoriaRepositorio.Save(InsertEntidade(IdCategoria, SubCategoria));
                        retorno.Data = subCategoria.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = "SubCategoria incluída com sucesso!";
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao incluir a subcategoria!";
            }
            return retorno;
        }

        /// <summary>
        /// The first argument is stored as IdCategoria whatever its name, and
        /// InsertUpdateSubCategoria passes its IdCategoria there. Descricao is null here, not empty
        /// as for brands.
        /// </summary>
        private SubCategoria InsertEntidade(int idEmpresa, SubCategoriaDTO SubCategoria)
        {
            var retorno = new SubCategoria
            {
                Nome = SubCategoria.Nome,
                Descricao = null,
                IdCategoria = idEmpresa,
                Ativo = true,
                Codigo = SubCategoria.Codigo,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
            return retorno;
        }

        /// <summary>
        /// Exact Nome equality within one category, on its own Context that is disposed after the
        /// query.
        /// </summary>
        private bool ValidaDuplicidade(int IdCategoria, string descricao)
        {
            bool retorno = false;
            using (Context context = new Context())
            {
                var x = context.SubCategoria.FirstOrDefault(f => f.IdCategoria == IdCategoria && f.Nome == descricao);

                if (x != null)
                {
                    retorno = true;
                }
            }

            return retorno;
        }

        public Retorno<DataSet> SelectCadastroSubCategoria(int IdEmpresa, bool Status, string CampoBusca)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                // The listing is filtered by company, status and search text, although inserts
                // above are keyed by category.
                retorno.Data = _subCategoriaRepositorio.SelectCadastroSubCategoria(IdEmpresa, Status, CampoBusca);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar SubCategoria!";
            }
            return retorno;
        }

        public Retorno AtivarDesativarSubCategoria(int idSubCategoria)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The repository decides the new state; no Data is set.
                _subCategoriaRepositorio.AtivarDesativarSubCategoria(idSubCategoria);
                retorno.Mensagem = "O SubCategoria foi alterado com sucesso";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o SubCategoria!";
            }
            return retorno;
        }

        /// <summary>
        /// Runs on the caller's Context with no duplicate check. A null result from Save or an
        /// exception gives Sucesso false, and an exception puts its own text in the message.
        /// </summary>
        public Retorno<int> InsertSubCategoriaCadastro(Context context, SubCategoriaCadastroDTO SubCategoria)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                var SubCategoriaRetorno = _subCategoriaRepositorio.Save(context, InsertEntidadeSubCategoria(SubCategoria));
                if (SubCategoriaRetorno != null)
                {
                    retorno.Data = SubCategoriaRetorno.Id;

                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar SubCategoria";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
            }

            return retorno;
        }

        public Retorno AlterarSubCategoria(SubCategoriaCadastroDTO SubCategoriaDTO)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The DTO goes straight to the repository, with no duplicate check on edit.
                _subCategoriaRepositorio.AlterarSubCategoria(SubCategoriaDTO);
                retorno.Mensagem = "SubCategoria alterado com sucesso!";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar SubCategoria!";
            }
            return retorno;
        }

        /// <summary>
        /// Takes IdCategoria and Descricao from the DTO and clears DataAtualizacao explicitly.
        /// </summary>
        private SubCategoria InsertEntidadeSubCategoria(SubCategoriaCadastroDTO SubCategoria)
        {
            var retorno = new SubCategoria
            {
                Nome = SubCategoria.Nome,
                Descricao = SubCategoria.Descricao,
                Codigo = SubCategoria.Codigo,
                IdCategoria = SubCategoria.IdCategoria,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                DataAtualizacao = null
            };

            return retorno;
        }

        public Retorno<SubCategoriaCadastroDTO> SelectSubCategoria(int IdSubCategoria)
        {
            Retorno<SubCategoriaCadastroDTO> retorno = new Retorno<SubCategoriaCadastroDTO>();
            var context = new Context();
            try
            {
                var SubCategoriaRetorno = _subCategoriaRepositorio.SelectSubCategoria(IdSubCategoria);
                // Maps by member name at runtime; a failed lookup or mapping is reported as not
                // found.
                retorno.Data = Mapper.DynamicMap<SubCategoriaCadastroDTO>(SubCategoriaRetorno);

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum SubCategoria encontrado!";
            }

            return retorno;

        }

    }

}
