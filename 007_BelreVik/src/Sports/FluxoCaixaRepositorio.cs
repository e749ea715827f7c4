using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SydeRo;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Funcoes;
using BelreVik.Base;
using Enumerados = ZenraVel.Enums;

namespace BelreVik.Sports
{
    public class FluxoCaixaRepositorio : BaseRepositorio<FluxoCaixa>
    {
        #region [ Consultas Personalizadas ]

        /// <summary>
        /// Retorna lista de FluxoCaixa.
        /// </summary>
        public List<FluxoCaixaDTO> SelectFluxoCaixa(int IdEmpresa, int IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            //Inicializa lista de parametros para Select
            this.ListaParametros = new List<SqlParameter>();

            // Each call replaces ListaParametros on the shared instance, so one repository should
            // not run two queries at the same time.
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));

            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            //Retorna DataTable para conversão
            return this.ExecuteDataTable("SelectFluxoCaixa", this.ListaParametros).ToList<FluxoCaixaDTO>();
        }

        /// <summary>
        /// Retorna Query de Datatable FluxoCaixa.
        /// </summary>
        public DataSet SelectFluxoCaixaExtrair(int IdEmpresa, int IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            //Inicializa lista de parametros para Select
            this.ListaParametros = new List<SqlParameter>();

            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));

            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            //Retorna DataTable para conversão
            DataTable dt = this.ExecuteDataTable("SelectFluxoCaixaExtrair", this.ListaParametros);
            // The table is added to a DataSet named "table" so callers that export get a DataSet
            // rather than a bare DataTable.
            DataSet dataSet = new DataSet("table")
            {
                Tables = { dt }
            };


            return dataSet;
        }

        /// <summary>
        /// Retorna FluxoCaixa por Id.
        /// </summary>
        public FluxoCaixaDTO SelectFluxoCaixaPorId(Int32 Id)
        {
            var item = new FluxoCaixaDTO();

            //Inicializa lista de parametros para Select
            this.ListaParametros = new List<SqlParameter>();

            this.ListaParametros.Add(new SqlParameter("@Id", Id));

            //Retorna DataTable para conversão
            List<FluxoCaixaDTO> lista = this.ExecuteDataTable("SelectFluxoCaixaPorId", this.ListaParametros).ToList<FluxoCaixaDTO>();

            // Returns null when no entry has this Id.
            return lista.FirstOrDefault();
        }

        /// <summary>
        /// Atualiza o status de pagamento do fluxo de caixa e valida se o status pode ser atualizado
        /// </summary>
        public void UpdateStatusPagamentoByIdVenda(Context db, int IdVenda, int IdTipoStatusPagamento)
        {
            // Entries already invoiced or awaiting recurring approval are excluded, so their
            // status is never overwritten here; a sale with only such entries, or none at all,
            // saves nothing.
            var listaFluxo = db.FluxoCaixas.Where(f => f.IdVendaSports == IdVenda && f.IdTipoStatusPagamento != (int)Enumerados.EnumTabelaItem.TipoStatusPagamento_Faturada
                                                  && f.IdTipoStatusPagamento != (int)Enumerados.EnumTabelaItem.TipoStatusPagamento_Aguardando_Aprovacao_Recorrente).ToList();
            foreach (var item in listaFluxo)
            {

                item.IdTipoStatusPagamento = IdTipoStatusPagamento;
                // DataAtualizacao uses local server time, not UTC.
                item.DataAtualizacao = DateTime.Now;
            }

            // All changed entries of the sale are saved in one SaveChanges call, so they are
            // updated together or not at all.
            db.SaveChanges();
        }
        /// <summary>
        /// Retorna Query de Datatable FluxoCaixa.
        /// </summary>
        public List<FluxoCaixaDTO> SelectFluxoCaixaPorIdVenda(int Id)
        {
            var item = new FluxoCaixaDTO();

            //Inicializa lista de parametros para Select
            this.ListaParametros = new List<SqlParameter>();

            this.ListaParametros.Add(new SqlParameter("@IdVendaSports", Id));

            //Retorna DataTable para conversão
            List<FluxoCaixaDTO> lista = this.ExecuteDataTable("SelectFluxoCaixaPorIdVenda", this.ListaParametros).ToList<FluxoCaixaDTO>();

            return lista;
        }
        public List<FluxoCaixaDTO> SelectFluxoCaixaBoletoEmAberto()
        {

            //Inicializa lista de parametros para Select
            this.ListaParametros = new List<SqlParameter>();
            // The company is fixed to the SelveRen enumerated value, so this list never covers
            // other companies.
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", (int)Enumerados.EnumEmpresa.SelveRen));
            // Process 1 of the shared procedure returns the open slips instead of updating them.
            this.ListaParametros.Add(new SqlParameter("@Processo", 1));
            //Retorna DataTable para conversão
            List<FluxoCaixaDTO> lista = this.ExecuteDataTable("AtualizarBoletoFluxoCaixaRobo", this.ListaParametros).ToList<FluxoCaixaDTO>();

            return lista;
        }

        /// <summary>
        /// Atualiza o boleto de um fluxo de caixa
        /// </summary>
        public void AtualizarBoletoFluxoCaixaRobo(int IdFluxoCaixa, int IdStatus, DateTime? DataPagamento)
        {
            //Inicializa lista de parametros para Select
            this.ListaParametros = new List<SqlParameter>();
            // The same procedure serves several operations chosen by @Processo: 1 lists open
            // slips, 2 records a slip payment, 4 creates an integration slip. The value must match
            // the branch expected by the procedure.
            this.ListaParametros.Add(new SqlParameter("@Processo", 2));
            this.ListaParametros.Add(new SqlParameter("@IdFluxoCaixa", IdFluxoCaixa));
            this.ListaParametros.Add(new SqlParameter("@IdStatus", IdStatus));
            // A null DataPagamento is passed as a parameter whose value is null, not DBNull, and
            // SqlClient then sends no value for it.
            this.ListaParametros.Add(new SqlParameter("@DataPagamento", DataPagamento));

            this.ExecuteNonQuery("AtualizarBoletoFluxoCaixaRobo", this.ListaParametros);
        }
        /// <summary>
        /// Cria o boleto de integração no fluxo de caixa
        /// </summary>
        public void CriarBoletoIntegracaoFluxoCaixa(FluxoCaixaDTO fluxoCaixa)
        {
            //Inicializa lista de parametros para Select
            this.ListaParametros = new List<SqlParameter>();
            // Process 4 of the shared procedure creates the slip; only the fields listed here are
            // sent, and the other properties of fluxoCaixa are ignored.
            this.ListaParametros.Add(new SqlParameter("@Processo", 4));
            this.ListaParametros.Add(new SqlParameter("@Observacao", fluxoCaixa.Observacao));
            this.ListaParametros.Add(new SqlParameter("@Valor", fluxoCaixa.Valor));
            this.ListaParametros.Add(new SqlParameter("@IdVendaSports", fluxoCaixa.IdVendaSports));
            this.ListaParametros.Add(new SqlParameter("@DataVencimento", fluxoCaixa.DataVencimento));
            this.ListaParametros.Add(new SqlParameter("@Boleto", fluxoCaixa.Boleto));
            this.ListaParametros.Add(new SqlParameter("@IdIntegracao", fluxoCaixa.IdIntegracao));

            this.ExecuteNonQuery("AtualizarBoletoFluxoCaixaRobo", this.ListaParametros);
        }

        /// <summary>
        /// Retorna Query de Datatable FluxoCaixaSintetico.
        /// </summary>
        public List<FluxoCaixaSinteticoDTO> SelectFluxoCaixaSintetico(int IdEmpresa, int IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            //Inicializa lista de parametros para Select
            this.ListaParametros = new List<SqlParameter>();
            // @TpProcesso 1 selects the summary shape of SelectFluxoCaixaSport; the analytic
            // variant uses 2 on the same procedure, and each result is mapped to a different DTO.
            this.ListaParametros.Add(new SqlParameter("@TpProcesso", 1));
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));

            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));

            //Retorna DataTable para conversão
            return this.ExecuteDataTable("SelectFluxoCaixaSport", this.ListaParametros).ToList<FluxoCaixaSinteticoDTO>();
        }

        /// <summary>
        /// Retorna Query de Datatable FluxoCaixaAnalitico.
        /// </summary>
        public List<FluxoCaixaAnaliticoDTO> SelectFluxoCaixaAnalitico(int IdEmpresa, int IdCliente, DateTime DataInicio, DateTime DataTermino, int IdTipoStatusPagamento)
        {
            //Inicializa lista de parametros para Select
            this.ListaParametros = new List<SqlParameter>();
            // @TpProcesso 2 selects the detailed rows and is the only variant that filters by
            // payment status.
            this.ListaParametros.Add(new SqlParameter("@TpProcesso", 2));
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));

            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            this.ListaParametros.Add(new SqlParameter("@IdTipoStatusPagamento", IdTipoStatusPagamento));
            //Retorna DataTable para conversão
            return this.ExecuteDataTable("SelectFluxoCaixaSport", this.ListaParametros).ToList<FluxoCaixaAnaliticoDTO>();
        }


        /// <summary>
        /// Retorna boletos do responsável informado
        /// </summary>
        public List<BoletoDTO> SelectBoletosPorResponsavel(Int32 IdEmpresa, Int32 IdResponsavel, DateTime DataInicio, DateTime DataTermino, String caminhoImagemAluno)
        {
            List<BoletoDTO> lista = new List<BoletoDTO>();

            //Inicializa lista de parametros para Select
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            this.ListaParametros.Add(new SqlParameter("@IdResponsavel", IdResponsavel));

            this.ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            this.ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The image path is passed to the procedure, which uses it to build the student image
            // location for each returned slip.
            this.ListaParametros.Add(new SqlParameter("@CaminhoImagemAluno", caminhoImagemAluno));

            //Retorna DataTable para conversão
            return this.ExecuteDataTable("SelectBoletosPorResponsavel", this.ListaParametros).ToList<BoletoDTO>();
        }
        #endregion
    }
}
