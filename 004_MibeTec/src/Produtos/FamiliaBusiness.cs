/*
 * Familia business operations follow the same pattern as the category ones, returning a Retorno
 * with a success flag, message and data, and never letting exceptions out. Inserts are guarded by
 * a per-company duplicate-name check, and updates change only the name and update time.
 * InsertFamiliaCadastro saves through a Context the caller passes in, which lets
 * ProcessoCadastroFamilia commit or roll back the insert within its transaction. All other reads
 * and writes go through the FamiliaRepositorio held by the instance.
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
    public class FamiliaBusiness : BaseBusiness<FamiliaDTO>
    {
        /// <summary>
        /// Built once per instance and used for listing, saving, activation, editing and reading;
        /// the update and duplicate paths open their own Context instead.
        /// </summary>
        private readonly FamiliaRepositorio _familiaRepositorio;

        public FamiliaBusiness()
        {
            _familiaRepositorio = new FamiliaRepositorio();
        }
        /// <summary>
        /// Assigns only Data on success. On a repository exception it marks failure with a fixed
        /// message and leaves Data unset.
        /// </summary>
        public Retorno<List<FamiliaDTO>> SelectComboFamilia(int IdEmpresa)
        {
            Retorno<List<FamiliaDTO>> retorno = new Retorno<List<FamiliaDTO>>();

            try
            {
                List<FamiliaDTO> lstFamiliaDTO = _familiaRepositorio.SelectComboFamilia(IdEmpresa);

                retorno.Data = lstFamiliaDTO;

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as Familias";
            }

            return retorno;
        }

        /// <summary>
        /// A positive Familia.Id updates a row, anything else inserts. A missing row, or a row
        /// owned by another company, makes the update throw, and the catch reports it as a generic
        /// insert error.
        /// </summary>
        public Retorno InsertUpdateFamilia(int idEmpresa, FamiliaCadastroDTO Familia)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (var context = new Context())
                {
                    // Matching on both Id and idEmpresa keeps one company from editing another
                    // company's family; a mismatch yields null.
                    var _familia = context.Familias.FirstOrDefault(x => x.Id == Familia.Id && x.IdEmpresa == idEmpresa);

                    if (Familia.Id > 0)
                    {
                        // Only Nome and DataAtualizacao change here. Codigo and Ativo are
                        // untouched, and a rename to an existing name is not checked.
                        _familia.Id = Familia.Id;
                        _familia.Nome = Familia.Nome;
                        _familia.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                        context.SaveChanges();

                        retorno.Sucesso = true;
                        retorno.Mensagem = "Familia alterada com sucesso!";
                    }
                    else
                    {
                        // Example: with "Limpeza" already stored for company 3, a new "Limpeza"
                        // for company 3 stops here with Sucesso false, and nothing is saved.
                        if (ValidaDuplicidade(idEmpresa, Familia.Nome))
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "A Familia digitada já existe e não poderá ser cadastrada novamente!";
                            return retorno;
                        }

                        // Saved through the repository, outside this using block's context. Data
                        // receives the Id from the entity that Save returns.
                        var _insert = _familiaRepositorio.Save(InsertEntidade(idEmpresa, Familia));

                        retorno.Data = _insert.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Familia incluída com sucesso!";
                    }
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao incluir a Familia!";
            }

            return retorno;
        }

        /// <summary>
        /// Creates an active family for idEmpresa with only Nome, Codigo and the inclusion time
        /// set.
        /// </summary>
        private Familia InsertEntidade(int idEmpresa, FamiliaCadastroDTO Familia)
        {
            return new Familia
            {
                Nome = Familia.Nome,
                IdEmpresa = idEmpresa,
                Ativo = true,
                Codigo = Familia.Codigo,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };
        }
        /// <summary>
        /// True if any family of the company, active or not, has exactly this Nome; it queries with
        /// its own short-lived Context.
        /// </summary>
        private bool ValidaDuplicidade(int idEmpresa, string descricao)
        {
            bool retorno = false;

            using (var context = new Context())
            {
                var _familia = context.Familias.FirstOrDefault(x => x.IdEmpresa == idEmpresa && x.Nome == descricao);
                if (_familia != null)
                {
                    retorno = true;
                }
            }

            return retorno;
        }

        /// <summary>
        /// Forwards the company, status flag and search text to the repository and returns its
        /// DataSet unchanged.
        /// </summary>
        public Retorno<DataSet> SelectCadastroFamilia(int IdEmpresa, bool Status, string CampoBusca)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                DataSet ds = _familiaRepositorio.SelectCadastroFamilia(IdEmpresa, Status, CampoBusca);

                retorno.Data = ds;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Familia!";
            }
            return retorno;
        }

        /// <summary>
        /// No company id reaches the repository from here. Success is reported whenever the call
        /// does not throw.
        /// </summary>
        public Retorno AtivarDesativarFamilia(int idFamilia)
        {

            Retorno retorno = new Retorno();

            try
            {
                _familiaRepositorio.AtivarDesativarFamilia(idFamilia);

                retorno.Mensagem = "O Familia foi alterado com sucesso";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Familia!";
            }
            return retorno;
        }

        /// <summary>
        /// Uses the caller's Context, so the save takes part in the caller's transaction. Both a
        /// null result from Save and an exception set Sucesso false, and the exception text is
        /// passed back as the message.
        /// </summary>
        public Retorno<int> InsertFamiliaCadastro(Context context, FamiliaCadastroDTO Familia)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                Familia var = _familiaRepositorio.Save(context, InsertEntidadeFamilia(Familia));

                if (var != null)
                {
                    retorno.Data = var.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Familia";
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
        /// Takes IdEmpresa from the DTO rather than from a parameter, marks the family active and
        /// sets DataAtualizacao to null.
        /// </summary>
        private Familia InsertEntidadeFamilia(FamiliaCadastroDTO Familia)
        {
            Familia entidade = new Familia()
            {
                Nome = Familia.Nome,
                IdEmpresa = Familia.IdEmpresa,
                Codigo = Familia.Codigo,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                DataAtualizacao = null
            };

            return entidade;
        }

        /// <summary>
        /// The repository decides which fields of the DTO are persisted; this method only wraps the
        /// outcome.
        /// </summary>
        public Retorno AlterarFamilia(FamiliaCadastroDTO FamiliaDTO)
        {
            Retorno retorno = new Retorno();
            try
            {
                _familiaRepositorio.AlterarFamilia(FamiliaDTO);

                retorno.Mensagem = "Familia alterada com sucesso!";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar Familia!";
            }

            return retorno;
        }


        /// <summary>
        /// DynamicMap copies the repository result onto FamiliaCadastroDTO by AutoMapper's
        /// conventions. Any failure is reported as "not found".
        /// </summary>
        public Retorno<FamiliaCadastroDTO> SelectFamilia(int IdFamilia)
        {
            Retorno<FamiliaCadastroDTO> retorno = new Retorno<FamiliaCadastroDTO>();
            try
            {
                var cliente = _familiaRepositorio.SelectFamilia(IdFamilia);

                retorno.Data = Mapper.DynamicMap<FamiliaCadastroDTO>(cliente);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum Familia encontrado!";
            }
            return retorno;
        }

    }
}
