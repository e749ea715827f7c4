/*
 * Reads and changes facilities schedules (cronogramas) and their tasks, mostly by filling the
 * inherited ListaParametros list, running a stored procedure through ExecuteDataTable or
 * ExecuteNonQuery, and mapping the resulting DataTable with Geral.ToList. The schedule queries
 * return flat rows, one per schedule-and-task pair, and PreencherDTO folds them into one DTO per
 * schedule with its task list. ListaParametros is shared state on the instance, so each method
 * that runs a procedure replaces it before adding parameters, and values from an earlier call are
 * not sent again. AtivarDesativar and AtualizaJustificativa instead load one record through a
 * SydeRo.Context, modify it and call SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Data;
using System.Linq.Expressions;
using System.Data.SqlClient;
using System.Data.Entity;

using BelreVik.Base;
using WellaNix.ServicosFacilities;
using QualeMex.ServicosFacilities;
using ZenraVel.Funcoes;

namespace BelreVik.ServicosFacilities
{
    public class FacilitiesCronogramaRepositorio : BaseRepositorio<FacilitiesCronograma>
    {

        public List<FacilitiesCronogramaDTO> SelectFacilitiesCronograma(int IdEmpresa, int idCliente, int IdUsuario, string caminhoArquivoCronograma)
        {
            // Replacing the inherited list, rather than adding to it, makes the call send exactly
            // these four parameters, whose names must match the stored procedure's parameters.
            ListaParametros = new List<SqlParameter>();
           
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdCliente", idCliente));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@CaminhoArquivo", caminhoArquivoCronograma));
            // Geral.ToList maps both the schedule columns and the task columns of each row onto
            // the same DTO type, which is why PreencherDTO has to regroup them.
            List<FacilitiesCronogramaDTO> facilitiesCronograma = Geral.ToList<FacilitiesCronogramaDTO>(ExecuteDataTable("SelectFacilitiesCronograma", ListaParametros));

            return PreencherDTO(facilitiesCronograma);
        }

        /// <summary>
        /// Same parameters and regrouping as SelectFacilitiesCronograma; only the stored procedure
        /// differs.
        /// </summary>
        public List<FacilitiesCronogramaDTO> SelectFacilitiesCronogramaAgenda(int IdEmpresa, int idCliente, int IdUsuario, string caminhoArquivoCronograma)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdCliente", idCliente));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@CaminhoArquivo", caminhoArquivoCronograma));
            List<FacilitiesCronogramaDTO> facilitiesCronograma = Geral.ToList<FacilitiesCronogramaDTO>(ExecuteDataTable("SelectFacilitiesCronogramaAgenda", ListaParametros));

            return PreencherDTO(facilitiesCronograma);
        }

        public List<FacilitiesCronogramaDTO> SelectFacilitiesCronogramaAgendaOffLine(int IdEmpresa, int IdUsuario, string caminhoArquivoCronograma)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));            
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@CaminhoArquivo", caminhoArquivoCronograma));
            List<FacilitiesCronogramaDTO> facilitiesCronograma = Geral.ToList<FacilitiesCronogramaDTO>(ExecuteDataTable("SelectFacilitiesCronogramaAgendaOffLine", ListaParametros));

            return PreencherDTO(facilitiesCronograma);
        }


        /// <summary>
        /// Folds flat schedule-task rows into one DTO per schedule. For example, three rows with Id
        /// 5, identical header fields and task ids 7, 8 and 9 give one DTO whose
        /// ListaFacilitiesCronogramaTarefas holds three tasks. An empty input gives an empty list,
        /// and a null input makes Select throw ArgumentNullException.
        /// </summary>
        public List<FacilitiesCronogramaDTO> PreencherDTO(List<FacilitiesCronogramaDTO> facilitiesCronograma)
        {
            List<FacilitiesCronogramaDTO> lista = new List<FacilitiesCronogramaDTO>();

            // Distinct on an anonymous type compares every projected field by value. Rows that
            // share an Id but differ in any of these fields, such as DataAtualizacao, therefore
            // become separate DTOs, and each of them gets the same task list from the inner loop.
            foreach (var item in facilitiesCronograma.Select(s => new { s.Id, s.IdFacilitiesCronograma, s.Nome, s.IdCliente, s.Cliente, s.IdUsuario, s.Usuario, s.Imagem, s.Ativo, s.DataAtualizacao, s.IdEmpresa }).Distinct())
            {
                FacilitiesCronogramaDTO itemfacilitiesCronograma = new FacilitiesCronogramaDTO();
                List<FacilitiesCronogramaTarefasDTO> facilitiesCronogramaTarefas = new List<FacilitiesCronogramaTarefasDTO>();

                itemfacilitiesCronograma.Id = item.Id;
                itemfacilitiesCronograma.IdFacilitiesCronograma = item.IdFacilitiesCronograma;
                itemfacilitiesCronograma.Nome = item.Nome;
                itemfacilitiesCronograma.Cliente = item.Cliente;
                itemfacilitiesCronograma.IdCliente = item.IdCliente;
                itemfacilitiesCronograma.IdUsuario = item.IdUsuario;
                itemfacilitiesCronograma.Usuario = item.Usuario;
                itemfacilitiesCronograma.Imagem = item.Imagem;
                itemfacilitiesCronograma.Ativo = item.Ativo;
                itemfacilitiesCronograma.DataAtualizacao = item.DataAtualizacao;
                itemfacilitiesCronograma.IdEmpresa = item.IdEmpresa;

                // A task row belongs to a header when the row's IdFacilitiesCronograma equals the
                // header's Id. The whole input is rescanned for every header, and a header with no
                // matching rows ends up with an empty task list.
                foreach (var wItem in facilitiesCronograma.Where(w => w.IdFacilitiesCronograma == item.Id))
                {
                    FacilitiesCronogramaTarefasDTO itemTarefa = new FacilitiesCronogramaTarefasDTO();
                    // Task identity and state come from the task-specific columns
                    // (IdFacilitiesCronogramaTarefa, AtivoTarefa, DataAtualizacaoTarefa), kept
                    // apart from the schedule's own Id, Ativo and DataAtualizacao.
                    itemTarefa.Id = wItem.IdFacilitiesCronogramaTarefa;
                    itemTarefa.IdFacilitiesCronograma = wItem.IdFacilitiesCronograma;
                    itemTarefa.IdFacilitiesCronogramaTarefaAgenda = wItem.IdFacilitiesCronogramaTarefaAgenda;
                    itemTarefa.QRCode = wItem.QRCode;
                    itemTarefa.Descricao = wItem.Descricao;
                    itemTarefa.Periodo = wItem.Periodo;
                    itemTarefa.Arquivo = wItem.Arquivo;
                    itemTarefa.Metragem = wItem.Metragem;
                    itemTarefa.TempoMedio = wItem.TempoMedio;
                    itemTarefa.Tipo = wItem.Tipo;
                    itemTarefa.Horario = wItem.Horario;
                    itemTarefa.HorarioInicio = wItem.HorarioInicio;
                    itemTarefa.HorarioTermino = wItem.HorarioTermino;
                    itemTarefa.Cor = wItem.Cor;
                    itemTarefa.IdTipoDiaSemana = wItem.IdTipoDiaSemana;                                        
                    itemTarefa.DiaSemana = wItem.DiaSemana;
                    itemTarefa.Ativo = wItem.AtivoTarefa;
                    itemTarefa.DataAtualizacao = wItem.DataAtualizacaoTarefa;

                    facilitiesCronogramaTarefas.Add(itemTarefa);
                }

                // ToList gives the DTO its own list instance.
                itemfacilitiesCronograma.ListaFacilitiesCronogramaTarefas = facilitiesCronogramaTarefas.ToList();
                lista.Add(itemfacilitiesCronograma);
            }
            return lista;
        }

        public List<FacilitiesCronogramaDTO> SelectFacilitiesCronogramaCadastro(int IdEmpresa, string CampoBusca, bool Status)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa)); 
            // A null search text is sent as an empty string, so @CampoBusca is never null.
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca == null ? "" : CampoBusca)); 
            ListaParametros.Add(new SqlParameter("@Status", Status)); 
            List<FacilitiesCronogramaDTO> facilitiesCronograma = Geral.ToList<FacilitiesCronogramaDTO>(ExecuteDataTable("SelectFacilitiesCronogramaCadastro", ListaParametros));

            return PreencherDTO(facilitiesCronograma);
        }

        /// <summary>
        /// Returns the single counters row the procedure produces, or null when it returns no rows.
        /// </summary>
        public CronogramaFacilitiesContadoresDTO SelectContadoresTarefasFacilities(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario, int[] IdFacilitiesCronograma,int[] IdEmpresas)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            // Geral.ConvertIntArrayToString turns each array filter into one string. A null array
            // gives a parameter whose Value is null rather than DBNull.Value, and ADO.NET treats
            // that parameter as not supplied, so the procedure falls back to its default.
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional != null ? Geral.ConvertIntArrayToString(IdRegional) : null));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial != null ? Geral.ConvertIntArrayToString(IdFilial) : null));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo != null ? Geral.ConvertIntArrayToString(IdCargo) : null));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario != null ? Geral.ConvertIntArrayToString(IdUsuario) : null));
            ListaParametros.Add(new SqlParameter("@IdPredio", IdPredio != null ? Geral.ConvertIntArrayToString(IdPredio) : null));
            ListaParametros.Add(new SqlParameter("@IdAmbiente", IdAmbiente != null ? Geral.ConvertIntArrayToString(IdAmbiente) : null));
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario != null ? Geral.ConvertIntArrayToString(IdFormulario) : null));
            ListaParametros.Add(new SqlParameter("@IdFacilitiesCronograma", IdFacilitiesCronograma != null ? Geral.ConvertIntArrayToString(IdFacilitiesCronograma) : null));
            ListaParametros.Add(new SqlParameter("@IdEmpresas", IdEmpresas != null ? Geral.ConvertIntArrayToString(IdEmpresas) : null));

            List<CronogramaFacilitiesContadoresDTO> cronograma = Geral.ToList<CronogramaFacilitiesContadoresDTO>(ExecuteDataTable("SelectContadoresTarefasFacilities", ListaParametros));

            return cronograma.FirstOrDefault();
        }
        /// <summary>
        /// Takes the counter filters without the schedule filter, adds a status and the profile
        /// image path, and colours each returned row by its status.
        /// </summary>
        public List<RespostaFacilitiesCronogramaTarefaListagem> SelectRespostaFacilitiesCronogramaTarefaListagem(int IdEmpresa, int IdUsuarioLogado, int[] IdRegional, int[] IdFilial, DateTime DataInicio, DateTime DataTermino, int[] IdCargo, int[] IdUsuario, int Status, int[] IdPredio, int[] IdAmbiente, int[] IdFormulario, string caminhoImagemPerfil,int[] IdEmpresas)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new SqlParameter("@IdRegional", IdRegional != null ? Geral.ConvertIntArrayToString(IdRegional) : null));
            ListaParametros.Add(new SqlParameter("@IdFilial", IdFilial != null ? Geral.ConvertIntArrayToString(IdFilial) : null));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo != null ? Geral.ConvertIntArrayToString(IdCargo) : null));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario != null ? Geral.ConvertIntArrayToString(IdUsuario) : null));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@IdPredio", IdPredio != null ? Geral.ConvertIntArrayToString(IdPredio) : null));
            ListaParametros.Add(new SqlParameter("@IdAmbiente", IdAmbiente != null ? Geral.ConvertIntArrayToString(IdAmbiente) : null));
            ListaParametros.Add(new SqlParameter("@IdFormulario", IdFormulario != null ? Geral.ConvertIntArrayToString(IdFormulario) : null));
            ListaParametros.Add(new SqlParameter("@CaminhoImagemPerfil", caminhoImagemPerfil));
            ListaParametros.Add(new SqlParameter("@IdEmpresas", IdEmpresas != null ? Geral.ConvertIntArrayToString(IdEmpresas) : null));

            List<RespostaFacilitiesCronogramaTarefaListagem> cronograma = Geral.ToList<RespostaFacilitiesCronogramaTarefaListagem>(ExecuteDataTable("SelectRespostaFacilitiesCronogramaTarefaListagem", ListaParametros)).ToList();

            // Overwrites Cor with a fixed hex colour for statuses 0 to 5; for example, Status 2
            // becomes "#60a917". Any other status has no case and keeps the Cor the query mapped.
            foreach (var item in cronograma)
            {
                switch (item.Status)
                {
                    case 0:
                        item.Cor = "#00aff0";
                        break;
                    case 1:
                        item.Cor = "#bebebe";
                        break;
                    case 2:
                        item.Cor = "#60a917";
                        break;
                    case 3:
                        item.Cor = "#fff000";
                        break;
                    case 4:
                        item.Cor = "#ce352c";
                        break;
                    case 5:
                        item.Cor = "#fa6800";
                        break;
                }
            }

            return cronograma;
        }

        /// <summary>
        /// Converts the first element of the result to int; Convert.ToInt32 turns a null first
        /// element into 0.
        /// </summary>
        public int SelectRespostaFacilitiesCronogramaTarefaNotificacao(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            return Convert.ToInt32(Geral.ToList(ExecuteDataTable("SelectRespostaFacilitiesCronogramaTarefaNotificacao", ListaParametros)).FirstOrDefault());
        }

        /// <summary>
        /// Returns the raw table wrapped in a DataSet named "Cronograma" instead of mapping it to
        /// DTOs, so callers get the columns exactly as the procedure returns them.
        /// </summary>
        public DataSet SelectFacilitiesCronogramaCadastroExtrair(int IdEmpresa, string CampoBusca, bool Status)
        {
            using (var dataBase = new SydeRo.Context())
            {
                ListaParametros = new List<SqlParameter>();

                ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
                ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca == null ? "" : CampoBusca));
                ListaParametros.Add(new SqlParameter("@Status", Status));
                DataTable tbFacilitiesCronograma = ExecuteDataTable("SelectFacilitiesCronogramaCadastroExtrair", ListaParametros);

                DataSet result = new DataSet("Cronograma");
                result.Tables.Add(tbFacilitiesCronograma);

                return result;
            }
        }

        /// <summary>
        /// Returns the first regrouped schedule with its tasks, or null when the procedure returns
        /// no rows.
        /// </summary>
        public FacilitiesCronogramaDTO SelectFacilitiesCronogramaPorId(int Id)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@Id", Id));

            List<FacilitiesCronogramaDTO> facilitiesCronograma = Geral.ToList<FacilitiesCronogramaDTO>(ExecuteDataTable("SelectFacilitiesCronogramaPorId", ListaParametros));

            return PreencherDTO(facilitiesCronograma).FirstOrDefault();
        }

        /// <summary>
        /// Flips Ativo on the schedule with the given Id and stamps DataAtualizacao with local
        /// time. When no row has that Id, FirstOrDefault returns null and the next line throws
        /// NullReferenceException before anything is saved.
        /// </summary>
        public void AtivarDesativar(int Id)
        {
            using (var dataBase = new SydeRo.Context())
            {
                FacilitiesCronograma registro = dataBase.FacilitiesCronogramas.FirstOrDefault(f => f.Id == Id);
                registro.Ativo = !registro.Ativo;
                registro.DataAtualizacao = DateTime.Now;
                dataBase.SaveChanges();
            }
        }

        /// <summary>
        /// Stores the justification on one task record, with the same missing-Id behaviour as
        /// AtivarDesativar.
        /// </summary>
        public void AtualizaJustificativa(int Id, string Justificativa)
        {
            using (var dataBase = new SydeRo.Context())
            {
                FacilitiesCronogramaTarefas registro = dataBase.FacilitiesCronogramaTarefass.FirstOrDefault(f => f.Id == Id);
                registro.Justificativa = Justificativa;
                registro.DataAtualizacao = DateTime.Now;
                dataBase.SaveChanges();
            }
        }

        /// <summary>
        /// The procedure takes no parameters, but the list is still reset so leftovers from an
        /// earlier call are not sent.
        /// </summary>
        public List<TabsStatusTarefaDTO> SelectTabsStatusTarefas()
        {
            ListaParametros = new List<SqlParameter>();
            return Geral.ToList<TabsStatusTarefaDTO>(ExecuteDataTable("SelectTabsStatusTarefas", ListaParametros));
        }

        /// <summary>
        /// Sends the target users as one converted string and passes ListaDataCopia unchanged, so
        /// its format is up to the procedure.
        /// </summary>
        public void CopiarCronogramaAgenda(int IdUsuario, int[] IdUsuarioCopia, string DataCopiar, string ListaDataCopia)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdUsuarioCopia", IdUsuarioCopia != null ? Geral.ConvertIntArrayToString(IdUsuarioCopia) : null));
            // Convert.ToDateTime parses with the current thread culture, so an ambiguous text can
            // be read day-first or month-first. Unparseable text throws FormatException, and a
            // null string becomes DateTime.MinValue.
            ListaParametros.Add(new SqlParameter("@DataCopiar", Convert.ToDateTime(DataCopiar)));
            ListaParametros.Add(new SqlParameter("@ListaDataCopia", ListaDataCopia));

            ExecuteNonQuery("CopiarCronogramaAgenda", ListaParametros);
        }

        /// <summary>
        /// The day, week and month deletions send identical parameters and differ only in the
        /// procedure called; the date text is parsed as in CopiarCronogramaAgenda.
        /// </summary>
        public void DeletarCronogramaAgendaDia(int IdUsuario, string DataDeletar)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataDeletar", Convert.ToDateTime(DataDeletar)));

            ExecuteNonQuery("DeletarCronogramaAgendaDia", ListaParametros);
        }

        public void DeletarCronogramaAgendaSemana(int IdUsuario, string DataDeletar)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataDeletar", Convert.ToDateTime(DataDeletar)));

            ExecuteNonQuery("DeletarCronogramaAgendaSemana", ListaParametros);
        }

        public void DeletarCronogramaAgendaMes(int IdUsuario, string DataDeletar)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@DataDeletar", Convert.ToDateTime(DataDeletar)));

            ExecuteNonQuery("DeletarCronogramaAgendaMes", ListaParametros);
        }

        /// <summary>
        /// Maps rows straight to DTOs without PreencherDTO, so the task lists are not filled here.
        /// The procedure it calls, SelectCronogramaCombo, has a different name from the method.
        /// </summary>
        public List<FacilitiesCronogramaDTO> SelectComboCronograma(int idEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            return Geral.ToList<FacilitiesCronogramaDTO>(ExecuteDataTable("SelectCronogramaCombo", ListaParametros));
        }
    }
}
