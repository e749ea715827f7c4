/*
 * Wraps the contact repository so that callers get a Retorno instead of an exception. Each public
 * method makes one repository call inside try/catch. On failure it sets Sucesso to false and a
 * fixed Portuguese message, and the exception details are not passed on. An insert first goes
 * through InsertEntidade, which turns the DTO into a new active entity, and then the repository
 * saves it on the caller's Context.
 */
using AutoMapper;
using MibeTec.Base;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Collections.Generic;
using SydeRo;

namespace MibeTec.Global
{
    public class ContatoBusiness : BaseBusiness<ContatoDTO>
    {
        /// <summary>
        /// Created once in the constructor and shared by every method of this instance.
        /// </summary>
        private readonly ContatoRepositorio _contatoRepositorio;

        public ContatoBusiness()
        {
            _contatoRepositorio = new ContatoRepositorio();
        }

        /// <summary>
        /// On success Data holds the new contact's Id. A null from Save and a thrown exception give
        /// the same message, so the caller cannot tell them apart from the Retorno. The caller's
        /// Context is passed through, so the save runs on whatever the caller opened on it.
        /// </summary>
        public Retorno<int> InsertContato(Context context, ContatoDTO contato)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                var contatoSalvo = _contatoRepositorio.Save(context, InsertEntidade(contato));

                if (contatoSalvo != null)
                    retorno.Data = contatoSalvo.Id;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Contato";
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Contato";
            }
            return retorno;
        }

        /// <summary>
        /// Only Descricao and the two type ids come from the DTO. Every new contact is stored
        /// active, with DataInclusao set to the local clock time at the moment the entity is built.
        /// </summary>
        private WellaNix.Global.Contato InsertEntidade(ContatoDTO contato)
        {
            var retorno = new WellaNix.Global.Contato
            {
                Descricao = contato.Descricao,
                IdTipoContato = contato.IdTipoContato,
                IdTipoContatoEndereco = contato.IdTipoContatoEndereco
            };

            retorno.Ativo = true;
            retorno.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return retorno;
        }

        /// <summary>
        /// The DTO goes straight to the repository, and no Context is passed, unlike InsertContato.
        /// </summary>
        public Retorno AlterarContatoApp(ContatoDTO contatoDTO)
        {
            Retorno retorno = new Retorno();
            try
            {
                _contatoRepositorio.AlterarContato(contatoDTO);
                retorno.Mensagem = "Contato alterado com sucesso!";
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar Contato!";
            }
            return retorno;
        }
        
        /// <summary>
        /// Returns the repository's list in Data unchanged. Any exception leaves Data unset and
        /// reports the generic list error.
        /// </summary>
        public Retorno<List<ContatoISDTO>> SelectContatoEscola(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<ContatoISDTO>> retorno = new Retorno<List<ContatoISDTO>>();

            try
            {
                retorno.Data = _contatoRepositorio.SelectContatoEscola(IdUsuario, IdEmpresa);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de contato escola!";
            }

            return retorno;
        }

        /// <summary>
        /// Works like SelectContatoEscola with a client id added as an argument. Both methods
        /// report the same error text.
        /// </summary>
        public Retorno<List<ContatoISDTO>> SelectContatoEscolaPorCliente(int IdUsuario, int IdEmpresa, int IdCliente)
        {
            Retorno<List<ContatoISDTO>> retorno = new Retorno<List<ContatoISDTO>>();

            try
            {
                retorno.Data = _contatoRepositorio.SelectContatoEscolaPorCliente(IdUsuario, IdEmpresa, IdCliente);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de contato escola!";
            }

            return retorno;
        }
    }
}
