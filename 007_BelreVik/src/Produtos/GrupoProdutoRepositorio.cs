/*
 * Loads the full product-group listing for one company by sending @IdEmpresa to ExecuteDataTable
 * and turning the result into GrupoProdutoRetornoApp items.
 */
using SydeRo;
using QualeMex.Produtos;
using WellaNix.Produtos;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Produtos
{
    public class GrupoProdutoRepositorio : BaseRepositorio<GrupoProduto>
    {
        public List<GrupoProdutoRetornoApp> SelectGrupoProdutoCompleto(int idEmpresa)
        {
            this.ListaParametros = new List<SqlParameter>();

            this.ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));

            return (this.ExecuteDataTable("SelectGrupoProdutoCompleto", this.ListaParametros)).ToList<GrupoProdutoRetornoApp>();
        }
    }
}
