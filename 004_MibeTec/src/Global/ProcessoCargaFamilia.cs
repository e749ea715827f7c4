using System;
using System.Collections.Generic;
using System.Linq;
using SydeRo;
using ZenraVel.Retornos;

namespace MibeTec.Global
{
    /// <summary>
    /// Loads a spreadsheet list of families inside one transaction; the indicator is always 0 and the
    /// reference date is always now.
    /// </summary>
    public class ProcessoCargaFamilia : ProcessoGame
    {
        List<QualeMex.Global.CargaFamiliaDTO> ListaFamilia { get; set; }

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

        public ProcessoCargaFamilia(List<QualeMex.Global.CargaFamiliaDTO> listaFamilia)
        {
            ListaFamilia = listaFamilia;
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
                    SalvarFamiliaUsuario(context, ListaFamilia, retorno);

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
        /// Inserts each family not already active for the company with the same name, stopping at
        /// the first failed insert.
        /// </summary>
        public void SalvarFamiliaUsuario(Context context, List<QualeMex.Global.CargaFamiliaDTO> listaFamilia, Retorno retorno)
        {
            foreach (var Familia in listaFamilia)
            {
                QualeMex.Global.FamiliaCadastroDTO familiaPlanilha = new QualeMex.Global.FamiliaCadastroDTO();

                familiaPlanilha.Codigo = Familia.Codigo;

                familiaPlanilha.Nome = Familia.Nome;

                familiaPlanilha.IdEmpresa = Familia.IdEmpresa;

                if (context.Familias.Where(s => s.IdEmpresa == Familia.IdEmpresa && s.Nome == Familia.Nome && s.Ativo).Count() == 0)
                {
                    var insertFamiliaUsuario = new MibeTec.Produtos.FamiliaBusiness().InsertFamiliaCadastro(context, familiaPlanilha);

                    if (!insertFamiliaUsuario.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = insertFamiliaUsuario.Mensagem;

                        return;
                    }
                }
            }
        }
    }
}
