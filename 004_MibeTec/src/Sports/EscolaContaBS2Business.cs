/*
 * Creates or updates a client's BS2 key row inside a Context that the caller supplies, finding the
 * row by IdCliente, so repeated calls for the same client update the same row rather than adding
 * another. The caller owns the context and its lifetime; both SaveChanges here and Save in the
 * repository run on it. Messages are fixed Portuguese text rather than translated terms, and an
 * exception's message is returned as it is.
 */
using MibeTec.Base;
using QualeMex.Base;
using QualeMex.Clientes;
using SydeRo;
using WellaNix.Clientes;
using ZenraVel.Retornos;
using BelreVik.Sports;
using System;
using System.Linq;
using System.Globalization;

namespace MibeTec.Sports
{
    public class EscolaContaBS2Business : BaseBusiness<BaseDTO>
    {
        private readonly EscolaContaBS2Repositorio _escolaContaBS2Repositorio;

        public EscolaContaBS2Business()
        {
            _escolaContaBS2Repositorio = new EscolaContaBS2Repositorio();
        }

        #region INSERT UPDATE

        public Retorno<int> InsertUpdateEscolaContaBS2(Context context ,ClienteContaBS2DTO clienteConta)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                ClienteContaBS2 cliente = context.ClienteContaBS2.FirstOrDefault(f => f.IdCliente == clienteConta.IdCliente);
                if (cliente != null)
                {
                    cliente.Chave = clienteConta.Chave;
                    // An existing row is always reactivated along with the new key, so this also
                    // undoes an earlier deactivation.
                    cliente.Ativo = true;
                    cliente.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    context.SaveChanges();
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Escola alterada com sucesso!";
                }
                else
                {
                    ClienteContaBS2 ccs2 = this._escolaContaBS2Repositorio.Save(context ,InsertEntidade(clienteConta));
                    // A null result from Save is reported as a failure. On success Sucesso is not
                    // set and Data holds the new key.
                    if (ccs2 != null)
                    {
                        retorno.Data = ccs2.Id;
                        retorno.Mensagem = "Escola incluída com sucesso!";
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Ocorreu um erro ao salvar escola";
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="clienteConta"></param>
        /// <returns></returns>
        private ClienteContaBS2 InsertEntidade(ClienteContaBS2DTO clienteConta)
        {
            ClienteContaBS2 clienteSts = new ClienteContaBS2()
            {
                IdCliente = clienteConta.IdCliente,
                Chave = clienteConta.Chave
            };
            // New rows start active, the same state the update branch forces.
            clienteSts.Ativo = true;
            clienteSts.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return clienteSts;
        }

        #endregion INSERT UPDATE
    }
}
