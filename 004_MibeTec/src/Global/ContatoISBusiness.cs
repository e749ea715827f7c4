/*
 * Business layer for the contacts of a client. It offers list and export queries returned as
 * DataSets, a lookup by Id, an insert-or-update, an active-flag toggle and the list of contact
 * role types. Each method calls ContatoISRepositorio and wraps the outcome in a Retorno, turning
 * any exception into Sucesso = false and a fixed message without logging it. The save opens one
 * Context and shares it between the lookup, the update and the repository insert.
 */
using AutoMapper;
using MibeTec.Base;
using QualeMex.Global;
using SydeRo;
using WellaNix.Global;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Data;
using Syncfusion.Pdf;
using Syncfusion.DocIO.DLS;
using Syncfusion.DocIO;
using Syncfusion.DocToPDFConverter;

namespace MibeTec.Global
{
    public class ContatoISBusiness : BaseBusiness<ContatoISDTO>
    {
        #region Propriedades
        private readonly ContatoISRepositorio _ContatoISRepositorio;

        #endregion

        #region Construtores
        public ContatoISBusiness()
        {
            _ContatoISRepositorio = new ContatoISRepositorio();
        }

        #endregion

        #region Métodos Comuns

        /// <summary>
        /// Status and CampoBusca are handed to the repository unchanged, and any filtering they
        /// drive happens there. The result is a raw DataSet, not DTOs.
        /// </summary>
        public Retorno<DataSet> SelectContatoIS(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _ContatoISRepositorio.SelectContatoIS(IdEmpresa, IdUsuario, Status, CampoBusca);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar contato!";
            }

            return retorno;
        }

        /// <summary>
        /// Same parameters and error handling as SelectContatoIS, but reads through the
        /// repository's SelectContatoISExtrair query.
        /// </summary>
        public Retorno<DataSet> SelectContatoISExtrair(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca)
        {
            var retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _ContatoISRepositorio.SelectContatoISExtrair(IdEmpresa, IdUsuario, Status, CampoBusca);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar contato!";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the contact DTO for Id as the repository produces it. Nothing is logged on
        /// failure, and the message does not say which Id failed.
        /// </summary>
        public Retorno<ContatoISDTO> SelectContatoISPorId(int Id)
        {
            Retorno<ContatoISDTO> retorno = new Retorno<ContatoISDTO>();
            try
            {
                retorno.Data = _ContatoISRepositorio.SelectContatoISPorId(Id);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return retorno;
        }

        /// <summary>
        /// The Id decides the branch: a positive Id updates the row loaded by that Id, and any
        /// other value inserts a new contact. Data returns the contact's Id in both cases, taken
        /// from the DTO on update and from the saved entity on insert.
        /// </summary>
        public Retorno<int> InsertUpdateContatoIS(ContatoISDTO ContatoIS)
        {
            Retorno<int> retorno = new Retorno<int>();
            // The context is created outside the try, so it is disposed only after the catch has
            // run. The insert below reuses it through Save(context, ...).
            using (var context = new Context())
            {
                try
                {
                    // The lookup runs even for new contacts; with Id 0 its result is simply not
                    // used by the insert branch.
                    var contatoISEntity = context.ContatoIS.FirstOrDefault(x => x.Id == ContatoIS.Id);
                    if (ContatoIS.Id > 0)
                    {
                        contatoISEntity.Id = ContatoIS.Id;
                        contatoISEntity.CodigoIS = ContatoIS.CodigoIS;
                        contatoISEntity.CodigoProtheus = ContatoIS.CodigoProtheus;
                        contatoISEntity.IdCliente = ContatoIS.IdCliente;
                        contatoISEntity.Nome = ContatoIS.Nome;
                        contatoISEntity.IdCargoIS = ContatoIS.IdCargoIS;
                        contatoISEntity.Email = ContatoIS.Email;
                        contatoISEntity.Telefone = ContatoIS.Telefone;
                        contatoISEntity.ResponsavelPedido = ContatoIS.ResponsavelPedido;
                        contatoISEntity.ContatoNPS = ContatoIS.ContatoNPS;
                        contatoISEntity.ContatoFinanceiro = ContatoIS.ContatoFinanceiro;
                        contatoISEntity.Colecoes = ContatoIS.Colecoes;
                        contatoISEntity.QuantidadeTurmas = ContatoIS.QuantidadeTurmas;

                        // Only DataAtualizacao is stamped on update; Ativo and DataInclusao keep
                        // their stored values.
                        contatoISEntity.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        context.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Data = ContatoIS.Id;
                        retorno.Mensagem = "Contato alterado com sucesso!";
                    }
                    else
                    {
                        // Relies on Save returning the stored entity with its Id filled in, since
                        // result.Id is read immediately after.
                        var result = _ContatoISRepositorio.Save(context, InsertEntidade((ContatoISDTO)ContatoIS));

                        retorno.Data = result.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Contato incluído com sucesso!";
                    }

                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao incluir o contato!";
                }
            }

            return retorno;
        }

        /// <summary>
        /// Builds a new, active contact from the DTO with DataInclusao set to the current local
        /// time. Id is not copied from the DTO.
        /// </summary>
        private ContatoIS InsertEntidade(ContatoISDTO ContatoIS)
        {
            var ContatoISEntity = new ContatoIS()
            {
                CodigoIS = ContatoIS.CodigoIS,
                CodigoProtheus = ContatoIS.CodigoProtheus,
                IdCliente = ContatoIS.IdCliente,
                Nome = ContatoIS.Nome,
                IdCargoIS = ContatoIS.IdCargoIS,
                Email = ContatoIS.Email,
                Telefone = ContatoIS.Telefone,
                ResponsavelPedido = ContatoIS.ResponsavelPedido,
                ContatoNPS = ContatoIS.ContatoNPS,
                ContatoFinanceiro = ContatoIS.ContatoFinanceiro,
                Colecoes = ContatoIS.Colecoes,
                QuantidadeTurmas = ContatoIS.QuantidadeTurmas
            };

            ContatoISEntity.Ativo = true;
            ContatoISEntity.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return ContatoISEntity;
        }

        /// <summary>
        /// The toggle itself happens in the repository. This method only sets the message on
        /// success, and the failure flag and message on an exception.
        /// </summary>
        public Retorno AtivarDesativar(int Id)
        {
            var retorno = new Retorno();
            try
            {
                _ContatoISRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = "Documento foi alterado com sucesso";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Documento!";
            }
            return retorno;
        }
        /// <summary>
        /// Returns the company's contact role types from the repository, with the same unlogged
        /// error handling.
        /// </summary>
        public Retorno<List<TipoCargoISDTO>> SelectTipoCargoIS(int IdEmpresa)
        {
            var retorno = new Retorno<List<TipoCargoISDTO>>();
            try
            {
                retorno.Data = _ContatoISRepositorio.SelectTipoCargoIS(IdEmpresa);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return retorno;
        }
        #endregion
    }
}
