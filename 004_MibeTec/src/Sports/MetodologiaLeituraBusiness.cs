/*
 * Records a single reading of a methodology document, once per GUID. The GUID check runs first and
 * outside the try, so a repeated GUID returns success with no Data and no message, and a failure
 * inside that check reaches the caller as an exception. New rows get the reading start and end
 * parsed from day-first text and are saved through the repository.
 */
using MibeTec.Base;
using QualeMex.Sports;
using ZenraVel.Retornos;
using BelreVik.Sports;
using BelreVik.Global;
using System;
using WellaNix.Sports;
using System.Globalization;

namespace MibeTec.Sports
{
    public class MetodologiaLeituraBusiness : BaseBusiness<MetodologiaLeituraDTO>
    {
        private readonly MetodologiaLeituraRepositorio _metodologiaLeituraRepositorio;

        public MetodologiaLeituraBusiness()
        {
            _metodologiaLeituraRepositorio = new MetodologiaLeituraRepositorio();
        }

        #region INSERT

        public Retorno<int> InsertMetodologiaLeitura(MetodologiaLeituraDTO metodologiaLeitura)
        {
            Retorno<int> retorno = new Retorno<int>();
            GuidRepositorio guidRepositorio = new GuidRepositorio();
            // A second call with a GUID that is already stored writes nothing and still reports
            // success.
            if (guidRepositorio.ExisteMetodologiaLeitura(metodologiaLeitura.GUID))
            {
                retorno.Sucesso = true;
                return retorno;
            }
            try
            {
                MetodologiaLeitura ml = _metodologiaLeituraRepositorio.Save(InsertEntidade(metodologiaLeitura));
                if (ml != null)
                {
                    // On success Sucesso is not set here, Data gets the new key, and the message
                    // uses txtLeituraMetodologia.
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(metodologiaLeitura.IdUsuario, metodologiaLeitura.IdEmpresa, "txtLeituraMetodologia");
                    retorno.Data = ml.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(metodologiaLeitura.IdUsuario, metodologiaLeitura.IdEmpresa, "txtOcorreuErro");
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(metodologiaLeitura.IdUsuario, metodologiaLeitura.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        private MetodologiaLeitura InsertEntidade(MetodologiaLeituraDTO metodologiaLeituraDTO)
        {
            // InicioLeitura and TerminoLeitura are read with the pt-br format, day before month.
            // Text that does not parse throws, and the catch in InsertMetodologiaLeitura turns
            // that into txtOcorreuErro.
            MetodologiaLeitura metodologiaLeitura = new MetodologiaLeitura()
            {
                IdJsonRetorno = metodologiaLeituraDTO.IdJsonRetorno,
                IdMetodologia = metodologiaLeituraDTO.IdMetodologia,
                IdUsuario = metodologiaLeituraDTO.IdUsuario,
                IdEmpresa = metodologiaLeituraDTO.IdEmpresa,
                GUID = metodologiaLeituraDTO.GUID,
                InicioLeitura = Convert.ToDateTime(metodologiaLeituraDTO.InicioLeitura, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                TerminoLeitura = Convert.ToDateTime(metodologiaLeituraDTO.TerminoLeitura, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                DocumentoLido = metodologiaLeituraDTO.DocumentoLido
            };
            // Every new reading is stored active, with DataInclusao at the server's local time.
            metodologiaLeitura.Ativo = true;
            metodologiaLeitura.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return metodologiaLeitura;
        }

        #endregion INSERT
    }
}
