/*
 * Saves one action plan as a ProcessoGame step and guards against repeats by its GUID. Processo
 * first asks GuidRepositorio whether a plan with that GUID exists. If one does, it sets
 * GUIDExistente and reports success without writing anything. Otherwise PlanoAcaoBusiness inserts
 * the plan inside a transaction on a fresh Context. Its success flag, message and data are then
 * copied into the caller's retorno.
 */
using AutoMapper;
using MibeTec.Base;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Retornos;
using SydeRo;
using System;
using System.Data.Entity;
using WellaNix.Base;
using System.Web.Script.Serialization;
using BelreVik.Global;
using BelreVik.Base;
using ZenraVel;
using QualeMex.Base;

namespace MibeTec.Global
{
    public class ProcessoPlanoAcao : ProcessoGame
    {
        public int IdJsonRetorno { get; set; }

        public int IdPlanoAcao { get; set; }

        public override int IdIndicador { get => 0; set => value = 0; }
        public override DateTime DataReferencia { get => DateTime.Now; set => value = DateTime.Now; }
        private PlanoAcaoDTO PlanoAcao { get; set; }
        public override void ValidarProcesso(Retorno retorno)
        {
        }

        public ProcessoPlanoAcao(PlanoAcaoDTO planoAcao)
        {
            this.PlanoAcao = planoAcao;
        }

        public override void Processo(Retorno retorno)
        {
            using (Context context = new Context())
            {
                GuidRepositorio guidRepositorio = new GuidRepositorio();
                // The duplicate check runs before any transaction opens. A resent plan ends with
                // Sucesso true and nothing written, and GUIDExistente is then the only sign that
                // it was skipped.
                if (guidRepositorio.ExistePlanoAcao(PlanoAcao.GUID))
                {
                    GUIDExistente = true;
                    retorno.Sucesso = true;
                    return;
                }

                using (var transaction = context.Database.BeginTransaction())
                {
                    InsertPlanoAcao(context, PlanoAcao, retorno);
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
        /// On success the business call's string result goes into retorno.Data, where the caller
        /// can read it after Processo.
        /// </summary>
        private void InsertPlanoAcao(Context context, PlanoAcaoDTO planoAcao, Retorno retorno)
        {
            Retorno<string> retornarPlanoAcao = new PlanoAcaoBusiness().InsertPlanoAcao(context, planoAcao);

            if(!retornarPlanoAcao.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornarPlanoAcao.Mensagem;
                return;
            }

            retorno.Sucesso = retornarPlanoAcao.Sucesso;
            retorno.Mensagem = retornarPlanoAcao.Mensagem;
            retorno.Data = retornarPlanoAcao.Data;
            return;
        }
    }
}
