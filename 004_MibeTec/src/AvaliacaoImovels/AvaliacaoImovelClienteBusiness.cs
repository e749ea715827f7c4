/*
 * Saves the client visit linked to an appraisal. The DTO's check-in and check-out times,
 * coordinates, network, battery and location-status values are copied into an
 * AvaliacaoImovelCliente entity tied to idAvaliacaoImovel. The entity is then saved through the
 * repository using the caller's context. Both a null save result and an exception come back as
 * Sucesso false with one fixed message, never as a thrown error.
 */
using SydeRo;
using QualeMex.AvaliacaoImovels;
using WellaNix.AvaliacaoImovels;
using ZenraVel.Retornos;
using BelreVik.AvaliacaoImovels;
using System;
using System.Globalization;
using MibeTec.Base;

namespace MibeTec.AvaliacaoImovels
{
    public class AvaliacaoImovelClienteBusiness : BaseBusiness<AvaliacaoImovelClienteDTO>
    {
        private readonly AvaliacaoImovelClienteRepositorio _avaliacaoImovelClienteRepositorio;

        public AvaliacaoImovelClienteBusiness() 
        {
            _avaliacaoImovelClienteRepositorio = new AvaliacaoImovelClienteRepositorio();
        }

        /// <summary>
        /// idAvaliacaoImovel links the new row to its appraisal and is taken as a separate
        /// argument, not from the DTO. On success, Data holds the saved entity's Id.
        /// </summary>
        public Retorno<int> InsertAvaliacaoImovelCliente(Context context, AvaliacaoImovelClienteDTO avaliacaoImovelCliente, int idAvaliacaoImovel)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                AvaliacaoImovelCliente avaliacaoImovelClienteSalvo = _avaliacaoImovelClienteRepositorio.Save(context, InsertEntidade(avaliacaoImovelCliente, idAvaliacaoImovel));

                if (avaliacaoImovelClienteSalvo != null)
                {
                    retorno.Data = avaliacaoImovelClienteSalvo.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Avaliação";
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Avaliação";            
            }
           
            return retorno;
        }

        /// <summary>
        /// CheckIn and CheckOut are converted with the pt-BR date format, which reads text day
        /// first. A value that fails conversion throws, and InsertAvaliacaoImovelCliente catches
        /// it.
        /// </summary>
        public AvaliacaoImovelCliente InsertEntidade(AvaliacaoImovelClienteDTO avaliacaoImovelCliente, int idAvaliacaoImovel)
        {

            AvaliacaoImovelCliente avaliacaoImovelClienteEntidade = new AvaliacaoImovelCliente()
            {
                IdAvaliacaoImovel = idAvaliacaoImovel,
                IdCliente = avaliacaoImovelCliente.IdCliente,
                LatitudeIn = avaliacaoImovelCliente.LatitudeIn,
                LongitudeIn = avaliacaoImovelCliente.LongitudeIn,
                LatitudeOut = avaliacaoImovelCliente.LatitudeOut,
                LongitudeOut = avaliacaoImovelCliente.LongitudeOut,
                CheckIn = Convert.ToDateTime(avaliacaoImovelCliente.CheckIn, new CultureInfo("pt-br").DateTimeFormat),
                CheckOut = Convert.ToDateTime(avaliacaoImovelCliente.CheckOut, new CultureInfo("pt-br").DateTimeFormat),
                RedeIn = avaliacaoImovelCliente.RedeIn,
                RedeOut = avaliacaoImovelCliente.RedeOut,
                BateriaIn = avaliacaoImovelCliente.BateriaIn,
                BateriaOut = avaliacaoImovelCliente.BateriaOut,
                IdTipoStatusLocalizacaoIn = avaliacaoImovelCliente.IdTipoStatusLocalizacaoIn,
                IdTipoStatusLocalizacaoOut = avaliacaoImovelCliente.IdTipoStatusLocalizacaoOut,
                Observacao = avaliacaoImovelCliente.Observacao
            };

            // Every new visit row starts active, with DataInclusao set to the server's current
            // local time.
            avaliacaoImovelClienteEntidade.Ativo = true;
            avaliacaoImovelClienteEntidade.DataInclusao = Convert.ToDateTime(DateTime.Now, new CultureInfo("pt-br").DateTimeFormat);

            return avaliacaoImovelClienteEntidade;
        }
    }
}
