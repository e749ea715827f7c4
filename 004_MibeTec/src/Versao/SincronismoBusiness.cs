/*
 * Records one device synchronisation report. InsertSincronismo maps the DTO through
 * InsertEntidade, saves it through SincronismoRepositorio and returns the new id in a
 * Retorno<int>. A null save result or any exception yields the same fixed failure message.
 * InsertEntidade copies the device, battery, network, memory and location fields one to one and
 * fills in the fixed values.
 */
using QualeMex.Versao;
using WellaNix.Versao;
using BelreVik.Versao;
using ZenraVel.Retornos;
using BelreVik.Global;
using WellaNix.Global;
using WellaNix.Usuarios;
using MibeTec.Base;
using System;
using System.Data.Entity;
using System.Security.Cryptography;
using SydeRo;
using QualeMex.Usuarios;
using Newtonsoft.Json;
using System.Globalization;

namespace MibeTec.Versao
{
    public class SincronismoBusiness : BaseBusiness<SincronismoDTO>
    {
        private readonly SincronismoRepositorio _sincronismoRepositorio;

        public SincronismoBusiness()
        {
            _sincronismoRepositorio = new SincronismoRepositorio();
        }

        /// <summary>
        /// Save is called without a context argument, unlike the training business classes in this
        /// document.
        /// </summary>
        public Retorno<int> InsertSincronismo(SincronismoDTO Sincronismo)
        {
            var ret = new Retorno<int>();
            try
            {
                var sincronismo = InsertEntidade(Sincronismo);
                var saveReturn = _sincronismoRepositorio.Save(sincronismo);

                // A null result is treated as failure; otherwise Data holds the new row id.
                if (saveReturn != null)
                {
                    ret.Data = saveReturn.Id;
                }
                else
                {
                    ret.Sucesso = false;
                    ret.Mensagem = "Ocorreu um erro ao salvar o sincronismo";
                }
            }
            catch (Exception)
            {
                // The exception detail is dropped, and callers see only the fixed text.
                ret.Sucesso = false;
                ret.Mensagem = "Ocorreu um erro ao salvar o sincronismo";
            }
            return ret;
        }

        private Sincronismo InsertEntidade(SincronismoDTO sincronismo)
        {
            // IdJsonRetorno is always the fixed value 2369, not a value taken from the DTO.
            var retorno = new Sincronismo
            {                
                IdUsuario =                 sincronismo.IdUsuario,
                IdJsonRetorno =             2369,
                VersaoApp =                 sincronismo.VersaoApp,                
                NomeAparelho =              sincronismo.NomeAparelho,               
                NumeroAparelho =            sincronismo.NumeroAparelho,              
                VersaoSOAparelho =          sincronismo.VersaoSOAparelho,
                
                ImeiPrimario =              sincronismo.ImeiPrimario,              
                ImeiSecundario =            sincronismo.ImeiSecundario,              
                StatusBateria =             sincronismo.StatusBateria ,
                
                StatusRede =                sincronismo.StatusRede,                
                Latitude =                  sincronismo.Latitude,                
                Longitude =                 sincronismo.Longitude
            };
            // Every row starts active; DataInclusao keeps the current time, since a DateTime
            // passes through Convert.ToDateTime unchanged.
            retorno.Ativo = true;
            retorno.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            retorno.MemoriaDisponivel = sincronismo.MemoriaDisponivel;
            retorno.MemoriaTotal = sincronismo.MemoriaTotal;
            retorno.AppsInstalados = sincronismo.AppsInstalados;

            retorno.IdTipoSincronismo = sincronismo.IdTipoSincronismo;               
            // Convert.ToDateTime throws on empty text, so a null or empty DataEnvio is replaced by
            // the fixed default string before parsing; other text is read day first under pt-br
            // rules.
            retorno.DataEnvio = Convert.ToDateTime(string.IsNullOrEmpty(sincronismo.DataEnvio) ? "1900-01-01 00:00:00.000" : sincronismo.DataEnvio, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            retorno.GPS = sincronismo.GPS;
            retorno.Modelo = sincronismo.Modelo;
            retorno.TempoAtivo = sincronismo.TempoAtivo;


            return retorno;
        }
    }
}
