/*
 * Records a time-clock punch, skipping the insert when its GUID is already stored. A known GUID
 * makes Processo report success, set GUIDExistente and load the stored id. Otherwise the punch is
 * inserted in its own transaction and the new id is kept in IdRelogioPonto.
 */
using MibeTec.Global;
using SydeRo;
using QualeMex.RelogioPontos;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.RelogioPontos;

namespace MibeTec.RelogioPontos
{
    public class ProcessoRelogioPonto
    {
        public int IdRelogioPonto { get; set; }

        /// <summary>
        /// Set to true only when the submitted GUID was already stored, and nothing in this class
        /// sets it back to false.
        /// </summary>
        public bool GUIDExistente { get; set; }

        public RelogioPontoDTO RelogioPonto { get; set; }

        public Retorno Processo(RelogioPontoDTO relogioPonto)
        {
            RelogioPonto = relogioPonto;

            var retorno = new Retorno();

            using (var context = new Context())
            {
                // The GUID lookups go through GuidRepositorio rather than the open context. A
                // repeated punch therefore returns the existing record's id and writes nothing.
                if (new GuidRepositorio().ExisteRelogioPonto(RelogioPonto.GUID))
                { 
                    var guidRepositorio = new GuidRepositorio();
                    GUIDExistente = true;
                    retorno.Sucesso = true;
                    var _idRelogioPonto = guidRepositorio.SelectRetornaIdRelogioPonto(RelogioPonto.GUID);
                    IdRelogioPonto = _idRelogioPonto;

                    return retorno;
                }

                using (var trans = context.Database.BeginTransaction())
                {
                    // The helper only ever sets Sucesso to false, so reaching Commit depends on
                    // the new Retorno starting out as a success.
                    InsertRelogioPonto(context, RelogioPonto, retorno);

                    if (!retorno.Sucesso)
                    {
                        trans.Rollback();
                        return retorno;
                    }
                    else
                    {
                        trans.Commit();
                    }
                }
            }

            return retorno;
        }

        private void InsertRelogioPonto(Context context, RelogioPontoDTO relogioPonto, Retorno retorno)
        {
            Retorno<int> retornoRelogioPont = new RelogioPontoBusiness().InsertRelogioPonto(context, relogioPonto);

            if (!retornoRelogioPont.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoRelogioPont.Mensagem;
                return;
            }

            IdRelogioPonto = retornoRelogioPont.Data;
        }
    }
}
