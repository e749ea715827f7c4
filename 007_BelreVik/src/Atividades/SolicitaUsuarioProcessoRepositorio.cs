/*
 * Deactivates a user's process request. The row that matches the DTO's IdUsuario,
 * IdUsuarioSolicitou and IdProcessoSolicitacao is loaded in a new context, marked inactive with
 * the current time, and passed to the inherited Save.
 */
using QualeMex.Atividades;
using WellaNix.Atividades;
using BelreVik.Base;
using System;
using System.Linq;


namespace BelreVik.Atividades
{
    public class SolicitaUsuarioProcessoRepositorio : BaseRepositorio<SolicitaUsuarioProcesso>
    {
        public void DesativarSolicitacaoUsuarioProcesso(ControleHoraUsuarioAtividadeDTO ControleHoraUsuarioAtividadeDTO)
        {
            using (var context = new SydeRo.Context())
            {
                // All three ids must match. If several rows match, only the first one returned is
                // changed; if none matches, the null result makes the next line throw.
                SolicitaUsuarioProcesso SolicitaUsuarioProcesso = context.SolicitaUsuarioProcessos
                                                                         .Where(f => f.IdUsuario == ControleHoraUsuarioAtividadeDTO.IdUsuario
                                                                                     && f.IdUsuarioSolicitou == ControleHoraUsuarioAtividadeDTO.IdUsuarioSolicitou
                                                                                     && f.IdProcessoSolicitacao == ControleHoraUsuarioAtividadeDTO.IdProcessoSolicitacao).FirstOrDefault();

                SolicitaUsuarioProcesso.Ativo = false;
                // The culture argument leaves DateTime.Now unchanged, so the local server time is
                // stored as is.
                SolicitaUsuarioProcesso.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                Save(SolicitaUsuarioProcesso);
            }
        }
    }
}
