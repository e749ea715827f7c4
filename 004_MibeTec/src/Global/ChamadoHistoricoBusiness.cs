/*
 * Reads and writes the history entries of a support ticket and returns each result in a Retorno.
 * InsertChamadoHistorico maps the DTO through InsertEntidade and saves it on a Context the caller
 * supplies, while reads go through the repository's own method.
 */
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace MibeTec.Global
{
    public class ChamadoHistoricoBusiness : Base.BaseBusiness<ChamadoHistoricoDTO>
    {
        private readonly ChamadoHistoricoRepositorio _ChamadoHistoricoRepositorio;
        public ChamadoHistoricoBusiness()
        {
            _ChamadoHistoricoRepositorio = new ChamadoHistoricoRepositorio();
        }

        /// <summary>
        /// Lists the history for IdCliente; any exception is turned into a failure message with no
        /// Data and is not logged.
        /// </summary>
        public Retorno<List<ChamadoHistoricoDTO>> SelectChamadoHistorico(int IdCliente)
        {
            Retorno<List<ChamadoHistoricoDTO>> ret = new Retorno<List<ChamadoHistoricoDTO>>();
            try
            {
                ret.Data = _ChamadoHistoricoRepositorio.SelectChamadoHistorico(IdCliente);

            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao carregar os ChamadoHistoricos!";
            }

            return ret;
        }

        /// <summary>
        /// The caller's Context is handed to Save, so the caller creates that context and controls
        /// its lifetime.
        /// </summary>
        public Retorno<string> InsertChamadoHistorico(Context context, ChamadoHistoricoDTO ChamadoHistorico)
        {
            Retorno<string> ret = new Retorno<string>();
            try
            {
                var insert = _ChamadoHistoricoRepositorio.Save(context, InsertEntidade(ChamadoHistorico));

                if (insert != null)
                {
                    // Data joins Id and IdUsuario as text with no separator: Id 15 with user 7
                    // gives "157", the same as Id 1 with user 57.
                    ret.Data = insert.Id.ToString() + insert.IdUsuario.ToString();
                    ret.Sucesso = true;
                    ret.Mensagem = "Histórico do chamado salvo com sucesso.";
                }
                else
                {
                    ret.Sucesso = false;
                    ret.Mensagem = "Erro ao salvar o histórico do chamado";
                }
            }
            catch (Exception ex)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao salvar histórico do chamado";
            }
            return ret;
        }
        /// <summary>
        /// DataReferencia and DataInclusao come from two separate DateTime.Now reads, so they may
        /// differ slightly; Ativo always starts as true.
        /// </summary>
        private ChamadoHistorico InsertEntidade(ChamadoHistoricoDTO chamadoHistorico)
        {
            ChamadoHistorico chamadoHistoricoDTO = new ChamadoHistorico
            {
                IdChamado = chamadoHistorico.IdChamado,
                IdUsuario = chamadoHistorico.IdUsuario,
                Descricao = chamadoHistorico.Descricao,
                DataReferencia = DateTime.Now,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
            };
            return chamadoHistoricoDTO;
        }
    }
}
