/*
 * Handles training content stored as Midia records: listing media for a company and user, loading
 * tab lists, searching the training register, and creating, editing, toggling and deactivating a
 * training item. Each public method calls a TreinamentoRepositorio created in the constructor and
 * wraps the result in a Retorno, converting exceptions into Sucesso false with a message instead
 * of throwing. Inserts build a Midia entity from a TreinamentoCadastroDTO in
 * InsertEntidadeTreinamento and save it on the caller's Context. DesativarTreinamento also runs on
 * a caller-supplied context. Some catch blocks log through ErroBusiness and others do not.
 */
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Global;
using QualeMex.Treinamento;
using WellaNix.Treinamento;
using ZenraVel.Funcoes;
using ZenraVel.Retornos;
using BelreVik.Treinamento;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using SydeRo;
using System.Linq;
using WellaNix.Base;

namespace MibeTec.Treinamento
{
    public class TreinamentoBusiness : BaseBusiness<MidiaDTO>
    {
        private readonly TreinamentoRepositorio _treinamentoRepositorio;

        public TreinamentoBusiness()
        {
            _treinamentoRepositorio = new TreinamentoRepositorio();
        }

        /// <summary>
        /// IdUsuario and CaminhoArquivo are handed to the repository along with the company.
        /// IdUsuario is also the user recorded when a failure is logged.
        /// </summary>
        public Retorno<List<MidiaDTO>> SelectMidia(int IdEmpresa, int IdUsuario, string CaminhoArquivo)
        {
            var retorno = new Retorno<List<MidiaDTO>>();

            try
            {
                retorno.Data = _treinamentoRepositorio.SelectMidia(IdEmpresa, IdUsuario, CaminhoArquivo);
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(IdUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as mídias!";
            }

            return retorno;
        }
        /// <summary>
        /// Same shape as SelectMidia, but calls the repository's SelectMidiaApp query.
        /// </summary>
        public Retorno<List<MidiaDTO>> SelectMidiaApp(int IdEmpresa, int IdUsuario, string CaminhoArquivo)
        {
            var retorno = new Retorno<List<MidiaDTO>>();

            try
            {
                retorno.Data = _treinamentoRepositorio.SelectMidiaApp(IdEmpresa, IdUsuario, CaminhoArquivo);
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(IdUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as mídias!";
            }

            return retorno;
        }

        /// <summary>
        /// IdUsuario is used only when logging an error; the repository query takes no arguments.
        /// </summary>
        public Retorno<List<TabsMidiaDTO>> SelectTabsMidia(int IdUsuario)
        {
            var retorno = new Retorno<List<TabsMidiaDTO>>();

            try
            {
                retorno.Data = _treinamentoRepositorio.SelectTabsMidia();
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(IdUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as tabs mídias!";
            }

            return retorno;
        }

        /// <summary>
        /// Only IdEmpresa reaches the query; IdUsuario again serves only the error log.
        /// </summary>
        public Retorno<List<TipoTabMidiaDTO>> SelectTipoTabMidia(int IdUsuario, int IdEmpresa)
        {
            var retorno = new Retorno<List<TipoTabMidiaDTO>>();

            try
            {
                retorno.Data = _treinamentoRepositorio.SelectTipoTabMidia(IdEmpresa);
            }
            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(IdUsuario, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as tabs mídias!";
            }

            return retorno;
        }

        /// <summary>
        /// Toggles by id without a Context, and errors are logged with a null user.
        /// </summary>
        public Retorno AtivarDesativarTreinamento(int idTreinamento)
        {
            Retorno retorno = new Retorno();

            try
            {
                _treinamentoRepositorio.AtivarDesativarTreinamento(idTreinamento);
                retorno.Mensagem = "O treinamento foi alterado com sucesso";
            }

            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(null, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o treinamento!";
            }

            return retorno;
        }

        /// <summary>
        /// Status and CampoBusca are passed through unchanged to the repository. The result is a
        /// raw DataSet, and failures are not logged.
        /// </summary>
        public Retorno<DataSet> SelectCadastroTreinamento(int IdEmpresa, bool Status, string CampoBusca)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _treinamentoRepositorio.SelectCadastroTreinamento(IdEmpresa, Status, CampoBusca);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Treinamento!";
            }
            return retorno;
        }

        public Retorno<int> InsertTreinamentoCadastro(Context context, TreinamentoCadastroDTO Treinamento)
        {
            var retorno = new Retorno<int>();
            try
            {
                // Save runs on the caller's context, so that context's lifetime and any commit
                // belong to the caller.
                var data = _treinamentoRepositorio.Save(context, InsertEntidadeTreinamento(Treinamento));
                // A null from Save is treated as a failure even though no exception was raised. On
                // success only Data is set, leaving Sucesso as Retorno initialises it.
                if (data != null)
                {
                    retorno.Data = data.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Treinamento";
                }
            }
            catch (Exception errro)
            {

                retorno.Sucesso = false;
                // The exception's own message is returned to the caller here, unlike the fixed
                // messages used elsewhere.
                retorno.Mensagem = errro.Message;
            }

            return retorno;
        }

        public Retorno AlterarTreinamento(TreinamentoCadastroDTO TreinamentoDTO)
        {
            var retorno = new Retorno();

            try
            {
                // The DTO is handed straight to the repository; no entity is built and no dates
                // are set in this method.
                _treinamentoRepositorio.AlterarTreinamento(TreinamentoDTO);
                retorno.Mensagem = "Treinamento alterado com sucesso!";
            }
            catch (Exception erro)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar Treinamento!";
            }

            return retorno;
        }

        /// <summary>
        /// Maps a registration DTO onto a new active Midia. Descricao, Extensao and Tamanho, plus
        /// the id, date, thumbnail and Guid fields, are copied as given.
        /// </summary>
        private Midia InsertEntidadeTreinamento(TreinamentoCadastroDTO TreinamentoDTO)
        {
            Midia Treinamento = new Midia
            {
                Descricao = TreinamentoDTO.Descricao,
                Extensao = TreinamentoDTO.Extensao,
                Tamanho = TreinamentoDTO.Tamanho
            };
            // A zero IdTipoMidia falls back to 2700: a DTO with 0 stores 2700, while one with 5
            // keeps 5.
            Treinamento.IdTipoMidia = TreinamentoDTO.IdTipoMidia==0? 2700 : TreinamentoDTO.IdTipoMidia;
            Treinamento.IdTipoTabMidia = TreinamentoDTO.IdTipoTabMidia;
            Treinamento.IdTipoArquivo = TreinamentoDTO.IdTipoArquivo;
            Treinamento.IdUsuario =TreinamentoDTO.IdUsuario;
            Treinamento.IdEmpresa = TreinamentoDTO.IdEmpresa;
            Treinamento.DataInicio = TreinamentoDTO.DataInicio;
            Treinamento.DataFim = TreinamentoDTO.DataFim;
            Treinamento.ThumbVideo = TreinamentoDTO.ThumbVideo;
            Treinamento.Guid = TreinamentoDTO.Guid;
            // Each DateTime.Now call reads the clock separately, so DataAtualizacao and
            // DataInclusao can differ by a few ticks. The culture provider does not alter a
            // DateTime.
            Treinamento.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            // Only the file name goes through Geral.RemoveAcento; Descricao is stored as received.
            Treinamento.NomeArquivo = Geral.RemoveAcento(TreinamentoDTO.NomeArquivo);
            Treinamento.Ativo = true;
            Treinamento.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return Treinamento;
        }

        /// <summary>
        /// Opens and disposes its own Context and returns true when an active Midia of the same
        /// company has this Descricao. Inactive rows with that description are ignored.
        /// </summary>
        private bool ValidaDuplicidade(int idEmpresa, string descricao)
        {
            var retorno = false;

            using (var context = new Context())
            {
                if (context.Midias.FirstOrDefault(m => m.IdEmpresa == idEmpresa && m.Descricao == descricao && m.Ativo) != null)
                {
                    retorno = true;
                }
            }

            return retorno;
        }

        public Retorno<TreinamentoCadastroDTO> SelectTreinamento(int IdTreinamento)
        {
            var retorno = new Retorno<TreinamentoCadastroDTO>();
            var context = new Context();
            try
            {
                var Treinamento = _treinamentoRepositorio.SelectTreinamento(IdTreinamento);
                // AutoMapper's static DynamicMap builds the DTO from whatever object the
                // repository returns.
                retorno.Data = Mapper.DynamicMap<TreinamentoCadastroDTO>(Treinamento);
            }
            catch (Exception ex)
            {
                // Any exception, not only a missing record, is reported with this not-found
                // message.
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum Treinamento encontrado!";
            }

            return retorno;
        }

        public Retorno DesativarTreinamento(Context context, int idTreinamento)
        {
            Retorno retorno = new Retorno();

            try
            {
                // Runs on the caller's context. Errors are logged with a null user and returned as
                // Sucesso false.
                _treinamentoRepositorio.DesativarTreinamento(context, idTreinamento);
                retorno.Mensagem = "O treinamento desativado com sucesso";
            }

            catch (Exception erro)
            {
                new ErroBusiness().IncluirErro(null, erro.StackTrace, erro.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao desativar o treinamento!";
            }

            return retorno;
        }
    }
}
