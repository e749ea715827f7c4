/*
 * Manages networks (Rede) scoped to a company: it lists them for a combo box through
 * RedeRepositorio and inserts or updates one by its Id. Both public methods catch any exception
 * and report it as a failed Retorno with a fixed message instead of throwing. New names are
 * checked against existing rows of the same company before insert.
 */
using QualeMex.Global;
using BelreVik.Clientes;
using BelreVik.Global;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using ZenraVel.Retornos;
using WellaNix.Clientes;
using QualeMex.Clientes;

namespace MibeTec.Clientes
{
    public class RedeBusiness : MibeTec.Base.BaseBusiness<RedeDTO>
    {
        private readonly RedeRepositorio _redeRepositorio;

        public RedeBusiness()
        {
            _redeRepositorio = new RedeRepositorio();
        }

        /// <summary>
        /// Data is set only when the repository call succeeds; on exception it stays unset and
        /// Sucesso is false.
        /// </summary>
        public Retorno<List<RedeDTO>> SelectComboRede(int IdEmpresa)
        {
            Retorno<List<RedeDTO>> retorno = new Retorno<List<RedeDTO>>();
            try
            {
                var redes = _redeRepositorio.SelectComboRede(IdEmpresa);
                retorno.Data = redes;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os rede";
            }

            return retorno;
        }

        public Retorno InsertUpdateRede(int idEmpresa, RedeDTO rede)
        {
            Retorno retorno = new Retorno();
            try
            {
                using (SydeRo.Context _dataContext = new SydeRo.Context())
                {
                    // Loaded before the branch, but only the update path uses it. When no row
                    // matches both Id and company, the update throws NullReferenceException, which
                    // the catch below turns into the generic error message.
                    var redeExistente = _dataContext.Redes.FirstOrDefault(f => f.Id == rede.Id && f.IdEmpresa == idEmpresa);

                    if (rede.Id > 0)
                    {
                        redeExistente.Id = rede.Id;
                        redeExistente.Nome = rede.Nome;
                        // Convert.ToDateTime with a DateTime argument returns it unchanged, so the
                        // stored value is the current local time.
                        redeExistente.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                        _dataContext.SaveChanges();

                        retorno.Sucesso = true;
                        retorno.Mensagem = "Rede alterado com sucesso!";
                    }
                    else
                    {
                        // A duplicate name is reported with Sucesso false and no Data, with
                        // Mensagem explaining the rejection.
                        if (ValidaDuplicidade(idEmpresa, rede.Nome))
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "A Rede digitada já existe e não poderá ser cadastrada novamente!";
                            return retorno;
                        }

                        // Save is given a new entity with Ativo true and the inclusion time set;
                        // its Id is returned in Data.
                        var redeEntidade = _redeRepositorio.Save(InsertEntidade(idEmpresa, rede));

                        retorno.Data = redeEntidade.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Rede incluído com sucesso!";
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao incluir rede!";
            }
            return retorno;
        }

        private Rede InsertEntidade(int idEmpresa, RedeDTO rede)
        {
            var entidade = new Rede
            {
                Nome = rede.Nome,
                IdEmpresa = idEmpresa                
            };

            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }
        /// <summary>
        /// Checks for an exact name match within the company, using its own context; a name under
        /// another IdEmpresa does not count as a duplicate. Updates skip this check, so renaming to
        /// an existing name is not blocked.
        /// </summary>
        private bool ValidaDuplicidade(int idEmpresa, string descricao)
        {
            bool retorno = false;
            using (SydeRo.Context _dataContext = new SydeRo.Context())
            {
                var redeExistente = _dataContext.Redes.FirstOrDefault(f => f.IdEmpresa == idEmpresa && f.Nome == descricao);

                if (redeExistente != null)
                {
                    retorno = true;
                }
            }

            return retorno;
        }
    }
}
