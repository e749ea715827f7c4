using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SydeRo;
using QualeMex;
using QualeMex.Pedidos;
using QualeMex.Sports;
using QualeMex.IntegracaoSports.Asaas;
using QualeMex.IntegracaoSports.BS2;
using WellaNix.Sports;
using ZenraVel.Funcoes;
using BelreVik.Base;

namespace BelreVik.Sports
{
    /// <summary>
    /// Sales of products and plans to students: reads through the stored procedures of the same
    /// name, status and slip changes through the Context.
    /// </summary>
    public class VendaSportsRepositorio : BaseRepositorio<VendaSports>
    {
        #region [ Consultas Personalizadas ]

        /// <summary>
        /// The sale with its product lines and its cash-flow entries; null when no sale has the Id.
        /// </summary>
        public VendaSportsDTO SelectVendaSportsPorId(int Id)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));

            var venda = ExecuteDataTable("SelectVendaSportsPorId", ListaParametros).ToList<VendaSportsDTO>().FirstOrDefault();

            if (venda != null)
            {
                ListaParametros = new List<SqlParameter>();
                ListaParametros.Add(new SqlParameter("@IdVendaSports", Id));
                venda.ListaVendaProdutoSports = ExecuteDataTable("SelectVendaProdutoSportsPorIdVenda", ListaParametros).ToList<VendaProdutoSportsDTO>();
                venda.ListaFluxoCaixa = new FluxoCaixaRepositorio().SelectFluxoCaixaPorIdVenda(Id);
            }

            return venda;
        }

        /// <summary>
        /// Values for the printed enrolment contract of the sale.
        /// </summary>
        public ImpressaoVendaSportsDTO SelectVendaSportsImpressaoPorId(int Id)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));

            return ExecuteDataTable("SelectVendaSportsImpressaoPorId", ListaParametros).ToList<ImpressaoVendaSportsDTO>().FirstOrDefault();
        }

        /// <summary>
        /// Values for the receipt of the sale.
        /// </summary>
        public ReciboVendaSportsDTO SelectVendaSportsReciboPorIdVenda(int Id)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdVendaSports", Id));

            return ExecuteDataTable("SelectVendaSportsReciboPorIdVenda", ListaParametros).ToList<ReciboVendaSportsDTO>().FirstOrDefault();
        }

        /// <summary>
        /// A null filter array is sent as a null parameter, so the procedure's default applies;
        /// Ativo is sent as given.
        /// </summary>
        public List<VendaSportsDTO> SelectVendaSports(int IdEmpresa, int[] IdCliente, DateTime DataInicio, DateTime DataTermino, int Ativo, int[] IdAluno, int[] IdVendaProdutoSports, int[] IdCategoriaProduto)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@Ativo", Ativo));
            ListaParametros.Add(new SqlParameter("@IdAluno", IdAluno == null ? null : Geral.ConvertIntArrayToString(IdAluno)));
            ListaParametros.Add(new SqlParameter("@IdVendaProdutoSports", IdVendaProdutoSports == null ? null : Geral.ConvertIntArrayToString(IdVendaProdutoSports)));
            ListaParametros.Add(new SqlParameter("@IdCategoriaProduto", IdCategoriaProduto == null ? null : Geral.ConvertIntArrayToString(IdCategoriaProduto)));

            return ExecuteDataTable("SelectVendaSports", ListaParametros).ToList<VendaSportsDTO>();
        }

        /// <summary>
        /// The sales for the spreadsheet export, wrapped in a DataSet named "table".
        /// </summary>
        public DataSet SelectVendaSportsExtrair(int IdEmpresa, string CampoBusca, int IdCliente, DateTime DataInicio, DateTime DataTermino, int[] IdCategoriaProduto)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCategoriaProduto", IdCategoriaProduto == null ? null : Geral.ConvertIntArrayToString(IdCategoriaProduto)));

            DataTable dt = ExecuteDataTable("SelectVendaSportsExtrair", ListaParametros);
            DataSet ds = new DataSet("table");
            ds.Tables.Add(dt);
            return ds;
        }

        public List<VendaSportsDTO> SelectVendaSportsPorIdAluno(int IdAluno)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdAluno", IdAluno));

            return ExecuteDataTable("SelectVendaSportsPorIdAluno", ListaParametros).ToList<VendaSportsDTO>();
        }

        /// <summary>
        /// One row per product of the sale, each carrying the payer's data.
        /// </summary>
        public List<DadosBoletoQualeMex> SelectVendaSportsDadosBoletoPorIdVenda(int IdVenda)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdVendaSports", IdVenda));

            return ExecuteDataTable("SelectVendaSportsDadosBoletoPorIdVenda", ListaParametros).ToList<DadosBoletoQualeMex>();
        }

        /// <summary>
        /// The sales whose slips the maintenance routine adjusts.
        /// </summary>
        public List<DadosBoletoQualeMex> SelectVendaSportsParaAtualizarTmp()
        {
            ListaParametros = new List<SqlParameter>();

            return ExecuteDataTable("SelectVendaSportsParaAtualizarTmp", ListaParametros).ToList<DadosBoletoQualeMex>();
        }

        /// <summary>
        /// The sales listed for manual slip renewal.
        /// </summary>
        public List<DadosBoletoQualeMex> SelectVendaSportsParaRenovacaoManual()
        {
            ListaParametros = new List<SqlParameter>();

            return ExecuteDataTable("SelectVendaSportsParaRenovacaoManual", ListaParametros).ToList<DadosBoletoQualeMex>();
        }

        /// <summary>
        /// The student's slips of the given year.
        /// </summary>
        public List<DemonstrativoPagSportDTO> SelectBoletoSportsPorIdAluno(int IdAluno, int Ano)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdAluno", IdAluno));
            ListaParametros.Add(new SqlParameter("@Ano", Ano));

            return ExecuteDataTable("SelectBoletoSportsPorIdAluno", ListaParametros).ToList<DemonstrativoPagSportDTO>();
        }

        public List<CondicaoPagamentoDTO> SelectCondicaoPagamentoSports(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            return ExecuteDataTable("SelectCondicaoPagamentoSports", ListaParametros).ToList<CondicaoPagamentoDTO>();
        }

        /// <summary>
        /// Whether the payment form is paid by slip, as the procedure answers (false when it
        /// returns no row).
        /// </summary>
        public bool VendaComBoleto(int IdFormaPagamento)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdFormaPagamento", IdFormaPagamento));

            return Convert.ToBoolean(ExecuteScalar("SelectVendaComBoleto", ListaParametros));
        }

        /// <summary>
        /// The number of instalments of the invoicing plan (0 when it returns no row).
        /// </summary>
        public int SelectFaturamentoPorId(int IdFaturamento)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdFaturamento", IdFaturamento));

            return Convert.ToInt32(ExecuteScalar("SelectFaturamentoPorId", ListaParametros));
        }

        /// <summary>
        /// Whether the student has a guardian linked, as the procedure answers.
        /// </summary>
        public bool VerificaResponsavelAluno(int IdAluno)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdAluno", IdAluno));

            return Convert.ToBoolean(ExecuteScalar("SelectVerificaResponsavelAluno", ListaParametros));
        }

        #endregion

        #region [ Atualizações ]

        /// <summary>
        /// Flips Ativo on the sale and stamps DataAtualizacao.
        /// </summary>
        public void AtivarDesativar(int Id)
        {
            using (var db = new Context())
            {
                var venda = db.VendaSports.FirstOrDefault(f => f.Id == Id);
                venda.Ativo = !venda.Ativo;
                venda.DataAtualizacao = DateTime.Now;
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Writes the payment status; a reason given marks the sale cancelled now with it.
        /// </summary>
        public void UpdateStatusVendaSports(int IdStatus, int IdVenda, string Motivo)
        {
            using (var db = new Context())
            {
                UpdateStatusVendaSports(db, IdStatus, IdVenda, Motivo);
            }
        }

        /// <summary>
        /// The same on the caller's context, so it joins the caller's transaction.
        /// </summary>
        public void UpdateStatusVendaSports(Context db, int IdStatus, int IdVenda, string Motivo)
        {
            var venda = db.VendaSports.FirstOrDefault(f => f.Id == IdVenda);
            venda.IdStatusPagamento = IdStatus;
            if (!string.IsNullOrEmpty(Motivo))
            {
                venda.MotivoCancelamento = Motivo;
                venda.DataCancelamento = DateTime.Now;
            }
            venda.DataAtualizacao = DateTime.Now;
            db.SaveChanges();
        }

        /// <summary>
        /// Stores the generated slip's identifier and barcode on the sale.
        /// </summary>
        public void AtualizaBoleto(RetornoBoletoGeradoDTO boletoGerado, int IdVenda)
        {
            using (var db = new Context())
            {
                var venda = db.VendaSports.FirstOrDefault(f => f.Id == IdVenda);
                venda.Boleto = boletoGerado.id;
                venda.CodigoBarrasBoleto = boletoGerado.codigoBarras;
                venda.DataAtualizacao = DateTime.Now;
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Recalculates the sale's payment status from its cash-flow entries.
        /// </summary>
        public void AtualizarStatusVendaRobo(int IdVenda)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdVendaSports", IdVenda));

            ExecuteNonQuery("AtualizarStatusVendaRobo", ListaParametros);
        }

        /// <summary>
        /// Records the JSON log of a slip update run.
        /// </summary>
        public void InserirAuditoriaLogAtualizacaoBoleto(string Log)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Log", Log));

            ExecuteNonQuery("InserirAuditoriaLogAtualizacaoBoleto", ListaParametros);
        }

        #endregion
    }
}
