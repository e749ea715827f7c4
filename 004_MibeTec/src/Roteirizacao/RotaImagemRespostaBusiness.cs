/*
 * Saves one route image DTO as a new entity through a repository call that takes no context,
 * returning the new Id. A null entity and an exception both give the same fixed error message.
 */
using System;
using System.Globalization;
using MibeTec.Base;
using QualeMex.Roteirizacao;
using WellaNix.Roteirizacao;
using ZenraVel.Retornos;
using BelreVik.Roteirizacao;

namespace MibeTec.Roteirizacao
{
    public class RotaImagemRespostaBusiness : BaseBusiness<RotaImagemRespostaDTO>
    {
        private readonly RotaImagemRespostaRepositorio _rotaImagemRespostaRepositorio;

        public RotaImagemRespostaBusiness()
        {
            _rotaImagemRespostaRepositorio = new RotaImagemRespostaRepositorio();
        }

        /// <summary>
        /// Ativo and DataInclusao are also written onto the caller's DTO before mapping, so the DTO
        /// passed in is changed even when the save fails.
        /// </summary>
        public Retorno<int> InsertRotaImagemResposta(RotaImagemRespostaDTO rotaImagemResposta)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                rotaImagemResposta.Ativo = true;
                rotaImagemResposta.DataInclusao = DateTime.Now;
                RotaImagemResposta rotaImagemRespostaEntidade = _rotaImagemRespostaRepositorio.Save(InsertEntidade(rotaImagemResposta));
                if (rotaImagemRespostaEntidade != null)
                {
                    retorno.Data = rotaImagemRespostaEntidade.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Rota Imagem";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Rota Imagem";
            }
            return retorno;
        }

        /// <summary>
        /// GUID and GUIDRota are the pair ProcessoRotaResposta checks before calling this insert.
        /// The entity gets its own Ativo and DataInclusao rather than the values just set on the
        /// DTO.
        /// </summary>
        public RotaImagemResposta InsertEntidade(RotaImagemRespostaDTO rotaImagemResposta)
        {
            RotaImagemResposta entidade = new RotaImagemResposta
            {
                GUID = rotaImagemResposta.GUID,
                GUIDRota = rotaImagemResposta.GUIDRota,
                Imagem = rotaImagemResposta.Imagem,
                Observacao = rotaImagemResposta.Observacao
            };
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }
    }
}
