/*
 * Saves one route justification DTO as a new entity and returns its Id. A null entity from the
 * repository and any exception both yield the same fixed message, and the exception detail is not
 * returned.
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
    public class RotaJustificativaBusiness : BaseBusiness<RotaJustificativaDTO>
    {
        private readonly RotaJustificativaRepositorio _rotaJustificativaRepositorio;

        public RotaJustificativaBusiness()
        {
            _rotaJustificativaRepositorio = new RotaJustificativaRepositorio();
        }

        /// <summary>
        /// Save is called without a context argument, unlike the insert business classes used by
        /// ProcessoRotaResposta.
        /// </summary>
        public Retorno<int> InsertRotaJustificativa(RotaJustificativaDTO rotaJustificativa)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                RotaJustificativa rotaJustificativaEntidade = _rotaJustificativaRepositorio.Save(InsertEntidade(rotaJustificativa));
                if (rotaJustificativaEntidade != null)
                {
                    retorno.Data = rotaJustificativaEntidade.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar a justificativa";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a justificativa";
            }
            return retorno;
        }

        /// <summary>
        /// Every new justification starts with IdStatus 6400 and an empty DataAprovador, whatever
        /// the DTO holds, while the approver id and approver text are copied from the DTO. Ativo
        /// and DataInclusao are stamped here rather than taken from the DTO.
        /// </summary>
        private RotaJustificativa InsertEntidade(RotaJustificativaDTO rotaJustificativa)
        {
            RotaJustificativa entidade = new RotaJustificativa
            {
                IdRota = rotaJustificativa.IdRota,
                IdUsuario = rotaJustificativa.IdUsuario,
                IdCliente = rotaJustificativa.IdCliente,
                Justificativa =rotaJustificativa.Justificativa,
                IdJsonRetorno = rotaJustificativa.IdJsonRetorno,
                IdUsuarioAprovador = rotaJustificativa.IdUsuarioAprovador,
                JustificativaAprovador = rotaJustificativa.JustificativaAprovador,
                DataAprovador = null,
                IdStatus = 6400
            };
            
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }

    }
}
