/*
 * Reads and updates leads. Each read method replaces the inherited ListaParametros list with fresh
 * SqlParameters, runs a named stored procedure through ExecuteDataTable and maps the resulting
 * table to DTOs with Geral.ToList. Parameters must therefore be built before the call and never
 * carry over between methods. The two UpdateFaseLead overloads use no stored procedure: they load
 * the tracked Lead entity through a new Context, change fields and save, and they report failure
 * through a Retorno instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
    public class LeadRepositorio : BaseRepositorio<Lead>
    { 
        public List<LeadDTO> SelectLead(int IdEmpresa, int IdUsuario, int IdTipoCargo, string CampoBusca, 
            int[] IdTipoFaseLead, int[] IdTipoOrigemLead, int[] IdResponsavel, int[] IdTipoOpcaoLead, int[] IdTipoProdutoLead,
            DateTime DataInicio, DateTime DataTermino, string caminhoIcones)
        {
            // A null search string becomes an empty one, so @CampoBusca always gets a string
            // value; an empty input stays empty.
            if (string.IsNullOrEmpty(CampoBusca))
            {
                CampoBusca = "";
            }

            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdTipoCargo", IdTipoCargo));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));
            // Each filter array becomes one string parameter through
            // Geral.ConvertIntArrayToString; a null array is passed as null without conversion, so
            // each of the five filters can be left out on its own.
            ListaParametros.Add(new SqlParameter("@IdTipoFaseLead", IdTipoFaseLead == null ? null : Geral.ConvertIntArrayToString(IdTipoFaseLead)));
            ListaParametros.Add(new SqlParameter("@IdTipoOrigemLead", IdTipoOrigemLead == null ? null : Geral.ConvertIntArrayToString(IdTipoOrigemLead)));
            ListaParametros.Add(new SqlParameter("@IdResponsavel", IdResponsavel == null ? null : Geral.ConvertIntArrayToString(IdResponsavel)));
            ListaParametros.Add(new SqlParameter("@IdTipoOpcaoLead", IdTipoOpcaoLead == null ? null : Geral.ConvertIntArrayToString(IdTipoOpcaoLead)));
            ListaParametros.Add(new SqlParameter("@IdTipoProdutoLead", IdTipoProdutoLead == null ? null : Geral.ConvertIntArrayToString(IdTipoProdutoLead)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@CaminhoIcones", caminhoIcones));

            // Company, user, cargo type, search text, every filter and the date range go to the
            // SelectLead procedure in one call, and the returned table is mapped to a LeadDTO
            // list.
            return Geral.ToList<LeadDTO>(ExecuteDataTable("SelectLead", ListaParametros));
        }

        /// <summary>
        /// This is a narrower variant of SelectLead: only the company, the user and the icon path
        /// are sent, with no search text, filters or date range.
        /// </summary>
        public List<LeadDTO> SelectLeadApp(int IdEmpresa, int IdUsuario, string caminhoIcones)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@CaminhoIcones", caminhoIcones));

            return Geral.ToList<LeadDTO>(ExecuteDataTable("SelectLeadApp", ListaParametros));
        }

        public List<LeadArquivoDTO> SelectLeadArquivo(int IdLead, string caminhoArquivo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdLead", IdLead));
            ListaParametros.Add(new SqlParameter("@CaminhoArquivo", caminhoArquivo));

            return Geral.ToList<LeadArquivoDTO>(ExecuteDataTable("SelectLeadArquivo", ListaParametros));
        }

        public List<LeadProdutoInteresseDTO> SelectLeadProdutoInteresse(int IdLead)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdLead", IdLead));

            return Geral.ToList<LeadProdutoInteresseDTO>(ExecuteDataTable("SelectLeadProdutoInteresse", ListaParametros));
        }


        /// <summary>
        /// Unlike the list-returning methods, this returns the raw table wrapped in a DataSet named
        /// "table", so callers read its columns by name rather than through a DTO.
        /// </summary>
        public DataSet SelectProdutoInteresseLead(int IdEmpresa, string Busca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@Busca", Busca));
            // base.ListaParametros and ListaParametros name the same inherited list, so the
            // parameters built just above are the ones sent.
            DataTable produtoInteresse = this.ExecuteDataTable("SelectProdutoInteresseLead", base.ListaParametros);
            return new DataSet("table")
            {
                Tables = { produtoInteresse }
            };

        }

        public List<ProdutoLeadDTO> SelectProdutoLead(int IdEmpresa, string Busca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@Busca", Busca));

            return Geral.ToList<ProdutoLeadDTO>(ExecuteDataTable("SelectProdutoLead", ListaParametros));
        }

        public List<ProdutoLeadArquivoDTO> SelectProdutoLeadArquivo(int IdProdutoLead, string caminhoArquivo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdProdutoLead", IdProdutoLead));
            ListaParametros.Add(new SqlParameter("@CaminhoArquivo", caminhoArquivo));

            return Geral.ToList<ProdutoLeadArquivoDTO>(ExecuteDataTable("SelectProdutoLeadArquivo", ListaParametros));
        }

        public List<LeadDTO> SelectLeadPorProdutoLead(int IdEmpresa, int IdUsuario, string IdProdutoLead, string caminhoIcones)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdProdutoLead", IdProdutoLead));
            ListaParametros.Add(new SqlParameter("@CaminhoIcones", caminhoIcones));

            return Geral.ToList<LeadDTO>(ExecuteDataTable("SelectLeadPorProdutoLead", ListaParametros));
        }

        /// <summary>
        /// History and map history take the same two parameters but call different procedures and
        /// map to different DTOs.
        /// </summary>
        public List<HistoricoLeadDTO> SelectHistoricoLead(int IdLead, string caminhoIcones)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdLead", IdLead));
            ListaParametros.Add(new SqlParameter("@CaminhoIcones", caminhoIcones));

            return Geral.ToList<HistoricoLeadDTO>(ExecuteDataTable("SelectHistoricoLead", ListaParametros));
        }

        public List<MapaHistoricoLeadDTO> SelectMapaHistoricoLead(int IdLead, string caminhoIcones)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdLead", IdLead));
            ListaParametros.Add(new SqlParameter("@CaminhoIcones", caminhoIcones));

            return Geral.ToList<MapaHistoricoLeadDTO>(ExecuteDataTable("SelectMapaHistoricoLead", ListaParametros));
        }

        public List<HistoricoLeadAgendadoDTO> SelectHistoricoLeadAgenda(int IdEmpresa, int IdUsuario, string caminhoIcones)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@CaminhoIcones", caminhoIcones));

            // The stored procedure called is SelectHistoricoLeadAgendado, whose name differs from
            // this method's name.
            return Geral.ToList<HistoricoLeadAgendadoDTO>(ExecuteDataTable("SelectHistoricoLeadAgendado", ListaParametros));
        }

        public LeadDTO SelectLeadPorId(int IdLead, string caminhoIcones)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdLead", IdLead));
            ListaParametros.Add(new SqlParameter("@CaminhoIcones", caminhoIcones));

            // Only the first mapped row is kept; when the procedure returns no rows, the result is
            // the default LeadDTO value, so an unknown id gives no exception.
            return Geral.ToList<LeadDTO>(ExecuteDataTable("SelectLeadPorId", ListaParametros)).FirstOrDefault();
        }

        /// <summary>
        /// This sends a profile-image path rather than an icon path; apart from that it follows the
        /// same pattern as the other lookups.
        /// </summary>
        public List<ResponsavelLeadDTO> SelectResponsavelLead(int IdLead, string caminhoImagemPerfil)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdLead", IdLead));
            ListaParametros.Add(new SqlParameter("@CaminhoImagemPerfil", caminhoImagemPerfil));

            return Geral.ToList<ResponsavelLeadDTO>(ExecuteDataTable("SelectResponsavelLead", ListaParametros));
        }

        public List<TipoAtividadeLeadDTO> SelectTipoAtividadeLead(int IdEmpresa, string CaminhoIcone)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@CaminhoIcone", CaminhoIcone));

            return Geral.ToList<TipoAtividadeLeadDTO>(ExecuteDataTable("SelectTipoAtividadeLead", ListaParametros));
        }

        public List<TipoFaseLeadDTO> SelectTipoFaseLead(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            return Geral.ToList<TipoFaseLeadDTO>(ExecuteDataTable("SelectTipoFaseLead", ListaParametros));
        }

        public List<TipoOrigemLeadDTO> SelectTipoOrigemLead(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            return Geral.ToList<TipoOrigemLeadDTO>(ExecuteDataTable("SelectTipoOrigemLead", ListaParametros));
        }

        /// <summary>
        /// Copies the name, phone, email and phase from the DTO onto the stored Lead and stamps
        /// DataAtualizacao with local time; each of these fields is overwritten even when the DTO
        /// value is null.
        /// </summary>
        public Retorno UpdateFaseLead(LeadDTO lead)
        {
            var retorno = new Retorno();
            try
            {
                using (var _context = new Context())
                {

                    var _lead = _context.Lead.FirstOrDefault(f => f.Id == lead.Id);

                    // Mensagem changes only when the DTO has text, and then every "<br>" becomes a
                    // space, e.g. "Olá<br>tudo bem" is stored as "Olá tudo bem". A null or empty
                    // DTO message leaves the stored one untouched.
                    if (!string.IsNullOrEmpty(lead.Mensagem))
                    {
                        _lead.Mensagem = lead.Mensagem.Replace("<br>", " ");
                    }

                    _lead.Nome = lead.Nome;
                    _lead.Telefone = lead.Telefone;
                    _lead.Email = lead.Email;
                    _lead.IdTipoFaseLead = lead.IdTipoFaseLead;
                    _lead.DataAtualizacao = DateTime.Now;

                    // SaveChanges writes all the field changes in one call; anything thrown from
                    // the load through the save is caught below.
                    _context.SaveChanges();
                }
            }
            catch (Exception)
            {
                // Any exception, including one from the database, ends here: the caller sees only
                // Sucesso false and a fixed message, with no exception detail.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao atualizar o lead";
            }
            // On success the Retorno is returned exactly as its constructor left it.
            return retorno;
        }

        /// <summary>
        /// This lighter overload changes only the phase and DataAtualizacao and leaves the name,
        /// contact details and message as stored; it reports failure the same way, with its own
        /// message.
        /// </summary>
        public Retorno UpdateFaseLead(int IdLead, int IdTipoFaseLead) {
            var retorno = new Retorno();
            try
            {
                using (var _context = new Context())
                {

                    var _lead = _context.Lead.FirstOrDefault(f => f.Id == IdLead);
                    _lead.IdTipoFaseLead = IdTipoFaseLead;
                    _lead.DataAtualizacao = DateTime.Now;

                    _context.SaveChanges();
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao atualizar a fase do lead";
            }
            return retorno;
        }
    }
}
