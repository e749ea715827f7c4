/*
 * Reads and changes user leave records through two routes: an Entity Framework context from SydeRo
 * for single-row work, and parameter lists handed to the inherited ExecuteDataTable for list and
 * export queries. The toggle and edit methods load the row by Id and write it straight back. The
 * query methods rebuild the shared ListaParametros field on each call before running a named
 * command. Lookups of leave types return only active ones for a company.
 */
using Newtonsoft.Json.Linq;
using SydeRo;
using QualeMex.Usuarios;
using WellaNix.Usuarios;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Usuarios
{
    public class UsuarioAfastamentoRepositorio : BaseRepositorio<UsuarioAfastamento>
    {

        /// <summary>
        /// Flips Ativo on the row with this Id and stamps DataAtualizacao with local time in its
        /// own short-lived context. It expects the row to exist, since the result of FirstOrDefault
        /// is used without a check.
        /// </summary>
        public void AtivarDesativarUsuarioAfastamento(int idUsuarioAfastamento)
        {
            using (SydeRo.Context context = new SydeRo.Context())
            {
                var entity = context.UsuarioAfastamentos.FirstOrDefault(f => f.Id == idUsuarioAfastamento);
                entity.Ativo = !entity.Ativo;
                entity.DataAtualizacao = System.DateTime.Now;
                context.SaveChanges();
            }
        }

        public DataSet SelectCadastroUsuarioAfastamento(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] Ativo, DateTime DataInicio, DateTime DataTermino)
        {
            // ListaParametros is inherited state that every query method replaces, so parameters
            // from an earlier call never carry over.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            // Array filters become one string through Geral.ConvertIntArrayToString. A null array
            // is sent as a null parameter value instead of being converted.
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@Ativo", Ativo == null ? null : Geral.ConvertIntArrayToString(Ativo)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            // The single result table is wrapped in a DataSet named "table" for callers that take
            // a DataSet.
            return new DataSet("table")
            {
                Tables = { ExecuteDataTable("SelectCadastroUsuarioAfastamento", ListaParametros) },
            }; ;
        }


        /// <summary>
        /// Takes the same parameters as the screen query but runs the export command.
        /// </summary>
        public DataSet SelectCadastroUsuarioAfastamentoExportacao(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] Ativo, DateTime DataInicio, DateTime DataTermino)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarioLogado", IdUsuarioLogado));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario == null ? null : Geral.ConvertIntArrayToString(IdUsuario)));
            ListaParametros.Add(new SqlParameter("@Ativo", Ativo == null ? null : Geral.ConvertIntArrayToString(Ativo)));
            ListaParametros.Add(new SqlParameter("@DataInicio", DataInicio));
            ListaParametros.Add(new SqlParameter("@DataTermino", DataTermino));
            return new DataSet("table")
            {
                Tables = { ExecuteDataTable("SelectCadastroUsuarioAfastamentoExportacao", ListaParametros) },
            }; ;
        }

        public UsuarioAfastamento SelectUsuarioAfastamento(int IdUsuarioAfastamento)
        {
            using (SydeRo.Context con = new SydeRo.Context())
            {
                // Returns null when no row has this Id. The entity outlives the context that
                // loaded it.
                return con.UsuarioAfastamentos.Where(w => w.Id == IdUsuarioAfastamento).FirstOrDefault();
            }
        }

        public List<UsuarioAfastamentoDTO> SelectUsuarioAfastamentoApp(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            // Each row of the "SelectUsuarioAfastamento" result is mapped to a
            // UsuarioAfastamentoDTO.
            return this.ExecuteDataTable("SelectUsuarioAfastamento", ListaParametros).ToList<UsuarioAfastamentoDTO>();
        }

        public void AlterarUsuarioAfastamento(UsuarioAfastamentoDTO UsuarioAfastamentoDTO)
        {
            using (SydeRo.Context contexto = new SydeRo.Context())
            {
                // The DTO's Id must match an existing row, because the loaded entity is used
                // without a null check.
                UsuarioAfastamento UsuarioAfastamento = contexto.UsuarioAfastamentos.FirstOrDefault(f => f.Id == UsuarioAfastamentoDTO.Id);

                UsuarioAfastamento.IdUsuario = UsuarioAfastamentoDTO.IdUsuario;
                // IdTipoAfastamento is always cleared; the type is carried only by
                // IdTipoUsuarioAfastamento, copied below.
                UsuarioAfastamento.IdTipoAfastamento = null;
                UsuarioAfastamento.DataInicio = UsuarioAfastamentoDTO.DataInicio;
                UsuarioAfastamento.DataFim = UsuarioAfastamentoDTO.DataFim;
                UsuarioAfastamento.HoraAfastamento = UsuarioAfastamentoDTO.HoraAfastamento;
                UsuarioAfastamento.Observacao = UsuarioAfastamentoDTO.Observacao;
                // The pt-br format provider has no effect on a DateTime argument, so this stores
                // the local current time.
                UsuarioAfastamento.DataAtualizacao = Convert.ToDateTime(DateTime.Now, (new System.Globalization.CultureInfo("pt-br")).DateTimeFormat);
                UsuarioAfastamento.IdTipoUsuarioAfastamento = UsuarioAfastamentoDTO.IdTipoUsuarioAfastamento;

                // The changes are persisted through the inherited Save instead of
                // contexto.SaveChanges.
                this.Save(UsuarioAfastamento);
            }
        }

        public List<TipoUsuarioAfastamento> SelectTipoUsuarioAfastamentoPorEmpresa(int IdEmpresa)
        {
            using (SydeRo.Context contexto = new SydeRo.Context())
            {
                // ToList runs inside the using block, so the query executes before the context is
                // disposed.
                return contexto.TipoUsuarioAfastamentos.Where(w => w.IdEmpresa == IdEmpresa && w.Ativo)
                    .OrderBy(o => o.Nome)
                    .ToList();
            }
        }
    }
}
