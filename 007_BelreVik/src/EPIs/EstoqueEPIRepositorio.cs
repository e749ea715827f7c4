/*
 * Reads a company's EPI stock and a user's EPI records through named database commands, mapping
 * the rows to DTO lists, and toggles a stock entry's active flag through the SydeRo context. Each
 * read method replaces the inherited ListaParametros before adding parameters, so no parameter
 * from an earlier call carries over.
 */
using QualeMex.EPIs;
using WellaNix.EPIs;
using ZenraVel;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BelreVik.EPIs
{
    public class EstoqueEPIRepositorio : BaseRepositorio<EstoqueEPI>
    {
        public List<UsuarioEstoqueEPIDTO> SelectEstoqueEPI(int IdEmpresa, int IdUsuario, string caminhoImagemMaterial)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            this.ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagemMaterial));
            return this.ExecuteDataTable("SelectEstoqueEPI", this.ListaParametros).ToList<UsuarioEstoqueEPIDTO>(); 
        }

        public List<EstoqueEPIDTO> SelectUsuarioEPI(int IdUsuario)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            return this.ExecuteDataTable("SelectUsuarioEPI", this.ListaParametros).ToList<EstoqueEPIDTO>();
        }

        /// <summary>
        /// Flips Ativo and stamps DataAtualizacao with local time in one SaveChanges; Id must match
        /// an existing row, because the FirstOrDefault result is used directly.
        /// </summary>
        public void AtivarDesativar(int Id)
        {
            using (var context = new SydeRo.Context())
            {
                var entidade = context.EstoqueEPIs.FirstOrDefault(f => f.Id == Id);
                entidade.Ativo = !entidade.Ativo;
                entidade.DataAtualizacao = DateTime.Now;
                context.SaveChanges();
            }
        }
    }
}
