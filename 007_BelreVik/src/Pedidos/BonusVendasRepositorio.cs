/*
 * Loads sales bonus rows for a company, user, month and year from the SelectBonusVendas procedure
 * and regroups the flat rows into one result per Descricao. SelectBonusVendas replaces the
 * inherited ListaParametros, runs the procedure, converts the table to DTOs and passes them to
 * PreencherDTO. PreencherDTO builds two lists for each Descricao group. The first holds the
 * distinct bonus definitions (Titulo, Indicador, Valor, IdTipoIndicador). The second holds the
 * distinct per-seller achievement rows.
 */
using QualeMex.Pedidos;
using WellaNix.Pedidos;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Pedidos
{
    public class BonusVendasRepositorio : BelreVik.Base.BaseRepositorio<BonusVendas>
    {
        public List<RetornoBonusVendasDTO> SelectBonusVendas(int IdEmpresa, int IdUsuario, int Mes, int Ano)
        {
            // A fresh list replaces whatever parameters an earlier call on this repository left in
            // ListaParametros, so the four values below are the only ones sent.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@Mes", Mes));
            ListaParametros.Add(new SqlParameter("@Ano", Ano));
            List<RetornoBonusVendasDTO> retornoBonusVendas = ZenraVel.Funcoes.Geral.ToList<RetornoBonusVendasDTO>(ExecuteDataTable("SelectBonusVendas", ListaParametros));
            return PreencherDTO(retornoBonusVendas);
        }

        /// <summary>
        /// An empty input gives an empty list, and a null input throws as soon as Select is called
        /// on it.
        /// </summary>
        public List<RetornoBonusVendasDTO> PreencherDTO(List<RetornoBonusVendasDTO> retornoBonusVendas)
        {
            List<RetornoBonusVendasDTO> retorno = new List<RetornoBonusVendasDTO>();
            // Anonymous types compare by value, so Distinct keeps one entry per Descricao. For
            // example, rows with Descricao A, B, A give two groups, A and B.
            var listaDescricao = retornoBonusVendas.Select(s => new { s.Descricao }).Distinct();
            foreach (var itemDescricao in listaDescricao)
            {
                RetornoBonusVendasDTO dtoInterno = new RetornoBonusVendasDTO();
                List<BonusVendasDTO> ListaBonusVendasDTO = new List<BonusVendasDTO>();
                List<RetornoRealizadoBonusVendasDTO> ListaRetornoRealizadoBonusVendasDTO = new List<RetornoRealizadoBonusVendasDTO>();
                dtoInterno.Descricao = itemDescricao.Descricao;
                // This projection reads only the rows of the current Descricao; Distinct drops
                // rows that repeat across sellers.
                var listaBonusVendasDTO = retornoBonusVendas.Where(w => w.Descricao == itemDescricao.Descricao).Select(s => new { s.Titulo, s.Indicador, s.Valor, s.IdTipoIndicador }).Distinct();
                // Each distinct definition becomes a new BonusVendasDTO. For example, three seller
                // rows that share Titulo, Indicador, Valor and IdTipoIndicador produce a single
                // entry.
                foreach (var itemBonusVendasDTO in listaBonusVendasDTO)
                {
                    BonusVendasDTO dtoInternoBonusVendasDTO = new BonusVendasDTO();
                    dtoInternoBonusVendasDTO.Titulo = itemBonusVendasDTO.Titulo;
                    dtoInternoBonusVendasDTO.Indicador = itemBonusVendasDTO.Indicador;
                    dtoInternoBonusVendasDTO.Valor = itemBonusVendasDTO.Valor;
                    dtoInternoBonusVendasDTO.IdTipoIndicador = itemBonusVendasDTO.IdTipoIndicador;
                    ListaBonusVendasDTO.Add(dtoInternoBonusVendasDTO);
                }
                // Also taken from the rows of the current Descricao; a seller appears once per distinct combination of
                // these eight fields, so two rows differing only in Valor yield one entry.
                var listaRetornoRealizadoBonusVendasDTO = retornoBonusVendas.Where(w => w.Descricao == itemDescricao.Descricao).Select(s => new { s.IdUsuario, s.Usuario, s.Item, s.TipoPorcentagem, s.Porcentagem, s.ValorAtingimento, s.RealQuantidade, s.ValorRemuneracao }).Distinct();
                foreach (var itemRetornoRealizadoBonusVendasDTO in listaRetornoRealizadoBonusVendasDTO)
                {
                    RetornoRealizadoBonusVendasDTO dtoInternoRetornoRealizadoBonusVendasDTO = new RetornoRealizadoBonusVendasDTO();
                    dtoInternoRetornoRealizadoBonusVendasDTO.IdUsuario = itemRetornoRealizadoBonusVendasDTO.IdUsuario;
                    dtoInternoRetornoRealizadoBonusVendasDTO.Usuario = itemRetornoRealizadoBonusVendasDTO.Usuario;
                    dtoInternoRetornoRealizadoBonusVendasDTO.Item = itemRetornoRealizadoBonusVendasDTO.Item;
                    dtoInternoRetornoRealizadoBonusVendasDTO.TipoPorcentagem = itemRetornoRealizadoBonusVendasDTO.TipoPorcentagem;
                    dtoInternoRetornoRealizadoBonusVendasDTO.Porcentagem = itemRetornoRealizadoBonusVendasDTO.Porcentagem;
                    dtoInternoRetornoRealizadoBonusVendasDTO.ValorAtingimento = itemRetornoRealizadoBonusVendasDTO.ValorAtingimento;
                    dtoInternoRetornoRealizadoBonusVendasDTO.RealQuantidade = itemRetornoRealizadoBonusVendasDTO.RealQuantidade;
                    dtoInternoRetornoRealizadoBonusVendasDTO.ValorRemuneracao = itemRetornoRealizadoBonusVendasDTO.ValorRemuneracao;
                    ListaRetornoRealizadoBonusVendasDTO.Add(dtoInternoRetornoRealizadoBonusVendasDTO);
                }
                // ToList creates new lists, so dtoInterno holds copies of the lists built in the
                // loops rather than the same instances.
                dtoInterno.ListaBonusVendas = ListaBonusVendasDTO.ToList<BonusVendasDTO>();
                dtoInterno.ListaRetornoRealizadoBonusVendas = ListaRetornoRealizadoBonusVendasDTO.ToList<RetornoRealizadoBonusVendasDTO>();
                // Groups are added in the order listaDescricao yields them, one result per
                // distinct Descricao.
                retorno.Add(dtoInterno);
            }
            return retorno;
        }
    }
}
