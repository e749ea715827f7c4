/*
 * Keeps the set of weekdays of one automatic e-mail report.
 * InsertRelatoriosAutomaticosEmailDiaSemana first deactivates every day row of the report through
 * the repository. Then, for each weekday id in the DTO, it either calls the repository on the
 * existing row or saves a new active row. All writes go through the caller's Context. The
 * duplicate check opens its own context.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Base;
using QualeMex.Global;
using QualeMex.Relatorios;
using WellaNix.Relatorios;
using ZenraVel.Retornos;
using BelreVik.Relatorios;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MibeTec.Relatorios
{
    public class RelatoriosAutomaticosEmailDiaSemanaBusiness : BaseBusiness<BaseDTO>
    {
        private readonly RelatoriosAutomaticosEmailDiaSemanaRepositorio _relatoriosAutomaticosEmailDiaSemanaRepositorio;

        #region CONSTRUTOR

        public RelatoriosAutomaticosEmailDiaSemanaBusiness()
        {
            _relatoriosAutomaticosEmailDiaSemanaRepositorio = new RelatoriosAutomaticosEmailDiaSemanaRepositorio();
        }

        #endregion

        /// <summary>
        /// Example: the report has rows for days 2 and 4 and the list is [4, 6]. All rows are
        /// deactivated. Day 4 already exists, so AtivarDesativar is called for it. Day 6 has no
        /// row, so a new one is saved. If the list is null, only the deactivation runs.
        /// </summary>
        public Retorno<int> InsertRelatoriosAutomaticosEmailDiaSemana(SydeRo.Context context, RelatoriosAutomaticosEmailCadastroDTO RelatoriosAutomaticosEmail, int IdRelatoriosAutomaticosEmail)
        {
            var retorno = new Retorno<int>();
            try
            {
                // This runs on the given context, so it is tied to the caller's unit of work.
                _relatoriosAutomaticosEmailDiaSemanaRepositorio.DesativarTodosRelatoriosAutomaticosEmailDiaSemana(context, IdRelatoriosAutomaticosEmail);

                if (RelatoriosAutomaticosEmail.IdTipoDiaSemana != null)
                {
                    foreach (int Id in RelatoriosAutomaticosEmail.IdTipoDiaSemana)
                    {
                        // The check uses a separate Context, so it finds only rows committed
                        // before this call, not rows saved earlier in this loop through the
                        // caller's context.
                        if (ValidaDuplicidade(IdRelatoriosAutomaticosEmail, Id))
                        {
                            _relatoriosAutomaticosEmailDiaSemanaRepositorio.AtivarDesativarRelatoriosAutomaticosEmailDiaSemana(context, IdRelatoriosAutomaticosEmail, Id);
                            continue;
                        }
                        var result = _relatoriosAutomaticosEmailDiaSemanaRepositorio.Save(context, InsertEntidadeRelatoriosAutomaticosEmail(IdRelatoriosAutomaticosEmail, Id));

                        if (result != null)
                        {
                            // Data ends as the Id of the last new row saved. After a failed save
                            // the loop goes on, and a later success does not set Sucesso back to
                            // true.
                            retorno.Data = result.Id;
                        }
                        else
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Erro ao salvar Dia da Semana";
                        }
                    }
                }

            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
            }
            return retorno;
        }
        private RelatoriosAutomaticosEmailDiaSemana InsertEntidadeRelatoriosAutomaticosEmail(int IdRelatoriosAutomaticosEmail, int IdTipoDiaSemana)
        {
            var result = new RelatoriosAutomaticosEmailDiaSemana
            {
                IdRelatoriosAutomaticosEmail = IdRelatoriosAutomaticosEmail,
                IdTipoDiaSemana  = IdTipoDiaSemana,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, new CultureInfo("pt-br").DateTimeFormat)
            };

            return result;
        }
        /// <summary>
        /// Inactive rows match too, which is why an existing day is sent to the repository rather
        /// than inserted again.
        /// </summary>
        private bool ValidaDuplicidade(int IdRelatoriosAutomaticosEmail, int IdTipoDiaSemana)
        {
            bool retorno = false;

            using (var context = new Context())
            {
                var result = context.RelatoriosAutomaticosEmailDiaSemanas.FirstOrDefault(x => x.IdRelatoriosAutomaticosEmail == IdRelatoriosAutomaticosEmail && x.IdTipoDiaSemana == IdTipoDiaSemana);

                if (result != null)
                    retorno = true;
            }
            return retorno;
        }

        /// <summary>
        /// The repository rows are mapped into a ValorDTO list with DynamicMap. A failure in the
        /// query or the mapping returns the "not found" message.
        /// </summary>
        public Retorno<List<ValorDTO>> SelectRelatoriosAutomaticosEmailDiaSemanaUpdate(int IdRelatoriosAutomaticosEmail)
        {
            var retorno = new Retorno<List<ValorDTO>>();
            var context = new SydeRo.Context();

            try
            {

                var entidade = _relatoriosAutomaticosEmailDiaSemanaRepositorio.SelectRelatoriosAutomaticosEmailDiaSemanaUpdate(IdRelatoriosAutomaticosEmail);

                retorno.Data = AutoMapper.Mapper.DynamicMap<List<ValorDTO>>(entidade);

            }

            catch (Exception )
            {

                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum relatório automático encontrado!";

            }

            return retorno;
        }

    }
}
