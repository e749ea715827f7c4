/*
 * Reads and changes training media records (Midia). List queries reset the inherited
 * ListaParametros, pass a command name to ExecuteDataTable and map the rows with Geral.ToList;
 * SelectCadastroTreinamento instead wraps the table in a DataSet. Single-record reads and edits
 * load Midia through a Context. Most of these methods create and dispose their own Context,
 * AlterarTreinamento hands its loaded entity to the inherited Save, and DesativarTreinamento works
 * on a Context supplied by the caller.
 */
using SydeRo;
using QualeMex.Global;
using QualeMex.Treinamento;
using WellaNix.Treinamento;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Treinamento
{
    public class TreinamentoRepositorio : BaseRepositorio<Midia>
    {
        public List<MidiaDTO> SelectMidia(int IdEmpresa, int IdUsuario, string CaminhoArquivo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@CaminhoArquivo", CaminhoArquivo));
            return Geral.ToList<MidiaDTO>(ExecuteDataTable("SelectMidia", ListaParametros));
        }

        /// <summary>
        /// Same parameters as SelectMidia, but runs the separate SelectMidiaApp command.
        /// </summary>
        public List<MidiaDTO> SelectMidiaApp(int IdEmpresa, int IdUsuario, string CaminhoArquivo)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@CaminhoArquivo", CaminhoArquivo));
            return Geral.ToList<MidiaDTO>(ExecuteDataTable("SelectMidiaApp", ListaParametros));
        }

        public List<TabsMidiaDTO> SelectTabsMidia()
        {
            ListaParametros = new List<SqlParameter>();

            return Geral.ToList<TabsMidiaDTO>(ExecuteDataTable("SelectTabsMidia", ListaParametros));
        }

        public List<TipoTabMidiaDTO> SelectTipoTabMidia(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            return Geral.ToList<TipoTabMidiaDTO>(ExecuteDataTable("SelectTipoTabMidia", ListaParametros));
        }

        /// <summary>
        /// Flips Ativo, so two calls restore the original state. An Id with no Midia gives null
        /// from FirstOrDefault and then a NullReferenceException.
        /// </summary>
        public void AtivarDesativarTreinamento(int idTreinamento)
        {
            using (Context context = new Context())
            {
                Midia Midia = context.Midias.FirstOrDefault(f => f.Id == idTreinamento);
                Midia.Ativo = !Midia.Ativo;
                Midia.DataAtualizacao = DateTime.Now;
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the single result table inside a DataSet named table.
        /// </summary>
        public DataSet SelectCadastroTreinamento(int IdEmpresa, Boolean Status, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));

            DataTable dataTable = ExecuteDataTable("SelectCadastroTreinamento", ListaParametros);

            return new DataSet("table")
            {
                Tables = { dataTable }
            };
        }

        /// <summary>
        /// Returns null when no Midia has that Id; the entity is returned after its Context is
        /// disposed.
        /// </summary>
        public Midia SelectTreinamento(int IdTreinamento)
        {
            using (Context context = new Context())
            {
                return context.Midias.Where(w => w.Id == IdTreinamento).FirstOrDefault();
            }
        }

        public void AlterarTreinamento(TreinamentoCadastroDTO TreinamentoDTO)
        {
            using (Context context = new Context())
            {
                // An Id with no Midia throws NullReferenceException on the next line, before
                // anything is saved.
                Midia treinamento = context.Midias.FirstOrDefault(f => f.Id == TreinamentoDTO.Id);
                treinamento.Descricao = TreinamentoDTO.Descricao;
                treinamento.Extensao = TreinamentoDTO.Extensao;
                treinamento.Tamanho = TreinamentoDTO.Tamanho;
                treinamento.IdTipoMidia = TreinamentoDTO.IdTipoMidia;
                treinamento.IdTipoArquivo = TreinamentoDTO.IdTipoArquivo;
                treinamento.IdUsuario = TreinamentoDTO.IdUsuario;
                treinamento.IdEmpresa = TreinamentoDTO.IdEmpresa;
                treinamento.DataInicio = TreinamentoDTO.DataInicio;
                treinamento.DataFim = TreinamentoDTO.DataFim;
                treinamento.ThumbVideo = TreinamentoDTO.ThumbVideo;
                treinamento.Guid = TreinamentoDTO.Guid;
                // Convert.ToDateTime returns the same DateTime it is given; the pt-br format
                // provider does not change the value, so this is simply the current local time.
                treinamento.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                // An empty NomeArquivo keeps the stored file name; a null one is not equal to
                // empty and would be copied over it.
                if (TreinamentoDTO.NomeArquivo != "")
                {
                    treinamento.NomeArquivo = TreinamentoDTO.NomeArquivo;
                }
                // Saved through the inherited Save, not this Context's SaveChanges.
                Save(treinamento);
            }
        }

        /// <summary>
        /// Uses the caller's Context and calls its SaveChanges, so any other changes pending in
        /// that context are saved along with this one. Unlike AtivarDesativarTreinamento, it always
        /// sets Ativo to false.
        /// </summary>
        public void DesativarTreinamento(Context context, int idTreinamento)
        {
            Midia Midia = context.Midias.FirstOrDefault(f => f.Id == idTreinamento);
            Midia.Ativo = false;
            Midia.DataAtualizacao = DateTime.Now;
            context.SaveChanges();
        }
    }
}
