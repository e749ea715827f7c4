/*
 * Forwards product, brand, category and subcategory requests, plus a few client and agenda
 * queries, to ProdutoBusiness, ProcessoCadastroProduto, ClienteBusiness, MarcaBusiness,
 * CategoriaBusiness and SubCategoriaBusiness. Each method builds a fresh Retorno. It copies Data
 * through on success and the inner Sucesso and Mensagem on failure, except the product insert and
 * update, which report fixed texts instead. The InsertUpdate methods also pass the business
 * message back on success. Any exception from a business or process call is swallowed and turned
 * into Sucesso false with a fixed message.
 */
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Data;
using QualeMex.Global;
using MibeTec.Produtos;
using MibeTec.Clientes;
using QualeMex.Clientes;

namespace BririRex.Web.Global
{
    public partial class ServiceWebGlobal
    {
        public Retorno<DataSet> SelectProdutoEmpresa(int idEmpresa)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // Besides idEmpresa, the query receives caminhoImagemProduto. The caller does not
                // supply it; it comes from the service, not from this method's parameters.
                Retorno<DataSet> select = new ProdutoBusiness().SelectProdutoEmpresa(idEmpresa, caminhoImagemProduto);
                if (select.Sucesso)
                    retorno.Data = select.Data;
                else
                {
                    // On failure the inner Sucesso and Mensagem are copied; on success only Data
                    // is, leaving the rest as a new Retorno sets it.
                    retorno.Sucesso = select.Sucesso;
                    retorno.Mensagem = select.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Produtos!";
            }

            return retorno;
        }

        public Retorno<DataSet> SelectCadastroProduto(int IdEmpresa, bool Status, string CampoBusca)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {

                // Status and CampoBusca are passed unchanged, so any filtering on them happens in
                // ProdutoBusiness.
                Retorno<DataSet> retornoproduto = new ProdutoBusiness().SelectCadastroProduto(IdEmpresa, Status, CampoBusca);
                if (retornoproduto.Sucesso)
                    retorno.Data = retornoproduto.Data;
                else
                {
                    retorno.Sucesso = retornoproduto.Sucesso;
                    retorno.Mensagem = retornoproduto.Mensagem;
                }
            }
            catch (Exception e)
            {
                // The caught exception is never read; only this fixed text reaches the caller.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar produto";
            }

            return retorno;
        }

        public Retorno AtivarDesativarProduto(int idProduto)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Only the product id is passed, so the resulting state is chosen by
                // ProdutoBusiness, not by the caller.
                Retorno retornoproduto = new ProdutoBusiness().AtivarDesativarProduto(idProduto);
                if (retornoproduto.Sucesso)
                    retorno.Data = retornoproduto.Data;
                else
                {
                    retorno.Sucesso = retornoproduto.Sucesso;
                    retorno.Mensagem = retornoproduto.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao Alterar!";

            }

            return retorno;
        }

        public Retorno<DataSet> SelectClienteAtivo(int IdEmpresa,string CampoBusca)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {

                // Although it sits among product methods, this and the two agenda methods below
                // query ClienteBusiness and return DataSets.
                Retorno<DataSet> retornoCliente = new ClienteBusiness().SelectClienteAtivo(IdEmpresa, CampoBusca);
                if (retornoCliente.Sucesso)
                    retorno.Data = retornoCliente.Data;
                else
                {
                    retorno.Sucesso = retornoCliente.Sucesso;
                    retorno.Mensagem = retornoCliente.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar cliente";
            }

            return retorno;
        }

        public Retorno<DataSet> SelectClienteAgenda(int IdEmpresa,int IdUsuario ,DateTime DataReferencia)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // DataReferencia is passed as received, time part included; this wrapper does no
                // date adjustment.
                Retorno<DataSet> retornoCliente = new ClienteBusiness().SelectClienteAgenda(IdEmpresa, IdUsuario, DataReferencia);
                if (retornoCliente.Sucesso)
                    retorno.Data = retornoCliente.Data;
                else
                {
                    retorno.Sucesso = retornoCliente.Sucesso;
                    retorno.Mensagem = retornoCliente.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar cliente";
            }

            return retorno;
        }

        public Retorno<DataSet> SelectAgendaRoteiro(int IdEmpresa, int IdUsuario, DateTime DataReferencia)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // Takes the same three arguments as SelectClienteAgenda and differs only in which
                // ClienteBusiness query it calls.
                Retorno<DataSet> retornoCliente = new ClienteBusiness().SelectAgendaRoteiro(IdEmpresa, IdUsuario, DataReferencia);
                if (retornoCliente.Sucesso)
                    retorno.Data = retornoCliente.Data;
                else
                {
                    retorno.Sucesso = retornoCliente.Sucesso;
                    retorno.Mensagem = retornoCliente.Mensagem;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar cliente";
            }

            return retorno;
        }

        public Retorno InsertProduto(ProdutoCadastroDTO produto)
        {
            Retorno retorno = new Retorno();

            try
            {
                // The DTO goes into the ProcessoCadastroProduto constructor and Processar runs the
                // insert, so each product needs a new process object.
                Retorno retornoProduto = new ProcessoCadastroProduto(produto).Processar();
                if (retornoProduto.Sucesso)
                {
                    retorno.Sucesso = retornoProduto.Sucesso;
                    retorno.Mensagem = "Produto salvo com sucesso";
                }
                else
                {
                    // The process's own failure message is discarded in favour of this fixed text.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir produto";
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir ´produto";
            }

            return retorno;

        }

        public Retorno AlterarProduto(ProdutoCadastroDTO produtoDTO)
        {
            Retorno retorno = new Retorno();
            try
            {
                // The update goes straight to ProdutoBusiness.AlterarProduto rather than through a
                // process object, unlike InsertProduto.
                Retorno retornoCliente = new MibeTec.Produtos.ProdutoBusiness().AlterarProduto(produtoDTO);
                if (retornoCliente.Sucesso)
                {
                    retorno.Sucesso = retornoCliente.Sucesso;
                    retorno.Mensagem = "Produto alterado com sucesso";
                }
                else
                {
                    // A failed update reports this fixed text, and the business message is lost.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir produto";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir produto";
            }

            return retorno;

        }

        public Retorno<ProdutoCadastroDTO> SelectProdutoUpdate(int IdProduto)
        {
            Retorno<ProdutoCadastroDTO> retorno = new Retorno<ProdutoCadastroDTO>();
            try
            {
                // Loads one product as a ProdutoCadastroDTO, the same type InsertProduto and
                // AlterarProduto accept, so it can be edited and sent back.
                Retorno<ProdutoCadastroDTO> retornoproduto = new MibeTec.Produtos.ProdutoBusiness().SelectProduto(IdProduto);
                if (retornoproduto.Sucesso)
                    retorno.Data = retornoproduto.Data;
                else
                {
                    // Sucesso is forced to false; this equals the inner value, since the branch
                    // runs only on failure.
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoproduto.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar produto";
            }

            return retorno;
        }

        public Retorno<List<MarcaDTO>> SelectComboMarca(int IdEmpresa)
        {
            Retorno<List<MarcaDTO>> retorno = new Retorno<List<MarcaDTO>>();
            try
            {
                // Brand options are loaded per company by MarcaBusiness.
                Retorno<List<MarcaDTO>> select = new MarcaBusiness().SelectComboMarca(IdEmpresa);
                if (select.Sucesso)
                    retorno.Data = select.Data;
                else
                {
                    retorno.Sucesso = select.Sucesso;
                    retorno.Mensagem = select.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar marca";
            }
            return retorno;
        }

        public Retorno InsertUpdateMarca(int idEmpresa, MarcaDTO marca)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Insert or update is decided inside MarcaBusiness. On success Data, Sucesso and
                // Mensagem all pass through to the caller.
                Retorno ins = new MarcaBusiness().InsertUpdateMarca(idEmpresa, marca);
                if (ins.Sucesso)
                {
                    retorno.Data = ins.Data;
                    retorno.Sucesso = ins.Sucesso;
                    retorno.Mensagem = ins.Mensagem;
                }
                else
                {
                    // The business failure message is returned unchanged.
                    retorno.Sucesso = ins.Sucesso;
                    retorno.Mensagem = ins.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir marca";
            }
            return retorno;
        }

        public Retorno<List<SubCategoriaDTO>> SelectComboSubCategoria(int IdEmpresa)
        {
            Retorno<List<SubCategoriaDTO>> retorno = new Retorno<List<SubCategoriaDTO>>();
            try
            {
                // Subcategory options are requested with a company id, like the other combo lists.
                Retorno<List<SubCategoriaDTO>> select = new SubCategoriaBusiness().SelectComboSubCategoria(IdEmpresa);
                if (select.Sucesso)
                    retorno.Data = select.Data;
                else
                {
                    retorno.Sucesso = select.Sucesso;
                    retorno.Mensagem = select.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar subcategoria";
            }
            return retorno;
        }

        public Retorno InsertUpdateSubCategoria(int IdCategoria, SubCategoriaDTO subCategoria)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Unlike the other InsertUpdate methods, this one passes a category id where the
                // others pass a company id.
                Retorno ins = new SubCategoriaBusiness().InsertUpdateSubCategoria(IdCategoria, subCategoria);
                if (ins.Sucesso)
                {
                    // On success the caller receives the business layer's Data, Sucesso and
                    // Mensagem as they are.
                    retorno.Data = ins.Data;
                    retorno.Sucesso = ins.Sucesso;
                    retorno.Mensagem = ins.Mensagem;
                }
                else
                {
                    retorno.Sucesso = ins.Sucesso;
                    retorno.Mensagem = ins.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir subcategoria";
            }
            return retorno;
        }

        public Retorno<List<CategoriaDTO>> SelectComboCategoria(int IdEmpresa)
        {
            Retorno<List<CategoriaDTO>> retorno = new Retorno<List<CategoriaDTO>>();
            try
            {
                // Category options are loaded per company by CategoriaBusiness.
                Retorno<List<CategoriaDTO>> select = new CategoriaBusiness().SelectComboCategoria(IdEmpresa);
                if (select.Sucesso)
                    retorno.Data = select.Data;
                else
                {
                    retorno.Sucesso = select.Sucesso;
                    retorno.Mensagem = select.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar categoria";
            }
            return retorno;
        }

        public Retorno InsertUpdateCategoria(int IdEmpresa, CategoriaDTO categoria)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Insert or update is decided inside CategoriaBusiness from the company id and DTO
                // given.
                Retorno ins = new CategoriaBusiness().InsertUpdateCategoria(IdEmpresa, categoria);
                if (ins.Sucesso)
                {
                    retorno.Data = ins.Data;
                    retorno.Sucesso = ins.Sucesso;
                    retorno.Mensagem = ins.Mensagem;
                }
                else
                {
                    // On failure the business message reaches the caller; fixed text replaces it
                    // only when an exception is thrown.
                    retorno.Sucesso = ins.Sucesso;
                    retorno.Mensagem = ins.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir subcategoria";
            }
            return retorno;
        }
    }
}
