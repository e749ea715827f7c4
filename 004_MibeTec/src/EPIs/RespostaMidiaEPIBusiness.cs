/*
 * Turns an EPI media answer DTO into a new entity and saves it through the caller's Context, so
 * the insert joins whatever transaction that context has open. The result carries the saved
 * entity's Id. When Save returns null or throws, it carries Sucesso false with a message instead.
 */
using System;
using System.Globalization;
using SydeRo;
using QualeMex.EPIs;
using WellaNix.EPIs;
using ZenraVel.Retornos;
using BelreVik.EPIs;

namespace MibeTec.EPIs
{
    public class RespostaMidiaEPIBusiness : Base.BaseBusiness<RespostaMidiaEPIDTO>
    {
        private readonly RespostaMidiaEPIRepositorio _respostaMidiaEPIRepositorio;

        public RespostaMidiaEPIBusiness()
        {
            _respostaMidiaEPIRepositorio = new RespostaMidiaEPIRepositorio();
        }

        /// <summary>
        /// An exception's own message is returned rather than a fixed text, and
        /// ProcessoRespostaMidiaEPI passes it on unchanged.
        /// </summary>
        public Retorno<int> InsertRespostaMidiaEPI(Context context, RespostaMidiaEPIDTO respostaMidiaEPI)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                WellaNix.EPIs.RespostaMidiaEPI teste = _respostaMidiaEPIRepositorio.Save(context, InsertEntidade(respostaMidiaEPI));

                if (teste != null)
                {
                    retorno.Data = teste.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Rota Midia EPI";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Copies GUID, user, media, company and stock item from the DTO; new answers are always
        /// active and stamped with the current time.
        /// </summary>
        private WellaNix.EPIs.RespostaMidiaEPI InsertEntidade(RespostaMidiaEPIDTO respostaMidiaEPIDTO)
        {
            WellaNix.EPIs.RespostaMidiaEPI respostaMidiaEPI = new WellaNix.EPIs.RespostaMidiaEPI
            {
                GUID = respostaMidiaEPIDTO.GUID,
                IdUsuario = respostaMidiaEPIDTO.IdUsuario,
                IdMidia = respostaMidiaEPIDTO.IdMidia,
                IdEmpresa = respostaMidiaEPIDTO.IdEmpresa,
                IdEstoqueEPI = respostaMidiaEPIDTO.IdEstoqueEPI
            };

            respostaMidiaEPI.Ativo = true;
            respostaMidiaEPI.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return respostaMidiaEPI;
        }
    }
}
