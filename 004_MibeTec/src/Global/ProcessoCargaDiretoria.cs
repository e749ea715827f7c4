/*
 * Bulk-loads directorate rows the same way as the channel load. One Context and one transaction
 * are opened in Processo, and each row not yet present goes through
 * DiretoriaBusiness.InsertDiretoriaCadastro on that Context. The result is shared through retorno.
 * The first failure copies the business message, which may be the raw exception text, and stops
 * the loop so the whole load is rolled back. Directorates loaded here are what
 * ProcessoCargaRegional later finds by Codigo.
 */
using SydeRo;
using WellaNix.Base;
using WellaNix.Global;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MibeTec.Global
{
    public class ProcessoCargaDiretoria : ProcessoGame
    {
        public int IdDiretoria { get; set; }

        private List<QualeMex.Global.CargaDiretoriaDTO> ListaDiretoria { get; set; }
        /// <summary>
        /// Fixed values: IdIndicador reads as 0 and DataReferencia as the current time, regardless
        /// of assignment.
        /// </summary>
        public override int IdIndicador { get => 0; set => value = 0; }
        public override DateTime DataReferencia { get => DateTime.Now; set => value = DateTime.Now; }
        public ProcessoCargaDiretoria(List<QualeMex.Global.CargaDiretoriaDTO> listaDiretoria)
        {
            this.ListaDiretoria = listaDiretoria;
        }
        public override void ValidarProcesso(Retorno retorno)
        {
        }

        public override void Processo(Retorno retorno)
        {
            using (var context = new Context())
            {
                using (var transaction = context.Database.BeginTransaction())
                {
                    // Salvando Auxiliares 
                    SalvarDiretoriaUsuario(context, ListaDiretoria, retorno);
                    // Commit happens only when no row failed; otherwise every directorate inserted
                    // earlier in this load is rolled back with the transaction.
                    if(!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    transaction.Commit();
                }
            }
        }

        public void SalvarDiretoriaUsuario(Context context, List<QualeMex.Global.CargaDiretoriaDTO> listaDiretoria, Retorno retorno)
        {
            foreach (var Diretoria in listaDiretoria)
            {
                QualeMex.Global.DiretoriaCadastroDTO DiretoriaCadastro = new QualeMex.Global.DiretoriaCadastroDTO();
                DiretoriaCadastro.Codigo = Diretoria.Codigo;
                DiretoriaCadastro.Nome = Diretoria.Nome;
                DiretoriaCadastro.Descricao = Diretoria.Descricao;
                DiretoriaCadastro.Codigo = Diretoria.Codigo;
                DiretoriaCadastro.IdEmpresa = Diretoria.IdEmpresa;

                // Duplicates are judged by company, Nome and Ativo. A row whose name matches an
                // active directorate is skipped even if its Codigo differs.
                if (context.Diretorias.Where(s => s.IdEmpresa == Diretoria.IdEmpresa && s.Nome == Diretoria.Nome && s.Ativo).Count() == 0)
                {
                    Retorno<int> retornartotalizacaoItem = new DiretoriaBusiness().InsertDiretoriaCadastro(context, DiretoriaCadastro);
                    if(!retornartotalizacaoItem.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = retornartotalizacaoItem.Mensagem;
                        return;
                    }
                }
            }
        }
    }

}
