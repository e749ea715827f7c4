/*
 * Stores an image justification for an agenda item and skips the write when its GUID is already
 * recorded. InsertAgendaJustificativaImagem checks the GUID through GuidRepositorio, then opens a
 * transaction on a new Context. It hands the entity built by InsertEntidade to the repository's
 * Save and puts the returned Id into Data. A null save result sets an error message and rolls the
 * transaction back.
 */
using QualeMex.Global;
using BelreVik.Global;
using MibeTec.Base;
using SydeRo;
using WellaNix.Global;
using ZenraVel.Retornos;
using System;
using System.Globalization;
using BelreVik.Base;

namespace MibeTec.Global
{
    public class AgendaJustificativaImagemBusiness : BaseBusiness<AgendaJustificativaImagemDTO>
    {
        private readonly AgendaJustificativaImagemRepositorio _agendaJustificativaImagemRepositorio;

        public AgendaJustificativaImagemBusiness()
        {
            _agendaJustificativaImagemRepositorio = new AgendaJustificativaImagemRepositorio();
        }

        public Retorno InsertAgendaJustificativaImagem(AgendaJustificativaImagemDTO AgendaJustificativaImagem)
        {
            var retorno = new Retorno();
            using (var context = new Context())
            {
                // A GUID that is already known makes the call report success with Data left unset
                // and nothing written, so repeated calls with the same GUID insert at most one
                // row.
                var valida = new GuidRepositorio().ExisteJustificativaImagem(AgendaJustificativaImagem.GUID);

                if (valida == true)
                {
                    retorno.Sucesso = true;
                    return retorno;
                }

                using (var transaction = context.Database.BeginTransaction())
                {
                    // These two assignments change only the DTO object the caller passed in; the
                    // stored entity gets its own Ativo and DataInclusao in InsertEntidade.
                    AgendaJustificativaImagem.Ativo = true;
                    AgendaJustificativaImagem.DataInclusao = DateTime.Now;
                    var agendaJustificativaImagem = _agendaJustificativaImagemRepositorio.Save(InsertEntidade(AgendaJustificativaImagem));

                    if (agendaJustificativaImagem != null)
                    {
                        retorno.Data = agendaJustificativaImagem.Id;
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Erro ao Salvar Justificativa Imagem";
                        transaction.Rollback();
                    }
                }
            }

            return retorno;
        }

        /// <summary>
        /// Exceptions thrown while the entity is built or saved are not caught here or in
        /// InsertAgendaJustificativaImagem, so they reach the caller.
        /// </summary>
        public AgendaJustificativaImagem InsertEntidade(AgendaJustificativaImagemDTO AgendaJustificativaImagem)
        {
            var agendaJustificativaImagem = new AgendaJustificativaImagem
            {
                IdAgenda = AgendaJustificativaImagem.IdAgenda,
                GUID = AgendaJustificativaImagem.GUID,
                Imagem = AgendaJustificativaImagem.Imagem,
                Observacao = AgendaJustificativaImagem.Observacao
            };

            agendaJustificativaImagem.Ativo = true;
            // Passing a DateTime through Convert.ToDateTime returns the same value, so the pt-br
            // format does not change the timestamp.
            agendaJustificativaImagem.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return agendaJustificativaImagem;
        }
    }
}
