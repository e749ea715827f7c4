/*
 * Bulk-loads channel rows as a ProcessoGame step. Processo opens a Context and a transaction, and
 * SalvarCanalUsuario inserts each row through CanalBusiness on that same Context. The transaction
 * commits only if the shared retorno still reports success. A row is skipped when its company
 * already has an active channel with the same name. The first failed insert stops the loop, and
 * its message is copied into retorno, which makes Processo roll back.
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
    public class ProcessoCargaCanal : ProcessoGame
    {
        public int IdCanal { get; set; }

        private List<QualeMex.Global.CargaCanalDTO> ListaCanal { get; set; }
        /// <summary>
        /// Reads always give 0 here and the current time for DataReferencia, whatever is assigned.
        /// </summary>
        public override int IdIndicador { get => 0; set => value = 0; }
        public override DateTime DataReferencia { get => DateTime.Now; set => value = DateTime.Now; }
        public ProcessoCargaCanal(List<QualeMex.Global.CargaCanalDTO> listaCanal)
        {
            this.ListaCanal = listaCanal;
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
                    SalvarCanalUsuario(context, ListaCanal, retorno);
                    // retorno is the same object that SalvarCanalUsuario fills in, so a failure
                    // inside the loop is seen here. It rolls back the transaction that the earlier
                    // inserts of this load ran in.
                    if(!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// An empty list skips the loop, leaves retorno untouched and commits nothing new.
        /// </summary>
        public void SalvarCanalUsuario(Context context, List<QualeMex.Global.CargaCanalDTO> listaCanal, Retorno retorno)
        {
            foreach (var Canal in listaCanal)
            {
                QualeMex.Global.CanalCadastroDTO canalcadastro = new QualeMex.Global.CanalCadastroDTO();
                canalcadastro.Codigo = Canal.Codigo;
                canalcadastro.Nome = Canal.Nome;
                canalcadastro.Descricao = Canal.Descricao;
                canalcadastro.Codigo = Canal.Codigo;
                canalcadastro.IdEmpresa = Canal.IdEmpresa;

                // Only company, name and Ativo are compared. An inactive channel with the same
                // name does not block a new insert, and Codigo is not checked.
                if (context.Canals.Where(s => s.IdEmpresa == Canal.IdEmpresa && s.Nome == Canal.Nome && s.Ativo).Count() == 0)
                {
                    Retorno<int> retornartotalizacaoItem = new CanalBusiness().InsertCanalCadastro(context, canalcadastro);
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
