/*
 * Loads a list of spreadsheet product rows into the database in one transaction. Processo opens a
 * context and transaction and passes the list and the shared Retorno to SalvarProdutoUsuario. It
 * commits or rolls back depending on Retorno.Sucesso afterwards. SalvarProdutoUsuario maps each
 * row to a registration DTO and resolves brand and subcategory by code within the row's company.
 * It skips names already active and inserts the rest through ProdutoBusiness. The first lookup or
 * insert failure writes Retorno and ends the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SydeRo;
using ZenraVel.Retornos;

namespace MibeTec.Global
{
    /// <summary>
    /// Loads a spreadsheet list of products inside one transaction; the indicator is always 0 and the
    /// reference date is always now.
    /// </summary>
    public class ProcessoCargaProduto : ProcessoGame
    {
        List<QualeMex.Global.CargaProdutoDTO> ListaProduto { get; set; }

        public override Int32 IdIndicador
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public override DateTime DataReferencia
        {
            get
            {
                return DateTime.Now;
            }
            set
            {
            }
        }

        public ProcessoCargaProduto(List<QualeMex.Global.CargaProdutoDTO> listaProduto)
        {
            ListaProduto = listaProduto;
        }

        public override void ValidarProcesso(Retorno retorno)
        {
            return;
        }

        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                // All inserts share this transaction, so one failure rolls back every row saved
                // before it.
                using (var transaction = context.Database.BeginTransaction())
                {
                    SalvarProdutoUsuario(context, ListaProduto, retorno);

                    // SalvarProdutoUsuario only ever sets Sucesso to false, so the commit depends
                    // on Retorno arriving with Sucesso already true.
                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }
                    else
                        transaction.Commit();

                    return;
                }
            }
        }

        /// <summary>
        /// Inserts each product not already active for the company with the same name, stopping
        /// at the first failed insert. Brand and subcategory are found by their codes; an unknown
        /// code fails the load.
        /// </summary>
        public void SalvarProdutoUsuario(Context context, List<QualeMex.Global.CargaProdutoDTO> listaProduto, Retorno retorno)
        {
            foreach (var Produto in listaProduto)
            {
                QualeMex.Global.ProdutoCadastroDTO produtoPlanilha = new QualeMex.Global.ProdutoCadastroDTO();

                produtoPlanilha.Codigo = Produto.Codigo;

                produtoPlanilha.CodigoBarra = Produto.CodigoBarra;

                produtoPlanilha.Nome = Produto.Nome;

                produtoPlanilha.Descricao = Produto.Descricao;

                produtoPlanilha.Peso = Produto.Peso;

                produtoPlanilha.IdEmpresa = Produto.IdEmpresa;
                // Every loaded product gets the Proprio type, whatever the row holds.
                produtoPlanilha.IdTipoProduto = (int)ZenraVel.Enums.EnumTipoProduto.Proprio;

                WellaNix.Produtos.Marca Marca = context.Marcas.Where(s => s.IdEmpresa == Produto.IdEmpresa && s.Codigo == Produto.Codigo_Marca).FirstOrDefault();

                // The subcategory is tied to the company only through its category, so the same
                // code in another company's category is not picked.
                WellaNix.Produtos.SubCategoria SubCategoria = context.SubCategoria.Where(s => s.Codigo == Produto.Codigo_SubCategoria && context.Categorias.Any(c => c.Id == s.IdCategoria && c.IdEmpresa == Produto.IdEmpresa)).FirstOrDefault();

                if (Marca == null || SubCategoria == null)
                {
                    retorno.Sucesso = false;
                    // Brand is checked first, so when both codes are unknown only the brand
                    // message is reported.
                    retorno.Mensagem = Marca == null ? "Marca não encontrada: " + Produto.Codigo_Marca : "SubCategoria não encontrada: " + Produto.Codigo_SubCategoria;

                    return;
                }

                produtoPlanilha.IdMarca = Marca.Id;

                produtoPlanilha.IdSubCategoria = SubCategoria.Id;

                // A row whose name matches an active product of the same company is skipped
                // without error, even if its code or other fields differ.
                if (context.Produto.Where(s => s.IdEmpresa == Produto.IdEmpresa && s.Nome == Produto.Nome && s.Ativo).Count() == 0)
                {
                    var insertProdutoUsuario = new MibeTec.Produtos.ProdutoBusiness().InsertProdutoCadastro(context, produtoPlanilha);

                    // Returning here leaves earlier inserts pending; Processo then rolls them back
                    // with the rest of the transaction.
                    if (!insertProdutoUsuario.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = insertProdutoUsuario.Mensagem;

                        return;
                    }
                }
            }
        }
    }
}
