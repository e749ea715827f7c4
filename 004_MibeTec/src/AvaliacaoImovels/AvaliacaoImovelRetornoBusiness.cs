/*
 * Reads an appraisal's overall result for a company through its repository and returns it in a
 * Retorno. Any exception becomes Sucesso false with a fixed message.
 * AvaliacaoImovelBusiness.SelectAvaliacaoImovelRetornoGeral forwards its calls here.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.AvaliacaoImovels;
using WellaNix.AvaliacaoImovels;
using ZenraVel.Retornos;
using BelreVik.AvaliacaoImovels;
using BelreVik.Avaliacoes;
using System;

namespace MibeTec.AvaliacaoImovels
{
    public class AvaliacaoImovelRetornoBusiness : BaseBusiness<AvaliacaoImovelRetornoDetalhadoDTO>
    {
        private readonly AvaliacaoImovelRetornoRepositorio _avaliacaoImovelRetornoRepositorio;

        public AvaliacaoImovelRetornoBusiness()
        {
            _avaliacaoImovelRetornoRepositorio = new AvaliacaoImovelRetornoRepositorio();
        }

        public Retorno<AvaliacaoImovelRetornoDTO> SelectAvaliacaoImovelRetornoGeral(int IdAvaliacao, int IdEmpresa)
        {
            Retorno<AvaliacaoImovelRetornoDTO> retorno = new Retorno<AvaliacaoImovelRetornoDTO>();

            try
            {
                retorno.Data = _avaliacaoImovelRetornoRepositorio.SelectAvaliacaoImovelRetornoGeral(IdAvaliacao, IdEmpresa);
            }
            catch (Exception)
            {
                // The exception is neither logged nor passed on, so only this message reaches the
                // caller.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar resultados da avaliação!";
            }

            return retorno;
        }
    }
}
