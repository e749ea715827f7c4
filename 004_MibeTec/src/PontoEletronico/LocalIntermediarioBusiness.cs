/*
 * Changes and creates intermediate stops (LocalIntermediario) of a movement.
 * UpdateStatusLocalIntermediario loads a stop, saves the new status id and returns the status name
 * for the two known values. It has no try/catch, so lookup or save exceptions reach its caller.
 * InsertLocalIntermediario saves a stop built from the device request inside the caller's context,
 * under the given movement id, and wraps failures in Retorno.
 */
using System;
using System.Globalization;
using System.Linq;
using MibeTec.Base;
using QualeMex.PontoEletronico;
using WellaNix.PontoEletronico;
using ZenraVel.Enums;
using ZenraVel.Retornos;
using BelreVik.PontoEletronico;

namespace MibeTec.PontoEletronico
{
    public class LocalIntermediarioBusiness : BaseBusiness<LocalIntermediarioDTO>
    {
        private readonly LocalIntermediarioRepositorio _localIntermediarioRepositorio;

        public LocalIntermediarioBusiness()
        {
            this._localIntermediarioRepositorio = new LocalIntermediarioRepositorio();
        }

        public Retorno<String> UpdateStatusLocalIntermediario(Int32 IdLocalIntermediario, Int32 IdStatatusLocalIntermediario)
        {
            var retorno = new Retorno<String>();

            // Takes the first stop with this Id. If none exists, the next line's assignment
            // throws.
            var lLocalIntermediario = this._localIntermediarioRepositorio.GetAll().Where(w => w.Id == IdLocalIntermediario).FirstOrDefault();
            lLocalIntermediario.IdStatusLocalIntermediario = IdStatatusLocalIntermediario;
            // The status is saved before the switch, so the save happens even for values the
            // switch does not name.
            this._localIntermediarioRepositorio.Save(lLocalIntermediario);

            // Maps the saved id back to its enum member name, for example Deslocando or Cancelado.
            // Any other id leaves Data unset.
            switch (IdStatatusLocalIntermediario)
            {
                case (Int32)EnumStatusLocalIntermediarioDeslocamento.Deslocando:
                    retorno.Data = ((EnumStatusLocalIntermediarioDeslocamento)EnumStatusLocalIntermediarioDeslocamento.Deslocando).ToString();
                    break;

                case (Int32)EnumStatusLocalIntermediarioDeslocamento.Cancelado:
                    retorno.Data = ((EnumStatusLocalIntermediarioDeslocamento)EnumStatusLocalIntermediarioDeslocamento.Cancelado).ToString();
                    break;
            }

            return retorno;
        }

        public Retorno<Int32> InsertLocalIntermediario(SydeRo.Context context, LocalIntermediarioRequisicaoDTO localIntermediario, Int32 IdDeslocamento)
        {
            var retorno = new Retorno<Int32>();
            try
            {

                // IdDeslocamento comes from the parameter rather than the request, so the caller
                // links the stop to a movement, for example the Id returned by
                // DeslocamentoBusiness.InsertDeslocamento in the same context.
                var lLocalIntermediario = this._localIntermediarioRepositorio.Save(context, this.InsertEntidade(localIntermediario, IdDeslocamento));
                if (lLocalIntermediario != null)
                {
                    retorno.Data = lLocalIntermediario.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Ponto";
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Ponto";
            }

            return retorno;
        }

        LocalIntermediario InsertEntidade(LocalIntermediarioRequisicaoDTO localIntermediario, Int32 idDeslocamento)
        {
            // Copies every device field from the request as sent, including coordinates, battery,
            // network, IMEIs and status. Only Ativo = true, the parent id and the server's local
            // DataInclusao are set here.
            var lLocalIntermediario = new LocalIntermediario()
            {
                IdDeslocamento = idDeslocamento,
                GUID = localIntermediario.GUID,
                Data = localIntermediario.Data,
                Hora = localIntermediario.Hora,
                Latitude = localIntermediario.Latitude,
                Longitude = localIntermediario.Longitude,
                StatusBateria = localIntermediario.StatusBateria,
                StatusRede = localIntermediario.StatusRede,
                ImeiPrimario = localIntermediario.ImeiPrimario,
                ImeiSecundario = localIntermediario.ImeiSecundario,
                NumeroTelefone = localIntermediario.NumeroTelefone,
                NomeEquipamento = localIntermediario.NomeEquipamento,
                IdTipoApontamento = localIntermediario.IdTipoApontamento,
                IdTipoLocalIntermediario = localIntermediario.IdTipoLocalIntermediario,
                IdStatusLocalIntermediario = localIntermediario.IdStatusLocalIntermediario,
                Imagem = localIntermediario.Imagem,
                Observacao = localIntermediario.Observacao,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return lLocalIntermediario;
        }
    }
}
