using System;
using System.Collections.Generic;
using System.Linq;
using SydeRo;
using ZenraVel.Retornos;

namespace MibeTec.Global
{
    /// <summary>
    /// Loads a spreadsheet list of subcategories inside one transaction; the indicator is always 0 and the
    /// reference date is always now.
    /// </summary>
    public class ProcessoCargaSubCategoria : ProcessoGame
    {
        List<QualeMex.Global.CargaSubCategoriaDTO> ListaSubCategoria { get; set; }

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

        public ProcessoCargaSubCategoria(List<QualeMex.Global.CargaSubCategoriaDTO> listaSubCategoria)
        {
            ListaSubCategoria = listaSubCategoria;
        }

        /// <summary>
        /// No validation step; Processo runs on any list.
        /// </summary>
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
                    SalvarSubCategoriaUsuario(context, ListaSubCategoria, retorno);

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
        /// Inserts each subcategory not already active under its category with the same name,
        /// stopping at the first failed insert. The category is found by its code in the
        /// company; an unknown code fails the load.
        /// </summary>
        public void SalvarSubCategoriaUsuario(Context context, List<QualeMex.Global.CargaSubCategoriaDTO> listaSubCategoria, Retorno retorno)
        {
            foreach (var SubCategoria in listaSubCategoria)
            {
                QualeMex.Global.SubCategoriaCadastroDTO subCategoriaPlanilha = new QualeMex.Global.SubCategoriaCadastroDTO();

                subCategoriaPlanilha.Codigo = SubCategoria.Codigo;

                subCategoriaPlanilha.Nome = SubCategoria.Nome;

                subCategoriaPlanilha.Descricao = SubCategoria.Descricao;

                WellaNix.Produtos.Categoria Categoria = context.Categorias.Where(s => s.IdEmpresa == SubCategoria.IdEmpresa && s.Codigo == SubCategoria.Codigo_Categoria).FirstOrDefault();

                if (Categoria == null)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Categoria não encontrada: " + SubCategoria.Codigo_Categoria;

                    return;
                }

                subCategoriaPlanilha.IdCategoria = Categoria.Id;

                if (context.SubCategoria.Where(s => s.IdCategoria == Categoria.Id && s.Nome == SubCategoria.Nome && s.Ativo).Count() == 0)
                {
                    var insertSubCategoriaUsuario = new MibeTec.Produtos.SubCategoriaBusiness().InsertSubCategoriaCadastro(context, subCategoriaPlanilha);

                    if (!insertSubCategoriaUsuario.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = insertSubCategoriaUsuario.Mensagem;

                        return;
                    }
                }
            }
        }
    }
}
