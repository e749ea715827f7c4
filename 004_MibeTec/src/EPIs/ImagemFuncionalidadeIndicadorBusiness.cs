/*
 * Saves an indicator image record and returns its new Id. ImagemFuncionalidadeIndicador stamps the
 * DTO, maps it with InsertEntidade and saves without a caller context. A null save result and any
 * exception both end with Sucesso false and the same message.
 */
using MibeTec.Base;
using QualeMex.EPIs;
using WellaNix.EPIs;
using ZenraVel.Retornos;
using BelreVik.EPIs;
using System;
using System.Globalization;

namespace MibeTec.EPIs
{
    public class ImagemFuncionalidadeIndicadorBusiness : BaseBusiness<ImagemFuncionalidadeIndicadorDTO>
    {
        private readonly ImagemFuncionalidadeIndicadorRepositorio _imagemFuncionalidadeIndicadorRepositorio;

        public ImagemFuncionalidadeIndicadorBusiness()
        {
            _imagemFuncionalidadeIndicadorRepositorio = new ImagemFuncionalidadeIndicadorRepositorio();
        }

        public Retorno<int> ImagemFuncionalidadeIndicador(ImagemFuncionalidadeIndicadorDTO Imagem)
        {
            var ret = new Retorno<int>();
            try
            {
                // These two DTO fields are not copied by InsertEntidade, which sets its own Ativo
                // and DataInclusao on the entity.
                Imagem.Ativo = true;
                Imagem.DataInclusao = DateTime.Now;
                var entidade = _imagemFuncionalidadeIndicadorRepositorio.Save(InsertEntidade(Imagem));

                // Sucesso is written only on the failure paths; the success path sets only Data.
                if (entidade != null)
                {
                    ret.Data = entidade.Id;
                }
                else
                {
                    ret.Sucesso = false;
                    ret.Mensagem = "Erro ao Salvar Imagem";
                }
            }
            catch (Exception)
            {
                ret.Sucesso = false;
                ret.Mensagem = "Erro ao Salvar Imagem";
            }
            return ret;
        }

        /// <summary>
        /// The parameter has the same name as the Imagem property, so Imagem.Imagem is the DTO's
        /// image content copied onto the entity.
        /// </summary>
        public ImagemFuncionalidadeIndicador InsertEntidade(ImagemFuncionalidadeIndicadorDTO Imagem)
        {
            var entidade = new ImagemFuncionalidadeIndicador
            {
                TabelaPrimeiroNivelGUID = Imagem.TabelaPrimeiroNivelGUID,
                ObjetoGUID = Imagem.ObjetoGUID,
                Imagem = Imagem.Imagem,
                Observacao = Imagem.Observacao,
                IdTipoIndicador = Imagem.IdTipoIndicador,
                IdArea = Imagem.IdArea,
                IdFuncionalidade = Imagem.IdFuncionalidade
            };

            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }
    }
}
