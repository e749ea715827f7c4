/*
 * Handles material requests. Inserting a request resolves the user's client through the caller's
 * context, saves the entity through SolicitacaoMaterialRepositorio, and returns its id and number.
 * The remaining methods pass app listings, per-request items, monthly totals and approval
 * decisions to the repository. They turn any exception into a failed Retorno with a fixed message,
 * and the read methods also log it against the given user or student id.
 */
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using MibeTec.Usuarios;
using SydeRo;
using QualeMex.SolicitacaoMaterials;
using QualeMex.Global;
using QualeMex.Relatorios;
using QualeMex.Usuarios;
using ZenraVel.Funcoes;
using ZenraVel.Retornos;
using BelreVik.SolicitacaoMaterials;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using WellaNix.SolicitacaoMaterials;
using WellaNix.Usuarios;

namespace MibeTec.SolicitacaoMaterials
{
    public class SolicitacaoMaterialBusiness : BaseBusiness<SolicitacaoMaterialRequisicaoDTO>
    {
        private readonly SolicitacaoMaterialRepositorio _solicitacaoMaterialRepositorio;

        public SolicitacaoMaterialBusiness()
        {
            _solicitacaoMaterialRepositorio = new SolicitacaoMaterialRepositorio();
        }

        /// <summary>
        /// Returns the new request's id and number in Data. Any failure, including a user with no
        /// client link, comes back as the same save-error message.
        /// </summary>
        public Retorno<SolicitacaoMaterialDTO> InsertSolicitacaoMaterial(Context context, SolicitacaoMaterialRequisicaoDTO solicitacaoMaterial)
        {
            var retorno = new Retorno<SolicitacaoMaterialDTO>();

            try
            {
                // The first client row found for the user is used. If the user has none,
                // FirstOrDefault returns null, reading IdCliente throws, and the catch reports the
                // error.
                solicitacaoMaterial.IdCliente = context.UsuarioClientes.Where(w => w.IdUsuario == solicitacaoMaterial.IdUsuario).FirstOrDefault().IdCliente;

                // Saving through the caller's context lets the request join any transaction that
                // caller holds.
                var solicitacaoMaterialDTO = _solicitacaoMaterialRepositorio.Save(context, InsertEntidade(solicitacaoMaterial));

                // A null result from Save is reported with the same message as an exception.
                if (solicitacaoMaterialDTO != null)
                {
                    var solicitacaoMaterialRetorno = new SolicitacaoMaterialDTO();
                    solicitacaoMaterialRetorno.IdSolicitacaoMaterial = solicitacaoMaterialDTO.Id;
                    solicitacaoMaterialRetorno.NumeroSolicitacao = solicitacaoMaterialDTO.NumeroSolicitacao;

                    retorno.Data = solicitacaoMaterialRetorno;
                    retorno.Mensagem = "Solicitação incluída com sucesso!";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Solicitação de Material";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Solicitação de Material";
            }

            return retorno;
        }

        /// <summary>
        /// Builds a new request that always starts active and carries a fixed initial status id.
        /// The device and location fields are copied from the DTO as they are.
        /// </summary>
        private SolicitacaoMaterial InsertEntidade(SolicitacaoMaterialRequisicaoDTO solicitacaoMaterial)
        {
            var dataInclusao = DateTime.Now;

            // The request number is built by concatenating the text of two GeraSequenciaNumerica
            // calls and parsing the result. If the combined digits do not fit in an Int32,
            // Int32.Parse throws and InsertSolicitacaoMaterial reports the save error.
            string NumeroSolicitacao = Geral.GeraSequenciaNumerica();          
            string GeoLocalizacao = Geral.GeraSequenciaNumerica();

            return new SolicitacaoMaterial()
            {
                IdUsuario = solicitacaoMaterial.IdUsuario,
                IdCliente = solicitacaoMaterial.IdCliente,
                IdEmpresa = solicitacaoMaterial.IdEmpresa,
                IdJsonRetorno = solicitacaoMaterial.IdJsonRetorno,
                Observacao = solicitacaoMaterial.Observacao,
                Ativo = true,
                IdStatusSolicitacaoMaterial = 9500,
                DataInclusao = Convert.ToDateTime(dataInclusao, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                NumeroSolicitacao = Int32.Parse(NumeroSolicitacao + GeoLocalizacao),
                GUID = solicitacaoMaterial.GUID,
                Latitude = solicitacaoMaterial.Latitude,
                Longitude = solicitacaoMaterial.Longitude,
                Bateria = solicitacaoMaterial.Bateria,
                Rede = solicitacaoMaterial.Rede,
                ImeiPrimario = solicitacaoMaterial.ImeiPrimario,
                ImeiSecundario = solicitacaoMaterial.ImeiSecundario,
                NumeroTelefone = solicitacaoMaterial.NumeroTelefone,
                NomeEquipamento = solicitacaoMaterial.NomeEquipamento,
                VersaoApp = solicitacaoMaterial.VersaoApp,
                VersaoSOAparelho = solicitacaoMaterial.VersaoSOAparelho          

            };
        }

        public Retorno<List<SolicitacaoMaterialAppDTO>> SelectSolicitacaoMaterialApp(int IdEmpresa, int IdAluno)
        {
            var retorno = new Retorno<List<SolicitacaoMaterialAppDTO>>();

            try
            {
                retorno.Data = _solicitacaoMaterialRepositorio.SelectSolicitacaoMaterialApp(IdEmpresa, IdAluno);
            }
            catch (Exception ex)
            {
                // The student id is logged as the user for the error; the conversion leaves the
                // int unchanged.
                new ErroBusiness().IncluirErro(Convert.ToInt32(IdAluno), ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as solicitações!";
            }
            return retorno;
        }

        public Retorno<List<SolicitacaoMaterialItemAppDTO>> SelectSolicitacaoMaterialItemApp(int IdSolicitacaoMaterial, int IdAluno, string caminhoImagemMaterial)
        {
            var retorno = new Retorno<List<SolicitacaoMaterialItemAppDTO>>();

            try
            {
                // The image path is passed through so the repository can use it for the items'
                // images.
                retorno.Data = _solicitacaoMaterialRepositorio.SelectSolicitacaoMaterialItemApp(IdSolicitacaoMaterial, IdAluno, caminhoImagemMaterial);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(Convert.ToInt32(IdAluno), ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as solicitações!";
            }
            return retorno;
        }

        public Retorno AprovarReprovarSolicitacaoMaterial(int idSolicitacaoMaterial, bool aprovar, string motivo)
        {
            var retorno = new Retorno();

            try
            {
                // The decision, and a reason that may go unused on approval, are handed to the
                // repository. The flag only picks which success message is returned.
                _solicitacaoMaterialRepositorio.AprovarReprovarSolicitacaoMaterial(idSolicitacaoMaterial, aprovar, motivo);

                retorno.Sucesso = true;
                if (aprovar)
                {
                    retorno.Mensagem = "Solicitação de Material Aprovada com sucesso!";
                }
                else
                {
                    retorno.Mensagem = "Solicitação de Material Reprovada com sucesso!";
                }
            }
            catch (Exception)
            {
                // Unlike the listing methods, a failed approval is not logged through
                // ErroBusiness.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Aprovar/Reprovar Solicitação de Material";
            }

            return retorno;
        }

        public Retorno<List<SolicitacaoMaterialRealizadoMesDTO>> SelectSolicitacaoMaterialRealizadoMes(int idUsuario)
        {
            var retorno = new Retorno<List<SolicitacaoMaterialRealizadoMesDTO>>();

            try
            {
                // The user id is the only filter sent to the repository for the monthly figures.
                retorno.Data = _solicitacaoMaterialRepositorio.SelectSolicitacaoMaterialRealizadoMes(idUsuario);
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(Convert.ToInt32(idUsuario), ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as solicitações!";
            }
            return retorno;
        }
    }   
}
