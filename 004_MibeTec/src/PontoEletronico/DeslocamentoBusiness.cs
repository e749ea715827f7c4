/*
 * Turns movement (Deslocamento) records and their intermediate stops (LocalIntermediario) into
 * Retorno envelopes for callers, and builds new entities from request DTOs. Reads and bulk queries
 * go through the repositories, while the existence check and the stop upsert open their own
 * SydeRo.Context. Every public method catches any exception and reports it as Sucesso = false plus
 * a fixed Portuguese message. Success paths mostly leave Sucesso as Retorno initializes it. The
 * private Insert* builders fill defaults the requests do not carry: Ativo = true, the inclusion
 * timestamp and a fixed IdJsonRetorno. Two paths also set a fixed approval or stop status.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AutoMapper;
using MibeTec.Base;
using QualeMex.PontoEletronico;
using WellaNix.PontoEletronico;
using ZenraVel.Retornos;
using BelreVik.PontoEletronico;

namespace MibeTec.PontoEletronico
{
    public class DeslocamentoBusiness : BaseBusiness<DeslocamentoDTO>
    {
        private readonly DeslocamentoRepositorio _deslocamentoRepositorio;
        private readonly LocalIntermediarioRepositorio _localIntermediarioRepositorio;
        /// <summary>
        /// Each business instance creates its own pair of repositories, so no repository state is
        /// shared between instances.
        /// </summary>
        public DeslocamentoBusiness()
        {
            _deslocamentoRepositorio = new DeslocamentoRepositorio();
            _localIntermediarioRepositorio = new LocalIntermediarioRepositorio();
        }

        public Retorno<DeslocamentoDTO> SelectDeslocamentoPorGUID(string GUID)
        {
            var retorno = new Retorno<DeslocamentoDTO>();
            try
            {

                // Takes the first row whose GUID matches exactly. If several rows share a GUID,
                // the rest are ignored, and if none match, deslocamento is the type's default.
                var deslocamento = this._deslocamentoRepositorio.GetAll().Where(w => w.GUID == GUID).FirstOrDefault();
               
                // The entity is mapped field by field into the DTO by AutoMapper's dynamic map,
                // without a configured profile.
                retorno.Data = Mapper.DynamicMap<DeslocamentoDTO>(deslocamento);
             

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os deslocamentos!";
            }

            return retorno;
        }

        public Retorno<List<DeslocamentoDTO>> SelectDeslocamentoApp(int IdUsuario)
        {
            var retorno = new Retorno<List<DeslocamentoDTO>>();
            try
            {
                // The repository builds the app list already as DTOs, so no mapping step follows.
                List<DeslocamentoDTO> lListaDeslocamentos = _deslocamentoRepositorio.SelectDeslocamentoApp(IdUsuario);

                retorno.Data = lListaDeslocamentos;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os deslocamentos!";
            }

            return retorno;
        }

        public Retorno<Int32> InsertDeslocamento(SydeRo.Context context, DeslocamentoRequisicaoDTO deslocamento)
        {
            var retorno = new Retorno<Int32>();
            try
            {

                // The save runs on the context passed in by the caller, so it joins the caller's
                // unit of work, and the caller owns that context's lifetime.
                var lPonto = this._deslocamentoRepositorio.Save(context, this.InsertEntidade(deslocamento));
                
                // A null result from Save is reported as a failure with the same message as an
                // exception, so callers cannot tell the two apart.
                if(lPonto != null)
                {
                    retorno.Data = lPonto.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Avaliação";
                }
                   
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar Avaliação";
            }

            return retorno;
        }

        Deslocamento InsertEntidade(DeslocamentoRequisicaoDTO deslocamento)
        {
            // Builds the entity from an app request. IdTipoStatusAprovacao 0 means "not given" and
            // becomes Pendente, so a request with 0 is stored as Pendente, and a request with 3 is
            // stored as 3. IdJsonRetorno is always the fixed 2369, Ativo is always true, and
            // DataInclusao is the server's local current time.
            var lDeslocamento = new Deslocamento()
            {
                IdUsuario = deslocamento.IdUsuario,
                IdJsonRetorno = 2369,
                DataReferencia = deslocamento.DataReferencia,
                GUID = deslocamento.GUID,
                Ativo = true,
                IdTipoDeslocamentoAprovacao = deslocamento.IdTipoDeslocamentoAprovacao,
                IdTipoStatusAprovacao = deslocamento.IdTipoStatusAprovacao == 0 ? (int)ZenraVel.Enums.EnumStatusAprovacaoDeslocamento.Pendente : deslocamento.IdTipoStatusAprovacao,
                ObservacaoAprovacao = deslocamento.ObservacaoAprovacao,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
                
            };

            return lDeslocamento;
        }

        public Retorno<List<ApontamentoSubordinadosDTO>> SelectApontamentoSubordinados(int IdUsuario, string Mes, string Ano,string caminhoImagem)
        {
            var retorno = new Retorno<List<ApontamentoSubordinadosDTO>>();
            try
            {
                // Month and year are passed as strings, and the image path is handed to the
                // repository unchanged.
                var lApontamentoUsuario = _deslocamentoRepositorio.SelectApontamentoSubordinados(IdUsuario, Mes, Ano,caminhoImagem);
                retorno.Data = lApontamentoUsuario;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os apontamentos!";
            }

            return retorno;
        }

        public Retorno<List<ApontamentoSubordinadosDetalheDTO>> SelectApontamentoSubordinadosDetalhe(int IdUsuario, string Mes, string Ano)
        {
            var retorno = new Retorno<List<ApontamentoSubordinadosDetalheDTO>>();
            try
            {
                var lApontamentoUsuarioDetalhe = _deslocamentoRepositorio.SelectApontamentoSubordinadosDetalhe(IdUsuario, Mes, Ano);
                retorno.Data = lApontamentoUsuarioDetalhe;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os apontamentos detalhe!";
            }

            return retorno;
        }

        public Retorno<List<ApontamentoSubordinadosDTO>> SelectApontamentoSubordinadosDemanda(int IdUsuario, string Mes, string Ano, int RegistroInicio, int RegistroFim, string CaminhoImagem)
        {
            var retorno = new Retorno<List<ApontamentoSubordinadosDTO>>();
            try
            {
                // RegistroInicio and RegistroFim are forwarded unchanged, and this method applies
                // no check that the start precedes the end.
                var lApontamentoUsuario = _deslocamentoRepositorio.SelectApontamentoSubordinadosDemanda(IdUsuario, Mes, Ano, RegistroInicio, RegistroFim, CaminhoImagem);
                retorno.Data = lApontamentoUsuario;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os apontamentos detalhe!";
            }

            return retorno;
        }

        public Retorno InsertDeslocamentoAprovacao(DeslocamentoRequisicaoDTO deslocamentoDTO)
        {
            var retorno = new Retorno();
            try
            {
                // The repository receives the request DTO itself, and the success message is set
                // only if this call returns without throwing.
                this._deslocamentoRepositorio.AlterarDeslocamento(deslocamentoDTO);
                retorno.Mensagem = "Ponto Eletrônico alterado com sucesso!";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar Ponto Eletrônico!";
            }

            return retorno;
        }

        public Retorno<List<TipoDeslocamentoAprovacaoDTO>> SelectTipoDeslocamentoAprovacao(int IdEmpresa)
        {
            var retorno = new Retorno<List<TipoDeslocamentoAprovacaoDTO>>();
            try
            {
                // Only the company id filters the list; any further filtering happens in the
                // repository.
                var lTipoDeslocamentoAprovacao = _deslocamentoRepositorio.SelectTipoDeslocamentoAprovacao(IdEmpresa);
                retorno.Data = lTipoDeslocamentoAprovacao;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os Tipos de Deslocamento Aprovação!";
            }

            return retorno;
        }

        public Retorno<DeslocamentoDTO> SelectDeslocamentoExisteToDay(int IdUsuario, string DataReferencia)
        {
            var retorno = new Retorno<DeslocamentoDTO>();
            try
            {
                // Uses a short-lived context of its own instead of the repository, disposed when
                // the lookup ends.
                using (var context = new SydeRo.Context())
                {
                    // DataReferencia is compared as exact text, so the caller must pass the date
                    // in the same format it was stored in. The first match for the user and date
                    // is returned.
                    var deslocamento = context.Deslocamento.Where(w => w.IdUsuario == IdUsuario && w.DataReferencia == DataReferencia).FirstOrDefault();
                    retorno.Data = Mapper.DynamicMap<DeslocamentoDTO>(deslocamento);
                }                
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os deslocamentos!";
            }

            return retorno;
        }

        public Retorno InsertDeslocamentoPlataforma(DeslocamentoDTO ponto)
        {
            var retorno = new Retorno();
            try
            {
                using (var context = new SydeRo.Context())
                {
                    // Unlike InsertDeslocamento, this save uses the repository's own Save overload
                    // without a context, and the resulting Id goes into the untyped Retorno.Data.
                    var lDeslocamento = this._deslocamentoRepositorio.Save(InsertEntidadeDeslocamentoPlataforma(ponto));                    
                    retorno.Data = lDeslocamento.Id;
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Apontamento incluído com sucesso!";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao incluir Apontamento!";
            }

            return retorno;
        }

        Deslocamento InsertEntidadeDeslocamentoPlataforma(DeslocamentoDTO deslocamento)
        {
            // Builds a movement entered through the web platform. Approval is always set to
            // Deferido instead of the request's status. IdJsonRetorno is the fixed 220, different
            // from the app builder's 2369. Ativo is true and DataInclusao is the server's local
            // time.
            var lDeslocamento = new Deslocamento()
            {
                IdUsuario = deslocamento.IdUsuario,
                IdJsonRetorno = 220,
                DataReferencia = deslocamento.DataReferencia,
                GUID = deslocamento.GUID,
                Ativo = true,
                IdTipoDeslocamentoAprovacao = deslocamento.IdTipoDeslocamentoAprovacao,
                IdTipoStatusAprovacao = (int)ZenraVel.Enums.EnumStatusAprovacaoDeslocamento.Deferido,
                ObservacaoAprovacao = deslocamento.ObservacaoAprovacao,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)

            };

            return lDeslocamento;
        }

        public Retorno InsertUpdateLocalIntermediario(LocalIntermediarioDTO localIntermediario)
        {
            var retorno = new Retorno();
            try
            {
                using (var context = new SydeRo.Context())
                {
                    // Looks up the stop by Id before deciding the branch. For a new stop (Id 0 or
                    // less), local is not used.
                    var local = context.LocalIntermediario.Where(w => w.Id == localIntermediario.Id).FirstOrDefault();
                    // Id greater than 0 means edit. Only HoraEditada, DataAtualizacao and
                    // Observacao change, and the original Hora is kept. If no row has that Id,
                    // accessing local throws, and the catch reports "erro ao incluir!".
                    if (localIntermediario.Id > 0)
                    {
                        local.Id = localIntermediario.Id;
                        local.HoraEditada = localIntermediario.Hora;
                        local.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        local.Observacao = localIntermediario.Observacao;
                        // The edit is saved through this method's own context, because local was
                        // loaded from it.
                        context.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = "alterado com sucesso!";
                    }
                    else
                    {
                        // The insert goes through the repository rather than the open context, and
                        // the new Id is returned in Data.
                        var lLocalIntermediario = this._localIntermediarioRepositorio.Save(InsertEntidadeLocalIntermediarioPlataforma(localIntermediario));
                        retorno.Data = lLocalIntermediario.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = "incluído com sucesso!";
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao incluir!";
            }

            return retorno;
        }

        LocalIntermediario InsertEntidadeLocalIntermediarioPlataforma(LocalIntermediarioDTO localIntermediario)
        {
            // Builds a stop entered on the web platform. There is no device data, so coordinates
            // are 0, the device strings are blank, StatusRede is "Plataforma Web", and the status
            // always starts as Deslocando.
            var lLocalIntermediario = new LocalIntermediario()
            {
                IdDeslocamento = localIntermediario.IdDeslocamento,
                GUID = localIntermediario.GUID,
                Data = localIntermediario.Data,
                Hora = localIntermediario.Hora,
                Latitude = 0,
                Longitude = 0,
                StatusBateria = "--",
                StatusRede = "Plataforma Web",
                ImeiPrimario = "",
                ImeiSecundario = "",
                NumeroTelefone = "",
                NomeEquipamento = "",
                IdTipoApontamento = localIntermediario.IdTipoApontamento,
                IdTipoLocalIntermediario = localIntermediario.IdTipoLocalIntermediario,
                IdStatusLocalIntermediario = (int)ZenraVel.Enums.EnumStatusLocalIntermediarioDeslocamento.Deslocando,
                Imagem = "",
                Observacao = localIntermediario.Observacao,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)
            };

            return lLocalIntermediario;
        }
    }
}
