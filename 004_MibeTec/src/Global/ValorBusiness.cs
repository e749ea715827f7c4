/*
 * Reads value lists through the repository, either for a domain or for a date, and wraps each
 * result in a Retorno. Each method logs an exception through ErroBusiness with the user id and
 * returns a failed Retorno with its own fixed message.
 */
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Global;
using BelreVik.Global;
using System;
using System.Collections.Generic;

namespace MibeTec.Global
{
    public class ValorBusiness : BaseBusiness<QualeMex.Global.ValorDTO>
    {
        private readonly BelreVik.Global.ValorRepositorio _valorRepositorio;
        public ValorBusiness()
        {
            _valorRepositorio = new BelreVik.Global.ValorRepositorio();
        }

        #region SELECT

        /// <summary>
        /// A null IdUsuario is sent to the repository as 0, but the error log receives it as null.
        /// For example, (null, 3) queries user 0 in domain 3.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<QualeMex.Global.ValorDTO>> SelectValorDominio(int? IdUsuario, int IdDominio)
        {
            ZenraVel.Retornos.Retorno<List<QualeMex.Global.ValorDTO>> retorno = new ZenraVel.Retornos.Retorno<List<QualeMex.Global.ValorDTO>>();
            try
            {
                retorno.Data = _valorRepositorio.SelectValorDominio(IdUsuario.HasValue ? IdUsuario.Value : 0, IdDominio);
            }
            catch (Exception ex)
            {
                // The log message has only the exception text, without the domain id.
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar valor domínio!";
            }

            return retorno;
        }

        /// <summary>
        /// IdUsuario is not used by the query and is only used for error logging. Data goes to the
        /// repository as the string it arrived as, with no parsing here, so any date format rules
        /// belong to the repository.
        /// </summary>
        public ZenraVel.Retornos.Retorno<List<QualeMex.Global.ValorDTO>> SelectValor(Int32 IdUsuario, String Data)
        {
            ZenraVel.Retornos.Retorno<List<QualeMex.Global.ValorDTO>> retorno = new ZenraVel.Retornos.Retorno<List<QualeMex.Global.ValorDTO>>();
            try
            {
                retorno.Data = _valorRepositorio.SelectValor(Data);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os valores!";
            }

            return retorno;
        }

        #endregion
    }
}
