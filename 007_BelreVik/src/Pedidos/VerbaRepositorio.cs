/*
 * Reads and updates Verba and VerbaDiaria amounts per user. SelectVerba runs the SelectVerba
 * procedure and collapses its rows to one summary per IdUsuario. It attaches each user's detail
 * rows when any of them has a nonzero amount, then fills two totals from RetornaVerbaDiponivel by
 * type ids 10400 and 10401. The other methods look up a Verba by Id through an entity context and
 * AutoMapper, read a single amount through the SelectVerbaUsuario procedure, or overwrite Valor
 * and DataAtualizacao and save.
 */
using AutoMapper;
using SydeRo;
using QualeMex.Pedidos;
using WellaNix.Pedidos;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Pedidos
{
    public class VerbaRepositorio : BelreVik.Base.BaseRepositorio<Verba>
    {
        public RetornoVerbaAppDTO SelectVerba(int IdUsuario, int IdEmpresa)
        {
            List<VerbaAppDTO> lista = new List<VerbaAppDTO>();
            RetornoVerbaAppDTO retorno = new RetornoVerbaAppDTO();
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            var dtb = ZenraVel.Funcoes.Geral.ToList<SelectVerbaDTO>(ExecuteDataTable("SelectVerba", ListaParametros));
            // VerbaTotal falls back to VerbaDiariaTotal when it is zero; for example, VerbaTotal 0
            // and VerbaDiariaTotal 500 give 500. GroupBy followed by First keeps only the first
            // row's values for each IdUsuario, so later rows of the same user appear only in
            // ListaVerbaDetalhe.
            lista = dtb.Select(s => new VerbaAppDTO
            {
                IdUsuario = s.IdUsuario
                ,
                Usuario = s.Usuario
                ,
                IdTipoCargo = s.IdTipoCargo
                ,
                VerbaTotal = s.VerbaTotal == 0 ? s.VerbaDiariaTotal : s.VerbaTotal
                ,
                VerbaComprometida = s.VerbaComprometida
                ,
                IdVerbaDiaria = s.IdVerbaDiaria
                ,
                IdVerba = s.IdVerba
            }).GroupBy(g => new { g.IdUsuario }).Select(s => s.First()).ToList();
            foreach (var verba in lista)
            {
                // A user whose rows all have Verba and VerbaDiaria equal to zero gets an empty
                // detail list instead of zero-valued entries.
                if (dtb.Where(w => w.IdUsuario == verba.IdUsuario && (w.Verba != 0 || w.VerbaDiaria != 0)).Any())
                {
                    // Each detail row prefers the Verba columns and falls back to the daily ones.
                    // A null IdTipoVerba, an empty TipoVerba or a zero Verba takes its VerbaDiaria
                    // counterpart. The int casts keep only the whole part of an amount.
                    verba.ListaVerbaDetalhe = dtb.Where(w => w.IdUsuario == verba.IdUsuario)
                 .Select(s => new VerbaDetalheAppDTO
                 {
                     IdTipoVerba = s.IdTipoVerba == null ? s.IdTipoVerbaDiaria : s.IdTipoVerba,
                     TipoVerba = string.IsNullOrEmpty(s.TipoVerba) ? s.TipoVerbaDiaria : s.TipoVerba,
                     Verba = s.Verba == 0 ? (int)s.VerbaDiaria : (int)s.Verba,
                     IdVerbaDiaria = s.IdVerbaDiaria,
                     IdVerba = s.IdVerba
                 }).ToList();
                }
                else
                {
                    verba.ListaVerbaDetalhe = new List<VerbaDetalheAppDTO>();
                }
            }
            // The totals come from a second procedure call, independent of the rows above; with no
            // rows both totals are left unset.
            var verbaDisponivelRetorn = RetornaVerbaDiponivel(IdEmpresa, IdUsuario);
            if (verbaDisponivelRetorn.Count() > 0)
            {
                // For each type id, the Valor of the first matching row is used, and with no
                // matching row the total is 0.
                retorno.VerbaTotalBonificacao = verbaDisponivelRetorn.Where(w => w.IdTipoVerba == 10400).Count() > 0 ? verbaDisponivelRetorn.Where(w => w.IdTipoVerba == 10400).FirstOrDefault().Valor : 0;
                retorno.VerbaTotalDescontoNota = verbaDisponivelRetorn.Where(w => w.IdTipoVerba == 10401).Count() > 0 ? verbaDisponivelRetorn.Where(w => w.IdTipoVerba == 10401).FirstOrDefault().Valor : 0;
            }
            var listaVerbaAppDTO = lista.ToList();
            retorno.Lista = listaVerbaAppDTO;
            return retorno;
        }

        /// <summary>
        /// Mapping runs inside the using block, while the context that loaded the entity is still
        /// open.
        /// </summary>
        public VerbaDTO SelectVerbaPorId(int Id)
        {
            using (var Dbcontext = new SydeRo.Context())
            {
                return Mapper.DynamicMap<VerbaDTO>(Dbcontext.Verba.FirstOrDefault(f => f.Id == Id));
            }
        }

        public List<SelectVerbaDisponivelDTO> RetornaVerbaDiponivel(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            return ZenraVel.Funcoes.Geral.ToList<SelectVerbaDisponivelDTO>(ExecuteDataTable("SelectVerbaDisponivel", ListaParametros));
        }

        /// <summary>
        /// Only the Verba column of the first row is read: a null there returns 0, and a result
        /// with no rows throws at Rows[0].
        /// </summary>
        public decimal SelectVerbaUsuario(int IdUsuario, int IdEmpresa, int IdTipoVerba)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdTipoVerba", IdTipoVerba));
            var dtb = ExecuteDataTable("SelectVerbaUsuario", ListaParametros);
            // Field<decimal?> checks for DBNull first, because the non-nullable Field<decimal>
            // read below throws on a null value.
            if (dtb.Rows[0].Field<decimal?>("Verba").HasValue)
            {
                return dtb.Rows[0].Field<decimal>("Verba");
            }
            return 0;
        }

        /// <summary>
        /// Loads the Verba by verba.IdVerba, overwrites Valor with verba.Verba, stamps
        /// DataAtualizacao with local time and saves. An unknown IdVerba leaves item null, and the
        /// assignment then throws.
        /// </summary>
        public void AtualizaVerba(UpdateVerbaDiariaDTO verba)
        {
            using (var Dbcontext = new SydeRo.Context())
            {
                var item = Dbcontext.Verba.FirstOrDefault(f => f.Id == verba.IdVerba);
                item.Valor = verba.Verba;
                item.DataAtualizacao = System.DateTime.Now;
                Dbcontext.SaveChanges();
            }
        }

        /// <summary>
        /// Same sequence for VerbaDiaria, keyed by IdVerbaDiaria: an unknown id leaves item null
        /// and the assignment throws.
        /// </summary>
        public void AtualizaVerbaDiaria(UpdateVerbaDiariaDTO verbaDiaria)
        {
            using (var Dbcontext = new SydeRo.Context())
            {
                var item = Dbcontext.VerbaDiaria.FirstOrDefault(f => f.Id == verbaDiaria.IdVerbaDiaria);
                item.Valor = verbaDiaria.Verba;
                item.DataAtualizacao = System.DateTime.Now;
                Dbcontext.SaveChanges();
            }
        }

        /// <summary>
        /// Runs the same SelectVerbaDisponivel procedure with the same parameters as
        /// RetornaVerbaDiponivel, so both return identical lists.
        /// </summary>
        public List<SelectVerbaDisponivelDTO> SelectVerbaDisponivel(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            return ZenraVel.Funcoes.Geral.ToList<SelectVerbaDisponivelDTO>(ExecuteDataTable("SelectVerbaDisponivel", ListaParametros));
        }
    }
}
