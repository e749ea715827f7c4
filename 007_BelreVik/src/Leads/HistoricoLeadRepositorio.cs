/*
 * Appends an observation to an existing lead history entry, records the GPS position and stamps
 * the update and completion times, reporting an error through a Retorno instead of throwing.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using SydeRo;
using QualeMex.Leads;
using WellaNix.Leads;
using ZenraVel.Funcoes;
using ZenraVel.Retornos;
using BelreVik.Base;

namespace BelreVik.Leads
{
    public class HistoricoLeadRepositorio : BaseRepositorio<HistoricoLead>
    {
        public Retorno UpdateHistoricoLead(int IdHistoricoLead, string Observacao, double Latitude, double Longitude, bool GPS)
        {
           Retorno Retorno = new Retorno();

           try
           {
               using (var db = new Context())
               {
                   // An id with no matching row leaves historicoLead null, so the next line throws
                   // and the catch below turns that into a failure result.
                   HistoricoLead historicoLead = db.HistoricoLead.FirstOrDefault(f => f.Id == IdHistoricoLead);

                   // Appends rather than replaces: Descricao "Visita" with Observacao "ok" becomes
                   // "Visita - ok", and each later call adds another " - " segment.
                   historicoLead.Descricao = historicoLead.Descricao + " - " + Observacao;
                   historicoLead.Latitude = Latitude;
                   historicoLead.Longitude = Longitude;
                   historicoLead.GPS = GPS;
                   historicoLead.DataAtualizacao = DateTime.Now;
                   historicoLead.DataRealizacao = DateTime.Now;
                   
                   db.SaveChanges();
               }
           }
           catch (Exception)
           {
               Retorno.Sucesso = false;
               Retorno.Mensagem = "Ocorreu um erro ao atualizar histórico";
           }
            
           

            return Retorno;
        }
    }
}
