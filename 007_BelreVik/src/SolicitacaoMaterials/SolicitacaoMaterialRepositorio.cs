/*
 * Reads material requests for the app and records an approval decision. The list queries and the
 * monthly query each replace the base ListaParametros and map the rows from ExecuteDataTable to
 * DTOs. AprovarReprovarSolicitacaoMaterial instead loads the request through a Context, sets its
 * status and saves.
 */
using SydeRo;
using QualeMex.SolicitacaoMaterials;
using WellaNix.SolicitacaoMaterials;
using BelreVik.Base;
using ZenraVel;
using ZenraVel.Funcoes;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Globalization;

namespace BelreVik.SolicitacaoMaterials
{
    public class SolicitacaoMaterialRepositorio : BaseRepositorio<SolicitacaoMaterial>
    {
        public List<SolicitacaoMaterialAppDTO> SelectSolicitacaoMaterialApp(int IdEmpresa, int IdUsuario)
        {
            base.ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            return ExecuteDataTable("SelectSolicitacaoMaterialApp", ListaParametros).ToList<SolicitacaoMaterialAppDTO>();
        }
        public List<SolicitacaoMaterialItemAppDTO> SelectSolicitacaoMaterialItemApp(int IdSolicitacaoMaterial, int IdUsuario, string caminhoImagemMaterial)
        {
            base.ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdSolicitacao", IdSolicitacaoMaterial));
            ListaParametros.Add(new SqlParameter("@CaminhoImagemMaterial", caminhoImagemMaterial));

            return ExecuteDataTable("SelectSolicitacaoMaterialItemApp", ListaParametros).ToList<SolicitacaoMaterialItemAppDTO>();
        }

        public void AprovarReprovarSolicitacaoMaterial(int idSolicitacaoMaterial, bool aprovar, string motivo)
        {
            using (Context contexto = new Context())
            {
                // If no request has that id the result is null, and the next assignment throws
                // before any save.
                SolicitacaoMaterial entidade = contexto.SolicitacaoMaterials.Where(w => w.Id == idSolicitacaoMaterial).FirstOrDefault();
                // Approval sets the status to 9501 and leaves Observacao as it was. Rejection sets
                // it to 9502 and stores motivo in Observacao.
                if (aprovar)
                {
                    entidade.IdStatusSolicitacaoMaterial = 9501;
                    // Convert.ToDateTime with a DateTime argument returns that value unchanged, so
                    // this stores the current local time.
                    entidade.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    contexto.SaveChanges();
                }
                else
                {
                    entidade.IdStatusSolicitacaoMaterial = 9502;
                    entidade.Observacao = motivo;
                    entidade.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    contexto.SaveChanges();
                }
            }
        }
        public List<SolicitacaoMaterialRealizadoMesDTO> SelectSolicitacaoMaterialRealizadoMes(int idUsuario)
        {
            base.ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));

            return ExecuteDataTable("SelectSolicitacaoMaterialRealizadoMes", ListaParametros).ToList<SolicitacaoMaterialRealizadoMesDTO>();
        }
    }
}
