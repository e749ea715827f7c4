/*
 * Business layer for automatic e-mail reports: each one is a company, a report type, a frequency
 * and the recipients in Para. Every method wraps one repository call or a direct query in a
 * Retorno and turns exceptions into Sucesso false with a message. Insert and update take the
 * caller's Context, so their writes join the caller's transaction. The duplicate check and the
 * other reads use their own context or the repository's.
 */
using SydeRo;
using QualeMex.Base;
using QualeMex.Global;
using QualeMex.Relatorios;
using WellaNix.Relatorios;
using ZenraVel.Retornos;
using BelreVik.Relatorios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;

namespace MibeTec.Relatorios
{
    public class RelatoriosAutomaticosEmailBusiness : BaseBusiness<BaseDTO>
    {
        private readonly RelatoriosAutomaticosEmailRepositorio _relatoriosAutomaticosEmailRepositorio;

        #region CONSTRUTOR

        public RelatoriosAutomaticosEmailBusiness()
        {
            _relatoriosAutomaticosEmailRepositorio = new RelatoriosAutomaticosEmailRepositorio();
        }

        #endregion

        /// <summary>
        /// The success message is set only if the repository call returns without throwing. On
        /// failure the report id is passed as the first argument of IncluirErro.
        /// </summary>
        public Retorno AtivarDesativarRelatoriosAutomaticosEmail(int idRelatoriosAutomaticosEmail)
        {
            var retorno = new Retorno();
            try
            {
                _relatoriosAutomaticosEmailRepositorio.AtivarDesativarRelatoriosAutomaticosEmail(idRelatoriosAutomaticosEmail);
                retorno.Mensagem = "O Relatório Automático foi alterado com sucesso";
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(idRelatoriosAutomaticosEmail, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Relatório Automático!";
            }

            return retorno;
        }

         /// <summary>
         /// Status and CampoBusca go to the repository unchanged. No error is logged on failure.
         /// </summary>
         public Retorno<DataSet> SelectCadastroRelatoriosAutomaticosEmail(int IdEmpresa, bool Status, string CampoBusca)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _relatoriosAutomaticosEmailRepositorio.SelectCadastroRelatoriosAutomaticosEmail(IdEmpresa, Status, CampoBusca);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Relatório Automático!";
            }
            return retorno;
        }

        /// <summary>
        /// On success, Data holds the Id of the new row. The save runs on the caller's context, so
        /// committing it is left to the caller.
        /// </summary>
        public Retorno<int> InsertRelatoriosAutomaticosEmailCadastro(SydeRo.Context context, RelatoriosAutomaticosEmailCadastroDTO RelatoriosAutomaticosEmail)
        {
            var retorno = new Retorno<int>();
            try
            {
                // Duplicates are matched on the pair of company and report type, before the new
                // row is saved. The check opens its own Context, so it sees only committed data.
                if (ValidaDuplicidade(RelatoriosAutomaticosEmail.IdEmpresa, RelatoriosAutomaticosEmail.IdTipoRelatoriosAutomaticosEmail))
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "O Relatório Automático digitado já existe e não poderá ser cadastrada novamente!";
                    return retorno;
                }

                var result = _relatoriosAutomaticosEmailRepositorio.Save(context, InsertEntidadeRelatoriosAutomaticosEmail(RelatoriosAutomaticosEmail));

                if (result != null)
                {
                    retorno.Data = result.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao salvar Relatório Automático";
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
        /// The DTO goes to the repository unchanged, with no duplicate check on company and report
        /// type, and is saved through the caller's context.
        /// </summary>
        public Retorno AlterarRelatoriosAutomaticosEmail(SydeRo.Context context, RelatoriosAutomaticosEmailCadastroDTO RelatoriosAutomaticosEmailDTO)
        {
            var retorno = new Retorno();
            try
            {
                _relatoriosAutomaticosEmailRepositorio.AlterarRelatoriosAutomaticosEmail(context, RelatoriosAutomaticosEmailDTO);
                retorno.Mensagem = "Relatório Automático alterado com sucesso!";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar Relatório Automático!";
            }

            return retorno;
        }

        /// <summary>
        /// Only the report fields are mapped here. The DTO's IdTipoDiaSemana list is saved
        /// separately by RelatoriosAutomaticosEmailDiaSemanaBusiness against a report id. Ativo is
        /// always true and DataInclusao is the current time.
        /// </summary>
        private RelatoriosAutomaticosEmail InsertEntidadeRelatoriosAutomaticosEmail(RelatoriosAutomaticosEmailCadastroDTO RelatoriosAutomaticosEmail)
        {
            var result = new WellaNix.Relatorios.RelatoriosAutomaticosEmail
            {
                IdTipoRelatoriosAutomaticosEmail = RelatoriosAutomaticosEmail.IdTipoRelatoriosAutomaticosEmail,
                IdTipoFrequencia = RelatoriosAutomaticosEmail.IdTipoFrequencia,
                Para = RelatoriosAutomaticosEmail.Para,
                IdEmpresa = RelatoriosAutomaticosEmail.IdEmpresa,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, new CultureInfo("pt-br").DateTimeFormat)
            };
            return result;
        }

        /// <summary>
        /// The query has no Ativo filter. A deactivated report of the same company and type still
        /// counts as a duplicate and blocks a new insert.
        /// </summary>
        private bool ValidaDuplicidade(int idEmpresa, int IdTipoRelatoriosAutomaticosEmail)
        {
            bool retorno = false;

            using (var context = new Context())
            {
                var result = context.RelatoriosAutomaticosEmails.FirstOrDefault(x => x.IdEmpresa == idEmpresa && x.IdTipoRelatoriosAutomaticosEmail == IdTipoRelatoriosAutomaticosEmail);

                if (result != null)
                    retorno = true;
            }
            return retorno;
        }

        /// <summary>
        /// Every exception, in the query or in the DynamicMap mapping, produces the same "not
        /// found" message.
        /// </summary>
        public Retorno<RelatoriosAutomaticosEmailCadastroDTO> SelectRelatoriosAutomaticosEmail(int IdRelatoriosAutomaticosEmail)
        {
            var retorno = new Retorno<RelatoriosAutomaticosEmailCadastroDTO>();
            var context = new SydeRo.Context();

            try
            {

                var entidade = _relatoriosAutomaticosEmailRepositorio.SelectRelatoriosAutomaticosEmail(IdRelatoriosAutomaticosEmail);

                retorno.Data = Mapper.DynamicMap<RelatoriosAutomaticosEmailCadastroDTO>(entidade);

            }

            catch (Exception )
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum Relatório Automático encontrado!";

            }

            return retorno;
        }

        public Retorno<List<ValorDTO>> SelectComboTipoRelatoriosAutomaticos()
        {
            var retorno = new Retorno<List<ValorDTO>>();
            try
            {
                retorno.Data = _relatoriosAutomaticosEmailRepositorio.SelectComboTipoRelatoriosAutomaticos();
            }
            catch (Exception ex)
            {
                // This call has no user or report in scope, so null is logged as the id.
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar tipo relatórios automáticos!";
            }

            return retorno;
        }
            
        /// <summary>
        /// Any exception becomes Sucesso false with a "not found" message. Data stays at its
        /// default and nothing is logged.
        /// </summary>
        public Retorno<List<RelatoriosAutomaticosEmailRoboDTO>> SelectRelatoriosAutomaticosEmailRobo()
        {
            var retorno = new Retorno<List<RelatoriosAutomaticosEmailRoboDTO>>();
            var context = new SydeRo.Context();

            try
            {

                retorno.Data = _relatoriosAutomaticosEmailRepositorio.SelectRelatoriosAutomaticosEmailRobo();

            }
            catch (Exception )
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum Relatório Automático encontrado!";
            }

            return retorno;
        }


    }
}
