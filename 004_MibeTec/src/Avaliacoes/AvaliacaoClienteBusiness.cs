/*
 * Business layer for the client-visit part of an evaluation. InsertAvaliacaoCliente turns a DTO
 * into an AvaliacaoCliente linked to an existing evaluation id and saves it through the caller's
 * Context. UpdateAvaliacaoCliente edits a row that is already saved, in that same context. Both
 * report their outcome in a Retorno, and both turn a missing record or any exception into Sucesso
 * false with one shared message. Check-in and check-out values go through the pt-BR format, so
 * when given as text they must be in day-before-month order.
 */
using SydeRo;
using QualeMex.Avaliacoes;
using WellaNix.Avaliacoes;
using MibeTec.Base;
using System;
using ZenraVel.Retornos;
using BelreVik.Avaliacoes;
using System.Globalization;
using System.Linq;

namespace MibeTec.Avaliacoes
{
    public class AvaliacaoClienteBusiness : BaseBusiness<AvaliacaoClienteDTO>
    {
        #region [ Atributos ]

        private readonly AvaliacaoClienteRepositorio _avaliacaoClienteRepositorio;

        #endregion

        #region [ Construtor ]

        public AvaliacaoClienteBusiness()
            : base()
        {
            _avaliacaoClienteRepositorio = new AvaliacaoClienteRepositorio();
        }

        #endregion

        #region [ Insert ]

        /// <summary>
        /// The link to the parent evaluation comes only from idAvaliacao, for example the Id
        /// returned in Data by AvaliacaoBusiness.InsertAvaliacao. A null Save result and an
        /// exception are reported identically.
        /// </summary>
        public Retorno<int> InsertAvaliacaoCliente(Context context, AvaliacaoClienteDTO avaliacaoCliente, int idAvaliacao)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                var _avaliacaoCliente = _avaliacaoClienteRepositorio.Save(context, InsertEntidade(avaliacaoCliente, idAvaliacao));

                if (_avaliacaoCliente != null)
                    retorno.Data = _avaliacaoCliente.Id;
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
        /// Copies the check-in and check-out location, network, battery and status values exactly
        /// as given, with no range check on coordinates or battery.
        /// </summary>
        public AvaliacaoCliente InsertEntidade(AvaliacaoClienteDTO avaliacaoCliente, int idAvaliacao)
        {
            var _avaliacaoCliente = new AvaliacaoCliente()
            {
                IdAvaliacao = idAvaliacao,
                IdCliente = avaliacaoCliente.IdCliente,
                LatitudeIn = avaliacaoCliente.LatitudeIn,
                LongitudeIn = avaliacaoCliente.LongitudeIn,
                LatitudeOut = avaliacaoCliente.LatitudeOut,
                LongitudeOut = avaliacaoCliente.LongitudeOut,
                Nota = avaliacaoCliente.Nota,
                CheckIn = Convert.ToDateTime(avaliacaoCliente.CheckIn, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                CheckOut = Convert.ToDateTime(avaliacaoCliente.CheckOut, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                RedeIn = avaliacaoCliente.RedeIn,
                RedeOut = avaliacaoCliente.RedeOut,
                BateriaIn = avaliacaoCliente.BateriaIn,
                BateriaOut = avaliacaoCliente.BateriaOut,
                IdTipoStatusLocalizacaoIn = avaliacaoCliente.IdTipoStatusLocalizacaoIn,
                IdTipoStatusLocalizacaoOut = avaliacaoCliente.IdTipoStatusLocalizacaoOut,
                Observacao = avaliacaoCliente.Observacao
            };

            // New rows start active, and DataInclusao is the current local time.
            _avaliacaoCliente.Ativo = true;
            _avaliacaoCliente.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return _avaliacaoCliente;
        }

        #endregion

        #region [ Update ]

        /// <summary>
        /// Finds the row by the DTO's Id and changes only IdCliente and DataAtualizacao; every
        /// other stored field keeps its value.
        /// </summary>
        public Retorno UpdateAvaliacaoCliente(Context context, AvaliacaoClienteDTO avaliacaoCliente, int idAvaliacao)
        {
            Retorno retorno = new Retorno();
            try
            {
                var _avaliacaoCliente = context.AvaliacaoClientes.FirstOrDefault(w => w.Id == avaliacaoCliente.Id);

                if (_avaliacaoCliente != null)
                {
                    _avaliacaoCliente.IdCliente = avaliacaoCliente.IdCliente;
                    _avaliacaoCliente.DataAtualizacao = System.Convert.ToDateTime(System.DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat); ;
                    // SaveChanges writes this edit together with anything else already pending in
                    // the caller's context.
                    context.SaveChanges();
                }
                else
                {
                    // A missing row with that Id gives the same message as a failed save.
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
        #endregion

    }
}
