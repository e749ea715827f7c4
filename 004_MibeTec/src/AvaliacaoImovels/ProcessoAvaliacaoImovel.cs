/*
 * Imports one property evaluation keyed by its GUID and evaluation type, with its clients and each
 * client's questionnaires, and answers with the evaluation's return data. A known GUID skips all
 * writes, looks up the stored Id and still fills retorno.Data, so a resend gets the same kind of
 * answer as the first send. New data is inserted top-down on one Context inside one transaction,
 * which is rolled back at the first failure. Generated Ids are held in instance properties that
 * later steps read as parent keys.
 */
using MibeTec.Global;
using SydeRo;
using ZenraVel.Enums;
using ZenraVel.Retornos;
using MibeTec.AvaliacaoImovels;
using QualeMex.AvaliacaoImovels;
using BelreVik.Base;
using BelreVik.Global;
using System;
using MibeTec.Avaliacoes;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using WellaNix.Avaliacoes;
using BelreVik.Avaliacoes;
using System.Data.Entity;

namespace MibeTec.AvaliacaoImovels
{
    public class ProcessoAvaliacaoImovel : ProcessoGame
    {
       public int IdJsonRetorno { get; set; }

        public int IdAvaliacaoImovel { get; set; }

        public int IdAvaliacaoImovelCliente { get; set; }

        public int IdTipoAvaliacaoImovel { get; set; }

        AvaliacaoImovelDTO AvaliacaoImovel { get; set; }

        public override int IdIndicador { get { return 0; } set { } }

        public override System.DateTime DataReferencia { get { return System.DateTime.Now; } set { } }

        public override void ValidarProcesso(Retorno retorno)
        {
          
        }

        /// <summary>
        /// IdExecutor and IdTipoAvaliacaoImovel are copied from the DTO here, so the DTO must be
        /// non-null at construction.
        /// </summary>
        public ProcessoAvaliacaoImovel(AvaliacaoImovelDTO avaliacaoImovel)
        {
            AvaliacaoImovel = avaliacaoImovel;
            IdExecutor = AvaliacaoImovel.IdExecutor;
            IdTipoAvaliacaoImovel = AvaliacaoImovel.IdTipoAvaliacaoImovel;
        }

        public override void Processo(Retorno retorno)
        {        
            using (var context = new Context())
            {
                // The check uses both GUID and IdTipoAvaliacaoImovel, so the same GUID with
                // another type counts as new.
                if (new GuidRepositorio().ExisteAvaliacaoImovel(AvaliacaoImovel.GUID, AvaliacaoImovel.IdTipoAvaliacaoImovel))
                {
                    GUIDExistente = true;
                    retorno.Sucesso = true;
                    int idAvaliacao = new GuidRepositorio().RetornaIdAvaliacao(AvaliacaoImovel.GUID, AvaliacaoImovel.IdTipoAvaliacaoImovel);
                    this.IdAvaliacaoImovel = idAvaliacao;
                    SelectAvaliacaoImovelRetorno(retorno, AvaliacaoImovel.IdEmpresa);
                    return;
                }

                using (var transaction = context.Database.BeginTransaction())
                {
                    InsertAvaliacaoImovel(context, AvaliacaoImovel, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    InsertAvaliacaoImovelCliente(context, AvaliacaoImovel, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    transaction.Commit();

                    // Runs after Commit, so a failure while loading the return data marks retorno
                    // as failed even though the evaluation is already saved.
                    SelectAvaliacaoImovelRetorno(retorno, AvaliacaoImovel.IdEmpresa);
                }
            }
        }

        private void SelectAvaliacaoImovelRetorno(Retorno retorno, int IdEmpresa)
        {
            // Reads this.IdAvaliacaoImovel, so it must run only after that property holds the
            // inserted or looked-up Id.
            var avaliacaoImovelRetorno = new AvaliacaoImovelRetornoBusiness().SelectAvaliacaoImovelRetornoGeral(this.IdAvaliacaoImovel, IdEmpresa);

            if (!avaliacaoImovelRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = avaliacaoImovelRetorno.Mensagem;
                return;
            }

            // Data is written only on success; on failure the message is copied and Data keeps its
            // earlier value.
            retorno.Data = avaliacaoImovelRetorno.Data;
        }

        private void InsertAvaliacaoImovelCliente(Context context, AvaliacaoImovelDTO avaliacaoImovel, Retorno retorno)
        {
            // Clients are inserted in list order, and the loop stops at the first failure, leaving
            // Processo to roll back what came before.
            foreach (var avaliacaoImovelCliente in avaliacaoImovel.ListaAvaliacaoImovelCliente)
            {
                var insertAvaliacaoImovelCliente = new AvaliacaoImovelClienteBusiness().InsertAvaliacaoImovelCliente(context, avaliacaoImovelCliente, this.IdAvaliacaoImovel);

                if (!insertAvaliacaoImovelCliente.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = insertAvaliacaoImovelCliente.Mensagem;
                    return;
                }

                // IdAvaliacaoImovelCliente is replaced for each client before its questionnaires
                // are inserted, because they read it as their parent key.
                this.IdAvaliacaoImovelCliente = insertAvaliacaoImovelCliente.Data;

                InsertAvaliacaoImovelClienteQuestionario(context, avaliacaoImovelCliente, retorno);

                if (!retorno.Sucesso)
                    return;
            }
        }

        private void InsertAvaliacaoImovel(Context context, AvaliacaoImovelDTO avaliacaoImovel, Retorno retorno)
        {
            Retorno<int> retornoAvaliacao = new AvaliacaoImovelBusiness().InsertAvaliacaoImovel(context, avaliacaoImovel);

            if (!retornoAvaliacao.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoAvaliacao.Mensagem;
                return;
            }

            // The new evaluation Id is stored before any client is inserted, since clients and
            // questionnaires are linked to it.
            this.IdAvaliacaoImovel = retornoAvaliacao.Data;
        }


        private void InsertAvaliacaoImovelClienteQuestionario(SydeRo.Context context, AvaliacaoImovelClienteDTO avaliacaoImovelCliente, Retorno retorno)
        {
            // Any() requires the questionnaire list to be non-null; an empty list inserts nothing.
            if (avaliacaoImovelCliente.ListaAvaliacaoImovelClienteQuestionario.Any())
                foreach (var avaliacaoImovelClienteQuestionario in avaliacaoImovelCliente.ListaAvaliacaoImovelClienteQuestionario)
                {
                    var insert = new AvaliacaoImovelClienteQuestionarioBusiness().InsertAvaliacaoImovelClienteQuestionario(context, avaliacaoImovelClienteQuestionario, this.IdAvaliacaoImovel, this.IdAvaliacaoImovelCliente);
                    if (!insert.Sucesso)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = insert.Mensagem;
                        return;
                    }
                }
        }
    }
}
