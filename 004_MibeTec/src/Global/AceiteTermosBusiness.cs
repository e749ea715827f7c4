/*
 * Records a user's acceptance of the terms, writing it at most once while an active record exists.
 * InsertAceiteTermos first asks ValidaDuplicidade whether the user already has an active
 * acceptance. Only when none is found does it build a new entity with InsertEntidade and pass it
 * to the repository's Save along with the Context opened in that method. An existing active
 * acceptance is reported with the same success message and nothing is written. Any exception
 * becomes a failed Retorno with a generic message.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Web;
using MibeTec.Base;
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel;
using ZenraVel.Retornos;
using BelreVik.Global;

namespace MibeTec.Global
{
    public class AceiteTermosBusiness : BaseBusiness<AceiteTermosDTO>
    {
        AceiteTermosRepositorio _aceiteTermosRepositorio;
        public AceiteTermosBusiness()
        {
            _aceiteTermosRepositorio = new AceiteTermosRepositorio();
        }
        public Retorno InsertAceiteTermos(AceiteTermosDTO AceiteTermos)
        {
            Retorno retorno = new Retorno();

            using (Context context = new Context())
            {
                try
                {
                    // ValidaDuplicidade opens its own Context, so the check reads the table
                    // independently of the context that the save then uses.
                    if (!ValidaDuplicidade(AceiteTermos.IdUsuario))
                    {
                        // A null result from Save is treated as a failed write.
                        if (this._aceiteTermosRepositorio.Save(context, InsertEntidade(AceiteTermos)) != null)
                        {
                            retorno.Sucesso = true;
                            retorno.Mensagem = "Termos aceitos com sucesso!";
                        }
                        else
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Ocorreu um erro ao salvar o aceite dos termos";
                        }
                    }
                    else
                    {
                        // A repeated acceptance returns exactly what a first one does, so callers
                        // cannot tell the two apart.
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Termos aceitos com sucesso!";

                    }
                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar o aceite dos termos";
                }
            }

            return retorno;
        }
        private AceiteTermos InsertEntidade(AceiteTermosDTO aceiteTermos)
        {
            // New acceptances are always active and stamped with the current local time. Passing a
            // DateTime through Convert with the pt-br format provider leaves its value unchanged.
            AceiteTermos aceiteTermosEntidade = new AceiteTermos()
            {
                IdUsuario = aceiteTermos.IdUsuario,
                IP = aceiteTermos.IP,
                ImeiPrimario = aceiteTermos.ImeiPrimario,
                ImeiSecundario = aceiteTermos.ImeiSecundario,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return aceiteTermosEntidade;
        }
        private bool ValidaDuplicidade(int IdUsuario)
        {
            bool verificador = false;
            using (Context context = new Context())
            {
                // Only active rows count as duplicates. A user whose earlier acceptance is no
                // longer active gets a fresh row.
                if (context.AceiteTermos.Where(f => f.IdUsuario == IdUsuario && f.Ativo).ToList().Count() > 0)
                {
                    verificador = true;
                }
            }

            return verificador;

        }
    }

}
