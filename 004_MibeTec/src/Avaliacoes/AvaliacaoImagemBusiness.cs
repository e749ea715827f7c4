/*
 * Saves an evaluation image record. InsertAvaliacaoImagem builds an AvaliacaoImagem from the DTO
 * through InsertEntidade and saves it with a repository call that takes no Context, so it is not
 * written through a caller's context. The image is tied to its evaluation by GUIDAvaliacao rather
 * than by a numeric id.
 */
using SydeRo;
using QualeMex.Avaliacoes;
using WellaNix.Avaliacoes;
using MibeTec.Base;
using System;
using ZenraVel.Retornos;
using BelreVik.Avaliacoes;
using System.Globalization;

namespace MibeTec.Avaliacoes
{
    public class AvaliacaoImagemBusiness : BaseBusiness<AvaliacaoImagemDTO>
    {
        #region [ Atributos ]

        private readonly AvaliacaoImagemRepositorio _avaliacaoImagemRepositorio;
        
        #endregion

        #region [ Construtor ]

        public AvaliacaoImagemBusiness()
            : base()
        {
            _avaliacaoImagemRepositorio = new AvaliacaoImagemRepositorio();
        }

        #endregion

        #region [ Insert ]
        public Retorno<int> InsertAvaliacaoImagem(AvaliacaoImagemDTO avaliacaoImagem)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                // These values are set on the caller's DTO, which the caller still holds after
                // return. The entity built next sets its own Ativo and DataInclusao instead of
                // copying these.
                avaliacaoImagem.Ativo = true;
                avaliacaoImagem.DataInclusao = DateTime.Now;

                var _avaliacaoImagem = _avaliacaoImagemRepositorio.Save(InsertEntidade(avaliacaoImagem));

                if (_avaliacaoImagem != null)
                    retorno.Data = _avaliacaoImagem.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Avaliação Imagem";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Avaliação Imagem";
            }

            return retorno;
        }

        /// <summary>
        /// Only GUID, GUIDAvaliacao, Imagem, Observacao and the indicator type are copied from the
        /// DTO; the entity's Ativo and DataInclusao are set here.
        /// </summary>
        public AvaliacaoImagem InsertEntidade(AvaliacaoImagemDTO avaliacaoImagem)
        {
            var _avaliacaoImagem = new AvaliacaoImagem()
            {
                GUID = avaliacaoImagem.GUID,
                GUIDAvaliacao = avaliacaoImagem.GUIDAvaliacao,
                Imagem = avaliacaoImagem.Imagem,
                Observacao = avaliacaoImagem.Observacao,
                IdTipoIndicadorAvaliacaoImagem = avaliacaoImagem.IdTipoIndicadorAvaliacaoImagem
            };

            _avaliacaoImagem.Ativo = true;
            _avaliacaoImagem.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return _avaliacaoImagem;
        }

        #endregion       
    }
}
