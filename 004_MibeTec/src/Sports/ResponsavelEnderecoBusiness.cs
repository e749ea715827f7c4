/*
 * Creates the link between a responsible person and an address on a Context the caller provides,
 * so the row joins the caller's unit of work. InsertEntidade builds the entity, and the Save
 * result decides the outcome reported in Retorno.
 */
using AutoMapper;
using MibeTec.Base;
using SydeRo;
using QualeMex.Sports;
using WellaNix.Base;
using WellaNix.Clientes;
using WellaNix.Sports;
using WellaNix.Usuarios;
using ZenraVel.Retornos;
using BelreVik.Clientes;
using BelreVik.Global;
using BelreVik.Sports;
using System;

namespace MibeTec.Sports
{
    public class ResponsavelEnderecoBusiness : BaseBusiness<ResponsavelEnderecoDTO>
    {
        private readonly ResponsavelEnderecoRepositorio _responsavelEnderecoRepositorio;

        public ResponsavelEnderecoBusiness()
        {
            _responsavelEnderecoRepositorio = new ResponsavelEnderecoRepositorio();
        }

        public Retorno<int> InsertResponsavelEndereco(Context context, ResponsavelEnderecoDTO ResponsavelEndereco)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                var entidadeSalva = _responsavelEnderecoRepositorio.Save(context, InsertEntidade(ResponsavelEndereco));
                // A null result from Save becomes the translated txtOcorreuErro, while a thrown
                // exception returns its raw message. On success Sucesso is left as Retorno starts
                // it.
                if (entidadeSalva != null)
                {
                    retorno.Data = entidadeSalva.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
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
        /// Copies only the two Ids. The link always starts active, with the current local time as
        /// DataInclusao.
        /// </summary>
        private ResponsavelEndereco InsertEntidade(ResponsavelEnderecoDTO responsavelEndereco)
        {
            var entidade = new ResponsavelEndereco
            {
                IdResponsavel = responsavelEndereco.IdResponsavel,
                IdEndereco = responsavelEndereco.IdEndereco,
            };

            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return entidade;
        }
    }
}
