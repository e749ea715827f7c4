/*
 * Loads a company's stock as flat rows, one per stock item, and regroups them into one EstoqueDTO
 * per distinct stock header, each with its ItemEstoqueDTO list. SelectEstoque runs the
 * SelectEstoque command with the company id and image path, then passes the rows to PreencherDTO,
 * which does the grouping in memory.
 */
using QualeMex.Estoque;
using WellaNix.Estoques;
using ZenraVel;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Estoque
{
    public class EstoqueRepositorio : BaseRepositorio<WellaNix.Estoques.Estoque>
    {
        public List<EstoqueDTO> SelectEstoque(int idEmpresa, string caminhoImagemProduto)
        {
            this.ListaParametros = new List<SqlParameter>();
            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            this.ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagemProduto));
            var dbReturn = this.ExecuteDataTable("SelectEstoque", this.ListaParametros).ToList<EstoqueDTO>();
            return PreencherDTO(dbReturn);
        }

        public List<EstoqueDTO> PreencherDTO(List<EstoqueDTO> estoque)
        {
            List<EstoqueDTO> listaReturn = new List<EstoqueDTO>();
            // Headers come from Distinct over the anonymous Id, Nome and IdEmpresa triple, which
            // compares by value, while items are gathered by Id alone. Rows (1,"A",item 10),
            // (1,"A",item 11) and (2,"B",item 20) give stock 1 with items 10 and 11 and stock 2
            // with item 20. If two rows share an Id but differ in Nome, each variant becomes a
            // header holding every item with that Id. Empty input gives an empty list.
            foreach (var item in estoque.Select(s => new { s.Id, s.Nome, s.IdEmpresa }).Distinct())
            {
                EstoqueDTO objEstoque = new EstoqueDTO();
                List<ItemEstoqueDTO> listIten = new List<ItemEstoqueDTO>();

                objEstoque.Id = item.Id;
                objEstoque.Nome = item.Nome;
                objEstoque.IdEmpresa = item.IdEmpresa;

                foreach (var itenEstoque in estoque.Where(w => w.Id == item.Id))
                {
                    ItemEstoqueDTO objItenEstoque = new ItemEstoqueDTO();
                    objItenEstoque.Id = itenEstoque.IdItemEstoque;
                    objItenEstoque.Codigo = itenEstoque.Codigo;
                    objItenEstoque.Nome = itenEstoque.NomeItemEstoque;
                    objItenEstoque.IdEstoque = itenEstoque.Id;
                    objItenEstoque.Imagem = itenEstoque.Imagem;
                    listIten.Add(objItenEstoque);
                }

                objEstoque.ListaItemEstoque = listIten.ToList();
                listaReturn.Add(objEstoque);
            }
            return listaReturn;
        }
    }
}
