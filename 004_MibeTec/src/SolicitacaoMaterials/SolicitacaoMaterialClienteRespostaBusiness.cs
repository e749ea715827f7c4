/*
 * Saves one client answer of a material request, with check-in and check-out positions, times,
 * network, battery and a note. The caller supplies the Context and the request id, so the insert
 * shares the caller's transaction. The new row Id comes back in Retorno<int>.Data for use as the
 * parent key of questionnaire answers. Errors are returned, not thrown: a null save result gives a
 * fixed message, and an exception gives its own message.
 */
using MibeTec.Base;
using QualeMex.SolicitacaoMaterials;
using WellaNix.SolicitacaoMaterials;
using ZenraVel.Retornos;
using BelreVik.SolicitacaoMaterials;
using System;
using System.Globalization;
using SydeRo;

namespace MibeTec.SolicitacaoMaterials
{
    public class SolicitacaoMaterialClienteRespostaBusiness : BaseBusiness<SolicitacaoMaterialClienteRespostaDTO>
    {
        private readonly SolicitacaoMaterialClienteRespostaRepositorio _solicitacaoMaterialClienteRespostaRepositorio;
        public SolicitacaoMaterialClienteRespostaBusiness()
        {
            _solicitacaoMaterialClienteRespostaRepositorio = new SolicitacaoMaterialClienteRespostaRepositorio();
        }

        public Retorno<int> InsertSolicitacaoMaterialClienteResposta(Context context, SolicitacaoMaterialClienteRespostaDTO solicitacaoMaterialClienteResposta, int idSolicitacaoMaterial)
        {
            var retorno = new Retorno<int>();

            try
            {
                // IdSolicitacaoMaterial comes from the parameter, not the DTO, so the row points
                // at the request id the caller passes in.
                var solicitacaoMaterialClienteRetorno = _solicitacaoMaterialClienteRespostaRepositorio.Save(context, InsertEntidade(solicitacaoMaterialClienteResposta, idSolicitacaoMaterial));

                if (solicitacaoMaterialClienteRetorno != null)
                {
                    retorno.Data = solicitacaoMaterialClienteRetorno.Id;

                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar solicitação material Resposta Cliente";
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                // A parse failure in CheckIn or CheckOut surfaces here as the exception's own
                // message.
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }

        public SolicitacaoMaterialClienteResposta InsertEntidade(SolicitacaoMaterialClienteRespostaDTO solicitacaoMaterialClienteResposta, int idSolicitacaoMaterial)
        {
            // CheckIn and CheckOut go through Convert.ToDateTime with the pt-br format. Text is
            // read with the day before the month, a null value becomes DateTime.MinValue, and text
            // that does not parse throws FormatException, which the caller's catch turns into a
            // failed Retorno.
            var entidade = new SolicitacaoMaterialClienteResposta
            {
                IdSolicitacaoMaterial = idSolicitacaoMaterial,
                IdCliente = solicitacaoMaterialClienteResposta.IdCliente,
                LatitudeIn = solicitacaoMaterialClienteResposta.LatitudeIn,
                LongitudeIn = solicitacaoMaterialClienteResposta.LongitudeIn,
                LatitudeOut = solicitacaoMaterialClienteResposta.LatitudeOut,
                LongitudeOut = solicitacaoMaterialClienteResposta.LongitudeOut,
                CheckIn = Convert.ToDateTime(solicitacaoMaterialClienteResposta.CheckIn, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                CheckOut = Convert.ToDateTime(solicitacaoMaterialClienteResposta.CheckOut, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                RedeIn = solicitacaoMaterialClienteResposta.RedeIn,
                RedeOut = solicitacaoMaterialClienteResposta.RedeOut,
                BateriaIn = solicitacaoMaterialClienteResposta.BateriaIn,
                BateriaOut = solicitacaoMaterialClienteResposta.BateriaOut,
                Observacao = solicitacaoMaterialClienteResposta.Observacao
            };
            // Marks the row active and stamps it with the local current time; the culture argument
            // does not change a DateTime value.
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }

    }
}
