/*
 * Stores a client's social network handles. The insert method copies the client id and the
 * Instagram, Facebook, LinkedIn and TikTok values into a new active, timestamped entity, saves it
 * with the caller's context and returns its Id in a Retorno<int>.
 */
using System;
using MibeTec.Base;
using SydeRo;
using QualeMex.Clientes;
using WellaNix.Clientes;
using ZenraVel.Retornos;
using BelreVik.Clientes;

namespace MibeTec.Clientes
{
    public class ClienteRedeSocialBusiness : BaseBusiness<ClienteRedeSocialDTO>
    {
        private readonly ClienteRedeSocialRepositorio _clienteRedeSocialRepositorio;
        public ClienteRedeSocialBusiness()
        {
            _clienteRedeSocialRepositorio = new ClienteRedeSocialRepositorio();
        }

        public Retorno<int> InsertClienteRedeSocial(Context context, ClienteRedeSocialDTO clienteRedeSocial)
        {
            var retorno = new Retorno<int>();
            try
            {
                // Values are stored as given, with no check of format or emptiness. A null result
                // and any exception both report the same fixed message.
                var entidade = _clienteRedeSocialRepositorio.Save(context, InsertEntidade(clienteRedeSocial));

                if (entidade != null)
                    retorno.Data = entidade.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Cliente";
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Cliente";

            }
            return retorno;
        }

        private ClienteRedeSocial InsertEntidade(ClienteRedeSocialDTO clienteRedeSocial)
        {
            var entidade = new ClienteRedeSocial
            {
                IdCliente = clienteRedeSocial.IdCliente,
                Instagram = clienteRedeSocial.Instagram,
                Facebook = clienteRedeSocial.Facebook,
                Linkedin = clienteRedeSocial.Linkedin,
                TikTok = clienteRedeSocial.TikTok
            };

            entidade.Ativo = true;
            // Passing a DateTime through Convert.ToDateTime with the pt-br provider returns it as
            // it is, the local current time.
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }
    }
}
