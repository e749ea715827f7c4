/*
 * Exposes route-planning queries and route-to-user assignments as a WCF service by delegating each
 * operation to RoteirizacaoBusiness or RotaUsuarioBusiness and repackaging the outcome in a
 * Retorno envelope. Every method follows the same pattern: create a fresh business object, call it
 * once, copy Data on success or Sucesso and Mensagem on failure, and turn any thrown exception
 * into a failed Retorno with a fixed message. No state is kept between calls, so operations can be
 * invoked in any order.
 */
using MibeTec.Roteirizacao;
using QualeMex.Roteirizacao;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Activation;
namespace BririRex.Web.Roteirizacao
{
    /// <summary>
    /// Required means WCF will only activate this service when the host has ASP.NET compatibility
    /// mode enabled; hosting it without that setting makes activation fail.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]
    public class ServiceWebRoteirizacao : IServiceWebRoteirizacao
    {
        #region SHARED/GLOBAL

        public Retorno<string> SelectMelhorRota()
        {
            Retorno<string> Resultado = new Retorno<string>();
            try
            {
                // A new business instance is built per request, so nothing is shared across calls
                // or threads here.
                var listagem = new RoteirizacaoBusiness().SelectMelhorRota();
                if (listagem.Sucesso == true)
                {
                    // On success only Data is copied; any Mensagem set by the business layer is
                    // dropped and Sucesso keeps the default of a freshly built Retorno.
                    Resultado.Data = listagem.Data;
                }
                else
                {
                    // On failure Data is not copied, so callers get an empty Data alongside the
                    // business layer's flag and message.
                    Resultado.Sucesso = listagem.Sucesso;
                    Resultado.Mensagem = listagem.Mensagem;
                }
            }
            catch (Exception)
            {
                Resultado.Sucesso = false;
                Resultado.Mensagem = "Erro ao retornar Check-In PDV";
            }
            return Resultado;
        }


        /// <summary>
        /// Arguments go to the business layer in the order idEmpresa, idUsuario, unchanged.
        /// </summary>
        public Retorno<List<RoteirizacaoDTO>> SelectMonitoramento(int idEmpresa, int idUsuario)
        {
            Retorno<List<RoteirizacaoDTO>> Resultado = new Retorno<List<RoteirizacaoDTO>>();
            try
            {
                var listagem = new RoteirizacaoBusiness().SelectMonitoramento(idEmpresa, idUsuario);
                if (listagem.Sucesso == true)
                {
                    Resultado.Data = listagem.Data;
                }
                else
                {
                    Resultado.Sucesso = listagem.Sucesso;
                    Resultado.Mensagem = listagem.Mensagem;
                }
            }
            catch (Exception)
            {
                Resultado.Sucesso = false;
                Resultado.Mensagem = "Erro ao retornar roteirizacao";
            }
            return Resultado;
        }

        /// <summary>
        /// Parameter order here is idUsuario then idEmpresa, the reverse of SelectMonitoramento,
        /// and both are passed through in that order, so callers must match each signature
        /// separately.
        /// </summary>
        public Retorno<List<RoteirizacaoDTO>> SelectMonitoramentoRotas(int idUsuario, int idEmpresa)
        {
            Retorno<List<RoteirizacaoDTO>> Resultado = new Retorno<List<RoteirizacaoDTO>>();
            try
            {
                var listagem = new RoteirizacaoBusiness().SelectMonitoramentoRotas(idUsuario, idEmpresa);
                if (listagem.Sucesso == true)
                {
                    Resultado.Data = listagem.Data;
                }
                else
                {
                    Resultado.Sucesso = listagem.Sucesso;
                    Resultado.Mensagem = listagem.Mensagem;
                }
            }
            catch (Exception)
            {
                Resultado.Sucesso = false;
                Resultado.Mensagem = "erro ao retornar roteirização do usuário!";
            }
            return Resultado;
        }

        public Retorno<List<RotaDTO>> SelectRotas(int idEmpresa)
        {
            Retorno<List<RotaDTO>> Resultado = new Retorno<List<RotaDTO>>();
            try
            {
                var listagem = new RoteirizacaoBusiness().SelectRotas(idEmpresa);
                if (listagem.Sucesso == true)
                {
                    Resultado.Data = listagem.Data;
                }
                else
                {
                    Resultado.Sucesso = listagem.Sucesso;
                    Resultado.Mensagem = listagem.Mensagem;
                }
            }
            catch (Exception)
            {
                Resultado.Sucesso = false;
                Resultado.Mensagem = "erro ao retornar Rotas!";
            }
            return Resultado;
        }

        /// <summary>
        /// Same wrapping as SelectRotas but calls the business layer's SelectRotasEmpresa, so any
        /// difference in filtering between the two lives there.
        /// </summary>
        public Retorno<List<RotaDTO>> SelectRotasEmpresa(int idEmpresa)
        {
            Retorno<List<RotaDTO>> Resultado = new Retorno<List<RotaDTO>>();
            try
            {
                var listagem = new RoteirizacaoBusiness().SelectRotasEmpresa(idEmpresa);
                if (listagem.Sucesso == true)
                {
                    Resultado.Data = listagem.Data;
                }
                else
                {
                    Resultado.Sucesso = listagem.Sucesso;
                    Resultado.Mensagem = listagem.Mensagem;
                }
            }
            catch (Exception)
            {
                Resultado.Sucesso = false;
                Resultado.Mensagem = "erro ao retornar Rotas!";
            }
            return Resultado;
        }

        /// <summary>
        /// The DataSet is returned exactly as the business layer built it, so its tables and
        /// columns are defined there, not in this service.
        /// </summary>
        public Retorno<DataSet> SelectVincularRotaUsuario(int idRota)
        {
            Retorno<DataSet> Resultado = new Retorno<DataSet>();
            try
            {
                var listagem = new RoteirizacaoBusiness().SelectVincularRotaUsuario(idRota);
                if (listagem.Sucesso == true)
                {
                    Resultado.Data = listagem.Data;
                }
                else
                {
                    Resultado.Sucesso = listagem.Sucesso;
                    Resultado.Mensagem = listagem.Mensagem;
                }
            }
            catch (Exception)
            {
                Resultado.Sucesso = false;
                Resultado.Mensagem = "erro ao retornar Rotas!";
            }
            return Resultado;
        }

        /// <summary>
        /// Uses RotaUsuarioBusiness instead of RoteirizacaoBusiness; the two ids are forwarded in
        /// the same order they arrive.
        /// </summary>
        public Retorno InsertRotaUsuario(int IdUsuario, int IdRota)
        {
            Retorno Resultado = new Retorno();
            try
            {
                var result = new RotaUsuarioBusiness().InsertRotaUsuario(IdUsuario, IdRota);
                // Only a failure is propagated; on success the fresh Retorno is returned
                // untouched, with no data or message from the business result.
                if (result.Sucesso == false)
                {
                    Resultado.Sucesso = result.Sucesso;
                    Resultado.Mensagem = result.Mensagem;
                }
            }
            catch (Exception)
            {
                Resultado.Sucesso = false;
                Resultado.Mensagem = "Erro ao inserir Rota Usuario";
            }
            return Resultado;
        }

        /// <summary>
        /// The desativar flag is forwarded as-is, so its meaning is decided entirely by
        /// RotaUsuarioBusiness.DesativarRotaUsuario.
        /// </summary>
        public Retorno DesativarRotaUsuario(int Id, bool desativar)
        {
            Retorno Resultado = new Retorno();
            try
            {
                var result = new RotaUsuarioBusiness().DesativarRotaUsuario(Id, desativar);
                if (result.Sucesso == false)
                {
                    Resultado.Sucesso = result.Sucesso;
                    Resultado.Mensagem = result.Mensagem;
                }
            }
            catch (Exception)
            {
                // As in the other methods, a thrown exception and a business-reported failure look
                // alike to the caller except for the message text.
                Resultado.Sucesso = false;
                Resultado.Mensagem = "Erro ao desativar Rota Usuário";
            }
            return Resultado;
        }

        #endregion
    }
}
