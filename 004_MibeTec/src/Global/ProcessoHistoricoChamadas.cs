/*
 * Imports one call-history record (HistoricoChamada) as a ProcessoGame step. Processo skips a
 * record already known by its GUID, Numero and Data, marking GUIDExistente and reporting success.
 * Otherwise it inserts the record through HistoricoChamadasBusiness inside a transaction,
 * committing only if the insert's Retorno succeeded. Unlike the ticket import, nothing is sent
 * after commit.
 */
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Data.Entity;
using System.Security.Cryptography;

namespace MibeTec.Global
{
    public class ProcessoHistoricoChamadas : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }
        public int IdHistoricoChamada { get; set; }

        HistoricoChamadasDTO HistoricoChamada { get; set; }

        #region Campos não utilizados para processo de importação do HistoricoChamada

        /// <summary>
        /// Not used by this import; the getters return fixed values and the setters discard input.
        /// </summary>
        public override int IdIndicador { get => 0; set { } }
        public override DateTime DataReferencia { get => DateTime.Now; set { } }

        #endregion

        /// <summary>
        /// Performs no checks before Processo.
        /// </summary>
        public override void ValidarProcesso(Retorno retorno)
        {
        }

        public ProcessoHistoricoChamadas(HistoricoChamadasDTO historicoChamada)
        {
            HistoricoChamada = historicoChamada;
        }

        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                if (new GuidRepositorio().ExisteHistoricoChamada(HistoricoChamada.GUID,HistoricoChamada.Numero,HistoricoChamada.Data))
                {
                    GUIDExistente = true;
                    retorno.Sucesso = true;
                    return;
                }

                using (var transaction = context.Database.BeginTransaction())
                {
                    InsertHistoricoChamadas(context, HistoricoChamada, retorno);
                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }
                    transaction.Commit();
                    return;
                }
            }
        }

        /// <summary>
        /// Copies the business result, including Data, into retorno. On failure only Sucesso and
        /// Mensagem change, which makes Processo roll back.
        /// </summary>
        private void InsertHistoricoChamadas(Context context, HistoricoChamadasDTO historicoChamada, Retorno retorno)
        {
            var retornoPergunta = new HistoricoChamadasBusiness().InsertHistoricoChamadas(context, historicoChamada);
            if (!retornoPergunta.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoPergunta.Mensagem;
                return;
            }
            retorno.Sucesso = retornoPergunta.Sucesso;
            retorno.Mensagem = retornoPergunta.Mensagem;
            retorno.Data = retornoPergunta.Data;
        }
    }
}
