/*
 * Records a humor entry for a user and company. InsertHumor saves the entity built by
 * InsertEntidadeHumor on the caller's context and returns its Id. A null save result gives a fixed
 * message, while a thrown exception's own message is returned as Mensagem.
 */
using BelreVik.Global;
using MibeTec.Base;
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Retornos;
using System;
using BelreVik.Base;

namespace MibeTec.Global
{
    public class HumorBusiness : BaseBusiness<HumorDTO>
    {
        private readonly HumorRepositorio _humorRepositorio;

        public HumorBusiness()
        {
            _humorRepositorio = new HumorRepositorio();
        }

        public Retorno<int> InsertHumor(Context context, HumorDTO Humor)
        {
            var retorno = new Retorno<int>();

            try
            {
                // The context is the caller's and is not disposed here.
                var salvar = _humorRepositorio.Save(context, InsertEntidadeHumor(Humor));

                if (salvar != null)
                {
                    retorno.Data = salvar.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Humor";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
            }

            return retorno;
        }

        private Humor InsertEntidadeHumor(HumorDTO Humor)
        {
            var humor = new Humor
            {
                IdUsuario = Humor.IdUsuario,
                IdEmpresa = Humor.IdEmpresa,
                IdTipoHumor = Humor.IdTipoHumor,
                Observacao = Humor.Observacao,
                IdJsonRetorno = Humor.IdJsonRetorno,
                GUID = Humor.GUID
            };

            // A new entry is active and stamped with the current time; DataAtualizacao is set to
            // null explicitly, so the entry reads as never updated.
            humor.Ativo = true;
            humor.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            humor.DataAtualizacao = null;

            return humor;
        }
    }
}
