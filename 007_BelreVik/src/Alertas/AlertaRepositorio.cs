/*
 * Reads and edits alert records. Some methods use short-lived contexts for lookups and toggles.
 * Others fill the inherited ListaParametros field and run named queries through ExecuteDataTable
 * for listing screens and the app feed. AlterarAlerta copies edited fields onto the stored alert
 * through the caller's context, which keeps the edit in the caller's transaction alongside the
 * link repositories' writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using QualeMex.Alertas;
using WellaNix.Alertas;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Data;

namespace BelreVik.Alertas
{

    public class AlertaRepositorio : BaseRepositorio<Alerta>
    {
        /// <summary>
        /// Opens and commits its own context, so this toggle is independent of any caller
        /// transaction. The id must exist.
        /// </summary>
        public void AtivarDesativarAlerta(int idAlerta)
        {
            using (var contexto = new SydeRo.Context())
            {
                var Alerta = contexto.Alertas.FirstOrDefault(f => f.Id == idAlerta);
                Alerta.Ativo = !Alerta.Ativo;
                Alerta.DataAtualizacao = System.DateTime.Now;

                contexto.SaveChanges();
            }
        }
        /// <summary>
        /// ListaParametros is an inherited field replaced on every call, so concurrent calls on one
        /// instance would share it. The single result table is wrapped in a DataSet named "table".
        /// </summary>
        public DataSet SelectCadastroAlerta(int IdEmpresa, bool Status, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));
            
            var result = ExecuteDataTable("SelectCadastroAlerta", ListaParametros);
            var table = new DataSet("table");
            table.Tables.Add(result);

            return table;
        }

        /// <summary>
        /// Returns null when no alert has this id. The entity outlives its disposed context, so
        /// only already-loaded values are usable.
        /// </summary>
        public Alerta SelectAlerta(int IdAlerta)
        {
            using (var contexto = new SydeRo.Context())
            {
                return contexto.Alertas.Where(w => w.Id == IdAlerta).FirstOrDefault();
            }
        }

        /// <summary>
        /// The result rows are mapped to AlertaDTO. Both the company and the user are passed to the
        /// query.
        /// </summary>
        public List<AlertaDTO> SelectAlertaApp(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            return ExecuteDataTable("SelectAlerta", ListaParametros).ToList<AlertaDTO>(); ;
        }

        /// <summary>
        /// Only Titulo, Descricao, the two type ids, PreAlarme and the timestamp are copied. Any
        /// other field on the DTO is ignored, and the DTO's Id must match an existing alert.
        /// </summary>
        public void AlterarAlerta(SydeRo.Context contexto, AlertaCadastroDTO AlertaDTO)
        {
            var Alerta = contexto.Alertas.FirstOrDefault(f => f.Id == AlertaDTO.Id);
                            
            Alerta.Titulo = AlertaDTO.Titulo;
            Alerta.Descricao = AlertaDTO.Descricao;
            Alerta.IdTipoAlerta = AlertaDTO.IdTipoAlerta;
            Alerta.IdTipoRegraAlerta = AlertaDTO.IdTipoRegraAlerta;
            Alerta.PreAlarme = AlertaDTO.PreAlarme;
            // Converting a DateTime to DateTime returns it unchanged, so this stores the current
            // local time; the pt-br format provider has no effect on the value.
            Alerta.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            // Saves through the caller's context, so the edit joins its transaction.
            Save(contexto, Alerta);
        }
    }
}
