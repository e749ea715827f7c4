/*
 * Builds the report data by filling a parameter list with company, user, hierarchy and date
 * filters and handing it to ExecuteDataTable together with a command name. Each caller gets the
 * resulting table back in one of three shapes: wrapped in a DataSet, converted to a list of DTOs
 * through Funcoes.Geral.ToList, or reduced to a single DTO. ListaParametros is one shared instance
 * field, so every method rebuilds it from scratch before its query and passes that same list
 * straight on. The two time-clock lookups take a different route: they query SydeRo.Context
 * directly and copy the entities into DTOs with AutoMapper.
 */
using QualeMex.Relatorios;
using QualeMex.PontoEletronico;
using WellaNix.PontoEletronico;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QualeMex.Usuarios;
using SydeRo;
using WellaNix.RelogioPontos;
using QualeMex.RelogioPontos;
using Funcoes = ZenraVel.Funcoes;
using AutoMapper;

namespace BelreVik.Relatorios
{
    public partial class RelatorioRepositorio : BaseRepositorio<WellaNix.Base.BaseEntidade>
    {
        /// <summary>
        /// Sends the company, the user and four of the hierarchy filters to the
        /// "SelectRelatorioClienteSemPedido" command. The command name is singular even though the
        /// method name is plural. The method returns the single result table inside a DataSet.
        /// </summary>
        public DataSet SelectRelatorioClientesSemPedido(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            // A new list is assigned rather than the old one being cleared, so parameters left
            // over from an earlier call on this repository never reach this query.
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            // A null array becomes a parameter whose value is null. A non-null array is turned
            // into one string by Funcoes.Geral.ConvertIntArrayToString, so each multi-select
            // filter reaches the command as a single text value.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRegional", IdRegional == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdPromotor", IdPromotor == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));

            // The table comes back unnamed by this method; the collection initializer on the next
            // line calls Tables.Add, so the DataSet named "table" holds exactly this one table.
            var tbl = ExecuteDataTable("SelectRelatorioClienteSemPedido", ListaParametros);
            return (new DataSet("table") { Tables = { tbl } });
        }

        /// <summary>
        /// The only filter is the company id, and the performance table comes back wrapped in a
        /// DataSet named "table".
        /// </summary>
        public DataSet SelectRelatorioPerformance(int IdEmpresa)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            var tbl = ExecuteDataTable("SelectRelatorioPerformance", ListaParametros);
            return (new DataSet("table") { Tables = { tbl } });
        }

        /// <summary>
        /// This is the fullest filter set in the file. It sends the company, the user, all eight
        /// hierarchy arrays and the date range to "SelectAtendimentoSintetico".
        /// </summary>
        public DataSet SelectAtendimentoSintetico(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRegional", IdRegional == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdDiretor", IdDiretor == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdDiretor)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdGerenteRegional", IdGerenteRegional == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdGerenteRegional)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdGerenteFilial", IdGerenteFilial == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdGerenteFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdSupervisor", IdSupervisor == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdSupervisor)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdPromotor", IdPromotor == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            // The start and end dates go in as DateTime values, not as formatted strings, so no
            // text conversion happens on this side.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));

            var tbl = ExecuteDataTable("SelectAtendimentoSintetico", ListaParametros);
            var dir = (new DataSet("table") { Tables = { tbl } });

            // Tables[0] is the only table, the one just added. Renaming it lets callers find it by
            // the name "SinteticoAtendimento" instead of by position.
            dir.Tables[0].TableName = "SinteticoAtendimento";

            return dir;
        }

        /// <summary>
        /// Fetches the questionnaire rows for one service visit. The IdAtendimento value is the
        /// only parameter placed in the list.
        /// </summary>
        public DataSet SelectAtendimentoSinteticoQuestionario(int IdAtendimento, int IdEmpresa)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdAtendimento", IdAtendimento));

            var tbl = ExecuteDataTable("SelectAtendimentoSinteticoQuestionario", ListaParametros);
            var dir = (new DataSet("table") { Tables = { tbl } });

            // The table is named "Questionario" so that it can be told apart from the "Item" and
            // "Cadastro" tables built by the two methods that follow for the same IdAtendimento.
            dir.Tables[0].TableName = "Questionario";

            return dir;
        }
      
        /// <summary>
        /// Same pattern as the questionnaire query, but it runs
        /// "SelectAtendimentoSinteticoCriterioAcao" for the criteria and action rows of one
        /// IdAtendimento.
        /// </summary>
        public DataSet SelectAtendimentoSinteticoCriterioAcao(int IdAtendimento, int IdEmpresa)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdAtendimento", IdAtendimento));

            var tbl = ExecuteDataTable("SelectAtendimentoSinteticoCriterioAcao", ListaParametros);
            var dir = (new DataSet("table") { Tables = { tbl } });

            // The table is named "Item", the name callers use to look this result up.
            dir.Tables[0].TableName = "Item";

            return dir;
        }
    
        /// <summary>
        /// Loads the registration rows for one IdAtendimento. The single table is returned in a
        /// DataSet under the name "Cadastro".
        /// </summary>
        public DataSet SelectAtendimentoSinteticoCadastro(int IdAtendimento, int IdEmpresa)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdAtendimento", IdAtendimento));

            var tbl = ExecuteDataTable("SelectAtendimentoSinteticoCadastro", ListaParametros);
            var dir = (new DataSet("table") { Tables = { tbl } });

            dir.Tables[0].TableName = "Cadastro";

            return dir;
        }
        
        public DataSet SelectRelatorioAnaliticoPdvIdeal(int IdEmpresa, int IdUsuario, int[] IdDiretoria, int[] IdRegional, int[] IdFilial, int[] IdDiretor, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, int[] IdCargo, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCargo", IdCargo == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdDiretoria", IdDiretoria == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdDiretoria)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRegional", IdRegional == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdPromotor", IdPromotor == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));

            var tbl = ExecuteDataTable("SelectRelatorioAnaliticoPdvIdeal", ListaParametros);
            return (new DataSet("table") { Tables = { tbl } });
        }

        /// <summary>
        /// Sends the job-role and superior arrays together with the regional and branch filters and
        /// the date range. The returned table carries no custom name.
        /// </summary>
        public DataSet SelectPDVIdealClienteNota(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdSuperior, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCargo", IdCargo == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRegional", IdRegional == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdSuperior", IdSuperior == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdSuperior)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            var tbl = ExecuteDataTable("SelectPDVIdealClienteNota", ListaParametros);
            return (new DataSet("table") { Tables = { tbl } });
        }

        /// <summary>
        /// Builds exactly the same parameter list as SelectPDVIdealClienteNota but runs the
        /// "Consolidado" command, so any change to the filters has to be made in both methods to
        /// keep them in line.
        /// </summary>
        public DataSet SelectPDVIdealClienteNotaConsolidado(int IdEmpresa, int IdUsuario, int[] IdCargo, int[] IdRegional, int[] IdFilial, int[] IdSuperior, int[] IdGerenteRegional, int[] IdGerenteFilial, int[] IdSupervisor, int[] IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCargo", IdCargo == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdRegional", IdRegional == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdRegional)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdSuperior", IdSuperior == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdSuperior)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));
            var tbl = ExecuteDataTable("SelectPDVIdealClienteNotaConsolidado", ListaParametros);
            return (new DataSet("table") { Tables = { tbl } });
        }
        /// <summary>
        /// Filters by arrays of users and clients for one reference date. The rows from
        /// "SelectPainelPontoSetor_V2" are converted straight into PainelPontoSetorDTO objects
        /// instead of being returned as a DataSet.
        /// </summary>
        public List<PainelPontoSetorDTO> SelectPainelPontoSetor(int IdEmpresa, int[] IdUsuario, int[] IdCliente, DateTime DataReferencia)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataReferencia", DataReferencia));
			return Funcoes.Geral.ToList<PainelPontoSetorDTO>(ExecuteDataTable("SelectPainelPontoSetor_V2", ListaParametros));
       }

        /// <summary>
        /// Returns one summary row per user for the edit view of the timesheet. The users arrive as
        /// an array, turned into a string the same way as the other filters.
        /// </summary>
        public List<RelatorioEspelhoEdicaoPontoDTO> SelectRelatorioEspelhoEdicaoPonto(int IdEmpresa, int[] IdUsuario, DateTime DataReferencia)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));    
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdUsuario)));
            // The method's DataReferencia argument is sent under the parameter name
            // @DataInicioReferencia, which is the name the command receives.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicioReferencia", DataReferencia));

            return Funcoes.Geral.ToList<RelatorioEspelhoEdicaoPontoDTO>(ExecuteDataTable("SelectRelatorioEspelhoEdicaoPonto_V3", ListaParametros));
        }
        
        /// <summary>
        /// This is the per-user counterpart of the summary query. It takes a single IdUsuario as a
        /// plain int, not an array, and returns that user's detail rows.
        /// </summary>
        public List<RelatorioEspelhoEdicaoPontoDetalheDTO> SelectRelatorioEspelhoEdicaoPontoDetalhe(int IdUsuario, int IdEmpresa, DateTime DataReferencia)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicioReferencia", DataReferencia));

            return Funcoes.Geral.ToList<RelatorioEspelhoEdicaoPontoDetalheDTO>(ExecuteDataTable("SelectRelatorioEspelhoEdicaoPontoDetalhe_V3", ListaParametros));
        }

        /// <summary>
        /// Takes the same inputs as SelectRelatorioEspelhoEdicaoPonto and maps to the same DTO
        /// type, but runs the "PontoEletronico" command instead of the "_V3" one.
        /// </summary>
        public List<RelatorioEspelhoEdicaoPontoDTO> SelectRelatorioEspelhoEdicaoPontoEletronico(int IdEmpresa, int[] IdUsuario, DateTime DataReferencia)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));    
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicioReferencia", DataReferencia));

            return Funcoes.Geral.ToList<RelatorioEspelhoEdicaoPontoDTO>(ExecuteDataTable("SelectRelatorioEspelhoEdicaoPontoEletronico", ListaParametros));
        }
        
        /// <summary>
        /// This is the detail query for the electronic-clock variant. It pairs with
        /// SelectRelatorioEspelhoEdicaoPontoEletronico the same way the "_V3" detail query pairs
        /// with its summary query.
        /// </summary>
        public List<RelatorioEspelhoEdicaoPontoDetalheDTO> SelectRelatorioEspelhoEdicaoPontoEletronicoDetalhe(int IdUsuario, int IdEmpresa, DateTime DataReferencia)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicioReferencia", DataReferencia));

            return Funcoes.Geral.ToList<RelatorioEspelhoEdicaoPontoDetalheDTO>(ExecuteDataTable("SelectRelatorioEspelhoEdicaoPontoEletronicoDetalhe", ListaParametros));
        }

        /// <summary>
        /// Looks up the intermediate location for a trip, filtered by location type and entry type.
        /// FirstOrDefault keeps only the first row, so it returns null when the command yields no
        /// rows and drops any extra rows.
        /// </summary>
        public LocalIntermediarioDTO SelectRelatorioEspelhoEdicao(int IdDeslocamento, int IdTipoLocalIntermediario, int IdTipoApontamento)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdDeslocamento", IdDeslocamento));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdTipoLocalIntermediario", IdTipoLocalIntermediario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdTipoApontamento", IdTipoApontamento));
            return Funcoes.Geral.ToList<LocalIntermediarioDTO>(ExecuteDataTable("SelectRelatorioEspelhoEdicao", ListaParametros)).FirstOrDefault();
        }

        public RelogioPontoDTO SelectRelatorioEspelhoEdicaoRelogioPonto(int idRelogioPonto)
        {
            // The context is disposed when this block ends. The entity is therefore read and
            // mapped inside the block, before the return value leaves the method.
            using (SydeRo.Context db = new SydeRo.Context())
            {
                // FirstOrDefault runs the query for the single clock record with this Id.
                // Mapper.DynamicMap then copies the result into a RelogioPontoDTO, with no mapping
                // profile declared here.
                return Mapper.DynamicMap<RelogioPontoDTO>(db.RelogioPontos.Where(w => w.Id == idRelogioPonto).FirstOrDefault());
            };
        }

        /// <summary>
        /// Returns a user's clock records, selected either by a reference GUID or by a day. A
        /// non-empty guid takes priority and the date is then ignored in the filter.
        /// </summary>
        public List<RelogioPontoDTO> SelectRelogioPontoPorUsuarioDia(string guid, string data, int idUsuario)
        {
            List<RelogioPontoDTO> retorno = new List<RelogioPontoDTO>();
            // Builds an eight-character key for a four-digit year: the year, then the month and
            // the day each padded to two digits. For example, month 3 and day 7 become "03" and
            // "07". DateTime.Parse uses the current culture and throws on null or unparsable text.
            // This happens before the guid check, so data must be valid even when a guid is
            // supplied.
            var dataFiltro = DateTime.Parse(data).Year.ToString() + DateTime.Parse(data).Month.ToString().PadLeft(2, '0') + DateTime.Parse(data).Day.ToString().PadLeft(2,'0');
            using (SydeRo.Context db = new SydeRo.Context())
            {
               
                // Treats null and "" the same: either one falls through to the date filter.
                if(!string.IsNullOrEmpty(guid))
                {
                    // GUIDReferencia is turned into text and compared with the guid string, so the
                    // caller's string has to match that text form. ToList runs the query while the
                    // context is still open.
                    retorno = Mapper.DynamicMap<List<RelogioPontoDTO>>(db.RelogioPontos.Where(w => w.GUIDReferencia.ToString() == guid && w.IdUsuario == idUsuario).ToList());
                }
                else
                {
                    // Matches the Data column against the padded yyyyMMdd-style key built above,
                    // together with the same user filter as the guid branch.
                    retorno = Mapper.DynamicMap<List<RelogioPontoDTO>>(db.RelogioPontos.Where(w => w.Data == dataFiltro && w.IdUsuario == idUsuario).ToList());
                }

                 return retorno;
            };
        }

        /// <summary>
        /// Returns the timesheet rows as EspelhoPontoDTO objects, filtered by branch, promoter and
        /// client arrays and the date range.
        /// </summary>
        public List<EspelhoPontoDTO> SelectEspelhoPonto(int IdEmpresa, int[] IdFilial,int[] IdPromotor, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdPromotor", IdPromotor == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));

            return Funcoes.Geral.ToList<EspelhoPontoDTO>(ExecuteDataTable("SelectEspelhoPonto", ListaParametros));
        }
        /// <summary>
        /// Takes the same six inputs as SelectEspelhoPonto but runs "SelectEspelhoPonto_V2" and
        /// returns a DataSet. Changes made to one timesheet command do not carry over to the other.
        /// </summary>
        public DataSet SelectEspelhoPontoExcel(int IdEmpresa, int[] IdFilial, int[] IdPromotor, int[] IdCliente, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdFilial", IdFilial == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdFilial)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdPromotor", IdPromotor == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdPromotor)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdCliente", IdCliente == null ? null : Funcoes.Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));

            var tbl = ExecuteDataTable("SelectEspelhoPonto_V2", ListaParametros);
            return (new DataSet("table") { Tables = { tbl } });
        }
        /// <summary>
        /// Covers one person's timesheet for a date range, for PDF output, and returns the same DTO
        /// type as SelectEspelhoPonto.
        /// </summary>
        public List<EspelhoPontoDTO> SelectEspelhoPontoPDF(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            // The single IdUsuario argument is sent as @IdPromotor, the name the command expects
            // for the person filter.
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdPromotor", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));

            return Funcoes.Geral.ToList<EspelhoPontoDTO>(ExecuteDataTable("SelectEspelhoPontoPDF", ListaParametros));
        }

        /// <summary>
        /// Returns the evaluation feedback rows for one promoter within the date range, as a list
        /// of RetornoAvaliacaoDTO.
        /// </summary>
        public List<RetornoAvaliacaoDTO> SelectRetornoAvaliacao(int IdEmpresa,int IdPromotor, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdPromotor", IdPromotor));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));

            return Funcoes.Geral.ToList<RetornoAvaliacaoDTO>(ExecuteDataTable("SelectRetornoAvaliacao", ListaParametros));
        }

        public List<RetornoFormularioEditavelDTO> SelectRetornoFormularioEditavel(int IdEmpresa, int IdUsuario, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<System.Data.SqlClient.SqlParameter>();
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new System.Data.SqlClient.SqlParameter("@DataTermino", DataTermino));

            return Funcoes.Geral.ToList<RetornoFormularioEditavelDTO>(ExecuteDataTable("SelectRetornoFormularioEditavel", ListaParametros));
        }
    }
}
