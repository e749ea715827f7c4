/*
 * Serves travel records for the time-clock app and approval screens over two data paths. Reads run
 * named database commands through the inherited ExecuteDataTable and map the rows to DTOs. Updates
 * load an entity through a fresh Context and hand it to the inherited Save. Every read first
 * replaces the shared ListaParametros field, so each call builds its parameters from an empty
 * list. SelectDeslocamentoApp turns flat joined rows into one travel per reference date, each with
 * its own list of intermediate stops.
 */
using SydeRo;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using WellaNix.PontoEletronico;
using QualeMex.PontoEletronico;
using ZenraVel.Funcoes;
using System.Linq;
using System.Globalization;

namespace BelreVik.PontoEletronico
{
    public class DeslocamentoRepositorio : BaseRepositorio<Deslocamento>
    {
        /// <summary>
        /// Returns one DeslocamentoDTO per DataReferencia. Each DTO carries its intermediate stops,
        /// taken from the same result rows.
        /// </summary>
        public List<DeslocamentoDTO> SelectDeslocamentoApp(int IdUsuario)
        {
            List<DeslocamentoDTO> listaDeslocamento = new List<DeslocamentoDTO>();

            // A new list is needed because ListaParametros is an inherited field shared by every
            // method of this repository.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            var dtt = ExecuteDataTable("SelectDeslocamentoApp", ListaParametros);
            var result = dtt.ToList<SelectDeslocamentoAppDTO>();

            // The command returns one row per travel-and-stop pair, so the travel fields repeat.
            // Grouping by DataReferencia and keeping the first row leaves one travel per date. Its
            // header fields come from whichever row the command returned first.
            listaDeslocamento = result.Select(s => new DeslocamentoDTO
            { DataReferencia = s.DataReferencia, GUID=s.GUID, DataChegada = s.DataChegada, HoraChegada = s.HoraChegada, DataSaida = s.DataSaida,
            HoraSaida = s.HoraSaida, IdStatusLocalIntermediario = s.IdStatusLocalIntermediario, Observacao = s.Observacao, Ativo = s.Ativo, Cor = s.Cor })
                .GroupBy(g => g.DataReferencia).Select(s => s.First()).ToList();

            foreach (DeslocamentoDTO deslocamento in listaDeslocamento)
            {
                // Stops are built only when at least one row for this date has a non-zero
                // IdLocalIntermediario. If every row is zero, the date has no stops.
                if (result.Where(w => w.DataReferencia == deslocamento.DataReferencia && w.IdLocalIntermediario != 0).Count() > 0)
                {
                    // Takes every row for this date and keeps the first row for each stop Id. For
                    // example, rows with Ids 5, 5 and 7 give two stops, 5 and 7.
                    deslocamento.ListaLocalIntermediario = result.Where(w => w.DataReferencia == deslocamento.DataReferencia).Select(s => new LocalIntermediarioDTO
                    {
                        Id = s.IdLocalIntermediario,
                        Data = s.DataIntermediario,
                        Hora = s.HoraIntermediario,
                        IdTipoApontamento = s.IdTipoApontamento,
                        IdTipoLocalIntermediario = s.IdTipoLocalIntermediario,
                        GUID = s.GUID, GUIDDeslocamento=s.GUIDDeslocamento, TipoApontamento = s.TipoApontamento, TipoLocalIntermediario = s.TipoLocalIntermediario
                    }).GroupBy(g => g.Id).Select(s => s.First()).ToList();
                }
                else
                {
                    // Assigns an empty list rather than leaving it unset, so callers always get a
                    // list they can enumerate.
                    deslocamento.ListaLocalIntermediario = new List<LocalIntermediarioDTO>();
                }
            }

            return listaDeslocamento; 
        }

        /// <summary>
        /// Summary of subordinates' time records for one month. Mes and Ano are sent as strings,
        /// and the image path goes to the command unchanged.
        /// </summary>
        public List<ApontamentoSubordinadosDTO> SelectApontamentoSubordinados(int IdUsuario, string Mes, string Ano, string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@Mes", Mes));
            ListaParametros.Add(new SqlParameter("@Ano", Ano));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));
            return ExecuteDataTable("SelectApontamentoSubordinados", ListaParametros).ToList<ApontamentoSubordinadosDTO>();
        }

        public List<ApontamentoSubordinadosDetalheDTO> SelectApontamentoSubordinadosDetalhe(int IdUsuario, string Mes, string Ano)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@Mes", Mes));
            ListaParametros.Add(new SqlParameter("@Ano", Ano));
            return ExecuteDataTable("SelectApontamentoSubordinadosDetalhe", ListaParametros).ToList<ApontamentoSubordinadosDetalheDTO>();
        }

        /// <summary>
        /// Paged form of the subordinates summary. RegistroInicio and RegistroFim are passed
        /// through as given, and the database command decides which rows fall in that window.
        /// </summary>
        public List<ApontamentoSubordinadosDTO> SelectApontamentoSubordinadosDemanda(int IdUsuario, string Mes, string Ano, int RegistroInicio, int RegistroFim, string CaminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@Mes", Mes));
            ListaParametros.Add(new SqlParameter("@Ano", Ano));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", CaminhoImagem));
            ListaParametros.Add(new SqlParameter("@RegistroInicio", RegistroInicio));
            ListaParametros.Add(new SqlParameter("@RegistroFim", RegistroFim));
            return ExecuteDataTable("SelectApontamentoSubordinadosDemanda", ListaParametros).ToList<ApontamentoSubordinadosDTO>();
        }

        /// <summary>
        /// Records an approval decision on an existing travel. Only the approval type, approval
        /// note and approval status are copied from the request.
        /// </summary>
        public void AlterarDeslocamento(DeslocamentoRequisicaoDTO deslocamentoDTO)
        {
            using (var context = new Context())
            {
                // The Id must exist. With no match, FirstOrDefault returns null and the next line
                // throws a NullReferenceException.
                var resultadoBusca = context.Deslocamento.FirstOrDefault(f => f.Id == deslocamentoDTO.Id);
                resultadoBusca.IdTipoDeslocamentoAprovacao = deslocamentoDTO.IdTipoDeslocamentoAprovacao;
                resultadoBusca.ObservacaoAprovacao = deslocamentoDTO.ObservacaoAprovacao;
                resultadoBusca.IdTipoStatusAprovacao = deslocamentoDTO.IdTipoStatusAprovacao;
                // Convert.ToDateTime returns a DateTime argument as it is, so the stored value is
                // the current local time whatever the culture.
                resultadoBusca.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                // The entity is given to the base class's Save instead of calling SaveChanges on
                // this context.
                Save(resultadoBusca);
            }
        }

        /// <summary>
        /// Lists the approval types of one company for selection.
        /// </summary>
        public List<TipoDeslocamentoAprovacaoDTO> SelectTipoDeslocamentoAprovacao(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            return ExecuteDataTable("SelectTipoDeslocamentoAprovacao", ListaParametros).ToList<TipoDeslocamentoAprovacaoDTO>();
        }
    }
}
