/*
 * Loads a product feed for company 66 into the catalogue. Insert turns one dynamic feed record
 * into a CargaProdutoCyvilia staging row, and each Carga* method reads the staging table to create
 * or reactivate families, categories, subcategories, products, the "ST" tax, per-state product
 * taxes and prices. Later steps find what earlier steps wrote by name, so the order matters:
 * categories before subcategories, and products and the "ST" tax before product taxes. Carga runs
 * only the product part: it deactivates the company's type-700 products and then lets CargaProduto
 * reactivate or create those still in the feed.
 */
using QualeMex.Base;
using WellaNix.Base;
using WellaNix.Cargas.Cyvilia;
using WellaNix.Pedidos;
using WellaNix.Produtos;
using ZenraVel.Retornos;
using BelreVik.Cargas.Cyvilia;
using BelreVik.Pedidos;
using BelreVik.Produtos;
using System;
using System.Linq;
using MibeTec.Base;

namespace MibeTec.Cargas.Cyvilia
{
    /// <summary>
    /// Two phases. Insert stages one feed row at a time into CargaProdutoCyvilia. The Carga* steps
    /// then read the whole staging table and upsert catalogue rows for IdEmpresa 66. Each step
    /// opens its own context, catches its own exceptions and reports through Retorno, so a failing
    /// step does not stop the caller from running the next one.
    /// </summary>
    public class CargaProdutoBusiness : BaseBusiness<BaseDTO>
    {
        /// <summary>
        /// The repositories are used only to insert new rows. Updates change entities tracked by
        /// the method's own contexto and are committed with contexto.SaveChanges.
        /// </summary>
        private readonly CargaProdutoCyviliaRepositorio _cargaProdutoCyviliaRepositorio;
        private readonly ProdutoRepositorio _produtoRepositorio;
        private readonly ImpostoRepositorio _impostoRepositorio;
        private readonly ProdutoImpostoRepositorio _produtoImpostoRepositorio;
        private readonly FamiliaRepositorio _familiaRepositorio;
        private readonly CategoriaRepositorio _categoriaRepositorio;
        private readonly SubCategoriaRepositorio _subCategoriaRepositorio;
        private readonly ProdutoPrecoRepositorio _produtoPrecoRepositorio;

        /// <summary>
        /// Each instance builds its own repository objects, and the Carga* methods share no state
        /// between calls other than these.
        /// </summary>
        public CargaProdutoBusiness()
        {
            _cargaProdutoCyviliaRepositorio = new CargaProdutoCyviliaRepositorio();
            _produtoRepositorio = new ProdutoRepositorio();
            _impostoRepositorio = new ImpostoRepositorio();
            _produtoImpostoRepositorio = new ProdutoImpostoRepositorio();
            _familiaRepositorio = new FamiliaRepositorio();
            _categoriaRepositorio = new CategoriaRepositorio();
            _subCategoriaRepositorio = new SubCategoriaRepositorio();
            _produtoPrecoRepositorio = new ProdutoPrecoRepositorio();
        }

        /// <summary>
        /// Stages one feed record. The record is dynamic, so a missing or misspelled member fails
        /// only at run time, inside the try, and is reported through Retorno rather than thrown.
        /// </summary>
        public Retorno Insert(dynamic ProdutoImposto)
        {
            var retorno = new Retorno();
            try
            {
                using (var contexto = new SydeRo.Context())
                {
                    // Unlike the Carga* inserts, this Save receives the method's contexto. A null
                    // result counts as failure, and the message carries the whole record
                    // serialized to JSON so the failing input can be found.
                    var excluir = _cargaProdutoCyviliaRepositorio.Save(contexto, InsertEntidade(ProdutoImposto));
                    if (excluir == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "CargaCyviliaProdutoImposto - " + (new System.Web.Script.Serialization.JavaScriptSerializer()).Serialize(ProdutoImposto);
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // Conversion errors from InsertEntidade also end up here. For example, per_icms_st
                // = "abc" raises a FormatException, and both its message and the record go into
                // Mensagem.
                retorno.Mensagem = "CargaCyviliaProdutoImposto - Message: " + ex.Message + " - " + (new System.Web.Script.Serialization.JavaScriptSerializer()).Serialize(ProdutoImposto);
            }
            return retorno;
        }

        /// <summary>
        /// Maps the feed's snake_case members onto the staging entity one by one. Any member it
        /// reads must exist on the record, or the dynamic binder throws.
        /// </summary>
        private CargaProdutoCyvilia InsertEntidade(dynamic ProdutoImposto)
        {
            var cargaProdutoCyvilia = new CargaProdutoCyvilia();

            // Text members are read through ToString on the dynamic value, so a numeric id_produto
            // such as 1234 is stored as the string "1234".
            cargaProdutoCyvilia.IdProduto = Convert.ToString(ProdutoImposto.id_produto.ToString());
            // Convert.ToInt32 and Convert.ToDecimal accept numbers or numeric strings. Strings are
            // parsed with the current thread culture, so a decimal comma or point in the feed must
            // match it.
            cargaProdutoCyvilia.IdTabela = Convert.ToInt32(ProdutoImposto.id_tabela);
            cargaProdutoCyvilia.PerIcmsST = Convert.ToDecimal(ProdutoImposto.per_icms_st);
            cargaProdutoCyvilia.Preco = Convert.ToDecimal(ProdutoImposto.preco_prod);
            cargaProdutoCyvilia.Produto = Convert.ToString(ProdutoImposto.descricao.ToString());          
            cargaProdutoCyvilia.Categoria = Convert.ToString(ProdutoImposto.categoria.ToString());
            cargaProdutoCyvilia.Familia = Convert.ToString(ProdutoImposto.familia.ToString());
            cargaProdutoCyvilia.SubCategoria = Convert.ToString(ProdutoImposto.subcategoria.ToString());
            cargaProdutoCyvilia.UF = Convert.ToString(ProdutoImposto.uf.ToString());
            cargaProdutoCyvilia.ValorAliquotaIcmsCF = Convert.ToDecimal(ProdutoImposto.v_aliq_icms_cf);
            cargaProdutoCyvilia.ValorAliquotaIcmsProp = Convert.ToDecimal(ProdutoImposto.v_aliq_icms_prop);
            cargaProdutoCyvilia.ValorBaseST = Convert.ToDecimal(ProdutoImposto.v_base_st);
            cargaProdutoCyvilia.ValorPerBaseIcms = Convert.ToDecimal(ProdutoImposto.v_per_base_icms);
            cargaProdutoCyvilia.ValorPerBaseIcmsCF = Convert.ToDecimal(ProdutoImposto.v_per_base_icms_cf);
            // Only the two weights are null-guarded and become 0. The other numeric members are
            // converted as they come.
            cargaProdutoCyvilia.PesoLiquido = Convert.ToDecimal(ProdutoImposto.peso_liquido == null ? 0 : ProdutoImposto.peso_liquido);
            cargaProdutoCyvilia.PesoBruto = Convert.ToDecimal(ProdutoImposto.peso_bruto == null ? 0 : ProdutoImposto.peso_bruto);
            // Varejo and Industria are assigned without conversion, so the runtime value must
            // already fit the property type. CargaProduto later uses Industria to choose between
            // family 117 and 116.
            cargaProdutoCyvilia.Varejo = ProdutoImposto.Varejo;
            cargaProdutoCyvilia.Industria = ProdutoImposto.Industria;

            // Staged rows are always written as active. Nothing in this class reads Ativo back
            // from the staging table.
            cargaProdutoCyvilia.Ativo = true;
            // Convert.ToDateTime with a DateTime argument returns that same value, so the stored
            // timestamp is the server's local DateTime.Now. The same pattern sets every
            // DataInclusao and DataAtualizacao below.
            cargaProdutoCyvilia.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return cargaProdutoCyvilia;
        }

        /// <summary>
        /// Runs the product part of the load in two steps. It does not call CargaFamilia,
        /// CargaCategoria, CargaSubCategoria, CargaImposto or CargaProdutoImposto, so a caller
        /// needing those must run them itself.
        /// </summary>
        public Retorno Carga()
        {
            var retorno = new Retorno();
            try
            {
                using (var contexto = new SydeRo.Context())
                {
                    // Deactivation runs first so that, once CargaProduto has reactivated every
                    // product it finds in the feed, any type-700 product missing from the feed
                    // stays inactive. If deactivation fails, CargaProduto is not run.
                    retorno = InativaEntidades();
                    if (!retorno.Sucesso)
                        return retorno;
                    retorno = CargaProduto();
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaProdutoImposto";
            }
            return retorno;
        }

        /// <summary>
        /// Sets Ativo = false and stamps DataAtualizacao on every product that a load can own.
        /// </summary>
        public Retorno InativaEntidades()
        {
            var retorno = new Retorno();
            try
            {
                using (var contexto = new SydeRo.Context())
                {
                    // The filter matches the IdEmpresa and IdTipoProduto values that CargaProduto
                    // gives to new products, so each run starts with all previously loaded
                    // products inactive.
                    var produtos = contexto.Produto.Where(w => w.IdEmpresa == 66 && w.IdTipoProduto == 700).ToList();
                    if (produtos.Any())
                    {
                        foreach (var produto in produtos)
                        {
                            produto.Ativo = false;
                            produto.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                            // SaveChanges runs once per product. If it fails partway, the products
                            // already saved stay inactive, the rest keep their old state, and the
                            // step reports failure.
                            contexto.SaveChanges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaProdutoImposto";
            }
            return retorno;
        }

        /// <summary>
        /// Upserts one Familia per distinct Familia value in the staging table, matched by exact
        /// name within company 66. Existing families are reactivated and new ones are inserted
        /// through the repository.
        /// </summary>
        public Retorno CargaFamilia()
        {
            var retorno = new Retorno();
            try
            {
                using (var contexto = new SydeRo.Context())
                {
                    // Distinct is applied to the whole staging table. If 500 staged rows share
                    // three family names, the loop runs three times.
                    var familias = contexto.CargaProdutoCyvilias.Select(s => s.Familia).Distinct().ToList();

                    if (familias.Any())
                    {
                        foreach (var item in familias)
                        {
                            // The match ignores Ativo, so an inactive family with the same name is
                            // reactivated instead of being duplicated.
                            var familia = contexto.Familias.Where(w => w.IdEmpresa == 66 && w.Nome == item).FirstOrDefault();

                            if (familia != null)
                            {
                                familia.Nome = item;
                                familia.Ativo = true;
                                familia.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                                contexto.SaveChanges();
                            }
                            else
                            {
                                Familia fam = new Familia();
                                fam.Nome = item;
                                fam.IdEmpresa = 66;
                                fam.Ativo = true;
                                fam.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                                _familiaRepositorio.Save(fam);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaProduto";
            }
            return retorno;
        }

        /// <summary>
        /// Same pattern as CargaFamilia for categories, except that Descricao is set to the name as
        /// well. CargaSubCategoria depends on this step, because it looks up categories that are
        /// active and named as in the feed.
        /// </summary>
        public Retorno CargaCategoria()
        {
            var retorno = new Retorno();
            try
            {
                using (var contexto = new SydeRo.Context())
                {
                    var categorias = contexto.CargaProdutoCyvilias.Select(s => s.Categoria).Distinct().ToList();

                    if (categorias.Any())
                    {
                        foreach (var item in categorias)
                        {
                            var categoria = contexto.Categorias.Where(w => w.IdEmpresa == 66 && w.Nome == item).FirstOrDefault();

                            if (categoria != null)
                            {
                                categoria.Nome = item;
                                categoria.Descricao = item;
                                categoria.Ativo = true;
                                categoria.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                                contexto.SaveChanges();
                            }
                            else
                            {
                                Categoria cat = new Categoria();
                                cat.Nome = item;
                                cat.Descricao = item;
                                cat.IdEmpresa = 66;
                                cat.Ativo = true;
                                cat.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                                _categoriaRepositorio.Save(cat);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaProduto";
            }
            return retorno;
        }

        /// <summary>
        /// Upserts one subcategory per distinct (SubCategoria, Categoria) pair and attaches it to
        /// the active category of that name.
        /// </summary>
        public Retorno CargaSubCategoria()
        {
            var retorno = new Retorno();
            try
            {
                using (var contexto = new SydeRo.Context())
                {
                    // The key is the pair, so the same subcategory name under two categories gives
                    // two subcategory rows.
                    var subCategorias = contexto.CargaProdutoCyvilias.Select(s => new { s.SubCategoria, s.Categoria }).Distinct().ToList();

                    if (subCategorias.Any())
                    {
                        foreach (var item in subCategorias)
                        {
                            var subCategoria = item.SubCategoria;

                            // A pair with no subcategory falls back to the category name. For
                            // example, (SubCategoria = null, Categoria = "X") upserts a
                            // subcategory "X" under category "X".
                            if (string.IsNullOrEmpty(item.SubCategoria))
                            {
                                subCategoria = item.Categoria;
                            }

                            // The category must already exist and be active, which CargaCategoria
                            // ensures. If it does not, FirstOrDefault returns null, .Id throws,
                            // and the outer catch ends the whole step, leaving the remaining pairs
                            // unprocessed.
                            var idCategoria = contexto.Categorias.Where(w => w.IdEmpresa == 66 && w.Ativo && w.Nome == item.Categoria).FirstOrDefault().Id;

                            // Subcategories are matched by parent category and name, without
                            // regard to Ativo, so an inactive match is reactivated.
                            var categoria = contexto.SubCategoria.Where(w => w.IdCategoria == idCategoria && w.Nome == subCategoria).FirstOrDefault();

                            if (categoria != null)
                            {
                                categoria.Nome = subCategoria;
                                categoria.Ativo = true;
                                categoria.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                                contexto.SaveChanges();
                            }
                            else
                            {
                                SubCategoria cat = new SubCategoria();
                                cat.Nome = subCategoria;
                                cat.IdCategoria = idCategoria;
                                cat.Ativo = true;
                                cat.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                                _subCategoriaRepositorio.Save(cat);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaProduto";
            }
            return retorno;
        }

        /// <summary>
        /// Upserts products from the staging table. Existing products are matched by name, code and
        /// a family chosen from the Industria flag. Matches are reactivated, and the rest are
        /// created under fixed company, type, brand and subcategory values.
        /// </summary>
        public Retorno CargaProduto()
        {
            var retorno = new Retorno();
            try
            {
                using (var contexto = new SydeRo.Context())
                {
                    // Rows that differ only in price, tax or UF collapse into one item. Rows for
                    // the same product with different PesoLiquido, Varejo or classification give
                    // separate items, and each one updates the same product in turn, so the last
                    // item read sets Peso.
                    var produtos = contexto.CargaProdutoCyvilias.Select(s => new { s.Produto, s.IdProduto, s.SubCategoria, s.Categoria, s.Familia, s.PesoLiquido, s.Varejo, s.Industria }).Distinct().ToList();

                    if (produtos.Any())
                    {
                        foreach (var item in produtos)
                        {
                            Produto produto;

                            // Industria decides the family: true uses 117 and false uses 116. A
                            // product whose Industria flag changes between loads is not found
                            // under its old family, so a new product is created, and the old one
                            // stays inactive after InativaEntidades.
                            if (item.Industria)
                            {
                                produto = contexto.Produto.Where(w => w.IdEmpresa == 66 && w.Nome == item.Produto && w.Codigo == item.IdProduto && w.IdFamilia == 117).FirstOrDefault();
                            }
                            else
                            {
                                produto = contexto.Produto.Where(w => w.IdEmpresa == 66 && w.Nome == item.Produto && w.Codigo == item.IdProduto && w.IdFamilia == 116).FirstOrDefault();
                            }

                            // Setting Ativo = true here reverses InativaEntidades for every
                            // product still in the feed. Nome and Codigo are rewritten with the
                            // values they were matched on, and only Peso and the family can
                            // actually change.
                            if (produto != null)
                            {
                                produto.Nome = item.Produto;
                                produto.Codigo = item.IdProduto;
                                produto.Peso = item.PesoLiquido;
                                produto.Ativo = true;

                                if (item.Industria)
                                {
                                    produto.IdFamilia = 117;
                                }
                                else
                                {
                                    produto.IdFamilia = 116;
                                }

                                produto.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                                contexto.SaveChanges();
                            }
                            else
                            {
                                try
                                {
                                    // New products always go to the "Produtos Cyvilia"
                                    // subcategory of the active "Cyvilia Agroindustrial"
                                    // category. The feed's Categoria and SubCategoria are ignored
                                    // here. If either is missing, .Id throws, and the inner catch
                                    // skips only this product before moving to the next item.
                                    var idCategoria = contexto.Categorias.FirstOrDefault(w => w.IdEmpresa == 66 && w.Nome == "Cyvilia Agroindustrial" && w.Ativo).Id;
                                    var idSubCategoria = contexto.SubCategoria.FirstOrDefault(w => w.Ativo && w.Nome == "Produtos Cyvilia" && w.IdCategoria == idCategoria).Id;

                                    Produto pro = new Produto();
                                    pro.Nome = item.Produto;
                                    pro.Codigo = item.IdProduto;
                                    pro.IdSubCategoria = idSubCategoria;
                                    if (item.Industria)
                                    {
                                        pro.IdFamilia = 117;
                                    }
                                    else
                                    {
                                        pro.IdFamilia = 116;
                                    }
                                    pro.IdEmpresa = 66;
                                    // IdTipoProduto 700 with IdEmpresa 66 puts the new product in
                                    // the set that InativaEntidades deactivates on the next Carga.
                                    pro.IdTipoProduto = 700;
                                    pro.IdMarca = 339;
                                    pro.Peso = item.PesoLiquido;                                        
                                    pro.Ativo = true;
                                    pro.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                                    _produtoRepositorio.Save(pro);
                                }
                                catch(Exception ex)
                                {
                                    // A failed insert marks the whole result as failed, but the
                                    // loop goes on. Each later failure overwrites Mensagem, so
                                    // only the last error message is returned.
                                    retorno.Sucesso = false;
                                    retorno.Mensagem = "CargaCyviliaProduto - Message: " + ex.Message;

                                }                                
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaProduto";
            }
            return retorno;
        }

        /// <summary>
        /// Makes sure company 66 has an active tax named "ST", reactivating nothing and inserting
        /// one when none is found. CargaProdutoImposto relies on this row.
        /// </summary>
        public Retorno CargaImposto()
        {
            var retorno = new Retorno();
            try
            {
                using (var contexto = new SydeRo.Context())
                {
                    // Only active "ST" rows are matched. If the only "ST" row for the company is
                    // inactive, a new one is inserted rather than the old one being reactivated.
                    var imposto = contexto.Impostos.Where(w => w.IdEmpresa == 66 && w.Ativo && w.Nome == "ST").FirstOrDefault();

                    if (imposto != null)
                    {
                        imposto.Nome = "ST";
                        imposto.Descricao = "ST";
                        imposto.IdEmpresa = 66;
                        imposto.Ativo = true;
                        imposto.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                        contexto.SaveChanges();
                    }
                    else
                    {
                        Imposto imp = new Imposto();
                        imp.Nome = "ST";
                        imp.Descricao = "ST";
                        imp.IdEmpresa = 66;
                        imp.Ativo = true;
                        imp.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        _impostoRepositorio.Save(imp);
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaProdutoImposto";
            }
            return retorno;
        }

        /// <summary>
        /// Upserts one ProdutoImposto per product and UF for the "ST" tax, copying the ICMS-ST
        /// percentage and the price-table id from each staging row.
        /// </summary>
        public Retorno CargaProdutoImposto()
        {
            var retorno = new Retorno();
            try
            {
                using (var contexto = new SydeRo.Context())
                {
                    // Reads every staging row, so the loop runs once per staged feed record.
                    var produtosImpostos = contexto.CargaProdutoCyvilias.Distinct().ToList();

                    if (produtosImpostos.Any())
                    {
                        // Runs only when there are staging rows, and needs the active "ST" tax
                        // from CargaImposto. Without it, .Id throws before the loop, and the step
                        // writes nothing and reports failure.
                        int idImposto = contexto.Impostos.Where(w => w.IdEmpresa == 66 && w.Ativo && w.Nome == "ST").FirstOrDefault().Id;

                        foreach (var item in produtosImpostos)
                        {
                            // Products are matched by name alone among active ones, so this step
                            // must follow CargaProduto, which reactivates them. Staging rows whose
                            // product is not found are skipped without any error.
                            var produto = contexto.Produto.Where(w => w.IdEmpresa == 66 && w.Ativo && w.Nome == item.Produto).FirstOrDefault();

                            if (produto != null)
                            {
                                // The key is product, tax and UF. A product staged for two states,
                                // such as SP and RJ, gets two rows. When a row for the key already
                                // exists, each staging row with that key rewrites it in turn, so
                                // the last one read sets Porcentagem and IdTabelaPreco.
                                var produtoImposto = contexto.ProdutoImpostos.Where(w => w.IdProduto == produto.Id && w.IdImposto == idImposto && w.UF == item.UF).FirstOrDefault();

                                if (produtoImposto != null)
                                {
                                    produtoImposto.IdProduto = produto.Id;
                                    produtoImposto.IdImposto = idImposto;
                                    produtoImposto.Porcentagem = item.PerIcmsST;
                                    produtoImposto.UF = item.UF;
                                    produtoImposto.IdTabelaPreco = item.IdTabela;
                                    produtoImposto.Ativo = true;
                                    produtoImposto.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                                    contexto.SaveChanges();
                                }
                                else
                                {
                                    ProdutoImposto proImp = new ProdutoImposto();
                                    proImp.IdProduto = produto.Id;
                                    proImp.IdImposto = idImposto;
                                    proImp.Porcentagem = item.PerIcmsST;
                                    proImp.UF = item.UF;
                                    proImp.IdTabelaPreco = item.IdTabela;
                                    proImp.Ativo = true;
                                    proImp.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                                    _produtoImpostoRepositorio.Save(proImp);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaProdutoImposto";
            }
            return retorno;
        }

        /// <summary>
        /// Upserts a single price row per product, using the staged Preco for the minimum, maximum
        /// and ideal values alike.
        /// </summary>
        private Retorno CargaProdutoPreco()
        {
            var retorno = new Retorno();
            try
            {
                using (var contexto = new SydeRo.Context())
                {
                    // Distinct is taken over (Produto, Preco). A product staged at two prices, for
                    // example from two price tables, gives two items that write the same price row
                    // one after the other.
                    var cargaProdutosPrecos = contexto.CargaProdutoCyvilias.Select(s => new { s.Produto, s.Preco }).Distinct().ToList();

                    if (cargaProdutosPrecos.Any())
                    {
                        foreach (var item in cargaProdutosPrecos)
                        {
                            var produto = contexto.Produto.Where(w => w.IdEmpresa == 66 && w.Ativo && w.Nome == item.Produto).FirstOrDefault();

                            if (produto != null)
                            {
                                // Only the first ProdutoPreco found for the product is considered,
                                // with no check on Ativo or on a price table.
                                var produtoPreco = contexto.ProdutoPrecos.Where(w => w.IdProduto == produto.Id).FirstOrDefault();

                                if (produtoPreco != null)
                                {
                                    produtoPreco.IdProduto = produto.Id;
                                    // Preco = 10.50 sets ValorMinimo, ValorMaximo and ValorIdeal
                                    // all to 10.50, so the range has no width.
                                    produtoPreco.ValorMinimo = item.Preco;
                                    produtoPreco.ValorMaximo = item.Preco;
                                    produtoPreco.ValorIdeal = item.Preco;
                                    produtoPreco.Ativo = true;
                                    produtoPreco.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                                    contexto.SaveChanges();
                                }
                                else
                                {
                                    ProdutoPreco produtPreco = new ProdutoPreco();
                                    produtPreco.IdProduto = produto.Id;
                                    produtPreco.IdProduto = produto.Id;
                                    produtPreco.ValorMinimo = item.Preco;
                                    produtPreco.ValorMaximo = item.Preco;
                                    produtPreco.ValorIdeal = item.Preco;
                                    produtPreco.Ativo = true;
                                    produtPreco.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                                    _produtoPrecoRepositorio.Save(produtPreco);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaProdutoImposto";
            }
            return retorno;
        }        
    }
}
